/*
 * Fills combo boxes from data tables, widens drop-down lists to fit their text, and keeps a
 * comma-separated string of checked codes in the form field SelectedPickups. bindCBO builds a
 * filtered two-column copy of a table with an added "[All]" row, while getLocations and
 * getPickupLocations bind ITSDatabase.Dt_SubCompany directly, but only when dtSchools holds more
 * than one row. Opening the school drop-down with chkbx_School checked calls List, which puts a
 * new CheckedListBox over dtCodes into pnl_Schools and wires its ItemCheck event. Each check or
 * uncheck then rebuilds SelectedPickups through ToStringCheckedItems.
 */
using System;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Web;
using System.Management;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using System.Linq;
using CrystalDecisions.Shared;

namespace TelsaRio
{
    public partial class ITSChartSMS : Form
    {
        /// <summary>
        /// Works on a copy, so the caller's table keeps its rows and view settings. A non-empty
        /// vDefault is used as a RowFilter expression before the table is cut down to the value and
        /// display columns, in that order. An "[All]" row with value 0 is then added and the rows
        /// are sorted by display text, so "[All]" takes whatever place the sort gives it.
        /// </summary>
        private void bindCBO(ComboBox cboBind, DataTable dtTable, string vDisplayText, string vValue, string vDefault)
        {
            dtTable = dtTable.Copy();
            if (vDefault != "")
            {
                dtTable.DefaultView.RowFilter = vDefault;
                dtTable = dtTable.DefaultView.ToTable();
            }
            dtTable = dtTable.DefaultView.ToTable(false, vValue, vDisplayText);

            DataRow dr = dtTable.NewRow();
            dr[vValue] = 0;
            dr[vDisplayText] = ("[All]");
            dtTable.Rows.Add(dr);
            dtTable.DefaultView.Sort = vDisplayText;
            dtTable = dtTable.DefaultView.ToTable();

            cboBind.DataSource = dtTable;
            cboBind.DisplayMember = vDisplayText;
            cboBind.ValueMember = vValue;
        }

        private void getLocations()
        {
            txt_ID.Text = "";
            DataTable dtSubCompany = ITSDatabase.Dt_SubCompany;
            if (dtSubCompany.Rows.Count > 0)
            {
                // Both binding methods go on only when Dt_SubCompany has rows and dtSchools has
                // more than one row; otherwise the combo keeps its current binding.
                DataTable dtSubCompanyNames = dtSchools.Copy();

                if (dtSubCompanyNames.Rows.Count > 0)
                {
                    if (dtSubCompany.Rows.Count == 0)
                    {
                        DataRow dr = dtSubCompany.NewRow();
                        dr["Location"] = "None";
                        dr["Pickup_Location_ID"] = 0;
                        dtSubCompany.Rows.Add(dr);
                    }

                    if (dtSubCompanyNames.Rows.Count > 1)
                    {
                        cbo_School.DataSource = dtSubCompany;
                        cbo_School.DisplayMember = "Location";
                        cbo_School.ValueMember = "Pickup_Location_ID";
                    }
                }
            }
        }

        private void getPickupLocations()
        {
            txt_ID.Text = "";
            DataTable dtSubCompany = ITSDatabase.Dt_SubCompany;
            if (dtSubCompany.Rows.Count > 0)
            {
                DataTable dtSubCompanyNames = dtSchools.Copy();

                if (dtSubCompanyNames.Rows.Count > 0)
                {
                    if (dtSubCompany.Rows.Count == 0)
                    {
                        DataRow dr = dtSubCompany.NewRow();
                        dr["Location"] = "None";
                        dr["Pickup_Location_ID"] = 0;
                        dtSubCompany.Rows.Add(dr);
                    }

                    if (dtSubCompanyNames.Rows.Count > 1)
                    {
                        cbo_Pickup.DataSource = dtSubCompany;
                        cbo_Pickup.DisplayMember = "Location";
                        cbo_Pickup.ValueMember = "Pickup_Location_ID";
                    }
                }
            }
        }

        /// <summary>
        /// Measures the first column of every item as a DataRowView and adds the scroll bar width
        /// when there are more items than MaxDropDownItems. The drop-down only ever grows from its
        /// current width. Any exception, such as items that are not DataRowView, resets it to the
        /// combo's own width.
        /// </summary>
        private void comboBox_DropDown(object sender, EventArgs e)
        {
            ComboBox senderCombo = (ComboBox)sender;

            try
            {
                int width = senderCombo.DropDownWidth;
                Graphics g = senderCombo.CreateGraphics();
                Font font = senderCombo.Font;
                int vertScrollBarWidth =
                    (senderCombo.Items.Count <= senderCombo.MaxDropDownItems) ? 0 : SystemInformation.VerticalScrollBarWidth;
                int newWidth;
                foreach (var item in ((ComboBox)sender).Items)
                {
                    var row = ((System.Data.DataRowView)item).Row;
                    string s = row[0].ToString();
                    newWidth = (int)g.MeasureString(s.ToString(), font).Width
                        + vertScrollBarWidth;
                    if (width < newWidth)
                    {
                        width = newWidth;
                    }
                }
                senderCombo.DropDownWidth = width;
            }
            catch
            {
                senderCombo.DropDownWidth = ((ComboBox)sender).Width;
            }
        }

