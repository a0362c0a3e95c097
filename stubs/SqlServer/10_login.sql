-- Stand-in for SQL Server: the stored procedures and functions of the login path (the PC's
-- registration, the user's login, the data the program loads after it, login history, error log,
-- server time), written as SQLite statements over their parameters (Database.cs says how).

-- PROCEDURE usp_FetchBranDetailsByPCR_Proccessor_No(@paraPCRM_Processor_No, @paramacAddress, @paraSystemName, @paraMachineName, @paraDomainName)
SELECT c.CM_CompanyID AS Id, b.BM_BranchID AS Branch_Id, b.BM_BranchName AS Branch_Name,
       b.BM_BranchCode AS Branch_Code, b.BM_CityID AS City_Id, b.BM_IsHideFromLogin AS Is_Hide_From_Login,
       b.BM_IsWebBased AS Is_Web_Based, r.PCRM_PCRegistrationID AS Registration_Id,
       r.PCRM_IsRegistrationDone AS Is_Registration_Done,
       r.PCRM_PCRegistrationID AS "@ID", r.PCRM_IsRegistrationDone AS "@Is_RegistrationStatus"
FROM tblPCRegistration r
JOIN tblBranchMaster b ON b.BM_BranchID = r.BM_BranchID
JOIN tblCompanyMaster c ON c.CM_CompanyID = r.CM_CompanyID
WHERE c.CM_Status = 1 AND b.BM_Status = 1
  AND (r.PCRM_Processor_No = @paraPCRM_Processor_No
       OR r.PCRM_MacAddress = @paramacAddress
       OR (upper(r.PCRM_SystemName) = upper(@paraSystemName) AND upper(r.PCRM_MachineName) = upper(@paraMachineName)))
ORDER BY r.PCRM_PCRegistrationID;

-- PROCEDURE sp_VerifyLogin_V4_All(@BM_BranchID, @UserName, @Password, @CM_CompanyID)
INSERT INTO tblLoginOTP (BUM_BranchUserID, LO_OTP, LO_CreatedOn)
SELECT u.BUM_BranchUserID, printf('%06d', abs(random()) % 1000000), datetime('now', 'localtime')
FROM tblBranchUserMaster u
WHERE u.CM_CompanyID = @CM_CompanyID AND u.BUM_Status = 1 AND u.BUM_OTPType IN (1, 2)
  AND upper(u.BUM_UserName) = upper(@UserName) AND u.BUM_Password = @Password;
SELECT u.BUM_BranchUserID AS BranchUserId, u.BUM_FullName AS FullName, u.BUM_UserGroupName AS UserGroupName,
       b.BM_BranchID AS branchId, b.BM_BranchName AS BranchName, b.BM_BranchCode AS BranchCode,
       b.BM_CityID AS cityId, c.CM_CompanyName AS CompanyName,
       CASE WHEN u.BUM_EmailAddress <> '' THEN u.BUM_EmailAddress ELSE b.BM_EmailAddress END AS EmailAddress,
       CASE WHEN u.BUM_OTPType IN (1, 2) THEN (SELECT LO_OTP FROM tblLoginOTP o WHERE o.BUM_BranchUserID = u.BUM_BranchUserID
                                               ORDER BY o.rowid DESC LIMIT 1) ELSE '' END AS Emailformat,
       u.BUM_OTPType AS OTPType, '' AS SecretCode,
       (SELECT AV_LoginAPI FROM tblAppVersion v WHERE v.CM_CompanyID = u.CM_CompanyID) AS LoginAPI,
       b.BM_PhoneInCust, b.BM_IsPrepaid AS branchIsPrepaid, u.BUM_PasswordChangedOn AS completed_on,
       b.BM_PrintBranchTicket, b.BM_StoreReceiptOnLocalPC, b.BM_ShowParcelDetail,
       b.BM_IsAskReprintReason, b.BM_IsAskModifyReason, b.BM_IsAskCancelReason,
       b.BM_IsAskNonReportedReason, b.BM_AskOTPOnPhoneBooking, '' AS OS_SetDefaultBrowser,
       0 AS Show_CargoWelcome, 0 AS Open_CargoWelcomeAsDialog
FROM tblBranchUserMaster u
JOIN tblBranchMaster b ON b.BM_BranchID = u.BM_BranchID
JOIN tblCompanyMaster c ON c.CM_CompanyID = u.CM_CompanyID
WHERE u.CM_CompanyID = @CM_CompanyID AND u.BUM_Status = 1
  AND upper(u.BUM_UserName) = upper(@UserName) AND u.BUM_Password = @Password;
-- Pop-up notes shown after the login.
SELECT REMARKS, REMARKS2 FROM tblPopUp WHERE CM_CompanyID = @CM_CompanyID AND PU_Active = 1;

-- PROCEDURE admin_Signin(@UserName, @Password)
SELECT UM_UserID, UM_UserID AS Admin_User_Id, UM_UserID AS BUM_BranchUserID, UM_UserID AS UserId, UM_UserID AS USER_ID, UM_UserName AS LoginId,
       UM_UserName AS SecUser, UM_Password AS SecPass
