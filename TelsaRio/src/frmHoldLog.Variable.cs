using System;

namespace TelsaRio
{
    public partial class frmHoldLog : System.Windows.Forms.Form
    {
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }

    /// <summary>
    /// Names frmHoldLog shares between its grid columns and the tags of its combo boxes, and the
    /// texts of its messages.
    /// </summary>
    internal static class Variable
    {
        public const string FromLocation = "FromLocation";
        public const string ToLocation = "ToLocation";
        public const string RouteTime = "RouteTime";
        public const string MessageHeading = "Hold Log";
        public const string msgNoRecordFound = "No record found.";
    }
}
