using System.Drawing.Printing;
using System.Windows.Forms;

using System.Net.Mail;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.Management;
using System.Net.NetworkInformation;
using System.Web.Script.Serialization;

namespace TelsaRio
{
    public static partial class AppShared
    {
#if REPEAT // UserRightsGA stands fuller in AppShared.RedirectsAndUserRights.cs (numeric GA_ rights as AppShared.SetUserRights.cs reads them)
        public static partial class UserRightsGA
        {
            /// <summary>
            /// All these fields are plain static fields: one value for the whole process, shared by
            /// every form, with no per-window copy.
            /// </summary>
            public static bool AllowRePrint = false;
            public static bool AllowBookingAFMin = false;
            public static bool AllowModifyBFMin = false;
            public static bool AllowCancelBFmin = false;
            public static bool AllowBackDateCancel = false;
            public static bool AllowFareChange = false;
            public static bool AllowDiscount = false;
            public static bool AllowInternet = false;
            public static bool AllowCancelAgentQuota = false;
            public static bool AllowStopBooking = false;
            public static bool ShowAllRoute = false;
            public static bool ShowUserCollection = false;
            public static bool AllowArrangementXFer = false;
            public static bool ShowBackDate = false;
            public static bool AllowRouteXFer = false;
            public static bool AllowChartSMS = false;
            public static bool NeedStaticData = false;
            public static bool AllowMultipleBooking = false;
            public static bool AllowBSPrintButton = false;
            public static bool AllowModifyNamephone = false;
            public static bool AllowModifyToCity = false;
            public static bool ApplyRouteBFMin = false;
            public static bool AllowConfirmToOpen = false;
            public static bool ShowAOnlineAgent = false;
            public static bool ShowOnlyBranchCityAgent = false;
            /// <summary>
            /// SiteAccess.None together with an empty SiteNames is the starting state before any
            /// access is assigned.
            /// </summary>
            public static SiteAccess SiteAccess = SiteAccess.None;
            public static string SiteNames = "";
            public static bool GA_AllowPrepaidBranchBooking = false;
            public static bool GA_AllowChangeRefundCharges = false;
            public static bool GA_AllowLessRefundChangees = false;
            public static bool GA_AllowPetrolPumpModule = false;

            public static bool GA_AllowKMEntry = false;
            public static bool GA_AllowReturnPhoneBooking = false;
            public static bool ShowPrepaidBranchBalance = false;
            public static bool AllowChangeBusStatusPickupTime = false;
            /// <summary>
            /// This line declares two separate flags. The second, GA_IsPromptBackDateBooking, is
            /// easy to miss when searching by line.
            /// </summary>
            public static bool GA_AllowUserToSendBranchAddressSMS = false; public static bool GA_IsPromptBackDateBooking = false;
            public static bool GA_AllowUserToSendBushubRechargeRequest = false;
            public static bool AllowModifyFromCity = false;
            public static bool AllowNonReported = false;

            public static bool AllowFareChangeInPhoneModify = false;
            public static bool GA_AllowToSetLessPhoneCancelTime = false;
            public static bool AllowLessFareChange = false;
            public static bool GA_AllowBookWithNewFare = false;
            public static bool GA_AllowMultyDateAgentQuota_Exe = false;
            public static bool GA_AllowMultyDateBranchQuota_Exe = false;
            public static bool GA_AllowCopyTime_Exe = false;
            public static bool GA_AllowSetRouteFareFromExe = false;
            public static bool GA_AllowSetSeatAsPermanentHold = false;
            public static bool GA_ModifyOnOtherCompanyRoute = false;
            public static bool GA_AllowUserToSetSeatWiseFare = false;
            public static bool GA_AddFareOnModify = false;

            public static bool GA_AllowToPrintCollectionReport = false;

            public static bool GA_AskCancelBranchUser = false;

            /// <summary>
            /// SMSRights has a separate field with the same name. Setting one never sets the other,
            /// so code must name the class it reads from.
            /// </summary>
            public static bool GA_AllowMultipleLogin = false;
            public static bool GA_AllowBusScheduleOnEXE = false;
            public static bool GA_AllowPhoneOnHoldSeat = false;

