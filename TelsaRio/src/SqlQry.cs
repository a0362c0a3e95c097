/*
 * Constants name the stored procedures and '@' parameters that SelvoLin's commands pass, together
 * with a common company id, a failure caption and retry counts. SqlQry and cls are static holders
 * of const values, so nothing here runs or keeps state. Callers in other assemblies see a changed
 * value only after they are rebuilt.
 */
namespace TelsaRio
{
    /// <summary>
    /// Stored procedure and parameter names that SelvoLin's commands use, and its log caption.
    /// </summary>
    public static class SqlQry
    {
        public const string InsertOrUpdateBankNote = "Sp_InsertOrUpdate_BankNote";
        public const string GetBankNote = "Sp_Get_BankNote";
        /// <summary>
        /// From here on, member names and values differ in case: SP_FETCH_DOWNLOAD_URL holds
        /// "Sp_Fetch_Download_Url", so search the database by the value and not by the member name.
        /// </summary>
        public const string SP_FETCH_DOWNLOAD_URL = "Sp_Fetch_Download_Url";
        public const string SP_SAVE_STOCK = "Sp_Save_Stock";
        public const string SP_ADD_PNR_WISE_AMENITIES = "Sp_Add_PNR_Wise_Amenities";
        public const string SP_ADD_PNR_WISE_AMENITIES_MB = "Sp_Add_PNR_Wise_Amenities_MB";
        public const string Sp_Fetch_Bulk_PnrList_For_Print = "Sp_Fetch_Bulk_PnrList_For_Print";
        /// <summary>The company id under which the settings common to all companies are kept.</summary>
        public const int Sp_Common_Company_Id_Const = 0;
        /// <summary>
        /// The caption ends in a colon and a space, so the failure text can be appended directly
        /// after it.
        /// </summary>
        public const string MSGLBL_TRNSC_FAILURE_CAPTION = "Transaction failed: ";

        /// <summary>
        /// The bank note parameters come in five numbered pairs, TransactionID1 with Amount1
        /// through TransactionID5 with Amount5, followed by the user, the IP address and the PC
        /// registration of the entry.
        /// </summary>
        public const string BN_ID = "@BN_ID";
        public const string BN_JM_PNRNO = "@BN_JM_PNRNO";
        public const string BN_TransactionID1 = "@BN_TransactionID1";
        public const string BN_Amount1 = "@BN_Amount1";
        public const string BN_TransactionID2 = "@BN_TransactionID2";
        public const string BN_Amount2 = "@BN_Amount2";
        public const string BN_TransactionID3 = "@BN_TransactionID3";
        public const string BN_Amount3 = "@BN_Amount3";
        public const string BN_TransactionID4 = "@BN_TransactionID4";
        public const string BN_Amount4 = "@BN_Amount4";
        public const string BN_TransactionID5 = "@BN_TransactionID5";
        public const string BN_Amount5 = "@BN_Amount5";
        public const string BN_UM_UserID = "@BN_UM_UserID";
        public const string BN_IPAddress = "@BN_IPAddress";
        public const string BN_PCRM_PCRegistrationID = "@BN_PCRM_PCRegistrationID";
        /// <summary>
        /// These repeat the parameter text that SpConstants uses for company, branch and PNR, so
        /// both holders name the same argument.
        /// </summary>
        public const string CM_CompanyID = "@CM_CompanyID";
        public const string BM_BranchID = "@BM_BranchID";
        public const string BM_Branch_UM_UserID = "@BM_Branch_UM_UserID";
        public const string JM_PNRNO = "@JM_PNRNO";
        public const string JM_JourneyStartDate = "@JM_JourneyStartDate";
        public const string PAM_BookingTypeID = "@PAM_BookingTypeID";
        public const string PAM_Description = "@PAM_Description";
        public const string PAM_Status = "@PAM_Status";
        public const string RM_RouteID = "@RM_RouteID";
        public const string RT_RouteTimeID = "@RT_RouteTimeID";
        public const string RTM_FromCityID = "@RTM_FromCityID";
        public const string RTM_ToCityID = "@RTM_ToCityID";
        public const string RM_RouteMainArrangementID = "@RM_RouteMainArrangementID";
    }

    /// <summary>
    /// Retry limits of SelvoLin's commands when the database reports a lock: up to three tries,
    /// one step at a time.
    /// </summary>
    public static class cls
    {
        /// <summary>
        /// dbmaxretry and dbmaxretrylimit hold the same value, 3, and dbretryincremental steps by
        /// 1.
        /// </summary>
        public const int dbmaxretry = 3;
        public const int dbmaxretrylimit = 3;
        public const int dbretryincremental = 1;
    }
}
