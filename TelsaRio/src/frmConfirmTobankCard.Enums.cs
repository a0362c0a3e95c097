namespace TelsaRio
{
    /// <summary>The window themes frmConfirmTobankCard colours itself by (SyteVel.ThemeID).</summary>
    internal enum EnumITSWindows
    {
        THEME_LIGHTBLUE = (int)AppShared.Theme.LightBlue,
        THEME_BLACK = (int)AppShared.Theme.Black,
        THEME_GREEN = (int)AppShared.Theme.Green,
        THEME_RED = (int)AppShared.Theme.Red,
        THEME_GRAY = (int)AppShared.Theme.Grey,
        THEME_YELLOW = (int)AppShared.Theme.Yellow,
        THEME_ORANGE = (int)AppShared.Theme.Orange,
        THEME_PASTEL = 100,
        THEME_GREENWHITE,
        THEME_DARKBLUE
    }

    /// <summary>How a refund is paid out (the change type UpdateConfirmToBankCard records).</summary>
    internal enum EnumInstrumentType
    {
        InstumentType_CARD_INTERNAL_PAYMENT = 1
    }

    /// <summary>Message icons in ZalviRen.MessageIcon's order.</summary>
    internal enum EnumMessageIcon
    {
        INFORMATION = (int)ZalviRen.MessageIcon.Information
    }
}
