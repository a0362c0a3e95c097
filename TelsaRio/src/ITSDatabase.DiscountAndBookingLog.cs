/*
 * Calls stored procedures in the online booking database: FetchDiscount and FetchExtraValue adjust
 * a ticket being saved, and the other methods read a PNR's booking log and comments, move a return
 * booking to a new PNR, and list pickup points and multi-station journeys. Each method takes a
 * connection from GetConnection and runs its procedure only when that connection is open.
 * Parameters come from the arguments plus the branch, user and company held in AppShared, and the
 * connection is closed in finally. Errors are logged and not thrown. FetchDiscount and
 * FetchExtraValue both rewrite the same ticket's Parameters string and payable amount.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        /// <summary>
        /// Asks PnrDiscountCalculation for the discount on the ticket in paraSAVE and applies it to
        /// that same object. JM_Discount receives the output value and JM_PayableAmount is lowered
        /// by it; for example, a payable of 500 with a returned discount of 50 becomes 450. The
        /// object passed in is the one returned, so when a failure is caught before the
        /// assignments, the caller gets the ticket back unchanged.
        /// </summary>
        public static PROP_SaveTicket FetchDiscount(PROP_SaveTicket paraSAVE)
        {
            DataTable dtEXE = new DataTable();
            // con is created before the try so the finally block always has an object to close,
            // even when GetConnection throws and the assignment never happens.
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                // The procedure runs only when GetConnection returns an open connection; otherwise
                // nothing is sent and the ticket comes back untouched.
                if (con.State == ConnectionState.Open)
                {
                    using (SqlCommand SqlCmd_ = new SqlCommand("[DB_Booking_OnLine].[dbo].[PnrDiscountCalculation] ", con))
                    {
                        #region "Define Parameter"
                        // The journey date goes in as VarChar text in AppShared.SQLDateFormat, so
                        // the procedure receives a formatted string rather than a date value.
                        AddInParameter(SqlCmd_, "@JM_JourneyStartDate", SqlDbType.VarChar,paraSAVE.JM_JourneyStartDate.ToString(AppShared.SQLDateFormat));
                        AddInParameter(SqlCmd_, "@RTM_FromCityID", SqlDbType.Int, paraSAVE.RTM_FromCityID);
                        AddInParameter(SqlCmd_, "@RTM_ToCityID", SqlDbType.Int, paraSAVE.RTM_ToCityID);                        
                        AddInParameter(SqlCmd_, "@RM_RouteID", SqlDbType.Int, paraSAVE.RM_RouteID);
                        AddInParameter(SqlCmd_, "@RT_RouteTimeID", SqlDbType.Int, paraSAVE.RT_RouteTimeID);
                        AddInParameter(SqlCmd_, "@CM_CompanyID", SqlDbType.Int, paraSAVE.CM_CompanyID);
                        // Branch and user come from the AppShared session values, not from the
                        // ticket, and are sent alongside the ticket fields.
                        AddInParameter(SqlCmd_, "@Branch_Id", SqlDbType.Int, AppShared.Branch_Id);
                        AddInParameter(SqlCmd_, "@Branch_User_Id", SqlDbType.Int, AppShared.Branch_User_Id);
                        AddInParameter(SqlCmd_, "@CM_CompanyID_BookBy", SqlDbType.Int, paraSAVE.CM_CompanyID_BookBy);
                        AddInParameter(SqlCmd_, "@BTM_BookingTypeID", SqlDbType.Int, paraSAVE.BTM_BookingTypeID);
                        AddInParameter(SqlCmd_, "@AM_AgentID", SqlDbType.Int, paraSAVE.AM_AgentID);
                        AddInParameter(SqlCmd_, "@JM_Phone1", SqlDbType.VarChar, paraSAVE.JM_Phone1);                        
                        AddInParameter(SqlCmd_, "@Parameters", SqlDbType.VarChar, paraSAVE.Parameters);
                        AddInParameter(SqlCmd_, "@MultiBook", SqlDbType.Int, paraSAVE.MultiBook);
                        // @JM_Discount is output only; its value can be read once the procedure
                        // has run.
                        SqlParameter Disc = AddOutParameter(SqlCmd_, "@JM_Discount", SqlDbType.Decimal);
                        // @Parameters is also read back as output with size 300. The
                        // procedure can rewrite this string, and whatever it returns replaces
                        // paraSAVE.Parameters, so any longer text is cut off at 300 characters.
                        SqlParameter Paras = SqlCmd_.Parameters["@Parameters"];
                        Paras.Direction = ParameterDirection.InputOutput;
                        Paras.Size = 300;
                        #endregion
                        // The returned table is not used here; the call is made for its output
                        // parameters, which are read after it returns.
                        DataTable dt = GetDataTable(SqlCmd_);

                        // The string the procedure returns replaces the ticket's Parameters, and
                        // FetchExtraValue later sends this value on.
                        paraSAVE.Parameters = AppShared.SafeString(Paras.Value);
                        paraSAVE.JM_Discount = AppShared.ConvertToDouble(Disc.Value);
                        // The discount is taken from Disc.Value, the same value just stored in
                        // JM_Discount, and is subtracted from the payable amount already on the
                        // ticket.
                        paraSAVE.JM_PayableAmount = AppShared.ConvertToDouble(paraSAVE.JM_PayableAmount)-AppShared.ConvertToDouble(Disc.Value);
                    }
                }              
            }
            catch (Exception ex)
            {
                // The exception is logged with its full details and not rethrown, so the caller
                // cannot tell a failed call from one where nothing changed.
                AppShared.SetErrorLog("BusBooking.FetchDiscount Function " + ex.ToString());
            }
            finally
            {
                // Runs on every path, including when the connection never opened, so the
                // connection from GetConnection is always handed to CloseAndDisposeConnection.
                CloseAndDisposeConnection(con);
                con = null;
                // Forces a full garbage collection after every call.
                GC.Collect();
            }
            return paraSAVE;
        }       

        /// <summary>
        /// Sends the ticket and its current payable amount to PnrExtraValueAdd and takes back the
        /// procedure's amount as the new JM_PayableAmount, along with a rewritten Parameters
        /// string. Unlike FetchDiscount, the amount is replaced rather than adjusted here; for
        /// example, sending 450 and receiving 470 leaves 470 on the ticket.
        /// </summary>
        public static PROP_SaveTicket FetchExtraValue(PROP_SaveTicket paraSAVE)
        {
            DataTable dtEXE = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    using (SqlCommand SqlCmd_ = new SqlCommand("[DB_Booking_OnLine].[dbo].[PnrExtraValueAdd]", con))
                    {
                        #region "Define Parameter"
                        AddInParameter(SqlCmd_, "@JM_JourneyStartDate", SqlDbType.VarChar, paraSAVE.JM_JourneyStartDate.ToString(AppShared.SQLDateFormat));
                        AddInParameter(SqlCmd_, "@RTM_FromCityID", SqlDbType.Int, paraSAVE.RTM_FromCityID);
                        AddInParameter(SqlCmd_, "@RTM_ToCityID", SqlDbType.Int, paraSAVE.RTM_ToCityID);                        
                        AddInParameter(SqlCmd_, "@RM_RouteID", SqlDbType.Int, paraSAVE.RM_RouteID);
                        AddInParameter(SqlCmd_, "@RT_RouteTimeID", SqlDbType.Int, paraSAVE.RT_RouteTimeID);
                        AddInParameter(SqlCmd_, "@CM_CompanyID", SqlDbType.Int, paraSAVE.CM_CompanyID);
                        AddInParameter(SqlCmd_, "@Branch_Id", SqlDbType.Int, AppShared.Branch_Id);
                        AddInParameter(SqlCmd_, "@Branch_User_Id", SqlDbType.Int, AppShared.Branch_User_Id);
                        AddInParameter(SqlCmd_, "@CM_CompanyID_BookBy", SqlDbType.Int, paraSAVE.CM_CompanyID_BookBy);
                        // The booking type is fixed at 1 here, while FetchDiscount sends
                        // paraSAVE.BTM_BookingTypeID.
                        AddInParameter(SqlCmd_, "@BTM_BookingTypeID", SqlDbType.Int, 1);                         
                        AddInParameter(SqlCmd_, "@AM_AgentID", SqlDbType.Int, paraSAVE.AM_AgentID);                         
                        AddInParameter(SqlCmd_, "@JM_Phone1", SqlDbType.VarChar, paraSAVE.JM_Phone1);
                        AddInParameter(SqlCmd_, "@Parameters", SqlDbType.VarChar, paraSAVE.Parameters);
                        AddInParameter(SqlCmd_, "@JM_PayableAmount", SqlDbType.Decimal, paraSAVE.JM_PayableAmount);
                        AddInParameter(SqlCmd_, "@MultiBook", SqlDbType.Int, paraSAVE.MultiBook);                                              
                        // @JM_PayableAmount is also read back as output. The amount
                        // the procedure returns, with extra charges added, replaces the payable
                        // amount on the ticket outright, so the two must keep this order:
                        // FetchDiscount lowers the amount and this step builds on the lowered
                        // value.
                        SqlParameter Disc = SqlCmd_.Parameters["@JM_PayableAmount"];
                        Disc.Direction = ParameterDirection.InputOutput;
                        SqlParameter Paras = SqlCmd_.Parameters["@Parameters"];
                        Paras.Direction = ParameterDirection.InputOutput;
                        Paras.Size = 300;
                        #endregion
                        // As in FetchDiscount, the rows are not used; only the two InputOutput
                        // parameters are read afterwards.
                        DataTable dt = GetDataTable(SqlCmd_);

                        paraSAVE.Parameters = AppShared.SafeString(Paras.Value);
                        // This is a plain assignment with no subtraction. The procedure's returned
                        // total becomes the payable amount as it stands.
                        paraSAVE.JM_PayableAmount = AppShared.ConvertToDouble(Disc.Value);
                    }
                }              
            }
            catch (Exception ex)
            {
                // A failure leaves the ticket's payable amount as FetchDiscount left it, because
                // the assignment above is skipped.
                AppShared.SetErrorLog("BusBooking.FetchExtraValue Function " + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return paraSAVE;
        }
        

        /// <summary>
        /// Returns the BookingLogPNR rows for one PNR, with the user and company taken from the
        /// AppShared session. The caller gets an empty table when the connection is not open or
        /// when the call throws.
        /// </summary>
        public static DataTable FetchBookingLog(int JM_PNRNO)
        {
            DataTable dtEXE = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    using (SqlCommand SqlCmd_ = new SqlCommand("[DB_Booking_OnLine].[dbo].[BookingLogPNR]", con))
                    {                                              
                        AddInParameter(SqlCmd_, "@JM_PNRNO", SqlDbType.Int, JM_PNRNO);
                        AddInParameter(SqlCmd_, "@Branch_User_Id", SqlDbType.Int, AppShared.Branch_User_Id);
                        AddInParameter(SqlCmd_, "@CM_CompanyID", SqlDbType.Int, AppShared.Company_Id_Session);
                        // dtEXE is replaced only when GetDataTable returns; on an exception it
                        // stays the empty table created at the start.
                        dtEXE = GetDataTable(SqlCmd_);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("BusBooking.FetchBookingLog Function " + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return dtEXE;
        }
        /// <summary>
        /// Takes the same three parameters as FetchBookingLog, but reads the rows of
        /// BookingLogPNR_Comment for the PNR. It has the same empty-table result on failure.
        /// </summary>
        public static DataTable FetchFeedBack(int JM_PNRNO)
        {
            DataTable dtEXE = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    using (SqlCommand SqlCmd_ = new SqlCommand("[DB_Booking_OnLine].[dbo].[BookingLogPNR_Comment]", con))
                    {                        
                        AddInParameter(SqlCmd_, "@JM_PNRNO", SqlDbType.Int, JM_PNRNO);
                        AddInParameter(SqlCmd_, "@Branch_User_Id", SqlDbType.Int, AppShared.Branch_User_Id);
                        AddInParameter(SqlCmd_, "@CM_CompanyID", SqlDbType.Int, AppShared.Company_Id_Session);
                        dtEXE = GetDataTable(SqlCmd_);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("BusBooking.FetchBookingLog Function " + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return dtEXE;
        }
        /// <summary>
        /// Passes the current and new PNR numbers, with the session user and company, to
        /// ReturnBooking_PNRUpdate, and returns the flag that ExecuteCommand writes into retValue.
        /// </summary>
        public static bool ReturnBooking_PNRUpdate(int JM_PNRNO, int New_PNRNO)
        {
            bool retValue = false;
            // The result starts as false, so if the connection never opens, or an exception is
            // thrown before ExecuteCommand sets it, the method reports false.
            retValue = false;
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    using (SqlCommand SqlCmd_ = new SqlCommand("[DB_Booking_OnLine].[dbo].[ReturnBooking_PNRUpdate]", con))
                    {
                        AddInParameter(SqlCmd_, "@JM_PNRNO", SqlDbType.Int, JM_PNRNO);
                        AddInParameter(SqlCmd_, "@PNR_NEW", SqlDbType.Int, New_PNRNO);
                        AddInParameter(SqlCmd_, "@Branch_User_Id", SqlDbType.Int, AppShared.Branch_User_Id);
                        AddInParameter(SqlCmd_, "@CM_CompanyID", SqlDbType.Int, AppShared.Company_Id_Session);
                        // retValue changes only here, through ExecuteCommand's out parameter.
                        ExecuteCommand(SqlCmd_, out retValue);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed after logging, so it reaches the caller only as the
                // false result.
                AppShared.SetErrorLog("BusBooking.FetchBookingLog Function :" + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return retValue;
        }



        /// <summary>
        /// Lists pickup points from PickUpPoint_Select for a company, journey date, route and route
        /// time. Type is passed straight through to the procedure. The company comes from the
        /// argument, not from the session as in the other lookups.
        /// </summary>
        public static DataTable FetchAllPickup(int CM_CompanyID, DateTime JourneyStartDate, int RM_RouteID, int RT_RouteTimeID, int Type)
        {
            DataTable dtEXE = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    using (SqlCommand SqlCmd_ = new SqlCommand("[DB_Booking_OnLine].[dbo].[PickUpPoint_Select]", con))
                    {

                        AddInParameter(SqlCmd_, "@CM_CompanyID", SqlDbType.Int, CM_CompanyID);
                        AddInParameter(SqlCmd_, "@JourneyDate", SqlDbType.DateTime, JourneyStartDate.ToString(AppShared.SQLDateFormat));
                        AddInParameter(SqlCmd_, "@RM_RouteID", SqlDbType.Int, RM_RouteID);
                        AddInParameter(SqlCmd_, "@RT_RouteTimeID", SqlDbType.Int, RT_RouteTimeID);

                        AddInParameter(SqlCmd_, "@Type", SqlDbType.Int, Type);

                        // A failed call or a closed connection returns the empty table created at
                        // the start.
                        dtEXE = GetDataTable(SqlCmd_);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("BusBooking.FetchAllPickup Function " + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return dtEXE;
        }




        /// <summary>
        /// Reads multi-station journeys from BusJourney_MultipleStation_Select. Route, route time,
        /// start date, cities and the booking company come from OBJECTS, and the company, branch
        /// and user come from the AppShared session.
        /// </summary>
        public static DataTable FetchMultiStation(dbParameters OBJECTS)
        {
            DataTable dtEXE = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    using (SqlCommand SqlCmd_ = new SqlCommand("[DB_Booking_OnLine].[dbo].[BusJourney_MultipleStation_Select]", con))
                    {

                        AddInParameter(SqlCmd_, "@CM_CompanyID", SqlDbType.Int, AppShared.Company_Id_Session);
                        AddInParameter(SqlCmd_, "@RM_RouteID", SqlDbType.Int, OBJECTS.RM_RouteID);
                        AddInParameter(SqlCmd_, "@RT_RouteTimeID", SqlDbType.Int, OBJECTS.RT_RouteTimeID);
                        AddInParameter(SqlCmd_, "@JM_JourneyStartDate", SqlDbType.DateTime, OBJECTS.JM_JourneyStartDate);
                        // The end date is always sent as the server's zero date rather than taken from OBJECTS.
                        AddInParameter(SqlCmd_, "@JM_JourneyEndDate", SqlDbType.DateTime, new DateTime(1900, 1, 1));
                        AddInParameter(SqlCmd_, "@Branch_Id", SqlDbType.Int, AppShared.Branch_Id);
                        // OBJECTS.JM_JourneyFrom and JM_JourneyTo supply the from-city and to-city
                        // ids.
                        AddInParameter(SqlCmd_, "@RTM_FromCityID", SqlDbType.Int, OBJECTS.JM_JourneyFrom);
                        AddInParameter(SqlCmd_, "@RTM_ToCityID", SqlDbType.Int, OBJECTS.JM_JourneyTo);
                        AddInParameter(SqlCmd_, "@CM_CompanyID_BookBy", SqlDbType.Int, OBJECTS.CM_CompanyID_BookBy);
                        AddInParameter(SqlCmd_, "@Branch_User_Id", SqlDbType.Int, AppShared.Branch_User_Id);
                        // PSI_IsSameDay is sent as a bit.
                        AddInParameter(SqlCmd_, "@PSI_IsSameDay", SqlDbType.Bit, OBJECTS.PSI_IsSameDay);


                        // Any rows the procedure returns become the result. On failure, the empty
                        // table from the start is returned instead.
                        dtEXE = GetDataTable(SqlCmd_);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("BusBooking.FetchBookingLog Function " + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return dtEXE;
        }
    }
}