FROM tblAdminUser WHERE UM_Status = 1 AND upper(UM_UserName) = upper(@UserName) AND UM_Password = @Password;

-- PROCEDURE USP_CheckForAppLatestVersion(@CM_CompanyID, @BM_BranchID_Session, @BUM_BranchUserID_Session, @AM_RegistrationID, @AM_AssemblyInfo, @PCRM_OSName, @PCRM_OSDescription, @PCRM_OSArch, @PCRM_Cores, @PCRM_PhysicalMemory)
UPDATE tblPCRegistration SET PCRM_OSName = @PCRM_OSName, PCRM_OSDescription = @PCRM_OSDescription,
       PCRM_OSArch = @PCRM_OSArch, PCRM_Cores = @PCRM_Cores, PCRM_PhysicalMemory = @PCRM_PhysicalMemory,
       PCRM_AssemblyInfo = @AM_AssemblyInfo
WHERE PCRM_PCRegistrationID = CAST(@AM_RegistrationID AS INT);
SELECT AV_Version AS LatestVersion, AV_URLName AS URLName, AV_EncKey AS EncKey, AV_TimeSta AS TimeSta,
       AV_QRPayURL AS QRPayURL, AV_QRPgType AS QRPgType, AV_RequestType AS RequestType,
       AV_PlatformType AS PlatformType, AV_AgentQRURL AS AgentQRURL, AV_ITS_PlatformType AS ITS_PlatformType,
       AV_RemotePayment_PlatformType AS RemotePayment_PlatformType, AV_Token_Required AS Token_Required
FROM tblAppVersion WHERE CM_CompanyID = @CM_CompanyID;

-- PROCEDURE Sp_Fetch_Download_Url(@CM_CompanyID)
SELECT AUID, Url, FileName FROM tblDownloadUrl WHERE CM_CompanyID = @CM_CompanyID ORDER BY AUID;

-- PROCEDURE sp_getDeskAppUser_Password(@CM_CompanyID)
SELECT UM_User_Id, UM_User_Password FROM tblDeskAppUser WHERE CM_CompanyID = @CM_CompanyID;

-- PROCEDURE FillBranchMaster(@CM_CompanyId, @BUM_BranchUserId, @BM_BranchId)
SELECT b.BM_BranchID AS BM_BranchId, b.BM_BranchName, b.BM_BranchCode, b.BM_CityID, c.CM_CompanyID AS CM_Id_Pk,
       c.CM_CompanyName AS CM_Name, c.CM_Status, c.CM_CompanyID AS CompanyMasterId,
       c.CM_IsCostCenterBased AS Is_Cost_Center_Based, b.BM_AutoDeletePHHour, b.BM_AutoDeletePHMins
FROM tblBranchMaster b JOIN tblCompanyMaster c ON c.CM_CompanyID = b.CM_CompanyID
WHERE b.CM_CompanyID = @CM_CompanyId AND b.BM_Status = 1
ORDER BY b.BM_BranchName;

-- PROCEDURE FillBranchMaster_All(@CM_CompanyId)
SELECT b.BM_BranchID AS BM_BranchId, b.BM_BranchName, b.BM_BranchCode, b.BM_CityID, c.CM_CompanyID AS CM_Id_Pk,
       c.CM_CompanyName AS CM_Name, c.CM_Status, c.CM_CompanyID AS CompanyMasterId,
       c.CM_IsCostCenterBased AS Is_Cost_Center_Based, b.BM_AutoDeletePHHour, b.BM_AutoDeletePHMins
FROM tblBranchMaster b JOIN tblCompanyMaster c ON c.CM_CompanyID = b.CM_CompanyID
WHERE b.CM_CompanyID = @CM_CompanyId
ORDER BY b.BM_BranchName;

-- PROCEDURE FillRouteTimePickupDrop(@CM_CompanyId, @BM_BranchId, @BUM_Branch_User_Id)
SELECT p.RTPD_RouteTimePickupDropId, r.RM_RouteId, r.RM_RouteName, t.RT_RouteTimeId, t.RT_Time,
       p.CM_CityId AS CityID, ci.CityName, p.RTPD_PointName, p.RTPD_Minutes, p.RTPD_IsPickup,
       t.BT_BusTypeId, t.BT_BusTypeId AS RTPD_VehicleTypeId,
       -- the trip (route time) and its route's end cities, as the booking window lists them
       t.RT_RouteTimeId AS Trip_Id, r.RM_RouteId AS Route_Id, r.RM_RouteCode AS Trip_Code, r.RM_RouteName AS Trip_Name,
       fc.CityName AS city_name, r.FromCityID AS city_id, tc.CityName AS to_city_name, r.ToCityID AS to_city_id,
       t.BAM_ArrangementID AS MainArragementID, r.CM_CompanyId AS CM_CompanyID, r.FromCityID AS RTM_FromCityID, r.ToCityID AS RTM_ToCityID,
       -- the route time's route and cities as the hold log (frmHoldLog) lists them; valid on every date (yyyymmdd)
       r.RM_RouteId AS RT_RouteMasterID, r.RM_RouteCode AS Route_ShortName, r.RM_RouteName AS RT_Name, r.CM_CompanyId AS RT_CompanyID,
       20000101 AS RT_EffectiveDate, 29991231 AS RT_ToDate, r.FromCityID AS CM_CityID, fc.CityName AS CM_CityName,
       r.ToCityID AS CM_ToCityID, tc.CityName AS CM_ToCityName, t.RT_RouteTimeId AS RTM_ID, r.RM_RouteId AS RTM_RouteID,
       r.CM_CompanyId AS RTM_CompanyID, t.RT_Time AS RT_RouteTimeDesc, t.RT_Time AS RT_TempTime, 0 AS RT_IsLadiesOnly, 0 AS RT_PriceRule,
       0 AS RT_IsPickupMandatory, 1 AS RTM_ISActive, 0 AS RTM_IsExpress, 0 AS RTM_Priority,
       -- as the hot-route window (frmHotRoute) lists pickups (a point under its city) and their drops (the points of the routes from there)
       ci.CityName AS Name, p.CM_CityId AS ID, r.FromCityID AS PickUpDrop_ID