            public static bool GA_AllowToAskOTPinEXELogin = false;
            public static bool GA_IsBranchPNRModifyCharges = false;
            public static bool GA_AllowPickupChangeInModify = false;
            public static bool GA_CalculateCommissionForPrepaidBranch = false;
            public static bool GA_AskBranchUserForPhoneBooking = false;
            public static bool GA_AllowAddAgent = false;
            public static bool GA_AllowFareChangeInOfflineAgentModify = false;
            public static bool GA_ConfirmToBankCard = false;
            public static bool GA_BankCardToConfirm = false;
            public static bool GA_AllowSpecialRemarks = false;
            public static bool GA_ShowRemarksInExe = false;
            public static bool GA_AllowFareChangeInConfirmModify = false;
            public static bool GA_AutoBusSchedule = false;
            public static bool Bus_Schedule = false;
            public static bool GA_ShowOtherBranchPhoneBookingDetails = false;
        }
#endif

        /// <summary>
        /// Per-report view permissions. Each flag starts false, so a report stays hidden until it
        /// is granted.
        /// </summary>
        public static class UserRightsForReportsView
        {
            public static bool AllowCityPickUpWiseChart = false;
            public static bool AllowCityDropUpWiseChart = false;
            public static bool AllowSubRouteWise = false;
            public static bool AllowBranchUserWiseCollection = false;
            public static bool AllowSeatNumberWiseChart = false;
            public static bool AllowBranchUserWiseRefund = false;
            public static bool AllowMainRouteWiseChart = false;
            public static bool AllowSeatAllocationChart = false;
            public static bool AllowTimeBranchWiseMemo = false;
            public static bool AllowTimeAllBranchWiseMemo = false;
            public static bool AllowAllDayMemo = false;
            public static bool AllowAllDayMemoBranchWise = false;
            public static bool AllowAllDayMemoBranchWiseReturn = false;
            public static bool AllowBooking_Cancel_ReportByRouteTime = false;
            public static bool AllowSeatArrangementReport = false;
            public static bool AllowSubRouteWiseTicketCount = false;
            public static bool AllowPassengerBookingReport = false;
            public static bool AllowRouteDepartureReport = false;
            public static bool AllowRouteMEMO = false;
            public static bool AllowPickupWiseInquiry = false;
            public static bool AllowMainRouteWisePassengerDetails = false;
            public static bool AllowRouteTimeBookingMemo = false;
            public static bool AllowBusIncomeReceipt = false;
            public static bool AllowCityWiseSeatChartReport = false;
            public static bool AllowBulkTicketPrint = false;
            public static bool RA_PNRWiseAmenities = false;
            public static bool RA_RoutePickupDropChart = false;
            public static bool RA_DailyRouteTimeWiseMemo = false;
            public static bool RA_FutureBookingGraph = false;
            public static bool RA_CityPickupDropWisechart = false;
            public static bool RA_PickupDropReport = false;
            public static bool RA_ReservationDetailReport = false;
            public static bool RA_PassengerList = false;
            public static bool RA_DepartureReportSeatWise = false;
            public static bool RA_SeatWiseInquiryReport = false;
            public static bool RA_BranchWiseInquiryReport = false;
            public static bool RA_ReservationDetailReport_Amount = false;
            public static bool RA_ReservationDetailsReport_Summary = false;
            public static bool RA_ViaCityReport = false;
            public static bool RA_BranchOnWardReport = false;
            public static bool RA_LetestBookingReport = false;
            public static bool RA_PassengerPickupDropChart = false;
        }

        /// <summary>
        /// E-mail permissions per booking kind, mostly matching the BookingType names. They start
        /// false, so nothing is sent until allowed.
        /// </summary>
        public static class EmailRights
        {
            public static bool AllowConfirmEmail = false;
            public static bool AllowPhoneEmail = false;
            public static bool AllowBranchEmail = false;
            public static bool AllowGENERALAgentEmail = false;
            public static bool AllowAPIAgentEmail = false;
            public static bool AllowB2CAgentEmail = false;
            public static bool AllowONLINEAgentEmail = false;
            public static bool AllowGuestEmail = false;
            public static bool AllowBankCardEmail = false;
            public static bool AllowCompanyCardEmail = false;
            public static bool AllowOpenEmail = false;
            public static bool AllowWaitingEmail = false;
            public static bool AllowAgentQuotaEmail = false;
            public static bool AllowOnlineWalletEmail = false;

        }

