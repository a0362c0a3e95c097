// The pop-up of ITSBooking that takes the phone number for the sub-route SMS of a pickup or drop
// point. Only what its caller (ITSBooking.QuickOptionsAndDropNames.cs) uses.
using System;
using System.Drawing;
using System.Windows.Forms;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    public class frmSubrouteSmsPopUp : Form
    {
        private readonly Prop_SubrouteSms sms;
        private readonly TextBox txtPhone = new TextBox();

        public frmSubrouteSmsPopUp(ref Prop_SubrouteSms propSms, string pickupOrDrop)
        {
            sms = propSms;
            Text = pickupOrDrop + " : " + propSms.PickUpName;
            ClientSize = new Size(300, 80);
            txtPhone.Location = new Point(10, 10);
            txtPhone.Width = 280;
            txtPhone.Text = propSms.Phone_Number;
            Button btnOk = new Button { Text = "OK", Location = new Point(110, 42), DialogResult = DialogResult.OK };
            btnOk.Click += (s, e) => sms.Phone_Number = txtPhone.Text.Trim();
            Controls.Add(txtPhone);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