FROM tblRouteTimePickupDrop p
JOIN tblRouteTime t ON t.RT_RouteTimeId = p.RT_RouteTimeId
JOIN tblRoutemaster r ON r.RM_RouteId = t.RM_RouteId
JOIN tblCities ci ON ci.CM_CityId = p.CM_CityId
JOIN tblCities fc ON fc.CM_CityId = r.FromCityID
JOIN tblCities tc ON tc.CM_CityId = r.ToCityID
WHERE r.CM_CompanyId = @CM_CompanyId AND r.RM_Status = 1 AND t.RT_Status = 1
ORDER BY r.RM_RouteId, t.RT_Time, p.RTPD_Minutes;

-- PROCEDURE FillRouteTimePickupDrop_Log(@CM_CompanyId, @BM_BranchId)
-- Changes to the pickup points since the program loaded them.
SELECT RTPD_RouteTimePickupDropId, RT_RouteTimeId, RTPDL_ChangedOn FROM tblRouteTimePickupDropLog WHERE CM_CompanyId = @CM_CompanyId;

-- FUNCTION BPMUtCheckDefaultCompanyForUser(@CM_CompanyID, @BUM_BranchUserID, @BM_BranchID)
SELECT coalesce((SELECT BUM_UseXmlData FROM tblBranchUserMaster
                 WHERE CM_CompanyID = @CM_CompanyID AND BUM_BranchUserID = @BUM_BranchUserID), 0);

-- FUNCTION BusMixGetMinutesForRoute(@CM_CompanyID)
SELECT AV_MinutesForRoute FROM tblAppVersion WHERE CM_CompanyID = @CM_CompanyID;

-- PROCEDURE ITS_GetRouteTimeForALLXML(@Company_ID, @BranchID, @UserID, @BranchCityID, @MACAddress, @MACAddress_2, @Version, @RegID, @Assembly, @IsOtherBranchLogin)
-- 0: route times
SELECT r.RM_RouteId, r.RM_RouteName, r.RM_RouteCode, r.FromCityID, r.ToCityID, t.RT_RouteTimeId, t.RT_Time,
       t.RT_ArrivalTime, t.BAM_ArrangementID, t.BT_BusTypeId, t.RT_Fare
FROM tblRouteTime t JOIN tblRoutemaster r ON r.RM_RouteId = t.RM_RouteId
WHERE r.CM_CompanyId = @Company_ID AND r.RM_Status = 1 AND t.RT_Status = 1 ORDER BY r.RM_RouteId, t.RT_Time;
-- 1: where the program keeps its data
SELECT BUM_UseXmlData AS XmlSourceMemory FROM tblBranchUserMaster WHERE BUM_BranchUserID = @UserID;
-- 2: bus numbers
SELECT BusNumber, rowid AS BM_BusID, rowid AS Bus_Id, BusNumber AS BM_BusNo, BusNumber AS Bus_NO, BusNumber AS Registration_No,
       BusNumber AS PersonalName, rowid AS PersonalID FROM tblBusNumber WHERE CM_CompanyID = @Company_ID;
-- 3: the exe's default settings
SELECT BookingDate, BookingType, IsShowCalender, PhoneChara, PhoneValidation, PrintType, RoutePopUp, ThemeID, ToolTip,
       IsShowBusTypeFilter, IsHTTPS, ClearSeatsOnNewRoute