        /// <summary>
        /// Only the general-agent reprint right is held here. Other reprint control uses
        /// UserRightsGA.AllowRePrint.
        /// </summary>
        public static class ReprintRights
        {
            public static bool AllowReprintGeneralAgent = false;
        }

        /// <summary>
        /// SMS permissions per booking kind. They start false, so no SMS goes out until allowed.
        /// </summary>
        public static class SMSRights
        {
            public static bool AllowConfirmSMS = false;
            public static bool AllowPhoneSMS = false;
            public static bool AllowBranchSMS = false;
            public static bool AllowGENERALAgentSMS = false;
            public static bool AllowAPIAgentSMS = false;
            public static bool AllowB2CAgentSMS = false;
            public static bool AllowONLINEAgentSMS = false;
            public static bool AllowGuestSMS = false;
            public static bool AllowBankCardSMS = false;
            public static bool AllowCompanyCardSMS = false;
            public static bool AllowOpenSMS = false;
            public static bool AllowWaitingSMS = false;
            public static bool AllowAgentQuotaSMS = false;

            public static bool GA_AllowToChangePhoneNoOnResendSMS = false;
            public static bool GA_AllowToSendBusTrackSMS = false;
            /// <summary>
            /// This is a separate field from UserRightsGA.GA_AllowMultipleLogin, with its own
            /// value.
            /// </summary>
            public static bool GA_AllowMultipleLogin = false;
        }

        /// <summary>
        /// PDF permissions per booking kind. They start false.
        /// </summary>
        public static class PDFRights
        {
            public static bool AllowConfirmPDF = false;
            public static bool AllowPhonePDF = false;
            public static bool AllowBranchPDF = false;
            public static bool AllowGENERALAgentPDF = false;
            public static bool AllowAPIAgentPDF = false;
            public static bool AllowB2CAgentPDF = false;
            public static bool AllowONLINEAgentPDF = false;
            public static bool AllowGuestPDF = false;
            public static bool AllowBankCardPDF = false;
            public static bool AllowCompanyCardPDF = false;
            public static bool AllowAgentQuotaPDF = false;
            public static bool AllowOnlineWalletPDF = false;
        }

        /// <summary>
        /// Hold permissions per booking kind, plus the rights to release holds made by others or
        /// for every city. All start false.
        /// </summary>
        public static class HoldRights
        {
            public static bool AllowBranchHold = false;
            public static bool AllowGENERALAgentHold = false;
            public static bool AllowGuestHold = false;
            public static bool AllowBankCardHold = false;
            public static bool AllowCompanyCardHold = false;
            public static bool AllowAgentQuotaHold = false;
            public static bool AllowToRemoveHoldByOther = false;
            public static bool AllowRemoveHoldForAllCity = false;
            public static bool GA_AllowToReleaseAPIB2CHold = false;
            

        }


        /// <summary>
        /// Create, modify and cancel rights for bookings on another company's routes, three flags
        /// per booking kind. All start false.
        /// </summary>
        public static class OtherCompanyBookingRights
        {

