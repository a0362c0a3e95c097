/*
 * Looks up a booking by PNR number and, if it passes a chain of checks, loads its seats into this
 * booking form. The fields of the row at index ID_EMPTY drive everything. First the booking type
 * and company ownership are validated. Then MasterTripMinBeforeBookingCheck and
 * RouteTimeMinBeforeBookingCheck are each called twice with differently filled PROP_SaveTicket
 * objects, and any false result ends the method. If the PNR's journey cities differ from the ones
 * selected on the form, it warns and sets mSelection and mTrType instead of loading. Otherwise,
 * after a Yes/No prompt, it fills the seat data, refetches seat details from mCurBookingInfo and
 * sets mIrsTransactionType.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
	public partial class ITSBooking : Form
	{
		private void FetchPnrDetails_ByTicket(int Ticket_PnrNo)
		{
			DataTable dt = new DataTable();
			// Starts as whether CommonUpdateCharge is nonzero; it is passed by ref to
			// RouteTimeMinBeforeBookingCheck, which may change it before it is copied into
			// SvParam.OS_AllowModifyCharge.
			bool OSAllowModifyCharge = (int)AppSettings.EnumGlobalSettings.CommonUpdateCharge != 0;
			string bankReturnMsg = "";

			dt = ITSDatabase.FetchAllBookingDataByPNRNO(Ticket_PnrNo, AppShared.Company_Id_Session, AppShared.EnumDataState.ID_EMPTY, out bankReturnMsg);
			// Any non-empty message from the fetch aborts: it is shown as a warning, the form is
			// reset with SetDefaultValue and focus goes back to the from-city box.
			if (bankReturnMsg != "")
			{
				ZalviRen.Show(bankReturnMsg, Constants.MessageCaptions.MSG_VALIDATION, ZalviRen.MessageIcon.Warning);
				this.SetDefaultValue();
				cmbFromCity.Focus();
				Application.DoEvents();
				return;
			}

			if (dt.Rows.Count > AppShared.EnumDataState.ID_EMPTY)
			{
				// Every booking field below is read from the row at index ID_EMPTY.
				int companyId = AppShared.ConvertToInt32(dt.Rows[AppShared.EnumDataState.ID_EMPTY][Constants.Columns.BM_BRANCH_ID]);
				int transactionCompanyId = AppShared.ConvertToInt32(dt.Rows[AppShared.EnumDataState.ID_EMPTY][Constants.Columns.CM_COMPANY_ID_TRANSACTION]);
				AppShared.BookingType pnrBookingType = (AppShared.BookingType)AppShared.ConvertToInt32(dt.Rows[AppShared.EnumDataState.ID_EMPTY][Constants.Columns.BTM_BOOKING_TYPE_ID]);

				// Only Deluxe bookings go on; otherwise the warning names the PNR's actual booking
				// type.
				if (pnrBookingType != AppShared.BookingType.Deluxe)
				{
					mMessage = Constants.MessageCaptions.PNRMSG01;
					mMessage += " - " + pnrBookingType.ToString();
					ZalviRen.Show(mMessage, Constants.MessageCaptions.MSG_VALIDATION, ZalviRen.MessageIcon.Warning);
					this.SetDefaultValue();
					cmbFromCity.Focus();
					Application.DoEvents();
					return;
				}

				int bookingCompanyId = AppShared.ConvertToInt32(dt.Rows[AppShared.EnumDataState.ID_EMPTY][Constants.Columns.CM_COMPANY_ID_BOOKBY]);
				// Rejected when the transaction company differs from the booking company and the
				// logged-in company is the transaction company.
				if (transactionCompanyId != bookingCompanyId & AppShared.Company_Id_Session == transactionCompanyId)
				{
					mMessage = Constants.MessageCaptions.PNRMSG02;
					ZalviRen.Show(mMessage, Constants.MessageCaptions.MSG_VALIDATION, ZalviRen.MessageIcon.Warning);
					this.SetDefaultValue();
					cmbFromCity.Focus();
					Application.DoEvents();
					return;
				}

				// First check runs in PNRAsPerSetting mode with the PNR's own companies, branch
				// and booking type.
				TelsaRio.Class.Properties.PROP_SaveTicket SvParam = new TelsaRio.Class.Properties.PROP_SaveTicket();
				SvParam.CM_CompanyID = transactionCompanyId;
				SvParam.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
				SvParam.BM_BranchID = companyId;
				SvParam.BTM_BookingTypeID = pnrBookingType;
				SvParam.TranType = AppShared.TransactionType.PNRAsPerSetting;

				if (!MasterTripMinBeforeBookingCheck(SvParam))
					return;

				TelsaRio.Class.Properties.PROP_ModifyData ModifyData = new TelsaRio.Class.Properties.PROP_ModifyData();
				ModifyData.BTM_BookingTypeID = pnrBookingType;

				// A fresh object for the owner-edit check; ModifyData carries only the booking
				// type.
				SvParam = new TelsaRio.Class.Properties.PROP_SaveTicket();
				SvParam.CM_CompanyID = transactionCompanyId;
				SvParam.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
				SvParam.BM_BranchID = companyId;
				SvParam.BTM_BookingTypeID = pnrBookingType;
				SvParam.TranType = AppShared.TransactionType.PNROwnerEditMode;
				if (!RouteTimeMinBeforeBookingCheck(SvParam, ModifyData, ref OSAllowModifyCharge))
					return;

				// The same SvParam is reused and overwritten with the session company and branch,
				// a Null booking type and master-edit mode, plus the flag as updated by the
				// previous call.
				SvParam.CM_CompanyID = AppShared.Company_Id_Session;
				SvParam.OS_AllowModifyCharge = OSAllowModifyCharge;
				SvParam.CM_CompanyID_BookBy = SvParam.CM_CompanyID;
				SvParam.BM_BranchID = AppShared.Branch_Id;
				SvParam.BTM_BookingTypeID = AppShared.BookingType.Null;
				SvParam.TranType = AppShared.TransactionType.PNRMasterEditMode;
				if (!MasterTripMinBeforeBookingCheck(SvParam))
					return;

				// Last check uses Coupon type in owner-edit mode with an empty ModifyData;
				// BM_BranchID is left at its default here.
				SvParam = new TelsaRio.Class.Properties.PROP_SaveTicket();
				SvParam.CM_CompanyID = transactionCompanyId;
				SvParam.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
				SvParam.BTM_BookingTypeID = AppShared.BookingType.Coupon;
				SvParam.TranType = AppShared.TransactionType.PNROwnerEditMode;

				bool updateStatus = RouteTimeMinBeforeBookingCheck(SvParam, new TelsaRio.Class.Properties.PROP_ModifyData(), ref OSAllowModifyCharge);
				if (!updateStatus)
					return;

				SvParam.OS_AllowModifyCharge = OSAllowModifyCharge;

				int busModelId = AppShared.ConvertToInt32(dt.Rows[AppShared.EnumDataState.ID_EMPTY][Constants.Columns.BUM_BUS_MODEL_ID]);
				int routeMasterId = AppShared.ConvertToInt32(dt.Rows[AppShared.EnumDataState.ID_EMPTY][Constants.Columns.RTM_ROUTE_MASTER_ID]);
				int vehicleTypeId = AppShared.ConvertToInt32(dt.Rows[AppShared.EnumDataState.ID_EMPTY][Constants.Columns.VTM_VEHICLE_ID]);
				DateTime totalProcessUsedTime = AppShared.ConvertToDateTime(dt.Rows[AppShared.EnumDataState.ID_EMPTY][Constants.Columns.TOTAL_PROCESSTIME]);
				string startSpendingTime = totalProcessUsedTime.ToString("T");
				string fareAmountDetails = AppShared.SafeString(dt.Rows[AppShared.EnumDataState.ID_EMPTY][Constants.Columns.TICKET_DESCRIPTION]);

				int pnrFromCityId = AppShared.EnumDataState.ID_EMPTY;
				int pnrToCityId = AppShared.EnumDataState.ID_EMPTY;
				int presentSelectedFromCity = AppShared.EnumDataState.ID_EMPTY;
				int presentSelectedToCity = AppShared.EnumDataState.ID_EMPTY;

				pnrFromCityId = AppShared.ConvertToInt32(dt.Rows[AppShared.EnumDataState.ID_EMPTY][Constants.Columns.JM_JOURNEY_FROM]);
				pnrToCityId = AppShared.ConvertToInt32(dt.Rows[AppShared.EnumDataState.ID_EMPTY][Constants.Columns.JM_JOURNEY_TO]);
				presentSelectedFromCity = AppShared.ConvertToInt32(cmbFromCity.SelectedValue);
				presentSelectedToCity = AppShared.ConvertToInt32(cmbToCity.SelectedValue);

				// A mismatch with either selected city stops the load, so the user must first pick
				// the PNR's route.
				if (pnrFromCityId != presentSelectedFromCity || pnrToCityId != presentSelectedToCity)
				{
					string sFromCity = "";
					string sToCity = "";
					sFromCity = AppShared.SafeString(dt.Rows[AppShared.EnumDataState.ID_EMPTY][Constants.Columns.FROM_CITY_NAME]);
					sToCity = AppShared.SafeString(dt.Rows[AppShared.EnumDataState.ID_EMPTY][Constants.Columns.TO_CITY_NAME]);
					// Called with the TypeDisable flag before the warning and again with the Omit
					// flag just before returning.
					clsBooking_TransactionDescription((int)AppSettings.EnumGlobalSettings.TypeDisable != 0);

					mMessage = Constants.MessageCaptions.PNRMSG05 + sFromCity.ToUpper() + Constants.MessageCaptions.PNRMSG06 + sToCity.ToUpper() + Constants.MessageCaptions.PNRMSG07;
					ZalviRen.Show(mMessage, Constants.MessageCaptions.MSG_VALIDATION, ZalviRen.MessageIcon.Warning);
					GC.Collect();

					// A from-city mismatch takes precedence; the to-city branch runs only when the
					// from-city already matches.
					if (pnrFromCityId != presentSelectedFromCity)
					{
						mSelection = (int)AppSettings.EnumGlobalSettings.Common2ClearSeat != 0;
						cmbFromCity.Focus();
						mTrType = (int)AppSettings.EnumGlobalSettings.TypeAllButStation != 0;
					}
					else if (pnrToCityId != presentSelectedToCity)
					{
						mSelection = (int)AppSettings.EnumGlobalSettings.TypeSelectFromStatus != 0;
						bool focused = cmbFromCity.Focus();
						mTrType = (int)AppSettings.EnumGlobalSettings.TypeStationOnly != 0;
					}
					else
					{
						mSelection = (int)AppSettings.EnumGlobalSettings.TypeMasterRouteNo != 0;
						cmbFromCity.Focus();
						mTrType = (int)AppSettings.EnumGlobalSettings.TypeAllButStation != 0;
					}

					txtFlight.Text = "";
					clsBooking_TransactionDescription((int)AppSettings.EnumGlobalSettings.Omit != 0);
					return;
				}

				// The second button, No, is the default.
				ZalviRen.DialogResult Response = ZalviRen.Show(Constants.MessageCaptions.PNRMSG03, Constants.MessageCaptions.MSG_VALIDATION, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question);
				// Both Yes and No continue; any other result skips loading and the method just
				// returns.
				if (Response == ZalviRen.DialogResult.Yes || Response == ZalviRen.DialogResult.No)
				{
					Application.DoEvents();
					// No loads into the SAVERES table and also copies the seat chart; Yes loads
					// into MODIFYRES without copying.
					bool SetModifyStatus = Response == ZalviRen.DialogResult.No;
					DataSet dsDetails = new DataSet();
					// Nothing further happens if LoadSeatInDataSet returns false.
					if (LoadSeatInDataSet(dt,  SetModifyStatus ? Constants.Tables.SAVERES : Constants.Tables.MODIFYRES, out dsDetails))
					{
						if (SetModifyStatus)
							CopySeatChart(dsDetails);

						tipInformation.BringToFront();
						// Seat details are refetched for the route, route time, from-city and
						// arrangement in mCurBookingInfo, on the picker's short date, with a Null
						// booking type.
						TelsaRio.Class.Properties.dbParameters parameter = new TelsaRio.Class.Properties.dbParameters();
						parameter.CM_CompanyID = mCurBookingInfo.CM_CompanyID;
						parameter.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
						parameter.RM_RouteID = mCurBookingInfo.RM_RouteID;
						parameter.RT_RouteTimeID = mCurBookingInfo.RT_RouteTimeID;
						parameter.JM_JourneyFrom = mCurBookingInfo.RTM_FromCityID;
						parameter.JM_JourneyStartDate = DtpDateTime.Value.ToString("d");
						parameter.BAM_ArrangementID = mCurBookingInfo.MainArragementID;
						parameter.BTM_BookingTypeID = AppShared.BookingType.Null;

						dt = ITSDatabase.FetchSeatDetailsByBookingType(parameter);
						// The table is named with the numeric value of SeatDetails as a string
						// before PopulateSeatLayout reads it.
						dt.TableName = ((int)AppShared.EnumTableNames.SeatDetails).ToString();

						PopulateSeatLayout(dt);
						txtFlight.Text = "";

						// Marks later transaction steps to run in PNRAsPerSetting mode.
						mIrsTransactionType = AppShared.TransactionType.PNRAsPerSetting;
						Application.DoEvents();
					}
				}
				return;
			}

			// Reached only when the fetch returned no rows; a non-empty bankReturnMsg returns
			// earlier, so PNRMSG04 is the message shown here.
			mMessage = string.IsNullOrEmpty(bankReturnMsg) ? Constants.MessageCaptions.PNRMSG04 : bankReturnMsg;
			ZalviRen.Show(mMessage, Constants.MessageCaptions.MSG_VALIDATION, ZalviRen.MessageIcon.Warning);
			Application.DoEvents();
			// Called only on this no-rows path; none of the earlier paths call it.
			ApplyColorCode();
		}
	}
}
