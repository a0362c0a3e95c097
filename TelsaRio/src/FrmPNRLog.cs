namespace TelsaRio
{
    /// <summary>
    /// The search box's PNR log mode: the same history list as frmBookingLog.
    /// </summary>
    public class FrmPNRLog : frmBookingLog
    {
        public FrmPNRLog(int pnrNo, AppShared.SearchBy enumSearch) : base(pnrNo, enumSearch)
        {
            Text = "PNR Log : PNR " + pnrNo;
        }
    }
}
