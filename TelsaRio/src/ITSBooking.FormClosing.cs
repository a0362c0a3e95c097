using TelsaRio.DataBase;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        public static int LastFromId = 4;
        public static int LastToId = 27;
        public static DataTable dtFromCity = new DataTable();
        public static DataTable dtToCity = new DataTable();
        public static DataTable dtRouteTimeCount = new DataTable();

        #region ***Declaration for Auto Resize Form Size for one time call***
        /// <summary>
        /// Shared starting size for the one-time auto resize of the form.
        /// </summary>
        public static int DaynmicHight = 452;
        public static int DaynamicWith = 528;
        #endregion

        #region ** chair height for dynamic change **
        public static int FC_Height_Chair = 49;
        public static int SC_Height_Chair = 44;
        #endregion

#if false // repeat: the fuller copy of ITSBooking_KeyDown is in ITSBooking.HotRoute.cs
        private void ITSBooking_KeyDown(object sender, KeyEventArgs e)
        {
            // Only F9 is handled. The timer is stopped before the update starts so the auto-exit
            // cannot fire while it runs.
            if (e.KeyCode == Keys.F9)
            {
                ce6cab23712d9f90aa5b0f9924910001a = true;
                cc39c71e47adc1881fc7b8d449e8a73e8.Stop();
                btnAutoDeployGet_Click();
            }
        }

#endif
        /// <summary>
        /// Runs on every close, whatever the close reason, and never cancels. Login history is
        /// written before the local data file is encrypted, so both database calls finish first.
        /// </summary>
        private void ITSBooking_FormClosing(object sender, FormClosingEventArgs e)
        {
            DataTable dt = ITSDatabase.InsertLoginHistory(
              AppShared.RegistrationID,
              AppShared.Company_Id_Session,
              AppShared.Branch_Id,
              AppShared.Branch_User_Id,
              AppShared.TelsaRioVersion,
              AppShared.CurrentTelsaRioAssembly);

            ITSDatabase.SetUserLogInHistory(AppShared.Branch_User_Id, ITSGeneral.GetIP());

            // Encryption of the data file happens only when data is kept on the local PC.
            if (AppShared.IsStoreOnLocalPC)
            {
                ITSDatabase.EncryptDataTableToFile();
            }
        }
        private void ITSBooking_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
    }
}
