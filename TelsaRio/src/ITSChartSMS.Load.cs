/*
 * Event handlers for a booking form that show, hide, enable and rebind controls as check boxes,
 * radio buttons, keys and combo selections change. Several handlers share the pickup and
 * second-panel controls, and each recomputes their state from the current check boxes rather than
 * tracking history. City and branch combos are bound through bindCBO from the shared tables
 * dtBranch and dtcity, with a filter string as the last argument. The flag field is set while the
 * city combo is first bound in Load, so that cmbCity_SelectedIndexChanged skips rebinding the
 * branch combo during that initial bind.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using Newtonsoft.Json;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Management;
using CrystalDecisions.CrystalReports.Engine;
using System.Data.SqlClient;
using CrystalDecisions.Shared;
using ICSharpCode.SharpZipLib.Zip;
using System.Collections.Concurrent;

namespace TelsaRio
{
    public partial class ITSChartSMS : Form
    {
        #region Event

        void chpkup_CheckedChanged(object sender, EventArgs e)
        {
            // The amount field's enabled state is only recomputed when the box becomes checked;
            // unchecking leaves it as it was.
            if (chkPickUp.Checked)
            {
                // The amount is editable only when both the mobile number and the type convert to
                // zero.
                txtAmountFC.Enabled = AppShared.ConvertToInt32(txtMobileNo.Text) == 0 && AppShared.ConvertToInt32(cmbtype.Text) == 0;
            }
        }

        void ComboBoxDropDown(object sender, EventArgs e)
        {
            ((ComboBox)sender).DropDownHeight = 200;
        }

        private void ckhpickup_CheckedChanged(object sender, EventArgs e)
        {
            pnlPickAndTicket.Visible = chkPickAndTicket.Checked;
            pnlPickUp.Visible = chkPickAndTicket.Checked == true;

            // These four read pnlPickUp.Visible right after it was set from chkPickAndTicket, so
            // the later reassignment from chkPickUp does not change their enabled state.
            rdoTransitCheck.Enabled = pnlPickUp.Visible;
            chkSelfPickup.Enabled = pnlPickUp.Visible;
            chkHomedelivery.Enabled = pnlPickUp.Visible;
            txtPickInstruction.Enabled = pnlPickUp.Visible;

            chkHomedelivery.Checked = false;

            chkMyShipment.Visible = false;
            chkCNCB.Visible = false;
            chkMyShipment.Checked = false;

            pnlPickUp.Visible = chkPickUp.Checked;

            // With chkfc or chkfd checked, the FC mobile and type fields decide the amount state,
            // and the handler returns before any pickup branches are loaded.
            if (chkfc.Checked == true || chkfd.Checked == true)
            {
                txtAmountFC.Enabled = AppShared.ConvertToInt32(txtFCMobileNo.Text) == 0 && AppShared.ConvertToInt32(cmbFCType.Text) == 0;
                return;
            }
            else
            {
                txtAmountFC.Enabled = AppShared.ConvertToInt32(txtMobileNo.Text) == 0 && AppShared.ConvertToInt32(cmbtype.Text) == 0;
            }

            // Destination value 4037 is refused for pickup; any other destination loads the pickup
            // branch list.
            if (cmbDestinationCity.SelectedValue.ToString() != "4037")
            {
                try
                {
                    dtPickUpAll = ITSDatabase.FetchAllActivePickUpByCityID(pnlBookingData);
                    // The fetched table is copied and filtered to the selected destination, and
                    // ToTable turns the filtered view into a new table, so the combo lists only
                    // matching rows.
                    DataTable dt2 = dtPickUpAll.Copy();
                    dt2.DefaultView.RowFilter = "DestinationNcode=" + cmbDestinationCity.SelectedValue.ToString();
                    dt2 = dt2.DefaultView.ToTable();
                    cmbBranchPickUp.DataSource = dt2;
                    cmbBranchPickUp.DisplayMember = "Name";
                    cmbBranchPickUp.ValueMember = "ID";
                }
                catch (Exception Ex)
                {
                    AppShared.SetErrorLog("Error on Force PickUp Date Checking..." + Ex);
                }
            }
            else
            {
                ZalviRen.Show("You can't Assign Pickup at BKD", "Information", ZalviRen.MessageIcon.Information);
                // Unchecking chkfc here undoes the selection that the refusal message rejects.
                chkfc.Checked = false;
            }         
        }

        private void txtMobileNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter moves focus to rdoGenius and Down to cmbFCType; the returned success
                // values are not used.
                bool b = rdoGenius.Focus();
            }
            if (e.KeyCode == Keys.Down)
            {
                bool c = cmbFCType.Focus();
            }
        }
      
        private void txtBookingName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txtAmountFC.Focus();
            }
            if (e.KeyCode == Keys.Down)
            {
                bool b = txtNarration.Focus();
            }
        }

        private void ChkFODChecked_Checked(object sender, EventArgs e)
        {
            pnlSecondClf.Visible = chkSecondClf.Checked;
            // Bringing the panel to the front keeps it above any controls it overlaps once shown.
            pnlSecondClf.BringToFront();
            // While the second panel is open, the pickup options are disabled and self pickup is
            // forced on; unchecking turns self pickup back off.
            rdoTransitCheck.Enabled = chkSecondClf.Checked == false;
            chkSelfPickup.Enabled = chkSecondClf.Checked == false;
            chkHomedelivery.Enabled = chkSecondClf.Checked == false;

            chkSelfPickup.Checked = chkSecondClf.Checked;

            txtPickInstruction.Enabled = chkSecondClf.Checked == false;

            pnlPickUp.Visible = chkPickUp.Checked;

            chkMyShipment.Visible = false;
            chkCNCB.Visible = false;
            chkMyShipment.Checked = false;

            if (chkSecondClf.Checked)
            {
                txtAmountFC.Enabled = false;
            }

            if (chkSecondClf.Checked)
            {
                // The form is widened from 1013 to 1075 pixels while the second panel is shown.
                this.Size = new Size(1075, 593);
            }
            else
            {
                this.Size = new Size(1013, 593);
            }

            chkspecial.Enabled = true;

            // Calling the special handler directly refreshes the rate combo and label to match the
            // current radio buttons.
            chkspecialChecked(sender, e);
        }

        private void chkspecialChecked(object sender, EventArgs e)
        {
            cmbRateAmount.Visible = (chkspecial.Checked == true);
            pnlSpcialFood.Visible = chkspecial.Checked;
            // The radio buttons are checked in order, so food wins over herbal; with neither
            // checked, only the label changes when chkspecial is on.
            if (rdoSpcFood.Checked)
            {
                lblLotteryType.Text = "Food Type";
                FetchRateAmt();
            }
            else if (rdoHarbal.Checked)
            {
                lblLotteryType.Text = "Natural Medicine";
                cmbRateAmount.DataSource = dtHerbal;
                cmbRateAmount.DisplayMember = "HerbalName";
                cmbRateAmount.ValueMember = "HerbalId";
            }
            else if (chkspecial.Checked)
            {
                lblLotteryType.Text = "Special Type";
            }
        }

        private void FetchRateAmt()
        {
            DataSet ds = new DataSet();
            // XmlSourceMemory selects the source: false reads and decrypts the branch XML file,
            // true copies the in-memory branch DataSet.
            if (!AppShared.XmlSourceMemory)
            {
                ds = AppShared.Decrypt_ReadXml("XML_AllBranch.xml");
            }
            else
            {
                ds = ITSDatabase.ds_AllBranch.Copy();
            }
            DataTable Dt = new DataTable();

            if (ds.Tables.Count > 0)
            {
                Dt = ds.Tables[0].Copy();
            }
            // When there is no table or it has no rows, a one-row placeholder table with Name
            // "Fetching Rate" and ID 1 is bound so the combo is not empty.
            if (Dt.Rows.Count == 0)
            {
                Dt = new DataTable();
                Dt.Columns.Add("Name", typeof(string));
                DataColumn myInt = Dt.Columns.Add("ID", typeof(int));
                DataColumn myInt1 = Dt.Columns.Add("Type", typeof(int));
                DataRow newRow = Dt.NewRow();
                newRow["Name"] = "Fetching Rate";
                newRow["ID"] = 1;
                newRow["Type"] = 1;
                Dt.Rows.Add(newRow);
            }
            cmbRateAmount.DataSource = Dt;
            cmbRateAmount.DisplayMember = "Name";
            cmbRateAmount.ValueMember = "ID";
            // The current branch ID is selected by value among the bound rows.
            cmbRateAmount.SelectedValue = AppShared.Branch_Id;
        }

        private void ITSChartSMS_Load(object sender, EventArgs e)
        {
            if (ITSDatabase.Dt_SubCompany.Rows.Count > 0)
            {
                // Setting flag stops cmbCity_SelectedIndexChanged from rebinding the branch combo
                // while the city combo is being filled; it is cleared before the branch combo is
                // bound without a filter.
                flag = true;
                dtBranch = ITSDatabase.Dt_SubCompany;
                bindCBO(cmbCity, dtBranch, "NAME", "NCODE", "");
                flag = false;
                dtcity = ITSDatabase.Dt_SubCompany;
                bindCBO(cmbBranchCode, dtcity, "NAME", "NCODE", "");
            }
            else
            {
                ZalviRen.Show("Please Create Sub Company", "Information", ZalviRen.MessageIcon.Information);
            }
        }

        private void chkAllSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < dgConnum.Rows.Count; i++)
            {
                DataGridViewCell cell = dgConnum.Rows[i].Cells[colCheckBox.Index];

                // Every grid row's check box cell is set to 1 or 0 to match the select-all box.
                cell.Value = chkAllSelectAll.Checked ? 1 : 0;
            }
        }

        private void chkpkup_CheckChanged(object sender, EventArgs e)
        {
            try
            {
                pnlOprator.Visible = chkCheckUpdated.Checked;

                pnlPickUp.Visible = chkPickUp.Checked;
                // The pickup controls follow chkCheckUpdated; transit is unchecked and the amount
                // field disabled on each change, whichever way the box goes.
                rdoTransitCheck.Enabled = chkCheckUpdated.Checked == true ? true : false;
                chkSelfPickup.Enabled = chkCheckUpdated.Checked == true ? true : false;
                chkHomedelivery.Enabled = chkCheckUpdated.Checked == true ? true : false;
                txtPickInstruction.Enabled = chkCheckUpdated.Checked == true ? true : false;

                chkMyShipment.Visible = false;
                chkCNCB.Visible = false;
                chkMyShipment.Checked = false;

                rdoTransitCheck.Checked = false;
                txtAmountFC.Enabled = false;
            }
            catch (Exception Ex)
            {
                AppShared.SetErrorLog("Error on pkup check loading : " + Ex);
            }
        }

        private void cmbCity_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (flag == true)
                {
                    return;
                }

                // The branch combo is rebound to branches whose DNCODE equals the selected city
                // value, for example "DNCODE=12" for city value 12; a copy keeps dtBranch itself
                // unfiltered.
                bindCBO(cmbBranchCode, dtBranch.Copy(), "NAME", "NCODE", "DNCODE=" + cmbCity.SelectedValue.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void txtTBookingName_KeyPress(object sender, KeyPressEventArgs e)
        {
            ((ComboBox)sender).MaxDropDownItems = 100;
            try
            {
                int keyVal = Convert.ToInt32(e.KeyChar);
                string Name = ((ComboBox)sender).Name.ToString().ToUpper();

                // Accepted keys are ASCII 45 to 57 (hyphen, period, slash, digits), letters in
                // either case, and 8 (backspace); 27 (escape) is handled below, and other keys are
                // ignored.
                if (keyVal >= 45 && keyVal <= 57 || keyVal >= 65 && keyVal <= 90 || keyVal >= 97 && keyVal <= 122 || keyVal == 8)
                {
                    if (keyVal == 8)
                    {
                        if (txtTBookingName.Text.Length > 0)
                        {
                            // Typed characters accumulate in txtTBookingName, which serves as the
                            // search text; backspace drops its last character.
                            txtTBookingName.Text = txtTBookingName.Text.Substring(0, txtTBookingName.Text.Length - 1);
                        }
                    }
                    else
                    {
                        txtTBookingName.Text = txtTBookingName.Text + e.KeyChar;
                    }
                    if (txtTBookingName.Text.Trim() != "")
                    {
                        ((ComboBox)sender).DroppedDown = true;
                        if (Name == "cmbCity".ToUpper())
                        {
                            // The search text becomes a LIKE filter, so typing "a" then "b" gives
                            // "Name like '%ab%'" and lists names containing "ab".
                            bindCBO(cmbCity, dtBranch.Copy(), "NAME", "NCODE", "Name like '%" + txtTBookingName.Text.ToString() + "%'");
                        }
                        else if (Name == "cmbBranchCode".ToUpper())
                        {
                            // Branch searches are also limited to the selected city through
                            // DNCODE.
                            bindCBO(cmbBranchCode, dtcity.Copy(), "NAME", "NCODE", "Name like '%" + txtTBookingName.Text.ToString() + "%' and DNCODE=" + (cmbCity.SelectedValue).ToString());
                        }
                    }
                }
                else if (keyVal == 27)
                {
                    // Escape clears the search text and rebinds the sender's combo with no name
                    // filter, keeping the city restriction for branches.
                    txtTBookingName.Text = "";
                    if (Name == "cmbCity".ToUpper())
                    {
                        bindCBO(cmbCity, dtBranch.Copy(), "NAME", "NCODE", "");
                    }
                    else if (Name == "cmbBranchCode".ToUpper())
                    {
                        bindCBO(cmbBranchCode, dtcity.Copy(), "NAME", "NCODE", "DNCODE=" + (cmbCity.SelectedValue).ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error CommErrorws" + ex.ToString());
            }
        }
        #endregion
    }
}
