/*
 * Shows a preview and tooltip for the seat under the mouse pointer, but only while
 * c6b76ec5030eb3ade97172d3e6a94dd55 is set. The handler reads the seat type and fare from the
 * button's name and compares them, and the button's back color, with the form's stored fields. It
 * then picks one tooltip icon and message and moves seatPreview over the hovered button.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Management;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        #region Seat press
        // Method to Handle the Seat Charts Tooltips of each seat
        private void SeatButton_MouseMove(object sender, MouseEventArgs e)
        {
            if (c6b76ec5030eb3ade97172d3e6a94dd55)
            {
                Button seatButton = sender as Button;
                hoveredSeatText = seatButton.Text;

                // The first three characters of the name select the type, so a name that does not
                // start with nor, fam or dis leaves hoveredSeatType at its previous value.
                if (seatButton.Name.Substring(0, 3) == "nor")
                {
                    hoveredSeatType = AppShared.ITSSeatType.Normal;
                }
                else if (seatButton.Name.Substring(0, 3) == "fam")
                {
                    hoveredSeatType = AppShared.ITSSeatType.Family;
                }
                else if (seatButton.Name.Substring(0, 3) == "dis")
                {
                    hoveredSeatType = AppShared.ITSSeatType.Disabled;
                }

                // The flag is false when the seat shows the chart's default back color and true
                // for any other color.
                if (seatButton.BackColor == AppShared.ChartSeatBackColor)
                {
                    ce6d2cf79f595d90dc66362a9a2a5ef5a = false;
                }
                else
                {
                    ce6d2cf79f595d90dc66362a9a2a5ef5a = true;
                }


                // Everything after the three-letter prefix is treated as the fare text, so a
                // button named nor25 is read as a Normal seat with fare text 25.
                cecb299332fe8a6f3acb01b68f26424a8 = ConvertFareToFloat(seatButton.Name.Substring(3, seatButton.Name.Length - 3));
                seatPreview.Font = new Font("Adobe Garamond Pro", 10, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(204)));
                seatPreview.ForeColor = Color.Maroon;
                seatPreview.Text = hoveredSeatText;
                seatPreview.Size = seatButton.Size;
                seatPreview.BackColor = seatButton.BackColor;

                string seat = c4e16f5b6c62182105b049d7f3a9fee7a;
                seat = AppShared.CleanSeat(seat);
                string message = "";
                // The branches are tried in order and only the first match sets the message, so
                // hovering the seat equal to c4e16f5b6c62182105b049d7f3a9fee7a wins over every
                // type or fare check.
                if (c4e16f5b6c62182105b049d7f3a9fee7a == hoveredSeatText)
                {
                    btn_ToolTip.ToolTipIcon = ToolTipIcon.Warning;
                    message = "يجب اختيار مقعد مختلف";
                }
                else if (hoveredSeatType != cc3482e87d019d7180a9f0afe01987503 && ce6d2cf79f595d90dc66362a9a2a5ef5a)
                {
                    btn_ToolTip.ToolTipIcon = ToolTipIcon.Info;
                    message += "لا يمكن القيام بحجز لشخصين مختلفين في مقاعد مختلفي الأنواع";
                }
                else if (hoveredSeatType == cc3482e87d019d7180a9f0afe01987503 && ce6d2cf79f595d90dc66362a9a2a5ef5a)
                {
                    btn_ToolTip.ToolTipIcon = ToolTipIcon.Error;
                    message = "منوع الحجز في هذا الخط لشخصين مختلفين إذا تم اختيار شخص بالغ";
                }
                else if (hoveredSeatType != cc3482e87d019d7180a9f0afe01987503 && ce6d2cf79f595d90dc66362a9a2a5ef5a == false)
                {
                    btn_ToolTip.ToolTipIcon = ToolTipIcon.Warning;
                    message = "لا يمكن اختيار مقعدين مختلفين في مقعدين مختلفي الأنوع";
                }
                else if (c2934caaf6c81f3dce26dd8d837e0d3c4 != cecb299332fe8a6f3acb01b68f26424a8)
                {
                    btn_ToolTip.ToolTipIcon = ToolTipIcon.None;
                    message = "المقعد يحتوي على سعر مختلف عن مقاعد أخرى";
                }
                else if (hoveredSeatType == cc3482e87d019d7180a9f0afe01987503 && ce6d2cf79f595d90dc66362a9a2a5ef5a == false)
                {
                    // This branch keeps whatever icon an earlier hover set.
                    message = "";
                }

                btn_ToolTip.ToolTipTitle = "رسالة حول المقعد";
                btn_ToolTip.SetToolTip(seatPreview, message);

                // The preview's offset from the button's corner is (12, 3) when placePopupsLeft is
                // set and (5, 5) otherwise.
                if (placePopupsLeft)
                {
                    seatPreview.Location = new Point(seatButton.Location.X + 12, seatButton.Location.Y + 3);
                }
                else
                {
                    seatPreview.Location = new Point(seatButton.Location.X + 5, seatButton.Location.Y + 5);
                }
            }
        }
        #endregion
    }
}
