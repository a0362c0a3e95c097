namespace TelsaRio.DataBase
{
    /// <summary>
    /// Column names of the booking rows that ITSDatabase.FetchAllBookingDataByPNRNO returns
    /// (SP_SelectAllBookingDataByPNRNO).
    /// </summary>
    public static class DbBookingTicket
    {
        public const string CompanyID = "CM_CompanyID";
        public const string BranchID = "BM_BranchID";
        public const string BookingPaymentMode = "BTM_BookingTypeID";
        public const string BookingType = "JM_BookingType";
        public const string ServiceTaxAmt = "JM_ServiceTaxAmt";
        public const string ServiceTaxRoundUpAmt = "JM_ServiceTaxRoundUpAmt";
    }
}
