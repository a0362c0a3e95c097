/*
 * String constants spell the names that stored procedure calls use, so each call site writes a
 * name the same way. SpConstants holds the '@'-prefixed parameter names and SPNames holds the
 * procedure names. Both hold only const values, so a value is copied into calling code when that
 * code is compiled, and a changed value reaches other assemblies only after they are rebuilt.
 */
namespace TelsaRio
{
    /// <summary>
    /// Parameter names of the stored procedures that ITSDatabase calls.
    /// </summary>
    public static class SpConstants
    {
        /// <summary>
        /// ParaCompanyId, ParaBranchId and ParaJourneyCode carry the same text as
        /// SqlQry.CM_CompanyID, SqlQry.BM_BranchID and SqlQry.JM_PNRNO, so a parameter added under
        /// either name fills the same procedure argument.
        /// </summary>
        public const string ParaCompanyId = "@CM_CompanyID";
        public const string ParaBranchId = "@BM_BranchID";
        public const string ParaBranchUserId = "@BUM_BranchUserID";
        /// <summary>
        /// CommonUserId breaks the Para prefix pattern, as do RtTime, RmRouteId, JourneyCityTime,
        /// PickUp and Jmdate further down; callers must use these member names as they stand.
        /// </summary>
        public const string CommonUserId = "@UserName";
        public const string ParaPassword = "@Password";
        public const string ParaJourneyCode = "@JM_PNRNO";
        public const string ParaCancelType = "@CancelType";
        public const string ParaCancelAmount = "@JM_CancelAmount";
        public const string ParaRefundCharges = "@RefundCharges";
        public const string ParaDeductPercentage = "@DeductPercentage";
        public const string ParaCancelationMinus = "@CancelationMinus";
        public const string ParaCancelStatus = "@CancelStatus";
        public const string ParaMinutes = "@Minutes";
        public const string ParaPendingStatus = "@PendingStatus";
        public const string ParaStatusReason = "@StatusReason";
        public const string ParaDiffMinutes = "@DiffMinutes";
        public const string RtTime = "@RT_RouteTimeID";
        public const string RmRouteId = "@RM_RouteID";
        public const string JourneyCityTime = "@JM_JourneyCityTime";
        public const string PickUp = "@PM_PickupID";
        public const string ParaFromID = "@FromID";
        public const string ParaToID = "@ToID";
        public const string Jmdate = "@JM_JourneyStartDate";
        public const string ParaAgentId = "@AM_AgentID";
        public const string ParaBookingAmount = "@BookingAmount";
        public const string ParaBalanceAmt = "@BalanceAmt";
        public const string ParaBalanceMarginamt = "@BalanceMarginAmt";
        public const string ParaResult = "@Result";
    }

    /// <summary>
    /// Names of the stored procedures of the fuel, pump, route and prepaid screens.
    /// </summary>
    public static class SPNames
    {
        /// <summary>
        /// Each value repeats its member name exactly, including the mixed case of
        /// SP_Hide_FUEL_DETAIL and SP_Bus_Schedule_By_BusNo, so renaming a member must leave the
        /// string as it is.
        /// </summary>
        public const string SP_FETCH_FUEL_DETAIL = "SP_FETCH_FUEL_DETAIL";
        public const string SP_DELETE_FUEL_DETAIL = "SP_DELETE_FUEL_DETAIL";
        public const string SP_INSERT_FUEL_DETAIL = "SP_INSERT_FUEL_DETAIL";
        public const string SP_Hide_FUEL_DETAIL = "SP_Hide_FUEL_DETAIL";
        public const string SP_Bus_Schedule_By_BusNo = "SP_Bus_Schedule_By_BusNo";
        public const string SP_FETCH_PETROL_PUMPS_COMPANYWISES = "SP_FETCH_PETROL_PUMPS_COMPANYWISES";
        public const string SP_FETCH_ROUTE_MASTER = "SP_FETCH_ROUTE_MASTER";
        public const string SP_Fetch_Prepaid_Branch_Balance = "SP_Fetch_Prepaid_Branch_Balance";
        public const string SP_FETCH_AGENTS_PREPAIDCREDIT = "SP_FETCH_AGENTS_PREPAIDCREDIT";
    }
}
