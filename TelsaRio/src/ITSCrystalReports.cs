/*
 * Hosts a Crystal Reports viewer form for the report described by the booking variables passed to
 * the constructor. The report name and value drive the window title. Shared application state
 * (AppShared.UpDown) is reset both when report value 76 is opened and when F11 hides the
 * printer-selection panel. F11 either hides that panel or closes the form.
 */
using System;
using System.Windows.Forms;
using System.Data;
using CrystalDecisions.Shared;
using TelsaRio.Class.Properties;
using TelsaRio.UserCode;

namespace TelsaRio
{
    public partial class ITSCrystalReports : Form
    {
        private DataTable dtReport = new DataTable();
        private PROP_CurBookingVars ReportEnum;
        private bool boolGotoPrinter;
        private System.ComponentModel.IContainer components;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer CrystalViewer;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.PictureBox picLoading;
        private System.Windows.Forms.Timer tmrRefresh;
        private System.Windows.Forms.Timer tmrPrint;
        private System.Windows.Forms.PictureBox PrintLogo;
        private System.Windows.Forms.Timer tmrClose;
        private System.Windows.Forms.Timer tmrRest;
        private System.Windows.Forms.Panel pnlselectPrinter;
        private System.Windows.Forms.PictureBox picPrinter;
        private System.Windows.Forms.CheckBox chkDefaultPrinter;
        private System.Windows.Forms.Label lblPrinter;
        private System.Windows.Forms.Label lblCopies;
        private System.Windows.Forms.ComboBox cmbPrinters;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Label lblSelectPrinter;
        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// The panel height of 200 set here is the same value the F11 handler restores, so the
        /// panel starts at that height and returns to it after being hidden.
        /// </summary>
        public ITSCrystalReports(PROP_CurBookingVars paraCrystalReport)
        {
            InitializeComponent();
            pnlselectPrinter.Height = 200;
            PrintLogo.Visible = false;
            ReportEnum = paraCrystalReport;
            if (ReportEnum.ReportValue == 76)
            {
                AppShared.UpDown = "0";
            }
        }

        private void ITSPrintReports_FormClosing(object sender, EventArgs e)
        {
            // The rest timer runs only when the product id converts to zero.
            tmrRest.Enabled = (Convert.ToInt32(ITSCom.BADJVariables.ProdId) == 0);
            string reportname = ReportEnum.ReportName;
            // Removes the "<ReportValue>." text, e.g. value 12 and name "12. Sales" gives "
            // Sales", then Trim gives "Sales". Replace removes every occurrence, not just a
            // leading one.
            reportname = reportname.Replace(ReportEnum.ReportValue + ".", "");
            reportname = reportname.Trim();
            Text = @"ITS 3 CrystalReport: " + reportname;  
            PrintLogo.Visible = (Convert.ToInt32(ITSCom.ITSAppVariables.UsePrintLogo) != 0);
        }

        private void viewerPrint_Refreshtimer(object sender, CrystalDecisions.Windows.Forms.ViewerEventArgs e)
        {
            tmrRefresh.Start();
        }

        private void ITSPrintReports_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F11)
            {
                // While the printer panel is open, the first F11 only hides it and resets the
                // panel and logo state. A second F11 is then needed to close the form.
                if (pnlselectPrinter.Visible)
                {
                    pnlselectPrinter.Visible = false;
                    AppShared.UpDown = "0";
                    PrintLogo.Visible = false;
                    pnlselectPrinter.Height = 200;
                    return;
                }
                Close();
            }
        }
    }
}