FROM tblExeSetting WHERE CM_CompanyID = @Company_ID;
-- 4: user rights, the row AppShared.SetUserRights and SetExeSetting read: the seeded users may
-- book, modify and cancel the Confirm, Phone and Branch types; no other right is given
SELECT BUM_BranchUserID, BUM_UserGroupName,
       BUM_UseXmlData AS PickupMemoData, 1 AS BookingConfirmTKT, 1 AS VoidConfirmTKT, 1 AS WithdrawnConfirmTKT,
       1 AS BookingPhoneTKT, 1 AS VoidPhoneTKT, 1 AS WithdrawnPhoneTKT, 0 AS BookingAgentTKT,
       0 AS VoidAgentTKT, 0 AS WithdrawnAgentTKT, 1 AS BookingBranchTKT, 1 AS VoidBranchTKT,
       1 AS WithdrawnBranchTKT, 0 AS BookingGuestTKT, 0 AS VoidGuestTKT, 0 AS WithdrawnGuestTKT,
       0 AS BookingBankCardTKT, 0 AS VoidBankCardTKT, 0 AS WithdrawnBankCardTKT, 0 AS BookingCompanyCardTKT,
       0 AS VoidCompanyCardTKT, 0 AS WithdrawnCompanyCardTKT, 0 AS BookingWaitingTKT, 0 AS VoidWaitingTKT,
       0 AS WithdrawnWaitingTKT, 0 AS BookingOpenTKT, 0 AS VoidOpenTKT, 0 AS WithdrawnOpenTKT,
       0 AS BookingAgentQuotaTKT, 0 AS VoidAgentQuotaTKT, 0 AS WithdrawnAgentQuotaTKT, 0 AS BookingAPITKT,
       0 AS VoidAPITKT, 0 AS WithdrawnAPITKT, 0 AS BookingB2CTKT, 0 AS VoidB2CTKT, 0 AS WithdrawnB2CTKT,
       0 AS BookingOnlineAgentTKT, 0 AS VoidOnlineAgentTKT, 0 AS WithdrawnOnlineAgentTKT,
       0 AS BookingOnlineAgentPhoneTKT, 0 AS VoidOnlineAgentPhoneTKT, 0 AS WithdrawnOnlineAgentPhoneTKT,
       0 AS BookingAPIPhoneTKT, 0 AS VoidAPIPhoneTKT, 0 AS WithdrawnAPIPhoneTKT, 0 AS VoidAgentCompanyCard,
       0 AS WithdrawnAgentCompanyCard, 0 AS BookingOnlineWallet, 0 AS VoidOnlineWallet,
       0 AS WithdrawnOnlineWallet, 0 AS BookingBranchQuota, 0 AS VoidBranchQuota, 0 AS WithdrawnBranchQuota,
       0 AS BookingRemotePayment, 0 AS VoidRemotePayment, 0 AS WithdrawnRemotePayment,
       0 AS VoidConfirmTKT_OtherBranch, 0 AS WithdrawnConfirmTKT_OtherBranch, 0 AS VoidPhoneTKT_OtherBranch,
       0 AS WithdrawnPhoneTKT_OtherBranch, 0 AS VoidAgentTKT_OtherBranch, 0 AS WithdrawnAgentTKT_OtherBranch,
       0 AS VoidBranchTKT_OtherBranch, 0 AS WithdrawnBranchTKT_OtherBranch, 0 AS VoidBankCardTKT_OtherBranch,
       0 AS WithdrawnBankCardTKT_OtherBranch, 0 AS VoidGuestTKT_OtherBranch,
       0 AS WithdrawnGuestTKT_OtherBranch, 0 AS VoidCompanyCardTKT_OtherBranch,
       0 AS WithdrawnCompanyCardTKT_OtherBranch, 0 AS VoidWaitingTKT_OtherBranch,
       0 AS WithdrawnWaitingTKT_OtherBranch, 0 AS VoidOpenTKT_OtherBranch, 0 AS WithdrawnOpenTKT_OtherBranch,
       0 AS VoidAgentQuotaTKT_OtherBranch, 0 AS WithdrawnAgentQuotaTKT_OtherBranch,
       0 AS VoidOnlineWallet_OtherBranch, 0 AS WithdrawnOnlineWallet_OtherBranch,
       0 AS VoidRemotePayment_OtherBranch, 0 AS WithdrawnRemotePayment_OtherBranch,
       0 AS VoidBranchQuota_OtherBranch, 0 AS WithdrawnBranchQuota_OtherBranch, 0 AS PrintReportA,
       0 AS BFMinutesA, 0 AS BFWithdrawnTimeA, 0 AS HigherFare, 0 AS LessFare, 0 AS BackDateCancelA,
       0 AS Discount, 0 AS Internet, 0 AS ModifyBFMinutesA, 0 AS WithdrawnAgentQuotaA, 0 AS ShowAllRouteA,
       0 AS showUserCollectionA, 0 AS StopBookingA, 0 AS AllowArrangementXFerA, 0 AS AllowRouteXFerA,
       0 AS ShowBackDateA, 0 AS RouteWiseColorA, 0 AS AllowConfirmTktToOpeneTkt, 0 AS ShowOnlineAgent,
       0 AS IsShowOnlyCityBranchAgent, 0 AS GA_AllowSMSOnChart, 0 AS GA_AllowChangeBusStatusPickupTime,
       0 AS GA_IsPromptBackDateBooking, 0 AS EditFromCity, 0 AS GA_IsAllowBranchAddressSMS,
       0 AS GA_IsAllowBushubRechargeRequest, 0 AS ISParcelBooking, 0 AS GA_AllowUserToSetSeatWiseFare,
       0 AS ShowTempHoldLog, 0 AS IsBranchDepositApproval, 0 AS EditToCity, 0 AS SiteAccess, '' AS SiteNames,
       0 AS AllowMultipleBooking, 0 AS AllowModifyNamephone, 0 AS PrepaidBranchBooking,
       0 AS AllowChangeRefundCharges, 0 AS AllowLessRefundChangees, 0 AS PetrolPumpModule, 0 AS AllowKMEntry,
       0 AS AllowReturnPhoneBooking, 0 AS AllowNonReported, 0 AS AllowToSetLess_PhoneCancelTime,
       0 AS BookWith_NewFare, 0 AS GA_AllowMultyDateAgentQuota, 0 AS GA_AllowMultyDateBranchQuota,
       0 AS GA_AllowCopyTime, 0 AS GA_AllowSetRouteFareFrom, 0 AS AllowFareChangeInPhoneModify,
       0 AS GA_AllowSetSeatAsPermanentHold, 0 AS GA_ModifyOnOtherCompanyRoute, 0 AS GA_AddFareOnModify,
       0 AS GA_ISAskCancelBranchPhoneUser, 0 AS GA_AllowToRemoveHoldByOther, 0 AS GA_AllowRemoveHoldForAllCity,
       0 AS GA_AllowToReleaseAPIB2CHold, 0 AS GA_AllowToChangePhoneNoOnResendSMS,
       0 AS IsAllowBusTrackingTicketSendSMS, 0 AS IsSetDefaultPageSizeToZero, 0 AS AllowMultipleLogin,
       0 AS IsAllowBusScheduleOnEXE, 0 AS GA_AllowPhoneOnHoldSeat, 0 AS GA_IsBranchPNRModifyCharges,
       0 AS GA_AllowPickupChangeInModify, 0 AS GA_CalculateCommissionForPrepaidBranch,
       0 AS GA_AskBranchUserForPhoneBooking, 0 AS GA_AllowFareChangeInOfflineAgentModify,
       0 AS IsBookingLogOnEXE, 0 AS IsFeedBackOnEXE, '' AS GA_ConnectingRouteURL, 0 AS GA_IsConnectingRoute,
       0 AS GA_AllowFareChangeInReturnBooking, 0 AS CityPickUpWiseChart, 0 AS CityDropUpWiseChart,
       0 AS SubRouteWisePassenger, 0 AS BranchUserWiseCollection, 0 AS SeatNumberWiseChart,
       0 AS BranchUserWiseRefundReport, 0 AS MainRouteWiseChart, 0 AS SeatAllocationChart,
       0 AS TimeBranchWiseMemo, 0 AS TimeAllBranchWiseMemo, 0 AS AllDayMemo, 0 AS AllDayMemoBranchWise,
       0 AS Booking_Cancel_ReportByRouteTime, 0 AS SeatArrangementReport, 0 AS SubRouteWiseTicketCount,
       0 AS PassengerBookingReport, 0 AS RouteDepartureReport, 0 AS RouteMEMO, 0 AS PickupWiseInquiry,
       0 AS MainRouteWisePassengerDetails, 0 AS RouteTimeBookingMemo, 0 AS BusIncomeReceipt,
       0 AS CityWiseSeatChart, 0 AS BulkTicketPrint, 0 AS RA_PNRWiseAmenities, 0 AS RA_RoutePickupDropChart,
       0 AS RA_RouteTimeWiseMemo, 0 AS RA_FutureBookingGraph, 0 AS RA_CityPickupDropWisechart,
       0 AS RA_PickupDropReport, 0 AS RA_ReservationDetailReport, 0 AS RA_PassengerList,
       0 AS RA_DepartureReportSeatWise, 0 AS RA_SeatWiseInquiryReport, 0 AS RA_BranchWiseInquiryReport,
       0 AS RA_ReservationDetailReport_Amount, 0 AS RA_ReservationDetailsReport_Summary, 0 AS RA_ViaCityReport,
       0 AS RA_BranchOnWardReport, 0 AS RA_LetestBookingReport, 0 AS RA_PassengerPickupDropChart,
       0 AS GA_ShowPrepaidBranchBalance, '' AS GA_ADLABS_URL, '' AS GA_ADLABS_LinkName, 0 AS GA_ADLABS_Visible,
       0 AS GA_AllowToPrintCollectionReport, 0 AS GA_AllowAddAgent, 0 AS GA_ConfirmToBankCard,
       0 AS GA_BankCardToConfirm, 0 AS GA_AllowSpecialRemarks, 0 AS GA_ShowRemarksInExe,
       0 AS GA_AllowFareChangeInConfirmModify, 0 AS GA_AutoBusSchedule, 0 AS Bus_Schedule,
       0 AS GA_ShowOtherBranchPhoneBookingDetails
