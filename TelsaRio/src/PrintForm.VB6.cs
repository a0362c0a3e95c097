using System.Windows.Forms;

namespace TelsaRio
{
    /// <summary>
    /// The print-preview settings that PrintForm reads from VB6.DefInstance (the upgrade-wizard
    /// style single instance): window flags are 1 for on, sizes in pixels, styles as FormBorderStyle.
    /// </summary>
    public class VB6
    {
        public static readonly VB6 DefInstance = new VB6();

        public int prciLandscape = 1;
        public int prcMinimizeBox = 1;
        public int prcMaximizeBox = 1;
        public int prciShowInTaskbar = 0;
        public int prciBorderStyle = (int)FormBorderStyle.Sizable;
        public int prciKeyPreview = 1;
        public int prclPrintW = 800;
        public int prclPrintH = 600;
        public int prclPrintX = 0;
        public int prciPrintY = 0;
        public int prciShowIcon = 1;
        public int prciFixedDialog = (int)FormBorderStyle.FixedDialog;
        // Controls whose text equals one of these are not drawn on the printed page.
        public Label prcDialogStyle = new Label();
        public Label prcAccessForm = new Label();
    }
}
