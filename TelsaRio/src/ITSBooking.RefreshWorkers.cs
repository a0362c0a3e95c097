/*
 * Runs the booking form's BackgroundWorker handlers in pairs: a DoWork handler runs a database
 * lookup off the UI thread, and a RunWorkerCompleted handler then updates the controls. Most
 * DoWork handlers put their results in shared form fields (dtToolTip, dtCurrentBooking,
 * dtBlackList, dtEmployee, dtJourney) rather than in e.Result, so a completed handler depends on
 * its DoWork having finished writing those fields. BackgroundWorker raises RunWorkerCompleted only
 * after DoWork returns. The passenger-name workers use e.Result instead: DataModify fills a
 * PROP_SaveTicket off the UI thread, and FillVoucherNo copies it into txtName and lblpreviousList.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TelsaRio.Class;
using System.ComponentModel;
using TelsaRio.Class.Properties;
namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        #region Other Functions

        /// <summary>
        /// DoWork handler for the tooltip lookup; e.Argument must be a PROP_CurBookingVars. The
        /// cancellation check only sets e.Cancel, and FetchPreviousBookingCount runs afterwards in
        /// either case.
        /// </summary>
        private void refreshPreviousBookingCount(object sender, DoWorkEventArgs e)
        {
            try
            {
                // If sender is not a BackgroundWorker, `as` yields null and the resulting
                // exception is swallowed by the empty catch, so the fetch below still runs.
                BackgroundWorker bw = sender as BackgroundWorker;
                if (bw.CancellationPending)
                {
                    e.Cancel = AppShared.True;
                }
            }
            catch { }
            FetchPreviousBookingCount(e.Argument);
        }
        private void refreshPreviousBookingCount(object sender, RunWorkerCompletedEventArgs e)
        {

        }
        /// <summary>
        /// Copies the route, time, date and arrangement fields of the passed booking context into
        /// dbParameters, adds the session company and branch user, and stores the query result in
        /// dtToolTip for the UI thread to read later. Any failure, including an argument of the
        /// wrong type at the cast, is logged and leaves dtToolTip as it was.
        /// </summary>
        private void FetchPreviousBookingCount(object tmpPropCurBookingVars)
        {
            try
            {
                PROP_CurBookingVars propCurBookingVars = (PROP_CurBookingVars)tmpPropCurBookingVars;
                dbParameters dbParam = new dbParameters();
                dbParam.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                dbParam.CM_CompanyID = propCurBookingVars.CM_CompanyID;
                dbParam.JM_JourneyFrom = propCurBookingVars.RTM_FromCityID;
                dbParam.JM_JourneyTo = propCurBookingVars.RTM_ToCityID;
                // The date is sent as text in AppShared.SQLDateFormat rather than as a DateTime.
                dbParam.JM_JourneyStartDate = propCurBookingVars.JM_JourneyStartDate.ToString(AppShared.SQLDateFormat);
                dbParam.JM_JourneyStartTime = propCurBookingVars.JM_JourneyStartTime;
                dbParam.RM_RouteID = propCurBookingVars.RM_RouteID;
                dbParam.RT_RouteTimeID = propCurBookingVars.RT_RouteTimeID;
                dbParam.BAM_ArrangementID = propCurBookingVars.MainArragementID;
                dbParam.JM_JourneyCityTime = propCurBookingVars.JM_JourneyCityTime;
                dbParam.PSI_IsSameDay = propCurBookingVars.PSI_IsSameDay;
                dbParam.UM_UserID = AppShared.Branch_User_Id;
                // dtToolTip is a form field shared with the UI thread, so it should only be read
                // once this worker has completed.
                dtToolTip = ITSDatabase.FetchAllToolTipData(dbParam);
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("FetchJourneyBookings Error: " + ex.ToString());
            }
        }
        /// <summary>
        /// Same sequence as the tooltip DoWork handler above: it also loads dtToolTip through
        /// FetchPreviousBookingCount, but it logs any exception from the cancellation check instead
        /// of swallowing it.
        /// </summary>
        private void refreshBlackListAndData(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker bw = sender as BackgroundWorker;
                if (bw.CancellationPending)
                {
                    e.Cancel = AppShared.True;
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("tmrAutoFind_Tick Error: " + ex.ToString());
            }
            FetchPreviousBookingCount(e.Argument);
        }
        private void refreshBlackListAndData(object sender, RunWorkerCompletedEventArgs e)
        {
        }
        /// <summary>
        /// Ignores e.Argument; FocusControl() reads the CurBookingVars field directly and refills
        /// dtCurrentBooking, dtBlackList and dtEmployee for the completed handler.
        /// </summary>
        private void refreshBookingData(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker bw = sender as BackgroundWorker;
                if (bw.CancellationPending)
                {
                    e.Cancel = AppShared.True;
                }
                FocusControl();
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("tmrAutoFind_Tick Error: " + ex.ToString());
            }
        }
        /// <summary>
        /// Runs on the UI thread once the booking data is loaded. ShowOtherTipData applies the
        /// black-list and colour data first. For the Employee type, GetEmployee is called only when
        /// dtEmployee has rows and transactionType holds its default value; when those conditions
        /// fail, grpTip keeps its current visibility. Any other type hides grpTip.
        /// </summary>
        private void refreshBookingData(object sender, RunWorkerCompletedEventArgs e)
        {
            ShowOtherTipData();
            // This compares the text of SelectedValue with the enum member's name, unlike
            // ShowOtherTipData, which compares integers.
            if (cmbBookingType.SelectedValue.ToString() == AppShared.BookingType.Employee.ToString())
            {
                if (dtEmployee != null && transactionType == default(AppShared.TransactionType))
                {
                    if (dtEmployee.Rows.Count > 0)
                    {
                        GetEmployee(dtEmployee);
                        return;
                    }
                }
            }
            else
            {
                grpTip.Visible = AppShared.False;
            }
        }
        /// <summary>
        /// Builds the booking query from CurBookingVars plus the phone number that FetchJM_Phone1
        /// outputs, and sends AutoRefresh as 1 or 0 from SyteVel.AllowAutoChartRefresh. Result
        /// tables are read by position: 0 holds the current bookings, 1 the black list and an
        /// optional 2 the employees. With exactly two tables, dtEmployee keeps its previous
        /// contents.
        /// </summary>
        private void FocusControl()
        {
            try
            {
                string NewPhoneNo = "";
                bool IsPhoneNo = FetchJM_Phone1(CurBookingVars.JM_Phone1, out NewPhoneNo);
                DataSet dsBookingData = new DataSet();
                // dtBlackList is replaced before the query, so if fewer than two tables come back
                // or the call throws, ShowOtherTipData sees an empty table rather than the
                // previous passenger's rows.
                dtBlackList = new DataTable();
                dbParameters dbParam = new dbParameters();
                dbParam.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                dbParam.CM_CompanyID = CurBookingVars.CM_CompanyID;
                dbParam.JM_JourneyFrom = CurBookingVars.RTM_FromCityID;
                dbParam.JM_JourneyTo = CurBookingVars.RTM_ToCityID;
                dbParam.JM_JourneyStartDate = CurBookingVars.JM_JourneyStartDate.ToString(AppShared.SQLDateFormat);
                dbParam.JM_JourneyStartTime = CurBookingVars.JM_JourneyStartTime;
                dbParam.RM_RouteID = CurBookingVars.RM_RouteID;
                dbParam.RT_RouteTimeID = CurBookingVars.RT_RouteTimeID;
                dbParam.BAM_ArrangementID = CurBookingVars.MainArragementID;
                dbParam.JM_Phone1 = NewPhoneNo;
                dbParam.AutoRefresh = SyteVel.AllowAutoChartRefresh ? 1 : 0;
                dbParam.BTM_BookingTypeID = (AppShared.BookingType)CurBookingVars.BTM_BookingType;
                dsBookingData = ITSDatabase.FetchBookingDataV2(dbParam);
                if (dsBookingData.Tables.Count >= 2)
                {
                    // Copy() gives each field its own table, independent of the DataSet it came
                    // from.
                    dtCurrentBooking = dsBookingData.Tables[0].Copy();
                    dtBlackList = dsBookingData.Tables[1].Copy();
                    if (dsBookingData.Tables.Count == 3)
                        dtEmployee = dsBookingData.Tables[2].Copy();
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("FocusControl Error: " + ex.ToString());
            }
        }
        /// <summary>
        /// Applies the loaded data on the UI thread. It colour-codes dtCurrentBooking, sets
        /// AppShared.IsBlackList from the first black-list row, and fills txtName only when it is
        /// empty. Name precedence: typed text, then the Employee/Branch/Agent combo text, then the
        /// black-list name. For example, with txtName empty, type Branch and a black-list name
        /// present, cmbBranchName.Text is used.
        /// </summary>
        private void ShowOtherTipData()
        {
            try
            {
                string tmpPassengerName = "";
                string passengerName = txtName.Text.Trim();
                ApplyColorCode(dtCurrentBooking);
                // The flag is reset on each call so it does not carry over when the black-list
                // table has no rows.
                AppShared.IsBlackList = AppShared.False;
                if (dtBlackList.Rows.Count > 0)
                {
                    tmpPassengerName = AppShared.SafeString(dtBlackList.Rows[0]["PassengerName"]);
                    AppShared.IsBlackList = AppShared.ConvertToBoolean(dtBlackList.Rows[0]["IsBlackList"]);
                }

                // SelectedValue is converted to an integer and compared with the BookingType enum
                // values.
                int bookingType = AppShared.ConvertToInt32(cmbBookingType.SelectedValue);

                if (bookingType == (int)AppShared.BookingType.Employee ||
                    bookingType == (int)AppShared.BookingType.Branch ||
                    bookingType == (int)AppShared.BookingType.Agent)
                {
                    if (passengerName == "")
                    {
                        if (bookingType == (int)AppShared.BookingType.Employee)
                        {
                            tmpPassengerName = cmbEmployee.Text;
                        }
                        else if (bookingType == (int)AppShared.BookingType.Branch)
                        {
                            tmpPassengerName = cmbBranchName.Text;
                        }
                        else if (bookingType == (int)AppShared.BookingType.Agent)
                        {
                            tmpPassengerName = cmbBranch.Text;
                        }
                    }
                }
                if (txtName.Text.ToString().Trim() == "")
                {
                    // passengerName was read from txtName at the start, so when txtName is still
                    // empty this normally writes tmpPassengerName.
                    txtName.Text = passengerName == "" ? tmpPassengerName : passengerName;
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("FocusControl Error: " + ex.ToString());
            }

        }
        /// <summary>
        /// Completed overload: repeats ShowOtherTipData on the UI thread after the worker finishes.
        /// </summary>
        private void FocusControl(object sender, RunWorkerCompletedEventArgs e)
        {
            ShowOtherTipData();
        }
        /// <summary>
        /// DoWork overload: runs DataModify on the PROP_SaveTicket argument and hands the result
        /// over through e.Result.
        /// </summary>
        private void FocusControl(object sender, DoWorkEventArgs e)
        {
            e.Result = DataModify(e.Argument);
        }
        /// <summary>
        /// Shows the PROP_SaveTicket from e.Result through FillVoucherNo, then applies the same
        /// Employee/grpTip rule as the booking-data completed handler.
        /// </summary>
        private void refreshPassengerDetails(object sender, RunWorkerCompletedEventArgs e)
        {
            FillVoucherNo(e.Result);
            if (cmbBookingType.SelectedValue.ToString() == AppShared.BookingType.Employee.ToString())
            {
                if (dtEmployee != null && transactionType == default(AppShared.TransactionType))
                {
                    if (dtEmployee.Rows.Count > 0)
                    {
                        GetEmployee(dtEmployee);
                        return;
                    }
                }
            }
            else
            {
                grpTip.Visible = AppShared.False;
            }
        }
        /// <summary>
        /// Same work as the booking-data DoWork handler: it refreshes the shared tables through
        /// FocusControl() and ignores e.Argument.
        /// </summary>
        private void refreshTipData(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker bw = sender as BackgroundWorker;
                if (bw.CancellationPending)
                {
                    e.Cancel = AppShared.True;
                }
                FocusControl();
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("FocusControl Error: " + ex.ToString());
            }
        }
        /// <summary>
        /// Takes a PROP_SaveTicket and returns that same object with the passenger name filled in.
        /// If FetchJM_Phone1 succeeds and no name was supplied, the name and PastBookingCount come
        /// from today's bookings for that phone. Otherwise getTelEmpBranchAgentList supplies a
        /// name, used only when none was given. After an exception, the caller gets either a new
        /// empty object (if the cast failed) or the partly updated argument.
        /// </summary>
        private PROP_SaveTicket DataModify(object tmpPropSetTip)
        {
            PROP_SaveTicket propSaveTicket = new PROP_SaveTicket();
            try
            {
                string PhoneNo = "";
                propSaveTicket = (PROP_SaveTicket)tmpPropSetTip;
                string JM_PassengerName = propSaveTicket.JM_PassengerName;
                if (FetchJM_Phone1(propSaveTicket.JM_Phone1, out PhoneNo))
                {
                    string tmpJM_PassengerName = "";
                    if (JM_PassengerName == "")
                    {
                        // This overwrites the shared dtEmployee field, which the completed
                        // handlers check before calling GetEmployee.
                        dtEmployee = ITSDatabase.FetchPassengertodayPhoneBookingList(PhoneNo, AppShared.Company_Id_Session, (int)propSaveTicket.BTM_BookingTypeID);
                        if (dtEmployee != null)
                        {
                            if (dtEmployee.Rows.Count > 0)
                            {
                                // The name is read from the first column and the count from the
                                // NoDays column of the first row.
                                tmpJM_PassengerName = dtEmployee.Rows[0][0].ToString();
                                propSaveTicket.PastBookingCount = AppShared.ConvertToInt32(dtEmployee.Rows[0]["NoDays"]);
                            }
                        }
                    }
                    // Example: a supplied name of "" with a lookup row named "R" gives "R"; if no
                    // rows come back, the name stays "".
                    propSaveTicket.JM_PassengerName = tmpJM_PassengerName == "" ? JM_PassengerName : tmpJM_PassengerName;
                }
                else
                {
                    string tmpJM_PassengerName = getTelEmpBranchAgentList("", (int)propSaveTicket.BTM_BookingTypeID);
                    propSaveTicket.JM_PassengerName = JM_PassengerName == "" ? tmpJM_PassengerName : JM_PassengerName;
                }


            }
            catch (Exception ex)
            {
                ITSDatabase.SetErrorLog("GetEmployeeDetails Error: " + ex.ToString());
            }
            return propSaveTicket;
        }
        /// <summary>
        /// Runs on the UI thread with a PROP_SaveTicket. For Employee, Branch or Agent, an empty
        /// passenger name is filled from the matching combo box. It writes txtName only if that box
        /// is empty, shows PastBookingCount as "Journeys N" (3 shows "Journeys 3"), then selects
        /// and focuses the name.
        /// </summary>
        private void FillVoucherNo(object tmpPropSetTip)
        {
            try
            {
                PROP_SaveTicket propSaveTicket = (PROP_SaveTicket)tmpPropSetTip;
                if (propSaveTicket.BTM_BookingTypeID == AppShared.BookingType.Employee || propSaveTicket.BTM_BookingTypeID == AppShared.BookingType.Branch || propSaveTicket.BTM_BookingTypeID == AppShared.BookingType.Agent)
                {
                    if (propSaveTicket.JM_PassengerName == "")
                    {
                        if (propSaveTicket.BTM_BookingTypeID == AppShared.BookingType.Employee)
                        {
                            propSaveTicket.JM_PassengerName = cmbEmployee.Text;
                        }
                        else if (propSaveTicket.BTM_BookingTypeID == AppShared.BookingType.Branch)
                        {
                            propSaveTicket.JM_PassengerName = cmbBranchName.Text;
                        }
                        else if (propSaveTicket.BTM_BookingTypeID == AppShared.BookingType.Agent)
                        {
                            propSaveTicket.JM_PassengerName = cmbBranch.Text;
                        }
                    }
                }
                if (txtName.Text.ToString().Trim() == "")
                {
                    txtName.Text = propSaveTicket.JM_PassengerName;
                }
                lblpreviousList.Text = "Journeys " + AppShared.SafeString(propSaveTicket.PastBookingCount);
                // The whole name is selected so that typing replaces it.
                txtName.SelectionStart = 0;
                txtName.SelectionLength = txtName.Text.Length;
                txtName.Focus();
            }
            catch (Exception ex)
            {
                ITSDatabase.SetErrorLog("FillVoucherNo Error: " + ex.ToString());
            }
        }

        /// <summary>
        /// DoWork handler: the cancellation check only sets e.Cancel, and FetchJourneyBookings
        /// still loads dtJourney from the PROP_CurBookingVars argument.
        /// </summary>
        private void RefreshBookings(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker bw = sender as BackgroundWorker;
                if (bw.CancellationPending)
                {
                    e.Cancel = AppShared.True;
                }
            }
            catch { }
            FetchJourneyBookings(e.Argument);
        }
        /// <summary>
        /// Same work as the FocusControl DoWork overload; its completed partner passes e.Result to
        /// FillVoucherNo.
        /// </summary>
        private void refreshPassengerName(object sender, DoWorkEventArgs e)
        {
            e.Result = DataModify(e.Argument);
        }
        /// <summary>
        /// Re-enables ITSLogo and redraws the journey list from dtJourney, which the matching
        /// DoWork has finished filling.
        /// </summary>
        private void RefreshBookings(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                ITSLogo.Enabled = AppShared.True;
                DisplayDataWithStatus();
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("refreshJourneyBookings Error: " + ex.ToString());
            }
        }
        private void refreshPassengerName(object sender, RunWorkerCompletedEventArgs e)
        {
            FillVoucherNo(e.Result);
        }
        private void refreshOtherDetails(object sender, DoWorkEventArgs e)
        {
        }
        private void refreshOtherDetails(object sender, RunWorkerCompletedEventArgs e)
        {
        }
        /// <summary>
        /// Queries waiting bookings for the route and date in the argument; unlike the tooltip
        /// query, it sends no user ID. It adds two string columns to the returned table:
        /// DisplayName becomes "name | status" (for example "A | W") and DisplayStatus starts
        /// blank. dtJourney is assigned before the columns are added, so after an error it may hold
        /// the table without them. Only ex.Message is logged.
        /// </summary>
        private void FetchJourneyBookings(object tmpPropSetTip)
        {
            try
            {
                PROP_CurBookingVars propCurBookingVars = (PROP_CurBookingVars)tmpPropSetTip;
                dbParameters dbParam = new dbParameters();
                dbParam.CM_CompanyID = propCurBookingVars.CM_CompanyID;
                dbParam.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                dbParam.JM_JourneyFrom = propCurBookingVars.RTM_FromCityID;
                dbParam.JM_JourneyTo = propCurBookingVars.RTM_ToCityID;
                dbParam.RM_RouteID = propCurBookingVars.RM_RouteID;
                dbParam.RT_RouteTimeID = propCurBookingVars.RT_RouteTimeID;
                dbParam.JM_JourneyStartTime = propCurBookingVars.JM_JourneyStartTime;
                dbParam.JM_JourneyCityTime = propCurBookingVars.JM_JourneyCityTime;
                dbParam.JM_JourneyStartDate = propCurBookingVars.JM_JourneyStartDate.ToString(AppShared.SQLDateFormat);
                dbParam.BAM_ArrangementID = propCurBookingVars.MainArragementID;
                dbParam.PSI_IsSameDay = propCurBookingVars.PSI_IsSameDay;
                dtJourney = ITSDatabase.FetchWaitingBookingForGrid(dbParam);
                // Type.GetType("System.String") resolves to the same type as typeof(string).
                dtJourney.Columns.Add("DisplayName", Type.GetType("System.String"));
                dtJourney.Columns.Add("DisplayStatus", Type.GetType("System.String"));
                for (int intC = 0; intC < dtJourney.Rows.Count; intC++)
                {
                    dtJourney.Rows[intC]["DisplayName"] = AppShared.SafeString(dtJourney.Rows[intC]["JM_PassengerName"]) + " | " + AppShared.SafeString(dtJourney.Rows[intC]["JSS_JourneyStatus"]);
                    dtJourney.Rows[intC]["DisplayStatus"] = "";
                }

            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("FetchJourneyBookings Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Identical to RefreshBookings' DoWork: loads dtJourney from the PROP_CurBookingVars
        /// argument.
        /// </summary>
        private void refreshJourneyBookings(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker bw = sender as BackgroundWorker;
                if (bw.CancellationPending)
                {
                    e.Cancel = AppShared.True;
                }
            }
            catch { }
            FetchJourneyBookings(e.Argument);
        }
        /// <summary>
        /// Identical to RefreshBookings' completed handler: re-enables ITSLogo and calls
        /// DisplayDataWithStatus on the UI thread.
        /// </summary>
        private void refreshJourneyBookings(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                ITSLogo.Enabled = AppShared.True;
                DisplayDataWithStatus();
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("refreshJourneyBookings Error: " + ex.ToString());
            }
        }
        private void refreshChartDetails(object sender, DoWorkEventArgs e)
        {
        }
        private void refreshChartDetails(object sender, RunWorkerCompletedEventArgs e)
        {
        }
        /// <summary>
        /// DoWork for chart data: after the cancellation check, e.Argument is passed unchanged to
        /// FetchChartData.
        /// </summary>
        private void refreshChartData(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker bw = sender as BackgroundWorker;
                if (bw.CancellationPending)
                {
                    e.Cancel = AppShared.True;
                }
            }
            catch { }
            FetchChartData(e.Argument);
        }
        #endregion
    }
}