FROM tblBranchUserMaster WHERE BUM_BranchUserID = @UserID;
-- 5: agents
SELECT CAM_AgentID, CAM_AgentName, BM_BranchID, CAM_IsOnline FROM tblAgent WHERE CM_CompanyID = @Company_ID AND CAM_Status = 1;
-- 6, 7: company and ITS marquee
SELECT MarqueeText FROM tblMarquee WHERE CM_CompanyID = @Company_ID AND MQ_IsITS = 0;
SELECT MarqueeText FROM tblMarquee WHERE MQ_IsITS = 1;
-- 8: branches
SELECT BM_BranchID AS Branch_ID, BM_BranchName AS Branch_Name, BM_BranchCode AS Branch_Code, BM_CityID AS City_ID,
       BM_AutoDeletePHHour AS _DurationHourToDeletePhoneHoldBooking,
       BM_AutoDeletePHMins AS _DurationMinsToDeletePhoneHoldBooking,
       BM_AllowUpdateBusLocationAuto AS AllowUpdateBusLocationAuto, BM_IsOfflineAgentQR AS _IsOfflineAgentQR,
       BM_BranchID AS You_Id, 0 AS PickUplevel, BM_CityID AS Ct_Id,
       (SELECT min(RTPD_RouteTimePickupDropId) FROM tblRouteTimePickupDrop
        WHERE CM_CityId = BM_CityID AND RTPD_IsPickup = 1) AS ITSPickUpPoint_Id
