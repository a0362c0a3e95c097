/*
 * Validates a quoted fare against limits read from the first row of
 * cd480b4ba3a81f1f8ed38275716d7c226 and the numeric Tag of c5f45111115792c258dff8c360aa508ba, and
 * clamps the text of c3323a802fb44f7b37ee675b8afd5b6bc when it is out of range. The file also
 * opens the online wallet dialog and runs a branch recharge panel,
 * c81f3aa7e1cae3f821c26a833ea6d534a. That panel is shown by txt_DAYSHRTAX_Enter outside Insert
 * mode and hidden by pic_Recharge_Click or at the end of btnRechargePayTm_Click.
 * chk_Promotion_CheckedChanged turns the rest of the form off or on depending on whether the panel
 * is visible. Several handlers set suppressAutoTab before they move focus themselves.
 */
using System;
using System.Data;
using System.Net;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Returns an empty string when the current text is within range; otherwise it returns a
        /// message and overwrites the text with the limit that was broken. It reads Rows[0] without
        /// checking the row count, so the table must hold at least one row.
        /// </summary>
        private string GetRangeValue(double FormQuotedFare)
        {
            string _Msg = "";

            double _LowerQuotedFare = 500.00;
            double _UpperQuotedFare = 1000.00;

            // The branches are tried in order, so a positive MinFare wins and MaxFare is ignored.
            // ChangeFarePer is used only when neither MinFare nor MaxFare is positive.
            if (AppShared.ConvertToDouble(cd480b4ba3a81f1f8ed38275716d7c226.Rows[0]["MinFare"].ToString()) > 0)
            {
                // The upper limit is MinFare percent of FormQuotedFare, capped by the Tag value.
                // For example, FormQuotedFare 1000 with MinFare 80 gives 800, and a Tag of 750
                // lowers it to 750. Math.Round rounds halves to even, so 1001 with MinFare 50
                // gives 500.5, which rounds to 500.
                _UpperQuotedFare = System.Math.Round((FormQuotedFare * (AppShared.ConvertToDouble(cd480b4ba3a81f1f8ed38275716d7c226.Rows[0]["MinFare"].ToString()) / 100)));
                _UpperQuotedFare = AppShared.ConvertToDouble(c5f45111115792c258dff8c360aa508ba.Tag.ToString()) <= _UpperQuotedFare
                                                                                        ? AppShared.ConvertToDouble(c5f45111115792c258dff8c360aa508ba.Tag.ToString())
                                                                                        : _UpperQuotedFare;

                _LowerQuotedFare = 500.00;

            }
            else if (AppShared.ConvertToDouble(cd480b4ba3a81f1f8ed38275716d7c226.Rows[0]["MaxFare"].ToString()) > 0)
            {

                // The roles are reversed from the MinFare branch: the percentage is taken of the
                // Tag value and capped by FormQuotedFare. For example, Tag 1200 with MaxFare 75
                // gives 900; a FormQuotedFare of 1000 leaves it at 900.
                _UpperQuotedFare = System.Math.Round((AppShared.ConvertToDouble(c5f45111115792c258dff8c360aa508ba.Tag.ToString()) * (AppShared.ConvertToDouble(cd480b4ba3a81f1f8ed38275716d7c226.Rows[0]["MaxFare"].ToString()) / 100)));
                _UpperQuotedFare = FormQuotedFare <= _UpperQuotedFare ? FormQuotedFare : _UpperQuotedFare;

                _LowerQuotedFare = 500.00;
            }
            else
            {
                // With neither limit column set, the range runs from ChangeFarePer percent of Tag
                // up to Tag, and both ends are capped by FormQuotedFare. For example, Tag 1200,
                // ChangeFarePer 90 and FormQuotedFare 1000 give 1080 capped to 1000 for the lower
                // end, and 1000 for the upper end, so only 1000 passes.
                _LowerQuotedFare = System.Math.Round((AppShared.ConvertToDouble(c5f45111115792c258dff8c360aa508ba.Tag.ToString()) * (AppShared.ConvertToDouble(cd480b4ba3a81f1f8ed38275716d7c226.Rows[0]["ChangeFarePer"].ToString()) / 100)));
                _LowerQuotedFare = FormQuotedFare <= _LowerQuotedFare ? FormQuotedFare : _LowerQuotedFare;

                _UpperQuotedFare = AppShared.ConvertToDouble(c5f45111115792c258dff8c360aa508ba.Tag.ToString());
                _UpperQuotedFare = FormQuotedFare <= _UpperQuotedFare ? FormQuotedFare : _UpperQuotedFare;

            }

            // The lower limit is tested first. So if the upper limit is below 500, which the first
            // two branches allow, a value under 500 is raised to 500 and the upper limit is not
            // applied to it.
            if (AppShared.ConvertToDouble(c3323a802fb44f7b37ee675b8afd5b6bc.Text.ToString()) < _LowerQuotedFare)
            {
                _Msg = "Quoted Fare Can Not be less then " + _LowerQuotedFare.ToString() + ".";
                c3323a802fb44f7b37ee675b8afd5b6bc.Text = _LowerQuotedFare.ToString();
            }
            else if (AppShared.ConvertToDouble(c3323a802fb44f7b37ee675b8afd5b6bc.Text.ToString()) > _UpperQuotedFare)
            {
                _Msg = "Quoted Fare Can Not be more then " + _UpperQuotedFare.ToString() + ".";
                c3323a802fb44f7b37ee675b8afd5b6bc.Text = _UpperQuotedFare.ToString();
            }

            return _Msg;
        }

        /// <summary>
        /// Enter checks the quoted fare and moves focus on; Delete jumps to another field. Both set
        /// suppressAutoTab.
        /// </summary>
        private void ChkKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                suppressAutoTab = true;

                // The flags are compared with the exact string "True", which is what a boolean
                // column's ToString gives. Any other spelling counts as false.
                if (cd480b4ba3a81f1f8ed38275716d7c226.Rows.Count > 0
                    && cd480b4ba3a81f1f8ed38275716d7c226.Rows[0]["AllowFareChange"].ToString() == "True"
                    && cd480b4ba3a81f1f8ed38275716d7c226.Rows[0]["AllowQuotedFare"].ToString() == "True"
                    && AppShared.ConvertToDouble(cd480b4ba3a81f1f8ed38275716d7c226.Rows[0]["MinFare"].ToString()) != 0)
                {
                    // A value above the Tag value is reset to that value and selected, and the
                    // method returns early, so focus stays on the field instead of moving on.
                    if (AppShared.ConvertToDouble(c3323a802fb44f7b37ee675b8afd5b6bc.Text.ToString()) > AppShared.ConvertToDouble(c5f45111115792c258dff8c360aa508ba.Tag.ToString()))
                    {
                        ZalviRen.Show("Quoted Fare Can Not be more then " + c5f45111115792c258dff8c360aa508ba.Tag.ToString() + ".", "Sales", ZalviRen.MessageIcon.Information);
                        c3323a802fb44f7b37ee675b8afd5b6bc.Text = c5f45111115792c258dff8c360aa508ba.Tag.ToString();
                        c3323a802fb44f7b37ee675b8afd5b6bc.Focus();
                        c3323a802fb44f7b37ee675b8afd5b6bc.SelectionStart = 0;
                        c3323a802fb44f7b37ee675b8afd5b6bc.SelectionLength = c3323a802fb44f7b37ee675b8afd5b6bc.Text.Length;
                        return;
                    }
                }
                else if (cd480b4ba3a81f1f8ed38275716d7c226.Rows.Count > 0
                    && cd480b4ba3a81f1f8ed38275716d7c226.Rows[0]["AllowFareChange"].ToString() == "True"
                    && cd480b4ba3a81f1f8ed38275716d7c226.Rows[0]["AllowQuotedFare"].ToString() == "True"
                    && AppShared.ConvertToDouble(cd480b4ba3a81f1f8ed38275716d7c226.Rows[0]["MaxFare"].ToString()) <= 0)
                {
                    if (AppShared.ConvertToDouble(c3323a802fb44f7b37ee675b8afd5b6bc.Text.ToString()) > AppShared.ConvertToDouble(c5f45111115792c258dff8c360aa508ba.Tag.ToString()))
                    {
                        ZalviRen.Show("Quoted Fare Can Not be more then " + c5f45111115792c258dff8c360aa508ba.Tag.ToString() + ".", "Sales", ZalviRen.MessageIcon.Information);
                        c3323a802fb44f7b37ee675b8afd5b6bc.Text = c5f45111115792c258dff8c360aa508ba.Tag.ToString();
                        c3323a802fb44f7b37ee675b8afd5b6bc.Focus();
                        c3323a802fb44f7b37ee675b8afd5b6bc.SelectionStart = 0;
                        c3323a802fb44f7b37ee675b8afd5b6bc.SelectionLength = c3323a802fb44f7b37ee675b8afd5b6bc.Text.Length;
                        return;
                    }
                }

                // Reached when no cap was broken or neither flag condition held. It moves to the
                // next field and selects all its text so typing replaces it.
                c8d54393014ca54d016aafbb3452c20dc.Focus();
                c8d54393014ca54d016aafbb3452c20dc.SelectionStart = 0;
                c8d54393014ca54d016aafbb3452c20dc.SelectionLength = c8d54393014ca54d016aafbb3452c20dc.Text.Length;
            }

            // This is a separate check rather than an else, but one key event has a single
            // KeyCode, so at most one block runs.
            if (e.KeyCode == Keys.Delete)
            {
                suppressAutoTab = true;
                cbbc41a9d0d307a61894abee44ab9abf1.Focus();
                cbbc41a9d0d307a61894abee44ab9abf1.SelectionStart = 0;
                cbbc41a9d0d307a61894abee44ab9abf1.SelectionLength = cbbc41a9d0d307a61894abee44ab9abf1.Text.Length;
            }

        }
        /// <summary>
        /// Returns DialogResult.Cancel when the wallet key is empty or an exception is caught.
        /// Otherwise it returns whatever the dialog returned. RechargeWallet selects between the
        /// constructor overload that takes the string "Relative" and the one that takes the integer
        /// 1.
        /// </summary>
        private System.Windows.Forms.DialogResult OpenOnlineWalletBrowser(PROP_WalletBooking _WalletBooking, bool RechargeWallet)
        {
            DialogResult result = DialogResult.Cancel;

            try
            {
                Application.DoEvents();

                if (AppShared.WCD_WalletKey != "")
                {
                    if (RechargeWallet == false)
                    {
                        ITS_OnlineWallet itsOnlineWallet = new ITS_OnlineWallet(_WalletBooking, "Relative");
                        // A form shown with ShowDialog is not disposed when it closes, so it is
                        // disposed explicitly once its result has been read.
                        result = itsOnlineWallet.ShowDialog();
                        itsOnlineWallet.Dispose();
                    }
                    else
                    {
                        ITS_OnlineWallet itsOnlineWallet = new ITS_OnlineWallet(_WalletBooking, 1);
                        result = itsOnlineWallet.ShowDialog();
                        itsOnlineWallet.Dispose();
                    }
                }
                else
                {
                    ZalviRen.Show("E Wallet Key Missing", "Sales", ZalviRen.MessageIcon.Information);
                    return result;
                }
                GC.Collect();
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ProBooking.OpenOnlineWalletBrowser : " + ex.ToString());
            }
            GC.Collect();
            return result;
        }

        private void btn_Redirect_ChargesClick(object sender, EventArgs e)
        {
            // The date is passed as day-month-year with two-digit day and month. A non-empty
            // return is treated as a message to show, and an empty one means nothing else happens.
            msgBoxText = AppShared.RedirectToCargo(c2b74b71f18f61206f2ef0788f969e3d7, DtpDateTime.Value.ToString("dd-MM-yyyy"));

            if (msgBoxText != "")
            {
                ZalviRen.Show(msgBoxText, "Sales", ZalviRen.MessageIcon.Warning);
                // Along with suppressAutoTab, this flag is set just before focus is moved to
                // cmbFromCity.
                c9d9d24613b1efb5e187dd041ba00e8ca = true;
                suppressAutoTab = true;
                cmbFromCity.Focus();
            }
        }

        private void txt_DAYSHRTAX_Enter(object sender, EventArgs e)
        {
            try
            {
                // In Insert mode, entering this field asks for confirmation, with No as the
                // default button. Answering No moves focus to cd3aa8053f2cda46330376264ca49bf3c so
                // the field is left at once. Outside Insert mode, the recharge panel opens
                // instead.
                if (transactionMode == AppShared.TransactionType.Insert)
                {

                    if (ZalviRen.Show("Are you Sure You want to change that!?", "Sales",
                                                ZalviRen.MessageButtons.YesNo,
                                                ZalviRen.MessageDefaultButton.Button2,
                                                ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.Yes)
                    {
                        DataControl();
                    }
                    else
                    {
                        cd3aa8053f2cda46330376264ca49bf3c.Focus();
                        return;
                    }
                }
                else
                {
                    c81f3aa7e1cae3f821c26a833ea6d534a.Visible = true;
                    // These five controls follow the AllowToRechargeFromPayTM company setting,
                    // while the panel itself is always shown.
                    ce974c5f18d1dffe83bb801f7092c5f0a.Visible = ITSCompanySetting.AllowToRechargeFromPayTM;
                    c38d6edcbce3f483e036d04034026acd8.Visible = ITSCompanySetting.AllowToRechargeFromPayTM;
                    c62d1f2b889a73d693a66577ac094dee3.Visible = ITSCompanySetting.AllowToRechargeFromPayTM;
                    c043b14113e8175ee54d7a4b6117a90c7.Visible = ITSCompanySetting.AllowToRechargeFromPayTM;
                    c40908c7397099ec4508ef58a6e11c6ed.Visible = ITSCompanySetting.AllowToRechargeFromPayTM;
                    // BringToFront keeps the panel above overlapping controls. It is shown
                    // because Visible is set to true just above.
                    c81f3aa7e1cae3f821c26a833ea6d534a.BringToFront();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// This handler and the hover handler toggle a border on c391f24d62ee62a10315fc535708832b3
        /// to mark when the pointer is over it.
        /// </summary>
        private void qrcode_MouseLeave(object sender, MouseEventArgs e)
        {
            c391f24d62ee62a10315fc535708832b3.BorderStyle = BorderStyle.None;
        }

        private void qrcode_MouseHover(object sender, MouseEventArgs e)
        {
            c391f24d62ee62a10315fc535708832b3.BorderStyle = BorderStyle.FixedSingle;
        }

        private void qrcode_MouseMove(object sender, EventArgs e)
        {
            // The hand cursor set here is set back to the default by the MouseDown handler.
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            btn_ToolTip.ToolTipTitle = "Sales";
            btn_ToolTip.SetToolTip(this.c391f24d62ee62a10315fc535708832b3, "Click here to Send Link");
        }

        private void qrcode_MouseDown(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void btnRechargePayTm_Click(object sender, EventArgs e)
        {
            double EntryAmt = AppShared.ConvertToDouble(cc1064114f2d5b679adaacd817aaa5af7.Text.ToString());
            // A zero or negative amount clears the field and returns before any request is made.
            // The panel stays open so the amount can be entered again.
            if (EntryAmt <= 0.00)
            {
                ZalviRen.Show("Please Fill Valid Amount", "Sales", ZalviRen.MessageIcon.Information);
                cc1064114f2d5b679adaacd817aaa5af7.Text = "";
                cc1064114f2d5b679adaacd817aaa5af7.Focus();
                return;
            }
            DataTable dt = ITSDatabase.PrepaidBranchRechargeRequest(c270209da5194e82668ecfb075bbdd594.Text.ToString(), EntryAmt);
            // The returned OutMsg is shown when present. An empty result or a blank OutMsg both
            // produce the same connection-failure message.
            if (dt.Rows.Count > 0 && AppShared.SafeString(dt.Rows[0]["OutMsg"]) != "")
            {
                ZalviRen.Show(AppShared.SafeString(dt.Rows[0]["OutMsg"]), "Sales", ZalviRen.MessageIcon.Information);
            }
            else
            {
                ZalviRen.Show("Server Connection Fail", "Sales", ZalviRen.MessageIcon.Information);
            }

            if (dt.Rows.Count > 0)
            {
                // The follow-up call runs only when the request returned a non-zero OutStatus and
                // a non-empty OutParam, which is used as the URL to post to.
                if (AppShared.ConvertToInt32(dt.Rows[0]["OutStatus"]) != 0)
                {
                    if (AppShared.SafeString(dt.Rows[0]["OutParam"]) != "")
                    {
                        // ServicePointManager settings apply to the whole process, not just this
                        // WebClient, so later HTTP calls also use TLS 1.2.
                        System.Net.ServicePointManager.Expect100Continue = true;
                        System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                        WebClient webClient = new WebClient();
                        try
                        {
                            // An empty POST body is sent and the response string is not used.
                            // Failures are only logged, and the panel is still hidden afterwards.
                            string post_result = webClient.UploadString(AppShared.SafeString(dt.Rows[0]["OutParam"]), "POST", "");
                            webClient.Dispose();
                        }
                        catch (Exception ex)
                        {
                            AppShared.SetErrorLog("ProBooking.btn_Redirect_QRCLick : " + ex.ToString());
                        }
                    }
                }
            }    
            // The panel is hidden whether the request succeeded, failed or returned no rows.
            c81f3aa7e1cae3f821c26a833ea6d534a.Visible = false;
        }
        private void pic_Recharge_Click(object sender, EventArgs e)
        {
            c81f3aa7e1cae3f821c26a833ea6d534a.Visible = false;
        }

        private void chk_Promotion_CheckedChanged(object sender, EventArgs e)
        {
            // Branches on whether the recharge panel is visible, not on the checkbox state. While
            // the panel is open, the charges group, data controls and entries are disabled and
            // focus goes to the amount field. Otherwise they are re-enabled, with DataControl
            // given the user's AllowFareChange right.
            if (c81f3aa7e1cae3f821c26a833ea6d534a.Visible)
            {
                gpb_TxnCharges(false, false);
                DataControl(false);
                Fill_Entries(false);
                bool b = cc1064114f2d5b679adaacd817aaa5af7.Focus();
            }
            else
            {
                gpb_TxnCharges(true, true);
                DataControl(AppShared.UserRightsGA.AllowFareChange);
                Fill_Entries(true);
                cmb_RouteTimeCount.Focus();
            }
            // The amount field and the three other recharge text fields are cleared in both cases,
            // so the panel never keeps earlier input.
            cc1064114f2d5b679adaacd817aaa5af7.Text = "";
            c270209da5194e82668ecfb075bbdd594.Text = "";
            c38d6edcbce3f483e036d04034026acd8.Text = "";
            ce974c5f18d1dffe83bb801f7092c5f0a.Text = "";
        }

        private void txt_QuotedFare_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keystroke filtering is left entirely to AppShared.Numeric_KeyPress, which receives
            // the original sender and event arguments.
            AppShared.Numeric_KeyPress(sender, e);
        }
    }
}