            public static bool FBR_ConfirmCreate = false;
            public static bool FBR_ConfirmModify = false;
            public static bool FBR_ConfirmCancel = false;
            public static bool FBR_PhoneCreate = false;
            public static bool FBR_PhoneModify = false;
            public static bool FBR_PhoneCancel = false;
            public static bool FBR_AgentCreate = false;
            public static bool FBR_AgentModify = false;
            public static bool FBR_AgentCancel = false;
            public static bool FBR_BranchCreate = false;
            public static bool FBR_BranchModify = false;
            public static bool FBR_BranchCancel = false;
            public static bool FBR_GuestCreate = false;
            public static bool FBR_GuestModify = false;
            public static bool FBR_GuestCancel = false;
            public static bool FBR_BankCardCreate = false;
            public static bool FBR_BankCardModify = false;
            public static bool FBR_BankCardCancel = false;
            public static bool FBR_WaitingCreate = false;
            public static bool FBR_WaitingModify = false;
            public static bool FBR_WaitingCancel = false;
            public static bool FBR_AgentQuotaCreate = false;
            public static bool FBR_AgentQuotaModify = false;
            public static bool FBR_AgentQuotaCancel = false;
            public static bool FBR_WELTATOWalletCreate = false;
            public static bool FBR_WELTATOWalletModify = false;
            public static bool FBR_WELTATOWalletCancel = false;
            public static bool FBR_RemotePaymentCreate = false;
            public static bool FBR_RemotePaymentModify = false;
            public static bool FBR_RemotePaymentCancel = false;
            public static bool FBR_CompanyCardCreate = false;
            public static bool FBR_CompanyCardModify = false;
            public static bool FBR_CompanyCardCancel = false;
            public static bool FBR_OnlineAgentCreate = false;
            public static bool FBR_OnlineAgentModify = false;
            public static bool FBR_OnlineAgentCancel = false;
            public static bool FBR_APIAgentCreate = false;
            public static bool FBR_APIAgentModify = false;
            public static bool FBR_APIAgentCancel = false;
            public static bool FBR_B2CAgentCreate = false;
            public static bool FBR_B2CAgentModify = false;
            public static bool FBR_B2CAgentCancel = false;
            

        }


        /// <summary>
        /// Call-centre settings. The agent number starts as an empty string, not null, so string
        /// calls on it do not throw before it is set.
        /// </summary>
        public static class CallCenterAPI
        {
            public static bool CDH_IsCallCenterAPI = false;
            public static string BUM_Agent_Number = "";

        }


        /// <summary>
        /// This is a struct, but every field is static, so all instances read and write the same
        /// single set of values. A copy of the struct holds nothing of its own.
        /// </summary>
        public struct CurrentDatabase
        {
            public static string HostName = AppConfig.GetStringConfigKeyValue("DatabaseHost");
            public static string Name = AppConfig.GetStringConfigKeyValue("DatabaseName");
            public static string User = "";
            /// <summary>
            /// The password is kept in memory as a plain static string for the life of the process.
            /// </summary>
            public static string Password = "";
        }
      
