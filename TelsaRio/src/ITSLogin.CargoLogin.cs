using System;
using System.IO;

namespace TelsaRio
{
    public partial class ITSLogin
    {
        // Token_Required: the steps after login need the company's secret key (checked right after
        // in cmdLogin_Click).
        private void DoWork_Authentication()
        {
            AppShared.SecretKey = AppShared.GetSecretKey();
        }

        // The end of a login checked by cmdLogin_Click: remember me is saved (or dropped) in the
        // file Page_Load reads at the next start, the user's rights load in the background, and
        // CompleteLogin goes on to the booking window.
        private void Cargo_login()
        {
            string fileName = AppDomain.CurrentDomain.BaseDirectory + AppShared.FNAME;
            if (chkRememberMeWindowsServer.Checked)
            {
                File.WriteAllText(fileName, AppShared.EncryptString(AppShared.CurrentUserName + "-ITS-" + AppShared.CurrentUserPassword, AppShared.KeyFileDecryptionKEY) + Environment.NewLine);
            }
            else if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            bwLogin.RunWorkerAsync();
            CompleteLogin();
        }

        private void cboCompanyName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!Is_Combo_Change)
                return;
            _BranchId = AppShared.ConvertToInt32(cboCompanyName.SelectedValue);
            AppShared.Branch_Name = cboCompanyName.Text;
        }
    }
}
