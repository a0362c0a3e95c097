using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.Net;
using System.Data;

namespace TelsaRio
{
    public partial class ITSLogin : Form
    {
#if OUTDUP // builds its filters from hidden values ("" + id is no filter and throws); the plain copy in ITSLogin.SearchAndWorkers.cs is built
        private void CompleteLogin()
        {
            c3e3bc090cffd0cbf6e956bde2b6657fe.Enabled = AppShared.string_To_Int32("txtpassword:enabled") != 0;
            c6613200199d99ba0c8a165d7be4da851.Enabled = AppShared.string_To_Int32("txtUsername:enabled") != 0;
            lnkDownloadData.Enabled = AppShared.string_To_Int32("lnk_Download_Data:enabled") != 0;
            pnl_ErrorMessage.BorderStyle = (BorderStyle)AppShared.string_To_Int32("pnl_ErrorMessage:Bordermode");
            // Work on a copy so the RowFilter and ToTable calls below never change the shared
            // branch-detail table.
            DataTable dt_BraDetail = dt_BranchList.Copy();
            int_SelectedBranchId = AppShared.string_To_Int32("intuserbranch:Value");
            if (dt_BraDetail.Rows.Count > AppShared.string_To_Int32("dt_BraDetail.Rows.Count (intuserbranch:Value)"))
            {
                // Start from the first detail row's branch so a branch is set even when the
                // narrower matches below find nothing.
                int_SelectedBranchId = AppShared.ConvertToInt32(dt_BraDetail.Rows[AppShared.string_To_Int32("0 (Initializecomponent())")]["BRANCH_ID"]);
                DataTable dt_BranchMaster = dt_RegisteredBranch.Copy();
                if (dt_BranchMaster.Rows.Count > AppShared.string_To_Int32("dt_BraMast.Rows.Count (intuserbranch:Value)"))
                {
                    dt_BranchMaster.DefaultView.RowFilter = AppShared.ITS_TabDelimitedChr("s-('{q4zycKiNidHK")
                    + AppShared.ConvertToInt32(cmbRegisteredBranch.SelectedValue);
                    // ToTable swaps in only the filtered rows, so the row index read next points
                    // at the matching master row, not the original first row.
                    dt_BranchMaster = dt_BranchMaster.DefaultView.ToTable();
                    if (dt_BranchMaster.Rows.Count > AppShared.string_To_Int32("0 (Initializecomponent())"))
                    {
                        dt_BraDetail.DefaultView.RowFilter = AppShared.ITS_TabDelimitedChr("{zc_7miKiNid") +
                        dt_BranchMaster.Rows[AppShared.string_To_Int32("0 (Initializecomponent())")]["BRANCH_ID"];
                        dt_BraDetail = dt_BraDetail.DefaultView.ToTable();
                        if (dt_BraDetail.Rows.Count > AppShared.string_To_Int32("0 (Initializecomponent())"))
                        {
                            int_SelectedBranchId = AppShared.ConvertToInt32(dt_BraDetail.Rows[AppShared.string_To_Int32("0 (Initializecomponent())")]["BRANCH_ID"]);
                        }
                        else
                        {
                            // If no detail row matches the master row's branch, the user's branch
                            // falls back to the master row's own branch.
                            int_SelectedBranchId = AppShared.ConvertToInt32(dt_BranchMaster.Rows[AppShared.string_To_Int32("0 (Initializecomponent())")]["BRANCH_ID"]);
                        }
                    }
                }
            }
            int int_logedBranch = AppShared.ConvertToInt32(cmbLoginBranch.SelectedValue);
            AppShared.IsRegisteredBranchLogin = AppShared.string_To_Int32("intuserbranch:Value") != 0;
            // The other-branch flag is set only when both branches are known and differ. Otherwise
            // IsOtherBranchLogin keeps whatever value it already held.
            if (int_SelectedBranchId > AppShared.string_To_Int32("0 (Initializecomponent())") && int_SelectedBranchId != int_logedBranch && int_logedBranch > AppShared.string_To_Int32("0 (Initializecomponent())"))
            {
                AppShared.IsRegisteredBranchLogin = AppShared.string_To_Int32("intuserbranch:Value") != 0;
                AppShared.IsOtherBranchLogin = AppShared.string_To_Int32("2 (Initializecomponent())");
            }
            // If there is no admin login row, the admin user id is reset rather than left holding
            // a value from an earlier login.
            if (AppShared.dtAdminUserLogin.Rows.Count > AppShared.string_To_Int32("0 (Initializecomponent())"))
            {
                AppShared.Admin_User_Id = AppShared.ConvertToInt32(AppShared.dtAdminUserLogin.Rows[AppShared.string_To_Int32("0 (Initializecomponent())")]["USER_ID"]);
            }
            else
            {
                AppShared.Admin_User_Id = AppShared.string_To_Int32("0 (Initializecomponent())");
            }
            // The login is recorded with the session values set before this call. Read-only use of
            // the returned table is not shown here.
            DataTable LoginTable = ITSDatabase.InsertLoginHistory(
                AppShared.RegistrationID,
                AppShared.Company_Id_Session,
                AppShared.Branch_Id,
                AppShared.Branch_User_Id,
                AppShared.Machine_ID,
                AppShared.CurrentTelsaRioAssembly);
            ITSDatabase.SetUserLogInHistory(AppShared.Machine_ID, Dns.GetHostName());
            AppShared.SyncData = AppShared.string_To_Int32("0:setting:false") != 0;
            // This pumps pending window messages so the form can repaint after the database calls.
            // Other event handlers may run at this point.
            Application.DoEvents();
            // The company id and suffix are appended to the current value, so each call grows the
            // path further. TempDirectoryPath is built from the already-updated XML path, so these
            // two lines must stay in this order.
            AppShared.ITSXmlFilePath = AppShared.ITSXmlFilePath + AppShared.Company_Id_Session + AppShared.ITS_TabDelimitedChr("7tE37qmCiKfKwQAA");
            AppShared.TempDirectoryPath = AppShared.ITSXmlFilePath + AppShared.ITS_TabDelimitedChr("KSU\\Tpn_h(cow{vy}");
            cmbRegisteredBranch.Enabled = AppShared.string_To_Int32("cmbregisteredbranch.Enabled") != 0;
            c6613200199d99ba0c8a165d7be4da851.Enabled = AppShared.string_To_Int32("txtusername.Enabled") != 0;
            c3e3bc090cffd0cbf6e956bde2b6657fe.Enabled = AppShared.string_To_Int32("txtpassword.Enabled") != 0;
            chkIsDisableLoginScreen.Enabled = AppShared.string_To_Int32("chkisdisableloginscreen.Enabled") != 0;
            cmbLoginBranch.Enabled = AppShared.string_To_Int32("cmbbranchname.Enabled") != 0;
            if (AppShared.dt_PopUp.Rows.Count > AppShared.string_To_Int32("0:popup:dauphin"))
            {
                // Only the first popup row's REMARKS2 decides whether the help grid or the home
                // picture is shown.
                if (AppShared.dt_PopUp.Rows[AppShared.string_To_Int32("0:popup:dauphin")]["REMARKS2"].ToString() == AppShared.ITS_TabDelimitedChr(")N/"))
                {
                    dgHelpDescrp.Visible = AppShared.string_To_Int32("location:message:value") != 0;
                    dgHelpDescrp.Dock = (DockStyle)AppShared.string_To_Int32("dgHelpDescrp.Dock");
                    dgHelpDescrp.Height = AppShared.string_To_Int32("400:dgHelpDescrp.Height");
                    colRemarks.Width = AppShared.string_To_Int32("700:DataGridViewTextBoxColumn.setting (0:popup:dauphin)");
                    dgHelpDescrp.DataSource = AppShared.dt_PopUp;
                }
                if (AppShared.dt_PopUp.Rows[AppShared.string_To_Int32("0:popup:dauphin")]["REMARKS2"].ToString() == AppShared.ITS_TabDelimitedChr("*OS/HEs"))
                {
                    pb_Home.Visible = AppShared.string_To_Int32("location:message:value") != 0;
                    pb_Home.Dock = (DockStyle)AppShared.string_To_Int32("pb_Home.Dock");
                    pb_Home.Height = AppShared.string_To_Int32("400:pb_Home.Height");

                    // A null HomeIMG leaves the picture box's existing image in place.
                    if (AppShared.HomeIMG != null)
                    {
                        pb_Home.Image = AppShared.HomeIMG;
                    }
                }
            }
            pnlPopUp.Visible = AppShared.string_To_Int32("location:popup:value") != 0;
            // The count of popup rows decides which of the two timers carries the flow forward.
            // Only one of them is restarted.
            if (AppShared.dt_PopUp.Rows.Count < AppShared.string_To_Int32("1:popup:dauphin"))
            {
                GrowTimer.Enabled = AppShared.string_To_Int32("location:popup:value") != 0;
                // Stop before Start so that the timer's interval counts from now, even if it was
                // already running.
                GrowTimer.Stop();
                GrowTimer.Start();
            }
            else
            {
                RevealTimer.Enabled = AppShared.string_To_Int32("location:timer:value") != 0;
                RevealTimer.Stop();
                RevealTimer.Start();
            }
        }
#endif
        private void lnkDownloadData_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string TargerURL = AppShared.DomainName + AppShared.ITS_TabDelimitedChr("l:7tE+t}l");
            // An empty browser setting, or one equal to the decoded value, opens the link with the
            // system's default handler. Any other value is run as the browser program, with the
            // link as its argument.
            if (ITSCompanySetting.OS_SetDefaultBrowser == AppShared.ITS_TabDelimitedChr("y}l:8{") || ITSCompanySetting.OS_SetDefaultBrowser == "")
            {
                System.Diagnostics.Process.Start(TargerURL);
            }
            else
            {
                System.Diagnostics.Process.Start(ITSCompanySetting.OS_SetDefaultBrowser, TargerURL);
            }
        }
        private void lnkDownloadData_MouseHover(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }
        private void lnkDownloadData_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }
        protected override void Dispose(bool disposing)
        {
            // The field is disposed only on an explicit Dispose, not during finalization, and only
            // when it was created.
            if (disposing && (componentContainer != null))
            {
                componentContainer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