        /// <summary>
        /// The numbering starts at 1, so default(ConnectionType), which is 0, matches no named
        /// member. An unset field of this type is not Production.
        /// </summary>
        public enum ConnectionType { Production = 1, Local = 2,UAT=3 }
        public enum RouteType { None = 0, MainRoute = 1, SubRoute = 2, All, RouteTo }
        /// <summary>
        /// Wallet and OnlineWallet share the value 18. Enum.GetName and ToString can return either
        /// name, parsing either name gives the same value, and one switch cannot have a case label
        /// for both. Numbers skip, for example 10 and 12 to 14 are unused, and the values from 1001
        /// up are not booking kinds in the same sense. Keep each existing value as it is, since
        /// code may compare or store the numbers.
        /// </summary>
        public enum BookingType { None = 0, Confirm = 1, Phone = 2, Agent = 3, Branch = 4, Guest = 5, BankCard = 6, CompanyCard = 7, Waiting = 8, AgentQuota = 9, Open = 11, AgentPhone = 15, APIPhone = 16, AgentCompanyCard = 17, OnlineWallet = 18, RemotePayment = 19, RouteLateBy = 1001, RouteEarlyBy = 1002, RouteCancelled = 1003, PickUpChange = 1004, BusTypeChange = 1005, BranchAddress = 1006, PickUpAddress = 1007, SetManual = 1009, OpratorChange = 1010,Wallet=18,BlockSeat=26, SelectdPickups=1011, ONLINE, Mobile, Employee, Others, Calls, Counter, Web, TicketBooking, BookingDetail, FOC, RTC, OfflineAgent, TicketOnly, PhoneBooking, OnlineBooking, System, Net, Person, SHARESEAT, QR, LoanUnit, IsGifts, WaitingBookingType, OnlineAgent, AfterPlanning, ConfirmBooking, GuestBooking, BalanceBooking, WalletBooking, RemoteBooking, IBC, IBD, Email, BusOperator, BOOKING_HOTLINE, BOOKING_CALLCENTRE, OpenReservation, DiscountOnlineB2B, DiscountApp, QRCodeValidation, QRCode, Null, Booking, TEMPORARYOCCUPIED, CANCEL, B2C, Freight, AC_Adhoc, MembershipPass, OnlineRetailSales, BookingOnline, CUG, Defence, EarlyPlanning, Standby, Ticket, OnlineAgentPhone, OpenTicket, City, Agnt, Operator, OnlTik, Paytm, MYTRIP, Personal, Central, Confirmation, Technical, Admin, BusAssistant, BOOKING_COUNTER, BOOKING_ALL, BOOKING_MOBILE, BOOKING_BRANCH, BOOKING_OWN_CAB, BOOKING_COMPANY, BOOKING_COUPONCODE, Hold, Optional, Request, Telephone, PaymentQueue9, AgentOnline, AgentQuotaOnline, DiscountOnlineB2C, DiscountOnlineAPI, SeatBooking, SeatBlocking, Deluxe, Coupon, DoNotBook, BlockReserve, ReservedSeat, BookedSeat, BoardingPointSeat, OccupancyBooking, CONFIRMED, EXPIRE_WAITING, RESERVE, INFORMEDLOAD, INFORMEDONBOARD, NonAC, Arrangement, AC, SINGLE, DOUBLE, NonSleeper, NonSleeperAC, NonSleeperNonAC, SleeperBerthAC, SleeperBerthNonAC, SleeperRowAC, SleeperRowNonAC, SleeperRowGender, SleeperBerthGender, GENERAL_AGENT, IVR, CRM, Seat, Parcel, WebSeat, WebParcel, WebFreight, Cargo, CargoDetail, Cube, CubeDetail, Courl, Courier, Pariyatan, Quotation, Contract, WeekEnd, University, BT_AgentBooking, BT_OnlineCashBooking, BT_OnlinePayPalBooking, BT_OnlineCreditCardBooking, BT_KioskBooking, BT_PayPalCreditCardBooking, BT_BUSPilotBooking, BT_ENETSBooking, BT_GuestBooking, BT_CardBooking, BT_FreeBooking, BT_OnlineWOTAPBooking, BT_BOCBooking, BT_SCBBooking, BT_OnlineAgentBooking, Reserve, Queue, CancelAgentQuotaTicket}
        /// <summary>
        /// General is 0, so an unset AgentType reads as General.
        /// </summary>
        public enum AgentType { General = 0, Online = 1, API = 2, B2C = 3, New, None, Accounts, Admin, Agent, Backoffice, HO, SHOWROOM, USER, ONLINEAGENT, APIAGENT, B2CAGENT, NoAgent, External, Ticket, Offline }
        /// <summary>
        /// The numbering starts at 1, so default(SearchBy) matches no named member. New entries
        /// should take new numbers and leave the existing ones unchanged.
        /// </summary>
        public enum SearchBy { PNRNO = 1, SeatNo = 2, MobileNo = 3, PhoneSeatCount = 4, PENDING_AMT = 5, CANCELTkTPrint = 6, Waiting = 7, Get_Schedule_By_Bus_No = 8, PastBookingByMobileNo = 9, LastLocationByBusNo = 10, ChangeGSTDetail = 11, PrintGSTInvoice = 12,ESendGSTInvoice=13, PNRBookingLog=14,PNRFeedBack=15,GSTInvoicePdf = 16,ConfirmToBankCard=17,BankCardToConfirm=18,CompanyPNRNO=19,PastPhoneBooking=20,MultiplePickup=21,BankNoteEntry=22, WaitingCount, PhoneNo, PendingAmount, CancelTicket, ByTicketNumber, BypnrNumber, ByPassengerName, ByMobileNumber, ByData, ByEmail, ByBusNumber, ByReference, ByBookingID, GroupBooking, ManualBlocking, AltEarlyInfoBoard, ByPassengerId, UPDATE, DDRBusOwnerhBooking, VIEWJBSERVE, VIEWILINES, FilterTravelServicesBooking, HistoryBusBooking, APBN, Timings, Self_Search, NoOfseat, Phone, All, DalnoraList, Mobile }
        /// <summary>
        /// None is 0, so an unset LoadChart field reads as None.
        /// </summary>
        public enum LoadChart { None = 0, From = 1, To = 2, JDate = 3, Route = 4, Reset, TimeCount, ViewBookingChart }
        public enum Availability_OR_StopBooking { None = 0, Availability = 1, StopBooking = 2, SimpleRouteList, Availability_OR_StopBooking }
        /// <summary>
        /// None is 2, not 0. An unset ModifyType field therefore reads as LoadNModify, not None.
        /// </summary>
        public enum ModifyType { LoadNModify = 0, DragNDrop = 1, None = 2 }
        /// <summary>
        /// ConfirmCancel and PhoneCancel come after the plain kinds, and WaitingCancel is 8. The
        /// order is not grouped by base kind, so do not derive one value from another by
        /// arithmetic.
        /// </summary>
        public enum ITSSMSTType { None = 0, Confirm = 1, Phone = 2, Guest = 3, ConfirmCancel = 4, PhoneCancel = 5, OnDeparture = 6, Waiting = 7, WaitingCancel = 8, SMST_Book, SMST_Cancel, RemotepaySMS, SMST_Update, SMST_Notify, SMST_BookAgent, SMST_BookFree, SMST_CancelAgent, SMST_CancelFree }
        /// <summary>
        /// The values from 3 up are not plain channels like SMS and Email, though they are numbered
        /// in the same sequence. EmailSms is the booking e-mail under the name the input panel's OK
        /// button (ITSBooking.EmailPanel) reads, the Email that the booking window's e-mail links set.
        /// </summary>
        public enum EmailSms { None = 0, SMS = 1, Email = 2, PhoneToRemotePayment = 3, ESeandInv = 4, AgentEmail, EmailSms_Offer, SMS_Cancel, Chart, AgentPhone, Agent, Branch, Guest, BankCard, CompanyCard, AgentQuota, OnlineDeposit, Others, EmailSms = Email }
        /// <summary>
        /// MainChart is 0, so it is the default for an unset field.
        /// </summary>
        public enum ChartType { MainChart = 0, MultiViewChart = 1, FareChart = 2, _1Floor, _3Floor, CASH_CHART, _2Floor, BOOK, NEW, Client, Chart, View = 0 }
        /// <summary>
        /// Swap is 0 and None is 3. An unset OperationType field reads as Swap, not None.
        /// </summary>
        public enum OperationType { Swap = 0, ConfirmFromLink = 1, Save = 2, None = 3, Confirm = 4,SaveEdit=5, ReloadRouteTime, CancelTicketWithRefund, ReloadArrangement, Modify, Update, GetCompleteTicketDetails, CancelTicketDetail, Find, ChangeSeat, itsNone, All }

