using System.Windows.Forms;

namespace TelsaRio
{
    /// <summary>
    /// The route pickup chart picture that ITSChartSlider's designer places in its route panel.
    /// </summary>
    public class ucRoutePickupChart : PictureBox
    {
    }
}
