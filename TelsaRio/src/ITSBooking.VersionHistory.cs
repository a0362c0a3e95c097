using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Web;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        #region Private

        /// <summary>
        /// Clears the panel's children first, so calling this again rebuilds the panel instead of
        /// adding the grid and links twice.
        /// </summary>
        void InitVersionHistoryPanel()
        {

            c7e3800bbb784a536a3a7780a8f1e4275.Text = AppShared.m_Locale.c7047b0bb41c4073519622d543cb0cb23(260103);
            c7e3800bbb784a536a3a7780a8f1e4275.Controls.Clear();
            c7e3800bbb784a536a3a7780a8f1e4275.Location = new Point(393, 211);
            c7e3800bbb784a536a3a7780a8f1e4275.Height = 59;
            // The panel takes its width from that control, so it needs to be laid out before this
            // runs.
            c7e3800bbb784a536a3a7780a8f1e4275.Width = ce2c3f5fd65229d932e8a8fe63f535ac6.Width;
            c7e3800bbb784a536a3a7780a8f1e4275.BackColor = AppShared.FormBackColor;


            // Docked to the top so the grid spans the panel's full width. Its Top is read just
            // below to line up the link control.
            c334cd23c3bf712345eb587420d96c28d.Dock = DockStyle.Top;
            c7e3800bbb784a536a3a7780a8f1e4275.Controls.Add(c334cd23c3bf712345eb587420d96c28d);

            // The click handler is attached on every call, so the link control should only be set
            // up once per form. Otherwise one click runs the handler several times.
            ce6cc06c20d588158c6840bee12cd26b4.Text = AppShared.m_Locale.c7047b0bb41c4073519622d543cb0cb23(14010);
            ce6cc06c20d588158c6840bee12cd26b4.Location = new Point(399, c334cd23c3bf712345eb587420d96c28d.Top);
            ce6cc06c20d588158c6840bee12cd26b4.Size = new Size(8, 7);
            // BringToFront keeps the small link control above the docked grid, which covers the
            // panel's top edge.
            ce6cc06c20d588158c6840bee12cd26b4.BringToFront();
            ce6cc06c20d588158c6840bee12cd26b4.Click += new EventHandler(c0f07209137a2c488882b62c3b06ceaa6);
            c7e3800bbb784a536a3a7780a8f1e4275.Controls.Add(ce6cc06c20d588158c6840bee12cd26b4);

            cf0457035f6118d525de7f39455f65350.Size = new Size(80, 11);
            cf0457035f6118d525de7f39455f65350.Location = new Point(250, c7e3800bbb784a536a3a7780a8f1e4275.Bottom);
            cf0457035f6118d525de7f39455f65350.BringToFront();
            c7e3800bbb784a536a3a7780a8f1e4275.Controls.Add(cf0457035f6118d525de7f39455f65350);

            cfbe13029d4744d620a14e8ff13fb5dff.Text = AppShared.CopyRightYear;
            c334cd23c3bf712345eb587420d96c28d.RowHeadersVisible = false;
            c334cd23c3bf712345eb587420d96c28d.ShowCellToolTips = false;
            c334cd23c3bf712345eb587420d96c28d.CellBorderStyle = DataGridViewCellBorderStyle.None;
            c334cd23c3bf712345eb587420d96c28d.AllowUserToAddRows = false;
            c334cd23c3bf712345eb587420d96c28d.ReadOnly = true;
            c334cd23c3bf712345eb587420d96c28d.AllowUserToResizeRows = false;
            c334cd23c3bf712345eb587420d96c28d.BorderStyle = BorderStyle.None;

            // The grid's font is sized in pixels, not points, so the text stays 10 px whatever the
            // screen's DPI is.
            c334cd23c3bf712345eb587420d96c28d.DefaultCellStyle.Font = new Font(AppShared.m_Locale.c7047b0bb41c4073519622d543cb0cb23(8975), 10,
                FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);

            // The grid shows this one column only. Its DataPropertyName is locale key 260146,
            // which is the same key FillVersionHistory uses for the table column name. Both must
            // stay on the same key, or the column shows no text.
            DataGridViewTextBoxColumn vx_ColAll = new DataGridViewTextBoxColumn();
            vx_ColAll.DataPropertyName = AppShared.m_Locale.c7047b0bb41c4073519622d543cb0cb23(260146);
            // The header text is a locale text followed by the running assembly's info.
            vx_ColAll.HeaderText = AppShared.m_Locale.c7047b0bb41c4073519622d543cb0cb23(260169) + AppShared.Currentexe_assemblyInfo;
            vx_ColAll.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            vx_ColAll.HeaderCell.Style.Font = new Font(AppShared.m_Locale.c7047b0bb41c4073519622d543cb0cb23(260204), 10, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            vx_ColAll.DefaultCellStyle.Font = new Font(AppShared.m_Locale.c7047b0bb41c4073519622d543cb0cb23(8975), 10, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            vx_ColAll.Width = 200;
            int xindex = c334cd23c3bf712345eb587420d96c28d.Columns.Add(vx_ColAll);
        }

        /// <summary>
        /// Rebinds the grid to a new table on every call, so earlier rows are replaced, not
        /// appended.
        /// </summary>
        void FillVersionHistory()
        {
            System.Data.DataTable vl_table = new System.Data.DataTable();
            System.Data.DataColumn vl_Col_Link = vl_table.Columns.Add(AppShared.m_Locale.c7047b0bb41c4073519622d543cb0cb23(260146), typeof(string));

            // Each ';'-separated part becomes one row, in order. For example "1.2 fix;1.1 start;"
            // gives three rows, the last one empty. An empty string gives one empty row, and a
            // null string throws.
            string[] vlt_VersionRemarks = SyteVel.VR_VersonRemarks.Split(';');
            foreach (string vlt_version in vlt_VersionRemarks)
            {
                var row = vl_table.NewRow();
                row[AppShared.m_Locale.c7047b0bb41c4073519622d543cb0cb23(260146)] = vlt_version;
                vl_table.Rows.Add(row);
            }
            c334cd23c3bf712345eb587420d96c28d.DataSource = vl_table;
        }

        /// <summary>
        /// Refreshes the chart colours first and then calls the other routine. After that it clears
        /// the text box and enables it again, whatever state it was in before.
        /// </summary>
        void c0f07209137a2c488882b62c3b06ceaa6(object sender, EventArgs e)
        {
            RefreshChartColours();
            cd81556f896a128b6fa474ff7973521ee();
            c2ea7ff15e62dd24704036b50d6f912cc.Text = "";
            c2ea7ff15e62dd24704036b50d6f912cc.Enabled = true;
        }

        /// <summary>
        /// Builds a login link and opens it with the current credentials and branch. The same steps
        /// are repeated in the next click handler with a different port in the inner URL.
        /// </summary>
        void OpenAaideSalesLogin_Click(object sender, EventArgs e)
        {
            string v_CurrentUserName = AppShared.EncryptString(AppShared.CurrentUserName, AppShared.SecretKey);
            string v_CurrentUserPassword = AppShared.EncryptString(AppShared.CurrentUserPassword, AppShared.SecretKey);
            string v_Branch_Code = AppShared.EncryptString(AppShared.Branch_Code, AppShared.SecretKey);
            string v_Branch_Url = AppShared.EncryptString("http://203.0.113.10:8082/Aaide/Login", AppShared.SecretKey);

            // URL-encoding comes after encryption because the encrypted text can hold characters
            // that have a meaning in a query string. Encoding first would leave those characters
            // raw in the link.
            v_Branch_Code = HttpUtility.UrlEncode(v_Branch_Code);
            v_CurrentUserName = HttpUtility.UrlEncode(v_CurrentUserName);
            v_CurrentUserPassword = HttpUtility.UrlEncode(v_CurrentUserPassword);
            v_Branch_Url = HttpUtility.UrlEncode(v_Branch_Url);

            // Every value is URL-encoded and the parameter names are fixed. The receiving login
            // page reads them by these names, so aUserName, aPassword, BranchCode and EDOpp must
            // not be renamed here alone.
            string v_pram_url = AppShared.DomainName + "AAide/Login.aspx?&" + "aUserName=" + v_CurrentUserName + "&aType=Sales&" +
                                                 "aPassword=" + v_CurrentUserPassword + "&aRememberMe=false&" + "BranchCode=" + v_Branch_Code +
                                                 "&EDOpp=" + v_Branch_Url;

            System.Diagnostics.Process chrome = new System.Diagnostics.Process();
            // With UseShellExecute the shell hands the URL to the system's registered handler for
            // the scheme. With it off, Start would try to run the URL as a file.
            chrome.StartInfo.UseShellExecute = true;
            chrome.StartInfo.FileName = v_pram_url;
            bool ProcStarted = chrome.Start();
            // Hides the link panel once the page has been opened.
            c449262ea41d9bd30afa5596f8e82f807.Visible = false;
        }

        void c186f49557e524a60d959b2f08c4de1fe(object sender, EventArgs e)
        {
            btn_ToolTip.ToolTipTitle = AppShared.m_Locale.c7047b0bb41c4073519622d543cb0cb23(102193);
            btn_ToolTip.SetToolTip((Control)sender, AppShared.m_Locale.c7047b0bb41c4073519622d543cb0cb23(260297));
        }

        /// <summary>
        /// Same as the handler above except for the inner URL's port. A change to one of the two
        /// usually needs the same change in the other.
        /// </summary>
        void c8ec38a2f6c0cb817a22f3a30512c79e9(object sender, EventArgs e)
        {
            string v_Branch_Code = AppShared.EncryptString(AppShared.Branch_Code, AppShared.SecretKey);
            string v_CurrentUserName = AppShared.EncryptString(AppShared.CurrentUserName, AppShared.SecretKey);
            string v_CurrentUserPassword = AppShared.EncryptString(AppShared.CurrentUserPassword, AppShared.SecretKey);
            string v_Branch_Url = AppShared.EncryptString("http://203.0.113.10:8085/Aaide/Login", AppShared.SecretKey);

            v_Branch_Code = HttpUtility.UrlEncode(v_Branch_Code);
            v_CurrentUserName = HttpUtility.UrlEncode(v_CurrentUserName);
            v_CurrentUserPassword = HttpUtility.UrlEncode(v_CurrentUserPassword);
            v_Branch_Url = HttpUtility.UrlEncode(v_Branch_Url);

            string v_pram_url = AppShared.DomainName + "AAide/Login.aspx?&" + "aUserName=" + v_CurrentUserName + "&aType=Sales&" +
                                                 "aPassword=" + v_CurrentUserPassword + "&aRememberMe=false&" + "BranchCode=" + v_Branch_Code +
                                                 "&EDOpp=" + v_Branch_Url;

            System.Diagnostics.Process chrome = new System.Diagnostics.Process();
            chrome.StartInfo.UseShellExecute = true;
            chrome.StartInfo.FileName = v_pram_url;
            bool ProcStarted = chrome.Start();
            c449262ea41d9bd30afa5596f8e82f807.Visible = false;

        }

        void c74dfd31a15a0685e5704c4ec6a9f4547(object sender, EventArgs e)
        {
            btn_ToolTip.ToolTipTitle = AppShared.m_Locale.c7047b0bb41c4073519622d543cb0cb23(102193);
            btn_ToolTip.SetToolTip((Control)sender, AppShared.m_Locale.c7047b0bb41c4073519622d543cb0cb23(260346));
        }

        /// <summary>
        /// Toggles the link panel. Each link's visibility is read again from the user's rights on
        /// every click, so changes to the rights show up without rebuilding the panel.
        /// </summary>
        void c981b379bc13d0de0134d88bb28c929d4(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (c449262ea41d9bd30afa5596f8e82f807.Visible)
            {
                c449262ea41d9bd30afa5596f8e82f807.Visible = false;
            }
            else
            {
                c449262ea41d9bd30afa5596f8e82f807.Visible = true;
            }

            cab3ce784c16cacd01d48563d46bd71af.Visible = AppShared.UserRightsGA.GA_AllowUserToSendBranchAddressSMS;
            c6a3bca835748a264da0405d1884445f0.Visible = AppShared.UserRightsGA.GA_AllowUserToSendBushubRechargeRequest;
            c47022abb8f835046ff312a69f96ce151.Visible = AppShared.UserRightsBoooking.ISParcelBooking;
            ca41fc18edad7cd0df82e04b7400ad0b9.Visible = AppShared.UserRightsBoooking.ShowTempHoldLog;
            c049ae36d17302c4d93cdb1f76c45f91e.Visible = AppShared.UserRightsBoooking.IsConnectingRoute;

            // The deposit link needs both the company setting and the user's approval right. Even
            // then it shows only for a prepaid branch.
            if (ITSCompanySetting.OS_IsShowDepositBranch && AppShared.UserRightsBoooking.IsBranchDepositApproval)
            {
                c7b5d9789b929ce3676db4dd8ca1db19d.Visible = AppShared.Branch_IsPrepaid;   //*** for prepaid user
            }
            else
            {
                c7b5d9789b929ce3676db4dd8ca1db19d.Visible = false;
            }
            // Shows the link only when lnkMyBooking holds more than blanks. lnkMyBooking must not
            // be null, or Trim throws.
            c904abad675f5d4c5ed9b8ff6a2b18fe9.Visible = AppShared.lnkMyBooking.Trim() == "" ? false : true;

            #region Show link Panel
            {
                // Converts the anchor control's location to form coordinates through screen
                // coordinates, because the anchor sits in a nested parent.
                Point v_FormPoint = cb16a666bda24332a67773a1169df3c72.FindForm().PointToClient(cb16a666bda24332a67773a1169df3c72.Parent.PointToScreen(cb16a666bda24332a67773a1169df3c72.Location));
                c449262ea41d9bd30afa5596f8e82f807.Height = 185;
                c449262ea41d9bd30afa5596f8e82f807.Width = 130;
                // The 130x185 panel is placed 118 px above the anchor. For an anchor at form point
                // (40, 500) the panel spans y 382 to 567.
                c449262ea41d9bd30afa5596f8e82f807.Location = new Point(v_FormPoint.X, v_FormPoint.Y - 118);
            }
            #endregion

        }

        void cfd08493dce7d2275fb97229704af0168(object sender, EventArgs e)
        {
            btn_ToolTip.ToolTipTitle = AppShared.m_Locale.c7047b0bb41c4073519622d543cb0cb23(102193);
            // The tooltip is set on a fixed control, not on sender, so it applies to that control
            // whichever control raised the event.
            btn_ToolTip.SetToolTip(cc5a17bfa48bc7f31d8a151081012632a, AppShared.m_Locale.c7047b0bb41c4073519622d543cb0cb23(260411));
        }

        void ShowHelpLinkPanel_Click(object sender, EventArgs e)
        {
            #region Show Help link Panel
            {

                // Same anchor conversion as the link panel, but the help panel is placed at the
                // anchor point itself, with no upward offset.
                Point v_FormPoint = cb16a666bda24332a67773a1169df3c72.FindForm().PointToClient(cb16a666bda24332a67773a1169df3c72.Parent.PointToScreen(cb16a666bda24332a67773a1169df3c72.Location));
                cf4056e0171bd0775c8cbaa5d3ce5da27.Location = new Point(v_FormPoint.X, v_FormPoint.Y);
                cd007a2bb2467f7a38ed9c260b2b7242e();
            }
            #endregion
        }

        /// <summary>
        /// Sets the shared tooltip's title and then its text for the control that raised the event.
        /// Sender must be a Control, or the cast throws.
        /// </summary>
        void ca67c57118e18cc0dc0fdabcfb3717588(object sender, EventArgs e)
        {
            btn_ToolTip.ToolTipTitle = AppShared.m_Locale.c7047b0bb41c4073519622d543cb0cb23(102193);
            btn_ToolTip.SetToolTip((Control)sender, AppShared.m_Locale.c7047b0bb41c4073519622d543cb0cb23(260470));
        }

        #endregion Private
    }
}