FROM tblBranchMaster WHERE CM_CompanyID = @Company_ID AND BM_Status = 1;
-- 9: guest types
SELECT GT_GuestTypeID, GT_GuestTypeName FROM tblGuestType;
-- 10: bus arrangements, a row a seat (tblBusArrangementSeat, 20_booking.sql)
SELECT a.BAM_ArrangementID, a.BAM_ArrangementName, a.BAM_TotalSeats, a.BT_BusTypeId,
       a.BAM_ArrangementID AS iMainArrangeID, a.BAM_IsActive AS bActive, s.orientation1, s.BIT_ACTIVE, s.BIT_DELETE,
       s.BIT_BERTH, s.BIT_FRAME_BOOKING, s.BAN_SEAT_ID, s.cod_reservationcode, s.Width, s.ROW_NO, s.COL_NO, s.ROW_SPAN,
       s.COL_SPAN, s.seat_text, s.TXT_INDICATOR, s.SEAT_VALUE, a.BAM_ArrangementName AS TXT_BUS_TYPE_NAME_SC, s.PHONE_NO,
       a.BAM_ArrangementID AS AR_MainArrangementID, 1 AS AR_IsSeat,
       CASE WHEN s.BIT_BERTH = 1 THEN 'Category1' ELSE 'Category3' END AS SeatDataType,
       -- the seat as the chart slider (ITSChartSlider) reads it
       s.seat_text AS BAM_Name, s.COL_NO AS BAM_Left, s.ROW_NO AS BAM_Top, s.seat_text AS BAT_AccessibleName,
       -- and as the route slider (ITSRouteSlider.BusArrangement) reads it: a plain seat (status 0) of the layout in use
       s.seat_text AS PSI_SeatName, s.SEAT_VALUE AS BAM_SeatNo, 1 AS JM_RecordStatus, 0 AS BAM_BookingStatus, s.ROW_SPAN AS BAM_Height,
       s.COL_SPAN AS BAM_Width, CAST(s.BIT_BERTH AS TEXT) AS BAM_SeatType, '0' AS RM_Format, 2 AS BAM_AlignmentID, '' AS BAM_Direction, 0 AS BCL_BoardingCounterLayoutID
FROM tblBusArrangement a JOIN tblBusArrangementSeat s ON s.BAM_ArrangementID = a.BAM_ArrangementID
ORDER BY a.BAM_ArrangementID, s.ROW_NO, s.COL_NO;
-- 11, 12: booking types with the chart's colour settings, and the other booking types
SELECT BTM_BookingTypeID AS BTM_ID, BTM_BookingTypeName AS name, CAST(BTM_BookingTypeID AS TEXT) AS value,
       BTM_BookBy AS bookBy, BTM_ValidField AS validField, BTM_Color, BTM_IsOther AS BookingType_Other,
       BTM_OwnSchedule AS OwnSchedule_BookingType
FROM tblBookingType WHERE BTM_IsOther = 0
UNION ALL SELECT NULL, name, value, '', '', NULL, 0, 0 FROM tblChartSetting;
SELECT BTM_BookingTypeID AS BTM_ID, BTM_BookingTypeName AS name, CAST(BTM_BookingTypeID AS TEXT) AS value,
       BTM_BookBy AS bookBy, BTM_ValidField AS validField, BTM_Color, BTM_IsOther AS BookingType_Other,
       BTM_OwnSchedule AS OwnSchedule_BookingType,
       -- the route share the Route Fare button filters on (ITSBooking.BusCount): the company shares its own routes
       @Company_ID AS RTD_FareProcessByRTShareCompanyID, @Company_ID AS RTD_RouteShareCompanyID, 1 AS f_BookingFareProcess, 1 AS f_IssueFareProcess
