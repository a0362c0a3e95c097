namespace Singletons
{
    using System;
    using System.Windows.Forms;

    internal static class Program
    {
        /// <summary>
        /// Windows Forms and its COM-based dialogs need a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new UpdaterForm());
        }
    }
}