        /// <summary>
        /// Current is 0, so it is the default.
        /// </summary>
        public enum BookingDate { Current = 0, LastDate = 1, BillingDate, WaybillDate, FORWARD, BACK }

        /// <summary>
        /// This is the type of UserRightsGA.SiteAccess. None is 0, which matches that field's
        /// starting value.
        /// </summary>
        public enum SiteAccess { None = 0, Full = 1, Limited = 2, WELCOMESCREENCARGO = 3 }

        /// <summary>
        /// Company is 0, so an unset PrintReport selects the company layout.
        /// </summary>
        public enum PrintReport { Company = 0, Blank = 1, Thermal, Normal, OLD, _NEW, Crystal }


        /// <summary>
        /// Ac is 0 and None is 2, so an unset field reads as Ac.
        /// </summary>
        public enum TelsaRioType { Ac = 0, NonAc = 1, None = 2, MainBus, ExtBus }
        /// <summary>
        /// Seat is 0 and None is 3, so an unset field reads as Seat.
        /// </summary>
        public enum ITSSeatType { Seat = 0, Sleeper = 1, Slumber = 2, None = 3, Normal, Family, Disabled, Upper, Lower, Single }

        /// <summary>
        /// None is 0, so an unset field reads as None.
        /// </summary>
        public enum Main_SubRoute_DepartFrom { None = 0, Main_SubRoute = 1, DepartFrom = 2, Main }