FROM tblBookingType WHERE BTM_IsOther = 1;
-- 13: branch users
SELECT BUM_BranchUserID, BUM_FullName, BM_BranchID FROM tblBranchUserMaster WHERE CM_CompanyID = @Company_ID AND BUM_Status = 1;
-- 14: stopped bookings
SELECT RT_RouteTimeId, SB_Date FROM tblStopBooking WHERE CM_CompanyID = @Company_ID AND BTM_BookingTypeID IS NULL AND CityID IS NULL;
-- 15: minutes for route and the exe's settings (rows below 600 leave the defaults)
SELECT AV_MinutesForRoute AS M4R_WaitMinutes FROM tblAppVersion WHERE CM_CompanyID = @Company_ID;
-- 16: the company's web domains (the login window reads them) and wallet keys (none)
SELECT x.DOMINE_NAME, x.DOMINE_NAME_SMS, x.DOMINE_NAME_EMAIL, x.VERSION_REMARKS, x.ShowError, x.ITSServerTest, x.HelpLineNo,
       w.WalletID AS WCM_ID, c.CM_CompanyName AS WCM_CompanyName, w.WCD_WalletKey, w.WCD_TDRChargesPer
FROM tblXMLKey x LEFT JOIN tblWallet w ON w.CM_CompanyID = x.CM_CompanyID
LEFT JOIN tblCompanyMaster c ON c.CM_CompanyID = w.CM_CompanyID WHERE x.CM_CompanyID = @Company_ID;
-- 17: extra routes
SELECT CityID FROM tblMenuExtraSubroutes WHERE CM_CompanyId = @Company_ID AND BUM_BranchUserId = @UserID;
-- 18: server time
SELECT datetime('now', 'localtime') AS "ServerDateTime::datetime";
-- 19 .. 29: static data, remarks types, fare captions, fore colours, phone cancel minutes, hot
-- routes, routes without fare change, amenities, online wallets, reprint and modify reasons
SELECT StaticKey, StaticValue FROM tblStaticData;
SELECT RemarkTypeID, RemarkType FROM tblRemarkType;
SELECT FareCaptionID, FareCaption FROM tblFareCaption WHERE CM_CompanyID = @Company_ID;
-- (the chart's text colours the settings window saves, under the names the booking window reads)
SELECT ES_ConfColor AS TKT_RESOURCE, ES_PhColor AS BOOKED_RESOURCE, ES_AgColor AS TICKETTED_RESOURCE,
       ES_BranchColor AS CONTRACT_RESOURCE, ES_GuestColor AS OPTION_RESOURCE, ES_BankC AS AUTHORIZATION_RESOURCE,
       ES_CompC AS FINAL_PAYMENT_RESOURCE, ES_AgQuotaColor AS CHARTER_RESOURCE, ES_APiColor AS RESOURCE_STATE_1,
       ES_B2CColor AS RESOURCE_STATE_2, ES_OnlineAgentColor AS RESOURCE_STATE_3, ES_OnlineAgentPhoneColor AS RESOURCE_STATE_4,
       ES_OnlineAgentCardColor AS RESOURCE_STATE_5, ES_OnlineWallet AS RESOURCE_STATE_6, ES_RemotePayment AS RESOURCE_STATE_7
FROM tblChartForeColor WHERE CM_CompanyID = @Company_ID;
SELECT s.RM_RouteId, s.PhoneCancelMinute FROM tblRouteSetting s JOIN tblRoutemaster r ON r.RM_RouteId = s.RM_RouteId WHERE r.CM_CompanyId = @Company_ID;
-- 24: the company's saved hot routes (tblHotRoute, 50_fares.sql), as the booking window and frmHotRoute read them
SELECT h.HotRouteID, coalesce(f.CityName, '') || ' - ' || coalesce(t.CityName, '') AS RouteName, h.PickUp_ID, h.Drop_ID, h.SplRoute,
    h.HotRouteID AS HOT_ROUTE_CODE, coalesce(f.CityName, '') || ' - ' || coalesce(t.CityName, '') AS HOT_ROUTE_NAME,
    h.PickUp_ID AS FE_CITY_CODE, h.Drop_ID AS TO_CITY_CODE
FROM tblHotRoute h LEFT JOIN tblCities f ON f.CM_CityId = h.PickUp_ID LEFT JOIN tblCities t ON t.CM_CityId = h.Drop_ID
WHERE h.CM_CompanyID = @Company_ID ORDER BY h.HotRouteID;
SELECT s.RM_RouteId FROM tblRouteSetting s JOIN tblRoutemaster r ON r.RM_RouteId = s.RM_RouteId WHERE r.CM_CompanyId = @Company_ID AND s.DoNotAllowFareChange = 1;
-- 26: the company's amenities, also under the names the amenity windows read (ITSAmenities: name, unit
-- price, seats to allot; ITSAmenities_Multiple: Amenity, Remark (the price), Seat), one a seat
SELECT AM_AmenitiesID, AM_AmenitiesName, AM_Charge, AM_AmenitiesName AS AmenityName, AM_Charge AS UnitPrice,
    1 AS AmenitySeatsToAllot, AM_AmenitiesName AS Amenity, AM_Charge AS Remark, 1 AS Seat
