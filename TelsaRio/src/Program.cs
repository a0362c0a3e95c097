namespace TelsaRio
{
    using System;
    using System.Windows.Forms;

    internal static class Program
    {
        // Title of the program's own message boxes (ITSPrint) and the placeholder row text bound
        // when a search matches nothing (ITSBooking.ComboAutoSearch).
        public static string strTitle = "ITS";
        public static string MisMatch = "Record not found";

        [STAThread]
        private static void Main()
        {
            // The resolver hooks assembly and resource loading, so it goes before anything else.
            // Its packed resource assembly ("TelsaRio&") is hidden and not in this build: started
            // without it, its handlers would fail every later resource lookup (A.StringTable).
            if (typeof(Program).Assembly.GetManifestResourceInfo("TelsaRio&") != null)
            {
                A.EmbeddedResourceResolver.Initialize();
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Closing the login window ends the process (ITSLogin_FormClosed).
            Application.Run(new ITSLogin());
        }
    }
}
