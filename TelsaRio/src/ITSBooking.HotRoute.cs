using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Web;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        private void cmbToCity_SelectionChangeCommitted(object sender, EventArgs e)
        {
            string toCity = Convert.ToString(cmbToCity.SelectedValue);
            string fromCity = Convert.ToString(cmbFromCity.SelectedValue);

            RefreshProcess(fromCity, toCity);
        }
       
        private void RefreshProcess(string cmbFromCitySelectedValue, string cmbToCitySelectedValue)
        {
            try
            {
                if ((short)currTran == (short)AppShared.TransactionType.AutoUpdate)
                {
                    ZalviRen.Show("Auto Update cannot  refresh the city after journey", "ALERT", ZalviRen.MessageIcon.Warning);
                    return;
                }

                // Keep the current codes before rebinding, so the previous pair can be put back if
                // the requested pair is not found.
                string fromCitySV = Convert.ToString(cmbFromCity.SelectedValue);
                string toCitySV = Convert.ToString(cmbToCity.SelectedValue);

                cmbFromCity.DataSource = dtFromCity;
                cmbFromCity.DisplayMember = "CITY_NAME";
                cmbFromCity.ValueMember = "CITY_CODE";

                // A code that is not in the bound list leaves SelectedValue null, which the check
                // below relies on to detect an unavailable route.
                cmbFromCity.SelectedValue = cmbFromCitySelectedValue;
                cmbToCity.SelectedValue = cmbToCitySelectedValue;

                if (cmbToCity.SelectedValue == null || cmbFromCity.SelectedValue == null)
                {
                    ZalviRen.Show(" There is no available route. Please contact with system Administrator ", "ALERT", ZalviRen.MessageIcon.Warning);
                    cmbFromCity.SelectedValue = fromCitySV;
                    cmbToCity.SelectedValue = toCitySV;
                    // The from-city is put back and then cleared, so staff must pick a departure
                    // again after an unavailable route.
                    cmbFromCity.SelectedIndex = -1;

                    return;
                }

                // Trip times are reloaded only after both cities hold valid codes.
                RouteTimeCountFillUp();

                cmbToCity.Focus();
                // Focus passes through the to-city box and ends on the trip-count list, ready for
                // the next choice.
                cmb_RouteTimeCount.Focus();
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error to Refresh City: " + ex.ToString());
            }
        }
        private void Label18_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;

            // The handler is shared by several picture boxes, so the tooltip text is chosen by
            // control name.
            string imgToolTipName = ((PictureBox)sender).Name.ToString();
            if (imgToolTipName == "picFindVoucher")
            {
                this.btn_ToolTip.ToolTipTitle = "I-TSEBS";
                this.btn_ToolTip.SetToolTip((PictureBox)sender, "Press (Fn+F6) to see my booking.");
                }
            else if (imgToolTipName == "picFormatSlip")
            {
                this.btn_ToolTip.ToolTipTitle = "I-TSEBS";
                this.btn_ToolTip.SetToolTip((PictureBox)sender, "Press (Fn+F1) to see format slip.");
            }
        }

        private void Label18_MouseDown(object sender, MouseEventArgs e)
        {
            ((PictureBox)sender).BorderStyle = BorderStyle.Fixed3D;
        }

        private void Label18_MouseUp(object sender, MouseEventArgs e)
        {
            ((PictureBox)sender).BorderStyle = BorderStyle.None;
        }

        private void GetHotRoute()
        {
            if (AppShared.dtHotRoute.Rows.Count > 0)
            {
                cmbHotRoute.Visible = true;
                // Members are set before DataSource so the first bind already uses the code and
                // name columns.
                cmbHotRoute.ValueMember = "HOT_ROUTE_CODE";
                cmbHotRoute.DisplayMember = "HOT_ROUTE_NAME";
                cmbHotRoute.DataSource = AppShared.dtHotRoute;
            }
            else
                cmbHotRoute.Visible = false;
            // The caption is shown or hidden together with the hot-route list.
            Label13.Visible = cmbHotRoute.Visible;
        }

        private void cmbHotRoute_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (blnSkipCmbTripTimeChangeEvent)
                return;

            // Filter a copy so the shared hot-route table bound to the combo keeps all its rows
            // and its default view.
            DataTable dt = AppShared.dtHotRoute.Copy();
            // The code is inserted without quotes, so the filter compares it as a number; a code
            // of 5 gives "HOT_ROUTE_CODE = 5".
            dt.DefaultView.RowFilter = "HOT_ROUTE_CODE = " + cmbHotRoute.SelectedValue.ToString();
            dt = dt.DefaultView.ToTable();

            if (dt.Rows.Count > 0)
            {
                // Only the first matching row is used if codes repeat.
                var feCity = dt.Rows[0]["FE_CITY_CODE"].ToString();
                var toCity = dt.Rows[0]["TO_CITY_CODE"].ToString();
                RefreshProcess(feCity, toCity);
            }
        }

        private void btn_HotRoute_Click(object sender, EventArgs e)
        {
            frmHotRoute res = new frmHotRoute();
            DialogResult ret = res.ShowDialog();

            // Rebinding the DataSource raises SelectedIndexChanged; the flag stops that from
            // starting a route refresh while the list reloads.
            blnSkipCmbTripTimeChangeEvent = true;
            GetHotRoute();
            blnSkipCmbTripTimeChangeEvent = false;
        }

        private void FormatSlip_Click(object sender, EventArgs e)
        {
            // Register Menu ID [menu_id = sub_category_id]
            var menu_id = "11";
            var Branch_Code = AppShared.EncryptString(AppShared.Branch_Code, AppShared.SecretKey);
            var TokenId = AppShared.EncryptString(AppShared.CurrentUserName, AppShared.SecretKey);
            var Pass = AppShared.EncryptString(AppShared.CurrentUserPassword, AppShared.SecretKey);
            var CompanyID = AppShared.EncryptString(AppShared.Company_Id_Session.ToString(), AppShared.SecretKey);
            var BranchId = AppShared.EncryptString(AppShared.Branch_Id.ToString(), AppShared.SecretKey);
            var UserID = AppShared.EncryptString(AppShared.Branch_User_Id.ToString(), AppShared.SecretKey);

            // Encrypted text can contain characters such as '+', '/' or '=', which must be
            // URL-encoded to survive as query values.
            Branch_Code = HttpUtility.UrlEncode(Branch_Code);
            TokenId = HttpUtility.UrlEncode(TokenId);
            Pass = HttpUtility.UrlEncode(Pass);
            CompanyID = HttpUtility.UrlEncode(CompanyID);
            BranchId = HttpUtility.UrlEncode(BranchId);
            UserID = HttpUtility.UrlEncode(UserID);

            // The menu ID selects which page the web site opens for this slip.
            string targetURL = AppShared.lnkMyBooking + "?branch_code=" + Branch_Code + "&Username=" + TokenId + "&Password=" + Pass + "&menu_id=" + menu_id + "&company_id=" + CompanyID + "&branch_id=" + BranchId + "&counter=" + UserID;

            System.Diagnostics.Process P = new System.Diagnostics.Process();
            // Shell execute lets Windows open the URL in the default browser.
            P.StartInfo.UseShellExecute = true;
            P.StartInfo.FileName = targetURL;
            P.Start();

            FlowLayoutPanel1.Visible = false;
        }

#if REPEAT // btn_ToolTip_Popup stands fuller in ITSBooking.PCScanning.cs
        private void btn_ToolTip_Popup(object sender, EventArgs e)
        {
            this.btn_ToolTip.ToolTipTitle = "I-TSEBS";
            this.btn_ToolTip.SetToolTip((Control)sender, "Click to add new route.");
        }
#endif

        private void ITSBooking_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.F2)
                {
                    cmbFromCity.Focus();
                }
                // checks whether Show Route Code (SHOWROUTECODE) is set.

                if (e.KeyCode == Keys.F3)
                {
                    if (SyteVel.ShowRouteCode)
                        txtTicketNo1.Focus();
                    else
                    {
                        // Without route codes, F3 acts only on every second press: the counter
                        // goes 1, then 2, and resets to 0 when it selects all of the ticket text.
                        TextboxLen += (int)ExFlag.One;
                        if (TextboxLen > (short)ExFlag.One)
                        {
                            TextboxLen = (short)ExFlag.Zero;
                            txtTicketNo.SelectionStart = (short)ExFlag.Zero;
                            txtTicketNo.SelectionLength = txtTicketNo.Text.Length;
                            txtTicketNo.Focus();
                        }
                    }
                }
            }
            catch { }
        }
    }
}
