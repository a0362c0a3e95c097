using System;
using Xunit;

namespace TelsaRio.Tests.Core
{
    // The core that every window reads: SyteVel's settings and AppShared's string encryption.
    public class CoreSettingsTests
    {
        // SyteVel loads every setting once, at its first use; with none stored on this PC each
        // one takes its default. A setting that fails to load stops the whole class (and every
        // window that reads it).
        [Fact]
        public void SyteVelLoadsItsDefaultsWhenNothingIsStored()
        {
            // Other tests log in and load the company's settings into the same statics: read the
            // defaults in a fresh application domain, where SyteVel starts again.
            AppDomain fresh = AppDomain.CreateDomain("SyteVelDefaults", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                fresh.DoCallBack(ReadDefaults);
                Assert.Equal((int)AppShared.BookingType.Confirm, fresh.GetData("DefaultBookingType"));
                Assert.Equal(true, fresh.GetData("IsRefreshDataActive"));
                Assert.Equal(ITSConst.ItsDefaultValue.RefreshChartMin, fresh.GetData("RefreshChartMin"));
            }
            finally
            {
                AppDomain.Unload(fresh);
            }
        }

        private static void ReadDefaults()
        {
            AppDomain.CurrentDomain.SetData("DefaultBookingType", SyteVel.DefaultBookingType);
            AppDomain.CurrentDomain.SetData("IsRefreshDataActive", SyteVel.IsRefreshDataActive);
            AppDomain.CurrentDomain.SetData("RefreshChartMin", SyteVel.RefreshChartMin);
        }

        // The program's message box (ZalviRen.Show over ITSMessage) turns the button the clerk
        // presses into the answer its callers test. Closing the box is no Yes: the route transfer
        // (YesNoCancel) runs only on Yes, the QR and confirm boxes go on only on Yes.
        [Fact]
        public void ClosingTheMessageBoxIsNoYes()
        {
            Assert.Equal(ZalviRen.DialogResult.Cancel, Answer(null, () => ZalviRen.Show("Run the bus transfer?", "", ZalviRen.MessageButtons.YesNoCancel, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question)));
            Assert.Equal(ZalviRen.DialogResult.No, Answer(System.Windows.Forms.DialogResult.No, () => ZalviRen.Show("Run the bus transfer?", "", ZalviRen.MessageButtons.YesNoCancel, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question)));
            Assert.Equal(ZalviRen.DialogResult.Cancel, Answer(null, () => ZalviRen.Show("Pay by QR?", "", ZalviRen.MessageButtons.YesNoQR, ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Question)));
            Assert.Equal(ZalviRen.DialogResult.Cancel, Answer(null, () => ZalviRen.Show("Confirm the booking?", "", ZalviRen.MessageButtons.YesConfirmNo, ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Question, false)));
        }

        // The Edit button of a YesEditNo box (the form's Retry) comes back as Edit.
        [Fact]
        public void EditInTheMessageBoxIsEdit()
        {
            Assert.Equal(ZalviRen.DialogResult.Edit, Answer(System.Windows.Forms.DialogResult.Retry, () => ZalviRen.Show("Save the booking?", "", ZalviRen.MessageButtons.YesEditNo, ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Question)));
        }

        // Shows the box and answers it once it is up: with the button's result given, or (null)
        // by closing the window.
        private static ZalviRen.DialogResult Answer(System.Windows.Forms.DialogResult? button, Func<ZalviRen.DialogResult> show)
        {
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms)
                    {
                        if (form is ITSMessage message && message.Visible)
                        {
                            timer.Stop();
                            if (button.HasValue) message.DialogResult = button.Value;
                            else message.Close();
                            return;
                        }
                    }
                };
                timer.Start();
                return show();
            }
        }

        // The refund box's choice is read after it closes: with "Booked user" ticked it is
        // BookedUser (the getter called itself and overflowed the stack).
        [Fact]
        public void RefundBoxGivesTheTickedRefundType()
        {
            using (var box = new ITSMessage("Refund", "", ZalviRen.MessageIcon.Information))
            {
                var bookedUser = (System.Windows.Forms.RadioButton)typeof(ITSMessage).GetField("c1cc03be6626a0a7fc56b83d94b9b7b8a", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box);
                bookedUser.Checked = true;
                Assert.Equal(ZalviRen.RefundType.BookedUser, box.SelectedRefundType);
            }
        }

        // A numeric box (AppShared.Numeric_KeyPress: the quoted fare, a reading) takes one decimal
        // point: the first goes in, a second is refused.
        [Fact]
        public void NumericBoxTakesOneDecimalPoint()
        {
            using (var box = new System.Windows.Forms.TextBox { Text = "12" })
            {
                var point = new System.Windows.Forms.KeyPressEventArgs('.');
                AppShared.Numeric_KeyPress(box, point);
                Assert.False(point.Handled);
                box.Text = "12.5";
                point = new System.Windows.Forms.KeyPressEventArgs('.');
                AppShared.Numeric_KeyPress(box, point);
                Assert.True(point.Handled);
            }
        }

        // The login and the version check send and compare texts encrypted with the session key:
        // what EncryptString gives, DecryptString with the same key turns back.
        [Fact]
        public void EncryptedTextDecryptsWithTheSameKey()
        {
            string encrypted = AppShared.EncryptString("branch-user 42", "session-key");
            Assert.NotEqual("branch-user 42", encrypted);
            Assert.Equal("branch-user 42", AppShared.DecryptString(encrypted, "session-key"));
        }
    }
}