        /// <summary>
        /// These are Crystal Reports file names only, with no folder. The caller must combine each
        /// one with the folder it loads from. They are const, so the compiler copies them into the
        /// calling code. Renaming a file on disk means changing the string here and rebuilding.
        /// </summary>
        public struct Reports
        {
            public const string CityPickUpWiseChart = "CityPickUpWiseChart.rpt";
            /// <summary>
            /// The constant name uses "UpwiseChart" but the file name uses "UpWiseChart". Use the
            /// constant, not the name typed by hand.
            /// </summary>
            public const string CityPickUpwiseChart_657 = "CityPickUpWiseChart_657.rpt";
            public const string CityDropUpWiseChart = "CityDropUpWiseChart.rpt";
            public const string PassengerBookingReport = "PassengerBookingReport.rpt";
            public const string PassengerBookingReport_Amenities = "PassengerBookingReport_Amenities.rpt";
            public const string PassengerBookingReport_Parcel = "PassengerBookingReport_Parcel.rpt";
            /// <summary>
            /// The file name has no underscore before the number, unlike the constant name. The
            /// same holds for the _51 and _173 entries below.
            /// </summary>
            public const string PassengerBookingReport_23 = "PassengerBookingReport23.rpt";
            public const string PassengerBookingReport_51 = "PassengerBookingReport51.rpt";
            public const string PassengerBookingReport_173 = "PassengerBookingReport173.rpt";
            /// <summary>
            /// The constant name and the file name are spelled differently from each other. The
            /// string must match the file on disk exactly, so leave it as it is.
            /// </summary>
            public const string BirtDaySummary = "BirthDaySumary.rpt";
            public const string PBRSubRouteWiseTicketCount = "PBRSubRouteWiseTicketCount.rpt";
            public const string SubRouteWise = "SubRouteWise.rpt";
            public const string BranchUserWiseCOLLECTION = "BranchUserWiseCollection.rpt";
            public const string BranchUserWiseCOLLECTION_REC_PEND = "BranchUserWiseCollectionRefundPending.rpt";
            public const string BranchUserWiseREFUND = "BranchUserWiseRefund.rpt";
            public const string BranchUserWiseAGENTRECHARGE = "BranchUserWiseAgentRecharge.rpt";
            public const string SeatNumberWiseChart = "SeatNumberWiseChart.rpt";
            /// <summary>
            /// The constant names say Chart, but the _51 and _411 files are named Report. The _203
            /// file keeps Chart.
            /// </summary>
            public const string SeatNumberWiseChart_51 = "SeatNumberWiseReport_51.rpt";
            public const string SeatNumberWiseChart_411 = "SeatNumberWiseReport_411.rpt";
            public const string SeatNumberWiseChart_203 = "SeatNumberWiseChart_203.rpt";
            public const string MainRouteWiseChart = "MainRouteWiseChart.rpt";
            public const string MainRouteWiseChart_203 = "MainRouteWiseChart_203.rpt";
            public const string MainRouteWiseChart_75 = "MainRouteWiseChart_75.rpt";
            public const string SeatAllocationChart = "SeatAllocationChart.rpt";
            public const string TimeBranchWiseMemo = "TimeBranchWiseMemo.rpt";
            public const string TimeAllBranchWiseMemo = "TimeAllBranchWiseMemo.rpt";
            public const string AllDayMemo = "AllDayMemo.rpt";
            public const string AllDayMemoBranchWise = "AllDayMemoBranchWise.rpt";
            public const string Booking_Cancel_ReportByRouteTime = "Booking_Cancel_ReportByRouteTime.rpt";
            public const string SubRouteWiseTicketCount = "SubRouteWiseTicketCount.rpt";
            public const string RouteCheckListCityWise = "RouteCheckListCityWise.rpt";
            public const string RouteDepartureReport = "RouteDepartureReport.rpt";
            public const string RouteTimeWiseMemo = "RouteTimeWiseMemo.rpt";
            public const string RouteTimeWiseMemo_12 = "RouteTimeWiseMemo_12.rpt";
            public const string PickupWiseInquiry = "PickupWiseInquiry.rpt";
            public const string SubRouteWiseSeatAllocation = "SubRouteWiseSeatAllocation.rpt";
            public const string MainRouteWisePassengerDetails = "MainRouteWisePassengerDetails.rpt";
            /// <summary>
            /// The file name has an underscore that the constant name does not.
            /// </summary>
            public const string RouteTimeBookingMemo = "RouteTime_BookingMemo.rpt";
            public const string BusIncomeReceipt = "BusIncomeReceipt.rpt";
            public const string BusIncomeReceipt_12 = "BusIncomeReceipt_12.rpt";
            public const string CityWiseSeatChartReport = "CityWiseSeatChartReport.rpt";