FROM tblAmenity WHERE CM_CompanyID = @Company_ID;
SELECT WalletID, WalletName FROM tblWallet WHERE CM_CompanyID = @Company_ID;
SELECT ReasonID, Reason FROM tblReason WHERE ReasonType = 1;
SELECT ReasonID, Reason FROM tblReason WHERE ReasonType = 2;
-- 30: states
SELECT tblState_Id, tblState_Name FROM tblStates ORDER BY tblState_Name;
-- 31 .. 37: cancel reasons, booking types stopped, extra fares, API charges, insurance, bus type
-- colours, route-time agents
SELECT ReasonID, Reason FROM tblReason WHERE ReasonType = 3;
SELECT RT_RouteTimeId, SB_Date, BTM_BookingTypeID FROM tblStopBooking WHERE CM_CompanyID = @Company_ID AND BTM_BookingTypeID IS NOT NULL;
SELECT RT_RouteTimeId, ExtraFare FROM tblRouteTimeCharge WHERE ExtraFare > 0;
SELECT ChargeID, Charge FROM tblAPICharge WHERE CM_CompanyID = @Company_ID;
SELECT RT_RouteTimeId, InsuranceCharge FROM tblRouteTimeCharge WHERE InsuranceCharge > 0;
SELECT BT_BusTypeId, BT_BusTypeName, BT_ColorCode FROM tblBusType;
SELECT RT_RouteTimeId, CAM_AgentID FROM tblRouteTimeAgent;
-- 38: identity proofs
SELECT id, LicenseName FROM tblIDProof;
-- 39 .. 43: bank card types, sub-companies, versions, stopped sub-routes, inactive sub-routes
SELECT CardTypeID, CardType FROM tblBankCardType;
SELECT SubCompanyID, SubCompanyName, SubCompanyID AS NCODE, SubCompanyName AS NAME FROM tblSubCompany WHERE CM_CompanyID = @Company_ID;
SELECT AV_Version AS Version FROM tblAppVersion WHERE CM_CompanyID = @Company_ID;
SELECT RT_RouteTimeId, SB_Date, CityID FROM tblStopBooking WHERE CM_CompanyID = @Company_ID AND CityID IS NOT NULL;
SELECT RT_RouteTimeId, CityID FROM tblInactiveSubroute;

-- PROCEDURE sp_InsertLoginHistory(@PCRM_PCRegistrationID, @CM_CompanyID, @BM_BranchID, @UM_UserID, @LH_LoginType, @LH_Remarks, @LH_CreatedBy)
INSERT INTO tblLoginHistory (PCRM_PCRegistrationID, CM_CompanyID, BM_BranchID, UM_UserID, LH_LoginType, LH_Remarks, LH_CreatedBy, LH_CreatedOn)
VALUES (@PCRM_PCRegistrationID, @CM_CompanyID, @BM_BranchID, @UM_UserID, @LH_LoginType, @LH_Remarks, @LH_CreatedBy, datetime('now', 'localtime'));
-- A login (type 1) marks the user logged in at this PC; any other type marks the user logged out.
UPDATE tblBranchUserMaster SET BUM_LoginStatus = CASE WHEN @LH_LoginType = 1 THEN 1 ELSE 0 END,
       BUM_RegistrationID = CAST(@PCRM_PCRegistrationID AS TEXT)
WHERE BUM_BranchUserID = @UM_UserID;

-- PROCEDURE PROC_InsertUserLoginHistory(@RegisterID, @CompanyID, @BranchID, @BranchUserID, @LoginType, @IsOtherBranchLogin, @CurrentBusAssemblyID, @IPAddress, @USER_ID)
INSERT INTO tblUserLoginHistory (RegisterID, CompanyID, BranchID, BranchUserID, LoginType, IsOtherBranchLogin, CurrentBusAssemblyID, IPAddress, USER_ID, CreatedOn)
VALUES (@RegisterID, @CompanyID, @BranchID, @BranchUserID, @LoginType, @IsOtherBranchLogin, @CurrentBusAssemblyID, @IPAddress, @USER_ID, datetime('now', 'localtime'));

-- PROCEDURE PRO_FETCH_SERVER_DATE_TIME()
SELECT datetime('now', 'localtime') AS "Returnz::datetime", datetime('now', 'localtime') AS "ServerDateTime::datetime";

-- PROCEDURE ITS_PRO_SET_ErrorLog(@paraERR, @paraERD, @CM_CompanyID, @paraBranchID, @paraEmpID, @paraMacIdentify)
INSERT INTO tblErrorLog (EL_Error, EL_ErrorDate, CM_CompanyID, BM_BranchID, BUM_BranchUserID, EL_MacIdentify)
VALUES (@paraERR, @paraERD, @CM_CompanyID, @paraBranchID, @paraEmpID, @paraMacIdentify);
