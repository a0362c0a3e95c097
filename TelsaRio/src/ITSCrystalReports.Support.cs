using System;
using System.Linq;
using System.Windows.Forms;

namespace TelsaRio
{
    /// <summary>
    /// Product and application switches ITSCrystalReports reads when it closes: the product id
    /// (0 starts the reset timer) and whether the print logo is shown (non-zero shows it).
    /// </summary>
    internal static class ITSCom
    {
        internal static class BADJVariables
        {
            public static int ProdId = 0;
        }

        internal static class ITSAppVariables
        {
            public static int UsePrintLogo = 0;
        }
    }

    /// <summary>
    /// Which companies take the alternative report templates: each switch is a comma list of
    /// company ids in the exe settings (AllowPassengerHstatus, AllowAcampered).
    /// </summary>
    internal static class CommonFormSettings
    {
        public static bool isDownloaded_AllowPassengerHstatus(int companyId)
        {
            return IsListed("AllowPassengerHstatus", companyId);
        }

        public static bool isDownloaded_AllowAcampered(int companyId)
        {
            return IsListed("AllowAcampered", companyId);
        }

        private static bool IsListed(string key, int companyId)
        {
            string ids = AppConfig.GetStringConfigKeyValue(key) ?? "";
            return ids.Split(',').Any(id => id.Trim() == companyId.ToString());
        }
    }
}

namespace TelsaRio.UserCode
{
    /// <summary>A strip that runs a marquee while a report is being built.</summary>
    public class ProgressPanel : Panel
    {
        private readonly ProgressBar bar = new ProgressBar { Dock = DockStyle.Fill, Style = ProgressBarStyle.Marquee, MarqueeAnimationSpeed = 0 };

        public ProgressPanel()
        {
            Controls.Add(bar);
        }

        public void Start()
        {
            Visible = true;
            bar.MarqueeAnimationSpeed = 30;
        }
    }
}
