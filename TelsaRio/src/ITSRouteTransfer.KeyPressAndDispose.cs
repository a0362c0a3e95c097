/*
 * Narrows two combo boxes as the user types. Letters, digits and backspace build a search string
 * in txtSerch, a copy of the shared vehicles or routes table is filtered with a LIKE expression,
 * and the result is bound. Enter clears the search and binds the full table again. isClickors is
 * cleared before each rebinding and set again afterwards. PrepareWhereFilt builds a quoted list of
 * related vehicle names for a filter expression, and Dispose releases the form's components.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Data;
using Newtonsoft.Json;

namespace TelsaRio
{
    public partial class ITSRouteTransfer : Form
    {
        /// <summary>
        /// Acts only when the sender's name matches cboVehicleCode, ignoring case. Any exception is
        /// written through AppShared.SetErrorLog instead of being raised, so a failed keystroke
        /// leaves the combo as it was.
        /// </summary>
        private void Control_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character codes: 48–57 are digits, 65–90 and 97–122 are letters, 8 is backspace and
            // 13 is Enter. Any other key changes nothing.
            int KeyAscii = Convert.ToInt32(e.KeyChar);
            try
            {
                string ControlName = ((Control)sender).Name.ToString().ToUpper();
                DataTable dTble = null;
                if (ControlName == "cbovehiclecode".ToUpper())
                {
                    if ((KeyAscii >= 48 && KeyAscii <= 57) || (KeyAscii >= 97 && KeyAscii <= 122) || (KeyAscii >= 65 && KeyAscii <= 90) || (KeyAscii == 8))
                    {
                        // Backspace drops the last search character, so "ab" becomes "a". On empty
                        // text it stays "". Any other accepted key is appended.
                        txtSerch.Text = KeyAscii == 8 ? (txtSerch.Text.Length > 0 ? txtSerch.Text.Substring(0, txtSerch.Text.Length - 1) : "") : txtSerch.Text + e.KeyChar;
                        // When backspace empties the search, no rebinding happens, and the combo
                        // keeps its last filtered list until Enter is pressed.
                        if (txtSerch.Text.Trim() != "")
                        {
                            dTble = vehicles.Copy();
                            DataRow dRow;
                            // Keeps only the two bound columns. Passing false for distinct means
                            // duplicate names stay.
                            dTble = dTble.DefaultView.ToTable(false, new string[] { "VehicleName", "VehicleID" });
                            if (dTble.Rows.Count > 0)
                                dTble.DefaultView.RowFilter = "VehicleName like '%" + txtSerch.Text + "%'";
                            dTble = dTble.DefaultView.ToTable();
                            // With no match, a placeholder row with ID 0 is added. The combo then
                            // always has a row, and Rows[0] below always exists.
                            if (dTble.Rows.Count == 0)
                            {
                                dRow = dTble.NewRow();
                                dRow["VehicleName"] = "Record not found";
                                dRow["VehicleID"] = 0;
                                dTble.Rows.Add(dRow);
                            }
                            if (ControlName == "cbovehiclecode".ToUpper())
                            {
                                isClickors = false;
                                cboVehicleCode.DataSource = dTble;
                                cboVehicleCode.DisplayMember = "VehicleName";
                                cboVehicleCode.ValueMember = "VehicleID";
                                // Selects the first remaining row, which is the placeholder when
                                // nothing matched.
                                cboVehicleCode.SelectedValue = AppShared.ConvertToInt32(dTble.Rows[0]["VehicleID"]);
                                isClickors = true;
                            }
                        }
                    }
                    else
                    if (KeyAscii == 13)
                    {
                        // Enter resets the search and binds the shared table itself rather than a
                        // copy.
                        txtSerch.Text = "";
                        if (ControlName == "cbovehiclecode".ToUpper())
                        {
                            isClickors = false;
                            cboVehicleCode.DataSource = vehicles;
                            cboVehicleCode.DisplayMember = "VehicleName";
                            cboVehicleCode.ValueMember = "VehicleID";
                            isClickors = true;
                        }
                    }
                }
            }
            catch (Exception ex) { AppShared.SetErrorLog("Control KeyPress " + ex.ToString()); }
        }
        /// <summary>
        /// Works like Control_KeyPress for cbo_Roofitsrouteidtrans over routes, using RouteName and
        /// Route_ID. Both handlers share txtSerch, so search text typed in one combo carries over
        /// to the other unless Enter is pressed.
        /// </summary>
        private void Control_KeyPress2(object sender, KeyPressEventArgs e)
        {
            int KeyAscii = Convert.ToInt32(e.KeyChar);
            try
            {
                string ControlName = ((Control)sender).Name.ToString().ToUpper();
                DataTable dTble = null;
                if (ControlName == "cbo_Roofitsrouteidtrans".ToUpper())
                {
                    if (((KeyAscii >= 48 && KeyAscii <= 57) || (KeyAscii >= 97 && KeyAscii <= 122) || (KeyAscii >= 65 && KeyAscii <= 90) || (KeyAscii == 8)))
                    {
                        txtSerch.Text = KeyAscii == 8 ? (txtSerch.Text.Length > 0 ? txtSerch.Text.Substring(0, txtSerch.Text.Length - 1) : "") : txtSerch.Text + e.KeyChar;
                        if (txtSerch.Text.Trim() != "")
                        {
                            dTble = routes.Copy();
                            DataRow dRow;
                            dTble = dTble.DefaultView.ToTable(false, new string[] { "RouteName", "Route_ID" });
                            if (dTble.Rows.Count > 0)
                                dTble.DefaultView.RowFilter = "RouteName like '%" + txtSerch.Text + "%'";
                            dTble = dTble.DefaultView.ToTable();
                            if (dTble.Rows.Count == 0)
                            {
                                dRow = dTble.NewRow();
                                dRow["RouteName"] = "Record not found";
                                dRow["Route_ID"] = 0;
                                dTble.Rows.Add(dRow);
                            }
                            if (ControlName == "cbo_Roofitsrouteidtrans".ToUpper())
                            {
                                isClickors = false;
                                cbo_Roofitsrouteidtrans.DataSource = dTble;
                                cbo_Roofitsrouteidtrans.DisplayMember = "RouteName";
                                cbo_Roofitsrouteidtrans.ValueMember = "Route_ID";
                                cbo_Roofitsrouteidtrans.SelectedValue = AppShared.ConvertToInt32(dTble.Rows[0]["Route_ID"]);
                                isClickors = true;
                            }
                        }
                    }
                    else
                    if (KeyAscii == 13)
                    {
                        txtSerch.Text = "";
                        if (ControlName == "cbo_Roofitsrouteidtrans".ToUpper())
                        {
                            isClickors = false;
                            cbo_Roofitsrouteidtrans.DataSource = routes;
                            cbo_Roofitsrouteidtrans.DisplayMember = "RouteName";
                            cbo_Roofitsrouteidtrans.ValueMember = "Route_ID";
                            isClickors = true;
                        }
                    }
                }
            }
            catch (Exception ex) { AppShared.SetErrorLog("Control KeyPress " + ex.ToString()); }
        }        
        /// <summary>
        /// Keeps the rows of fromVeh whose VehicleName equals dbName or whose ParentVehicleID
        /// equals fromVehicleCode, and joins their non-empty names. For example, names A and B with
        /// code 5 give "('A','B') OR (ParentVehicleID=5 OR VehicleID=5)". When no row matches, the
        /// result is "".
        /// </summary>
        private string PrepareWhereFilt(int fromVehicleCode, DataTable fromVeh, int leftLevel, int itsVehicleID, string dbName)
        {
            string _return = "";
            DataTable dTble = fromVeh.Copy();
            if (dTble.Rows.Count > 0)
            {
                // Appending "" turns a null dbName into "". Doubling apostrophes keeps the literal
                // valid inside the filter expression.
                dTble.DefaultView.RowFilter = "(VehicleName = '" + (dbName + "").Replace("'", "''") + "') OR ParentVehicleID=" + fromVehicleCode;
                dTble = dTble.DefaultView.ToTable();
            }
            if (dTble.Rows.Count > 0)
            {
                IEnumerable<string> AllKeys = from myRow in dTble.AsEnumerable()
                                              select (myRow.Field<string>("VehicleName") + "").Replace("'", "''");
                AllKeys = from a in AllKeys
                          where a != ""
                          select a;

                // Joining with "','" together with the outer quotes added below leaves every name
                // single-quoted.
                _return = AllKeys.Aggregate((current, next) => current + "','" + next);
            }
            string vehicles = "";
            if (_return != "")
                vehicles = "('" + _return + "') OR (ParentVehicleID=" + fromVehicleCode + " OR VehicleID=" + fromVehicleCode + ")";
            return vehicles;
        }
        /// <summary>
        /// Disposes the components container only when called with disposing true, then always lets
        /// the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