            public const string PNRWiseAmenities = "PNRWiseAmenities.rpt";
            public const string RoutePickupDropChart = "RoutePickupDropChart.rpt";
            /// <summary>
            /// The constant name and the file name use different wording for the same report.
            /// </summary>
            public const string PickupDropTimeVariation = "PickDropWiseTimeVariation.rpt";
            public const string DailyRouteTimeWiseMemo = "DailyRouteTimeWiseMemo.rpt";
            public const string FutureBookingGraph = "FutureBookingGraph.rpt";
            public const string CityPickupDropWiseChart = "CityPickupDropWiseChart.rpt";
            public const string PickUpDropWiseChart = "PickUpDropWiseChart.rpt";
            public const string SubDropUpWiseChart = "SubDropUpWiseChart.rpt";
            public const string ReservationDetails = "Report_ReservationDetails.rpt";
            /// <summary>
            /// This is a separate file from ReservationDetails. Choosing between the two is left to
            /// the caller.
            /// </summary>
            public const string ReservationDetailsEmpty = "Report_ReservationDetailsEmpty.rpt"; 
            public const string Report_ReservationDetails_Amount = "Report_ReservationDetails_Amount.rpt";
            public const string CityWiseDropSeats = "CityWiseDropSeats.rpt";

            public const string PassengerListReport = "PassengerListReport.rpt";
            public const string DepartureReportSeatWise = "RouteDepartureReport_SeatWise.rpt";

            public const string SeatWiseInquiryReport = "SeatWiseInquiryReport.rpt";
            public const string BranchWiseInquiryReport = "BranchWiseInquiryReport.rpt";
            public const string BranchWiseInquiryReport_1295 = "BranchWiseInquiryReport_1295.rpt";

            public const string Report_ReservationDetails_Amount_Summary = "Report_ReservationDetails_Amount_Summary.rpt";
            public const string Report_ReservationDetailBranchUser = "Report_ReservationDetailBranchUser.rpt";   
            public const string Report_ViacityDetailsReport= "ViaCityDetailsReport.rpt";
            /// <summary>
            /// The file name differs in wording and spelling from the constant name. It must match
            /// the file on disk exactly.
            /// </summary>
            public const string Report_BranchOnWardReport = "AgentOnWradCommision_Exe.rpt";
            public const string Report_BranchOnWardReport_SubRoute = "AgentOnWardDetail_890.rpt";
            public const string Report_LetestBookingReport = "LetestBookingReport.rpt";
            public const string Report_ReservationDetails_Amount_498 = "Report_ReservationDetails_Amount_498.rpt";
            public const string Report_PassengerPickupDropChart = "PassengerPickupDropChart.rpt";
            /// <summary>
            /// This is a subreport of PassengerPickupDropChart.rpt. The two names must stay in step
            /// with each other.
            /// </summary>
            public const string Report_PassengerPickupDropChart_subReport = "PassengerPickupDropChart_SubReport.rpt";

            public const string PassengerListReport_1286 = "PassengerListReport_1286.rpt";
        }
    }
}
