using System;
using System.Windows.Forms;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    /// <summary>
    /// The in-app window for the operator's web pages (UserRightsGA.SiteAccess Limited): it shows the
    /// agent page of the route the booking window is on.
    /// </summary>
    public class ITSWebAccess : Form
    {
        private readonly PROP_CurBookingVars objCurrentROUTE;
        private readonly WebBrowser webBrowser;

        public ITSWebAccess(PROP_CurBookingVars paraCurrentROUTE)
        {
            objCurrentROUTE = paraCurrentROUTE;
            webBrowser = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };
            Controls.Add(webBrowser);
            Text = AppShared.MessageTitle;
            WindowState = FormWindowState.Maximized;
            Load += ITSWebAccess_Load;
        }

        private void ITSWebAccess_Load(object sender, EventArgs e)
        {
            webBrowser.Navigate(AppShared.DomainName + "/agent/default.aspx?ro" + objCurrentROUTE.RM_RouteID + "_rt" + objCurrentROUTE.RT_RouteTimeID);
        }
    }
}
