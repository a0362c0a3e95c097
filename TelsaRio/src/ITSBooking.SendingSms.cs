/*
 * Sends the text messages for a list of booking entries. It first filters a copy of the
 * BookingType_Other table to decide which company the messages go out under. Then, for each entry
 * with a PNR, it picks message types from the current booking type and transaction type and
 * fetches each text from ITSDatabase. Each message is stamped with company, branch, user, route
 * and route time before PRIRITOR.SendMessage_Web sends it. Route, route time and booking company
 * come from objCurBookingVars, which must be filled before the call.
 */
using CrystalDecisions.Shared;
using TelsaRio.Class.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Holds the current booking's company, route and route time, which every outgoing message
        /// copies.
        /// </summary>
        private PROP_CurBookingVars objCurBookingVars;

        /// <summary>
        /// The argument must be a List&lt;PROP_SMS&gt;; if it is not, the cast throws and the error
        /// is logged by the catch below.
        /// </summary>
        private void Prc_SendingSMS(object objSMS)
        {
            try
            {
                List<PROP_SMS> list = (List<PROP_SMS>)objSMS;
                // The table is copied so setting RowFilter does not change the shared dataset;
                // with no tables, an empty table stands in and nothing is filtered.
                DataTable dataTable = (ITSDatabase.ds_BookingType_Other.Tables.Count > 0) ? ITSDatabase.ds_BookingType_Other.Tables["BookingType_Other"].Copy() : new DataTable();
                DataView dataView = dataTable.DefaultView;
                // The filter is applied only when columns exist, since a filter naming
                // BTM_IsNotAutoSMS needs that column. The booking company's ID is written as a
                // literal number, so with ID 5 and session company 3 the test reads "5 IN(-1,3)".
                if (dataTable.Columns.Count > 0)
                dataView.RowFilter = string.Concat(new object[]
                {
                    "BTM_IsNotAutoSMS=false AND ",
                    this.objCurBookingVars.CM_CompanyID,
                    " IN(-1,",
                    AppShared.Company_Id_Session,
                    ")"
                });
                // ToTable keeps only the rows that passed the filter, or every row when no filter
                // was set.
                dataTable = dataTable.DefaultView.ToTable();
                // By default, messages go out under the session company.
                int num = AppShared.Company_Id_Session;
                bool flag = dataTable.Rows.Count > 0;

                if (flag)
                {
                    // Only the first matching row's rights are read.
                    PROP_OtherCompanyRights objRights = this.LoadOtherCompanyRights(dataTable.Rows[0]);

                    if (objRights.OCBR_SentOwnBookingSMS)
                    {
                        num = this.objCurBookingVars.CM_CompanyID;
                    }
                }

                foreach (PROP_SMS prop_SMS in list)
                {
                    // Entries with PNR 0 are skipped entirely.
                    bool flag4 = prop_SMS.PNRNO == 0;

                    if (!flag4)
                    {
                        // Because && binds tighter than ||, this reads "TranType 0, or (type
                        // change or online change) with TranType 1". A type change from 2 to 7
                        // qualifies under TranType 1, but not when either ID is 0.
                        bool flag5 = prop_SMS.TranType == 0 || ((prop_SMS.BookingTypeID_Cur != prop_SMS.BookingTypeID_Prev && prop_SMS.BookingTypeID_Cur > 0 && prop_SMS.BookingTypeID_Prev > 0) || (prop_SMS.CAM_IsOnline_Cur != prop_SMS.CAM_IsOnline_Prev && prop_SMS.CAM_IsOnline_Cur > 0)) && (AppShared.ITSSMSTType)prop_SMS.TranType == (AppShared.ITSSMSTType)1;

                        if (flag5)
                        {
                            // Type 1 remains when the booking type is in none of the lists below.
                            // The lists do not overlap, so at most one branch applies; for
                            // example, type 14 gives type 2.
                            AppShared.ITSSMSTType itssmstType = (AppShared.ITSSMSTType)1;
                            if ((int)prop_SMS.BookingTypeID_Cur == 2 || (int)prop_SMS.BookingTypeID_Cur == 15 || (int)prop_SMS.BookingTypeID_Cur == 9 || (int)prop_SMS.BookingTypeID_Cur == 6 || (int)prop_SMS.BookingTypeID_Cur == 12 || (int)prop_SMS.BookingTypeID_Cur == 1 || (int)prop_SMS.BookingTypeID_Cur == 3 || (int)prop_SMS.BookingTypeID_Cur == 10)
                            {
                                itssmstType = (AppShared.ITSSMSTType)7;
                            }
                            if ((int)prop_SMS.BookingTypeID_Cur == 7 || (int)prop_SMS.BookingTypeID_Cur == 8 || (int)prop_SMS.BookingTypeID_Cur == 14)
                            {
                                itssmstType = (AppShared.ITSSMSTType)2;
                            }
                            if ((int)prop_SMS.BookingTypeID_Cur == 11)
                            {
                                itssmstType = (AppShared.ITSSMSTType)5;
                            }
                            PROP_SMS prop_SMS2 = new PROP_SMS();
                            // The out parameter replaces the object created above. The fetched
                            // message keeps its text, and the fields below overwrite its routing
                            // data.
                            ITSDatabase.FetchBookingSMS(AppShared.Company_Id_Session, AppShared.Branch_Id, AppShared.Branch_User_Id, itssmstType, prop_SMS.PNRNO, out prop_SMS2);
                            prop_SMS2.MobileNo = prop_SMS.MobileNo;
                            // The prompt flag always comes from the first entry in the list, not
                            // from the current one.
                            prop_SMS2.IsPromptMessageEmpty = list[0].IsPromptMessageEmpty;
                            prop_SMS2.PNRNO = prop_SMS.PNRNO;
                            prop_SMS2.BookingTypeID_Cur = prop_SMS.BookingTypeID_Cur;
                            prop_SMS2.TranType = prop_SMS.TranType;
                            prop_SMS2.CM_CompanyID = num;
                            prop_SMS2.BM_BranchID = AppShared.Branch_Id;
                            prop_SMS2.BUM_BranchUserID = AppShared.Branch_User_Id;
                            prop_SMS2.RM_RouteID = this.objCurBookingVars.RM_RouteID;
                            prop_SMS2.RT_RouteTimeID = this.objCurBookingVars.RT_RouteTimeID;
                            bool flag14 = PRIRITOR.SendMessage_Web(prop_SMS2);
                            bool flag15 = (int)prop_SMS.BookingTypeID_Cur == 15;
                            // The guest notice goes out only while company SMS is active; later
                            // entries are still processed.
                            if (flag15 && SyteVel.CompanySMSActive)
                            {
                                // MobileNo is not copied here, so the guest message keeps whatever
                                // number the fetch returned.
                                prop_SMS2 = new PROP_SMS();
                                ITSDatabase.FetchGuestBookingSMS(AppShared.Company_Id_Session, AppShared.Branch_Id, AppShared.Branch_User_Id, prop_SMS.PNRNO, out prop_SMS2);
                                prop_SMS2.PNRNO = prop_SMS.PNRNO;
                                prop_SMS2.BookingTypeID_Cur = prop_SMS.BookingTypeID_Cur;
                                prop_SMS2.TranType = prop_SMS.TranType;
                                prop_SMS2.CM_CompanyID = num;
                                prop_SMS2.BM_BranchID = AppShared.Branch_Id;
                                prop_SMS2.BUM_BranchUserID = AppShared.Branch_User_Id;
                                prop_SMS2.RM_RouteID = this.objCurBookingVars.RM_RouteID;
                                prop_SMS2.RT_RouteTimeID = this.objCurBookingVars.RT_RouteTimeID;
                                bool flag18 = PRIRITOR.SendMessage_Web(prop_SMS2);
                            }
                        }

                        // This check runs whatever happened above, so one entry can trigger
                        // several sends.
                        if ((AppShared.ITSSMSTType)prop_SMS.TranType == (AppShared.ITSSMSTType)3)
                        {
                            // The default here is type 6 rather than 1. Type 14 is not mapped to 2
                            // in this branch, so a type-14 entry uses type 6.
                            AppShared.ITSSMSTType itssmstType2 = (AppShared.ITSSMSTType)6;
                            PROP_SMS prop_SMS3 = new PROP_SMS();
                            if ((int)prop_SMS.BookingTypeID_Cur == 12 || (int)prop_SMS.BookingTypeID_Cur == 2 || (int)prop_SMS.BookingTypeID_Cur == 15 || (int)prop_SMS.BookingTypeID_Cur == 9 || (int)prop_SMS.BookingTypeID_Cur == 6 || (int)prop_SMS.BookingTypeID_Cur == 1 || (int)prop_SMS.BookingTypeID_Cur == 3 || (int)prop_SMS.BookingTypeID_Cur == 10)
                            {
                                itssmstType2 = (AppShared.ITSSMSTType)7;
                            }
                            else
                            {
                                if ((int)prop_SMS.BookingTypeID_Cur == 7 || (int)prop_SMS.BookingTypeID_Cur == 8)
                                {
                                    itssmstType2 = (AppShared.ITSSMSTType)2;
                                }
                                else
                                {
                                    if ((int)prop_SMS.BookingTypeID_Cur == 11)
                                    {
                                        itssmstType2 = (AppShared.ITSSMSTType)5;
                                    }
                                }
                            }

                            // The result replaces prop_SMS3 through the out parameter, like the
                            // fetch at the first send.
                            ITSDatabase.FetchBookingSMS(AppShared.Company_Id_Session, AppShared.Branch_Id, AppShared.Branch_User_Id, itssmstType2, prop_SMS.PNRNO, out prop_SMS3);
                            prop_SMS3.MobileNo = prop_SMS.MobileNo;
                            prop_SMS3.PNRNO = prop_SMS.PNRNO;
                            prop_SMS3.BookingTypeID_Cur = prop_SMS.BookingTypeID_Cur;
                            prop_SMS3.TranType = prop_SMS.TranType;
                            prop_SMS3.CM_CompanyID = num;
                            prop_SMS3.BM_BranchID = AppShared.Branch_Id;
                            prop_SMS3.BUM_BranchUserID = AppShared.Branch_User_Id;
                            prop_SMS3.RM_RouteID = this.objCurBookingVars.RM_RouteID;
                            prop_SMS3.RT_RouteTimeID = this.objCurBookingVars.RT_RouteTimeID;
                            bool flag26 = PRIRITOR.SendMessage_Web(prop_SMS3);
                        }

                        // With the same precedence, this reads "TranType 0 with a booking type
                        // other than 6, 2 or 15", or, under TranType 1, a pickup change between
                        // two nonzero IDs or a move away from type 15.
                        if ((prop_SMS.TranType == 0 && (int)prop_SMS.BookingTypeID_Cur != 6 && (int)prop_SMS.BookingTypeID_Cur != 2 && (int)prop_SMS.BookingTypeID_Cur != 15) || ((prop_SMS.PickUpID_Cur != prop_SMS.PickUpID_Prev && prop_SMS.PickUpID_Prev > 0 && prop_SMS.PickUpID_Cur > 0) || ((int)prop_SMS.BookingTypeID_Prev == 15 && prop_SMS.BookingTypeID_Cur != prop_SMS.BookingTypeID_Prev)) && (AppShared.ITSSMSTType)prop_SMS.TranType == (AppShared.ITSSMSTType)1)
                        {
                            PROP_SMS prop_SMS4 = new PROP_SMS();
                            DataTable dataTable2 = ITSDatabase.FetchPickUpManSMS(prop_SMS.PNRNO);
                            // No rows means no pickup message for this entry.
                            if (dataTable2.Rows.Count > 0)
                            {
                                // Credentials, text and recipient all come from the first row, so
                                // this message goes to the number stored there, not to the entry's
                                // number.
                                prop_SMS4 = ITSDatabase.GetSMSCredential(dataTable2, prop_SMS4);
                                prop_SMS4.Message = AppShared.SafeString(dataTable2.Rows[0]["Message"]);
                                prop_SMS4.MobileNo = AppShared.SafeString(dataTable2.Rows[0]["MobileNo"]);
                                prop_SMS4.PNRNO = prop_SMS.PNRNO;
                                prop_SMS4.BookingTypeID_Cur = prop_SMS.BookingTypeID_Cur;
                                prop_SMS4.TranType = prop_SMS.TranType;
                                prop_SMS4.CM_CompanyID = num;
                                prop_SMS4.BM_BranchID = AppShared.Branch_Id;
                                prop_SMS4.BUM_BranchUserID = AppShared.Branch_User_Id;
                                prop_SMS4.RM_RouteID = this.objCurBookingVars.RM_RouteID;
                                prop_SMS4.RT_RouteTimeID = this.objCurBookingVars.RT_RouteTimeID;
                                bool flag29 = PRIRITOR.SendMessage_Web(prop_SMS4);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception stops all remaining entries; it is logged with this method tag and
                // is not rethrown.
                AppShared.SetErrorLog("BookSeat, prc_sendingSMS: " + ex.ToString());
            }
        }
    }
}
