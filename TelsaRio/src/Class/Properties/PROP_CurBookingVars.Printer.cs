namespace TelsaRio.Class.Properties
{
    /// <summary>
    /// The register printer of the route the booking window is on (read when tickets are printed).
    /// </summary>
    public partial class PROP_CurBookingVars
    {
        public string RegistersPrinterName { get; set; } = "";
        public int IsConfig_PrintRegisterTickets { get; set; }
    }
}