        /// <summary>
        /// The panel is shown at a fixed place and size only while chkbx_School is checked. Each
        /// opening builds a new list with nothing checked, and unchecking the box empties the
        /// panel.
        /// </summary>
        private void cbo_School_DropDown(object sender, EventArgs e)
        {
            lbl_SchoolPickups.Text = "Schools";
            pnl_Schools.Location = new Point(493, 0);
            pnl_Schools.Size = new Size(300, 500);

            pnl_Schools.Visible = chkbx_School.Checked;

            if (chkbx_School.Checked)
            {
                List();
            }
            else
            {
                pnl_Schools.Controls.Clear();
            }
        }

        /// <summary>
        /// Replaces whatever the panel held with one CheckedListBox bound to dtCodes, so only one
        /// ItemCheck handler is live at a time.
        /// </summary>
        private void List()
        {
            var checkedListBox = new CheckedListBox();
            checkedListBox.DataSource = dtCodes;
            checkedListBox.DisplayMember = "CodeDescription";
            checkedListBox.ValueMember = "CodeNumber";
            checkedListBox.CheckOnClick = true;
            checkedListBox.Size = new Size(300, 500);
            checkedListBox.Location = new Point(0, 22);

            //Store the reference.
            var _checkedListBox = checkedListBox;
            pnl_Schools.Controls.Clear();
            pnl_Schools.Controls.Add(_checkedListBox);

            _checkedListBox.ItemCheck += new ItemCheckEventHandler(checkedListBox_ItemCheck);
        }

        /// <summary>
        /// SelectedPickups is cleared first, so if the sender is not a CheckedListBox it ends up
        /// empty.
        /// </summary>
        private void checkedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            SelectedPickups = "";
            var card = sender as CheckedListBox; // Must reference the Sender Object
            if (card != null)
            {
                bool hasBeenChecked = e.NewValue == CheckState.Checked;
                SelectedPickups = ToStringCheckedItems(card, e.Index, hasBeenChecked);
            }
        }

        /// <summary>
        /// ItemCheck fires before the list updates CheckedItems, so the item being changed is added
        /// or removed by hand. noOfRecords is used as that item's index, and -1 skips both
        /// adjustments. Example: values 3 and 5 checked, 5 being unchecked gives "3,5,", which
        /// becomes "3," and then "3". If 7 is being checked instead, it gives "3,5,7".
        /// </summary>
        private string ToStringCheckedItems(CheckedListBox sender,
                                            int noOfRecords = -1,
                                            bool hasBeenChecked = false)
        {
            //Used StringBuilder for efficient string concatenation.
            StringBuilder sb = new StringBuilder();

            //Traverse the Checked Items Collection.
            foreach (DataRowView item in sender.CheckedItems)
            {
                sb.Append(item[0].ToString()).Append(",");
            }

            //Check if Flag is set and Index is valid and is not checked currently.
            if (hasBeenChecked && noOfRecords >= 0)
            {
                DataRowView selectedItem = sender.Items[noOfRecords] as DataRowView;
                if (selectedItem != null)
                {
                    //Check if Item is already checked and if not, then manually apped it to StringBuilder.
                    if (!sender.CheckedItems.Contains(selectedItem))
                    {
                        sb.Append(selectedItem[0].ToString()).Append(",");
                    }
                }
            }

            //Check if Flag is not set and Index is valid and is checked currently.
            if (!hasBeenChecked && noOfRecords >= 0)
            {
                DataRowView selectedItem = sender.Items[noOfRecords] as DataRowView;
                if (selectedItem != null)
                {
                    string selectedValue = selectedItem[0].ToString();
                    // Splitting leaves an empty last entry from the trailing comma, which is
                    // skipped. Every entry equal to the unchecked value is dropped, duplicates
                    // included.
                    string[] arrValues = sb.ToString().Split(',');
                    sb.Length = 0;

                    foreach (string value in arrValues)
                    {
                        if (!string.IsNullOrEmpty(value))
                        {
                            if (value != selectedValue)
                            {
                                sb.Append(value).Append(",");
                            }
                        }
                    }
                }
            }

            //Remove the last Comma.
            if (sb.Length > 0)
            {
                if (sb[sb.Length - 1] == ',')
                {
                    sb.Length--; ;
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Frees the form's component container only on an explicit dispose, then lets the base
        /// form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
