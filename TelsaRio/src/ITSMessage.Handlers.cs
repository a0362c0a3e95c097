using System;
using System.Drawing;

namespace TelsaRio
{
    public partial class ITSMessage
    {
        // The cancel-by choice (Load hooks it after ticking the default): the e-mail box is for
        // the e-mail choice, the phone box for the others.
        private void rdoCancelBy_CheckedChanged(object sender, EventArgs e)
        {
            txtEmail1.Enabled = rdoCancelByEmail.Checked;
            txtCallerTel.Enabled = !rdoCancelByEmail.Checked;
        }

        // After a refund-by choice (Rb_CheckedChanged): "other user" shows the branch and user
        // lists, filled from the booking history (SetDecisionConnectHistory).
        private void SetBookingCode()
        {
            if (c888a957ae38768ecd41724ef063a7c0a.Checked)
            {
                c1e2b6a0d20c70d36fceb0e066c49ed85.Visible = true;
                SetDecisionConnectHistory();
            }
        }
    }

    /// <summary>
    /// The themes ITSMessage colours itself for, numbered as AppShared.Theme (SyteVel.ThemeID);
    /// the last two have no AppShared.Theme member.
    /// </summary>
    internal enum enumTheme
    {
        ThemeLightBlue = AppShared.Theme.LightBlue,
        ThemeBlack = AppShared.Theme.Black,
        ThemeGreen = AppShared.Theme.Green,
        ThemeBlue = AppShared.Theme.Blue,
        ThemePink = AppShared.Theme.Pink,
        ThemeYellow = AppShared.Theme.Yellow,
        ThemeOrange = AppShared.Theme.Orange,
        ThemePurple = AppShared.Theme.Purple,
        themePalePink = 19,
        ThemeBlueNew = 20
    }

    /// <summary>
    /// Values of SyteVel.CDH_CancelByOptionSetDefault; any other value means IC card or phone.
    /// </summary>
    internal static class enumCDH_CancelByOptionSetDefault
    {
        internal const int rdoCancelByICPPOrMobile = 0;
        internal const int rdoCancelByEmail = 1;
        internal const int rdoCancelByMobile = 2;
    }

    internal static class JM_AppEnums
    {
        // AppShared.AgentRefundType: 0 refund of dues, 1 to the credit account (ITSBooking.CancelByPnr).
        internal enum JM_RefundType { RefundDues = 0, RefundCreditAccount = 1 }
        // ITSMessage.IsBookingType: 1 is the agent QR booking (ITSMessage.BlacklistForms.cs).
        internal enum JM_BookingType { Normal = 0, AgentQRCode = 1 }
        // ITSMessage.IsDataForm: what the dialog is opened for.
        internal enum JM_ITSMessagePurpose { IssueVoucher }
    }

    /// <summary>
    /// The message icons, under the name ITSMessage.RefundAndSizedForms.cs reads them.
    /// </summary>
    internal static class ITSwRes
    {
        internal static Image Information { get { return Properties.Resources.Information; } }
        internal static Image Exclamation { get { return Properties.Resources.Exclamation; } }
        internal static Image Error { get { return Properties.Resources.Error; } }
    }
}
