using System;
using System.Windows.Forms;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    /// <summary>
    /// The in-app web window for users with limited site access: it opens the agent page of the
    /// operator's site for the route and time of the booking window.
    /// </summary>
    public class ITSWebAccess : Form
    {
        private PROP_CurBookingVars objCurrentROUTE;

        public ITSWebAccess(PROP_CurBookingVars objRoute)
        {
            objCurrentROUTE = objRoute;
            Text = "Web Access";
            WindowState = FormWindowState.Maximized;
            Load += new EventHandler(ITSWebAccess_Load);
        }

        private void ITSWebAccess_Load(object sender, EventArgs e)
        {
            try
            {
                WebBrowser wbAccess = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };
                Controls.Add(wbAccess);
                wbAccess.Navigate(AppShared.DomainName + "/agent/default.aspx?param=c" + AppShared.Company_Id_Session + "_r" + AppShared.RegistrationID + "_ro" + objCurrentROUTE.RM_RouteID + "_rt" + objCurrentROUTE.RT_RouteTimeID);
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ITSWebAccess_Load " + ex.ToString());
            }
        }
    }
}
