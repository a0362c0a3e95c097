/*
 * Holds tax settings as public static fields without initializers, so each bool starts false and
 * each number starts at 0 until some caller assigns it. The fields are independent and can be
 * changed from anywhere. Nothing here keeps the AC and non-AC values, or each percentage and its
 * included flag, consistent with each other.
 */
namespace TelsaRio
{
    public static class ITS_ServiceTax
    {
        #region Service Tax
        public static bool IS_ACBusServiceTax;

        public static bool IS_ACBusServiceTaxIncluded;

        public static double IS_ACBusServiceTaxPer;

        public static bool IS_NonACBusServiceTax;

        public static bool IS_NonACBusServiceTaxIncluded;

        public static double IS_NonACBusServiceTaxPer;

        public static bool CM_ISSTOffline;

        public static bool CM_IsSTLogin;

        public static bool CM_IsSTAPI;

        public static bool CM_IsSTB2C;

        public static bool CM_IsSTBranch;

        public static bool CM_IsSTBankCard;

        public static bool CM_IsSTITSPLWallet;

        public static bool CM_IsSTRemotePayment;

        /// <summary>
        /// Stored as an int, unlike the double rates around it, and it defaults to 0.
        /// </summary>
        public static int CM_ServiceTaxRoundUp;

        public static double CM_ACPackageServiceTax;

        public static double CM_NonACPackageServiceTax;

        public static double CM_ACOwnScheduleServiceTax;

        public static double CM_NonACOwnScheduleServiceTax;

        public static double CM_ACOtherOwnScheduleServiceTax;

        public static double CM_NonACOtherOwnScheduleServiceTax;
        #endregion

        #region Non AC Service Tax
        public static bool CM_IsSTNonAcBranch;

        public static bool CM_IsSTNonAcOfflineAgent;

        public static bool CM_IsSTNonAcLoginAgent;

        public static bool CM_IsSTNonAcBankCard;
        #endregion
    }
}
