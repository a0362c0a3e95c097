namespace TelsaRio
{
    using System;
    using System.Windows.Forms;

    internal static class Program
    {
        // Title of the program's own message boxes (ITSPrint) and the placeholder row text bound
        // when a search matches nothing (ITSBooking.93).
        public static string strTitle = "ITS";
        public static string MisMatch = "Record not found";

        [STAThread]
        private static void Main()
        {
            // The resolver hooks assembly and resource loading, so it goes before anything else.
            try
            {
                A.EmbeddedResourceResolver.Initialize();
            }
            catch (TypeInitializationException)
            {
                // The packed resource assembly ("TelsaRio&") is not in this build (hidden resource).
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Closing the login window ends the process (ITSLogin_FormClosed).
            Application.Run(new ITSLogin());
        }
    }
}
