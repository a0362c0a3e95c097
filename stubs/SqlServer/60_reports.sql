-- Stand-in for SQL Server: the procedures of the reports, payments and bank-note windows.
-- Procedures are SQLite statements over their parameters (Database.cs says how).

-- The bank notes of a booking (FrmBankNoteEntry): five quantity/amount pairs a PNR.
CREATE TABLE tblBankNote (
    BN_ID INTEGER PRIMARY KEY, BN_JM_PNRNO BIGINT, CM_CompanyID INT,
    BN_TransactionID1 INT, BN_Amount1 REAL, BN_TransactionID2 INT, BN_Amount2 REAL,
    BN_TransactionID3 INT, BN_Amount3 REAL, BN_TransactionID4 INT, BN_Amount4 REAL,
    BN_TransactionID5 INT, BN_Amount5 REAL, BN_UM_UserID INT, BN_IPAddress VARCHAR(50),
    BN_PCRM_PCRegistrationID INT, BN_UpdatedOn DATETIME);

-- A booking's payment moved to a bank card (frmConfirmTobankCard, from the booking window's search).
CREATE TABLE tblBankCardConfirm (
    JM_PNRNO INT, CM_CompanyID INT, BTM_BookingTypeID INT, PH_CardHolderName VARCHAR(50), PH_TransStatus INT,
    UM_Branch_ID INT, UM_User_ID INT, CRM_RegistrationID VARCHAR(50), PH_ConfirmedOn DATETIME);

-- Temp holds made from outside the branch network, as the hold log (frmHoldLog) lists them:
-- who held which seat of which trip, when, and whether the hold's ticket was printed.
CREATE TABLE tblTempHold (
    TH_ID INTEGER PRIMARY KEY, CM_CompanyID INT, BM_BranchID INT, BUM_BranchUserID INT, TH_RouteID INT,
    RT_RouteTimeID INT, TH_FromCityID INT, TH_ToCityID INT, TH_JourneyDate DATE, TH_SeatNo VARCHAR(10),
    TH_IPAddress VARCHAR(50), TH_HoldOn DATETIME, TH_IsPrinted BIT);
INSERT INTO tblTempHold (CM_CompanyID, BM_BranchID, BUM_BranchUserID, TH_RouteID, RT_RouteTimeID, TH_FromCityID, TH_ToCityID,
    TH_JourneyDate, TH_SeatNo, TH_IPAddress, TH_HoldOn, TH_IsPrinted) VALUES
    (1, 1, 11, 1, 1, 1, 2, date('now', 'localtime', '+1 day'), '21', '198.51.100.7', datetime('now', 'localtime'), 0),
    (1, 1, 11, 1, 2, 1, 2, date('now', 'localtime', '+1 day'), '5', '198.51.100.7', datetime('now', 'localtime'), 1),
    (1, 2, 12, 2, 3, 1, 3, date('now', 'localtime', '+2 day'), '8', '198.51.100.9', datetime('now', 'localtime'), 0);

-- Pending amounts of bookings (ITSPendingAmount, the booking's save): each entry is what was owed
-- (total), what was received and what stays pending; the PNR's pending is that of its last entry.
CREATE TABLE tblPendingAmount (
    PAD_ID INTEGER PRIMARY KEY, CM_CompanyID INT, JM_PNRNo INT, BTM_BookingTypeID INT, BM_BranchID INT, UM_UserID INT,
    RM_RouteID INT, RT_Time INT, JM_JourneyStartDate VARCHAR(20), PAD_TotalAmount REAL, PAD_PendingAmount REAL,
    PAD_ReceiveAmount REAL, ReceivePaymentType INT, PAD_EntryOn DATETIME);

-- The wallet service's answers to the online wallet window (ITS_OnlineWallet), one row a call.
CREATE TABLE tblWalletLog (
    WL_ID INTEGER PRIMARY KEY, CM_CompanyID INT, BM_BranchID INT, UM_UserID INT, BUM_BranchUserID INT, WalletMobileNo VARCHAR(50),
    ErrorCode INT, ErrorMsg INT, SuccessMessage VARCHAR(200), AgentNumber VARCHAR(20), PartnerCode VARCHAR(50),
    LogRequest TEXT, IPAddress VARCHAR(50), RegistrationID INT, WL_LoggedOn DATETIME);

-- PROCEDURE Sp_InsertOrUpdate_BankNote(@BN_ID, @BN_JM_PNRNO, @BN_TransactionID1, @BN_Amount1, @BN_TransactionID2, @BN_Amount2, @BN_TransactionID3, @BN_Amount3, @BN_TransactionID4, @BN_Amount4, @BN_TransactionID5, @BN_Amount5, @BN_UM_UserID, @BN_IPAddress, @BN_PCRM_PCRegistrationID, @CM_CompanyID)
-- A new row when no id is given, else that row is rewritten.
UPDATE tblBankNote SET BN_TransactionID1 = @BN_TransactionID1, BN_Amount1 = @BN_Amount1,
    BN_TransactionID2 = @BN_TransactionID2, BN_Amount2 = @BN_Amount2, BN_TransactionID3 = @BN_TransactionID3, BN_Amount3 = @BN_Amount3,
    BN_TransactionID4 = @BN_TransactionID4, BN_Amount4 = @BN_Amount4, BN_TransactionID5 = @BN_TransactionID5, BN_Amount5 = @BN_Amount5,
    BN_UM_UserID = @BN_UM_UserID, BN_IPAddress = @BN_IPAddress, BN_PCRM_PCRegistrationID = @BN_PCRM_PCRegistrationID,
    BN_UpdatedOn = datetime('now', 'localtime')
WHERE BN_ID = @BN_ID;
INSERT INTO tblBankNote (BN_JM_PNRNO, CM_CompanyID, BN_TransactionID1, BN_Amount1, BN_TransactionID2, BN_Amount2, BN_TransactionID3, BN_Amount3,
    BN_TransactionID4, BN_Amount4, BN_TransactionID5, BN_Amount5, BN_UM_UserID, BN_IPAddress, BN_PCRM_PCRegistrationID, BN_UpdatedOn)
SELECT @BN_JM_PNRNO, @CM_CompanyID, @BN_TransactionID1, @BN_Amount1, @BN_TransactionID2, @BN_Amount2, @BN_TransactionID3, @BN_Amount3,
    @BN_TransactionID4, @BN_Amount4, @BN_TransactionID5, @BN_Amount5, @BN_UM_UserID, @BN_IPAddress, @BN_PCRM_PCRegistrationID, datetime('now', 'localtime')
WHERE @BN_ID IS NULL OR NOT EXISTS (SELECT 1 FROM tblBankNote WHERE BN_ID = @BN_ID);

-- PROCEDURE Sp_Get_BankNote(@JM_PNRNO)
-- The PNR's saved notes under the names FrmBankNoteEntry.GetBalanceNote reads: the row id
-- (BN_ID, sent back as @BN_ID on the next save), the amount deposited and each box's value.
SELECT BN_ID, coalesce(BN_Amount1, 0) + coalesce(BN_Amount2, 0) + coalesce(BN_Amount3, 0) + coalesce(BN_Amount4, 0)
    + coalesce(BN_Amount5, 0) AS Deposited_Amount, BN_TransactionID1 AS Note50, BN_Amount1 AS Note100,
    BN_TransactionID2 AS Note200, BN_Amount2 AS Coin1, BN_TransactionID3 AS Note500, BN_Amount3 AS Coin2,
    BN_TransactionID4 AS Note1000, BN_Amount4 AS Coin5, BN_TransactionID5 AS Note2000, BN_Amount5 AS Coin10
FROM tblBankNote WHERE BN_JM_PNRNO = @JM_PNRNO ORDER BY BN_ID DESC LIMIT 1;

-- PROCEDURE Fetch_PassengersByRouteReport_BS(@paraCM_CompanyID, @cm_CompanyID_BookedBY, @paraRM_RouteID, @paraJM_JourneyStartDate, @paraRT_Time, @paraUM_userID, @paraJM_JourneyFrom, @paraJM_JourneyTo, @PSI_IsSameDay)
-- The passenger list of a trip (ITSCrystalReports, passenger list report): the booked seats of the
-- route time on the journey date, one row a seat, in seat order; cancelled seats are left out.
SELECT b.JM_PNRNO, b.CD_SeatCode, b.JM_PassengerName, b.JM_Phone1, f.CityName AS FromCity, t.CityName AS ToCity,
    b.TKTM_TicketStatus, b.JM_Fare, b.JM_JourneyStartDate
FROM tblBooking b
LEFT JOIN tblCities f ON f.CM_CityId = b.JM_JourneyFrom
LEFT JOIN tblCities t ON t.CM_CityId = b.JM_JourneyTo
WHERE b.CM_CompanyID = CAST(@paraCM_CompanyID AS INT) AND b.RM_RouteID = CAST(@paraRM_RouteID AS INT)
  AND b.RT_RouteTimeID = CAST(@paraRT_Time AS INT) AND b.JM_JourneyStartDate = sqldate(@paraJM_JourneyStartDate)
  AND coalesce(b.TKTM_TicketStatus, '') <> 'CANCEL'
ORDER BY CAST(b.CD_SeatCode AS INT), b.CD_SeatCode;

-- PROCEDURE Fetch_PassengerBooking_SubReport_ProcOutput_BS(@paraCM_CompanyID, @cm_CompanyID_BookedBY, @paraJM_JourneyFROM, @paraJM_JourneyTo, @paraRM_RouteID, @paraJM_JourneyStartDate, @paraRT_Time, @paraCheckListFor, @paraBM_BranchID, @paraBM_BranchUserID, @PSI_IsSameDay)
-- The passenger list's totals sub-report: seats and amount of the trip by boarding and drop city.
SELECT f.CityName AS FromCity, t.CityName AS ToCity, count(*) AS TotalSeats, sum(b.JM_Fare) AS TotalAmount
FROM tblBooking b
LEFT JOIN tblCities f ON f.CM_CityId = b.JM_JourneyFrom
LEFT JOIN tblCities t ON t.CM_CityId = b.JM_JourneyTo
WHERE b.CM_CompanyID = @paraCM_CompanyID AND b.RM_RouteID = @paraRM_RouteID AND b.RT_RouteTimeID = @paraRT_Time
  AND b.JM_JourneyStartDate = sqldate(@paraJM_JourneyStartDate) AND coalesce(b.TKTM_TicketStatus, '') <> 'CANCEL'
GROUP BY f.CityName, t.CityName;

-- PROCEDURE usp_UpdateConfirmToBankCard(@JM_PNRNO, @CM_CompanyID, @BTM_BookingTypeID, @PH_CardHolderName, @PH_TransStatus, @UM_Branch_ID, @UM_User_ID, @CRM_RegistrationID, @Message OUTPUT)
-- Records the card (number and bank) against a booked PNR; the message says what was done.
INSERT INTO tblBankCardConfirm (JM_PNRNO, CM_CompanyID, BTM_BookingTypeID, PH_CardHolderName, PH_TransStatus, UM_Branch_ID, UM_User_ID, CRM_RegistrationID, PH_ConfirmedOn)
SELECT @JM_PNRNO, @CM_CompanyID, @BTM_BookingTypeID, @PH_CardHolderName, @PH_TransStatus, @UM_Branch_ID, @UM_User_ID, @CRM_RegistrationID, datetime('now', 'localtime')
WHERE EXISTS (SELECT 1 FROM tblBooking WHERE JM_PNRNO = @JM_PNRNO);
SET @Message = CASE WHEN EXISTS (SELECT 1 FROM tblBooking WHERE JM_PNRNO = @JM_PNRNO)
    THEN 'PNR ' || @JM_PNRNO || ' confirmed to bank card ' || coalesce(@PH_CardHolderName, '') || '.'
    ELSE 'PNR ' || @JM_PNRNO || ' not found.' END;
SELECT * FROM tblBankCardConfirm WHERE JM_PNRNO = @JM_PNRNO;

-- PROCEDURE ITSIS_GetOutsideNetWorkLog(@CM_CompanyID, @FromDate, @ToDate, @Filter, @TH_RouteID, @RT_Time, @TH_FromCityID, @TH_ToCityID, @BM_BranchID, @BUM_BranchUserID)
-- The hold log (frmHoldLog): the company's temp holds made between the two dates, printed (1) or
-- not (0); route, time, cities, branch and user narrow the list, 0 leaves each open.
SELECT h.TH_ID, r.RM_RouteName AS Route, t.RT_Time AS RouteTime, f.CityName AS FromLocation, c.CityName AS ToLocation,
    h.TH_JourneyDate, h.TH_SeatNo, u.BUM_UserName AS HoldBy, h.TH_IPAddress, h.TH_HoldOn,
    CASE WHEN h.TH_IsPrinted = 1 THEN 'Printed' ELSE 'Not Printed' END AS PrintStatus
FROM tblTempHold h
LEFT JOIN tblRoutemaster r ON r.RM_RouteId = h.TH_RouteID
LEFT JOIN tblRouteTime t ON t.RT_RouteTimeId = h.RT_RouteTimeID
LEFT JOIN tblCities f ON f.CM_CityId = h.TH_FromCityID
LEFT JOIN tblCities c ON c.CM_CityId = h.TH_ToCityID
LEFT JOIN tblBranchUserMaster u ON u.BUM_BranchUserID = h.BUM_BranchUserID
WHERE h.CM_CompanyID = CAST(@CM_CompanyID AS INT)
  AND date(h.TH_HoldOn) BETWEEN sqldate(@FromDate) AND sqldate(@ToDate)
  AND h.TH_IsPrinted = CAST(@Filter AS INT)
  AND (CAST(@TH_RouteID AS INT) = 0 OR h.TH_RouteID = CAST(@TH_RouteID AS INT))
  AND (CAST(@RT_Time AS INT) = 0 OR h.RT_RouteTimeID = CAST(@RT_Time AS INT))
  AND (CAST(@TH_FromCityID AS INT) = 0 OR h.TH_FromCityID = CAST(@TH_FromCityID AS INT))
  AND (CAST(@TH_ToCityID AS INT) = 0 OR h.TH_ToCityID = CAST(@TH_ToCityID AS INT))
  AND (CAST(@BM_BranchID AS INT) = 0 OR h.BM_BranchID = CAST(@BM_BranchID AS INT))
  AND (CAST(@BUM_BranchUserID AS INT) = 0 OR h.BUM_BranchUserID = CAST(@BUM_BranchUserID AS INT))
ORDER BY h.TH_HoldOn, h.TH_ID;

-- PROCEDURE ITS_Pr_InsertPendingAmount(@CM_CompanyID, @JM_PNRNo, @BTM_BookingTypeID, @BM_BranchID, @UM_UserID, @RM_RouteID, @RT_Time, @JM_JourneyStartDate, @PAD_PendingAmount, @PAD_ReceiveAmount, @PAD_TotalAmount, @ReceivePaymentType)
INSERT INTO tblPendingAmount (CM_CompanyID, JM_PNRNo, BTM_BookingTypeID, BM_BranchID, UM_UserID, RM_RouteID, RT_Time, JM_JourneyStartDate,
    PAD_TotalAmount, PAD_PendingAmount, PAD_ReceiveAmount, ReceivePaymentType, PAD_EntryOn)
VALUES (@CM_CompanyID, @JM_PNRNo, @BTM_BookingTypeID, @BM_BranchID, @UM_UserID, @RM_RouteID, @RT_Time, @JM_JourneyStartDate,
    @PAD_TotalAmount, @PAD_PendingAmount, @PAD_ReceiveAmount, @ReceivePaymentType, datetime('now', 'localtime'));

-- PROCEDURE ITS_Pr_GetPendingAmount(@CM_CompanyID, @JM_PNRNo)
-- The PNR's pending amount (its last entry's total less what it received), under the names
-- ITSPendingAmount reads; no row when nothing is pending.
SELECT p.CM_CompanyID AS Entry_Id, p.JM_PNRNo AS Entry_No, p.JM_PNRNo AS Element_Id, b.JM_PassengerName AS Element_Name,
    br.BM_BranchName AS Source, p.BM_BranchID AS Branch_Id, p.BTM_BookingTypeID AS Color_Box_Id, bt.BTM_BookingTypeName AS Color_Box,
    '' AS Bank_Account, p.PAD_EntryOn AS Tran_Date, p.RM_RouteID AS Case_Id, p.RT_Time AS Uom_Id, t.RT_Time AS UOM, 1 AS Crate,
    f.PAD_TotalAmount AS Cash, f.PAD_TotalAmount - (p.PAD_TotalAmount - p.PAD_ReceiveAmount) AS Paid,
    p.PAD_TotalAmount - p.PAD_ReceiveAmount AS Pending, r.RM_RouteName AS "Case",
    (SELECT count(*) FROM tblPendingAmount c WHERE c.JM_PNRNo = p.JM_PNRNo) AS Pend,
    p.PAD_TotalAmount - p.PAD_ReceiveAmount AS Balance, p.PAD_TotalAmount - p.PAD_ReceiveAmount AS Coll_Amount
FROM tblPendingAmount p
JOIN tblPendingAmount f ON f.PAD_ID = (SELECT min(PAD_ID) FROM tblPendingAmount WHERE JM_PNRNo = p.JM_PNRNo)
LEFT JOIN tblBooking b ON b.JM_PNRNO = p.JM_PNRNo
LEFT JOIN tblBranchMaster br ON br.BM_BranchID = p.BM_BranchID
LEFT JOIN tblBookingType bt ON bt.BTM_BookingTypeID = p.BTM_BookingTypeID
LEFT JOIN tblRoutemaster r ON r.RM_RouteId = p.RM_RouteID
LEFT JOIN tblRouteTime t ON t.RT_RouteTimeId = p.RT_Time
WHERE p.JM_PNRNo = CAST(@JM_PNRNo AS INT) AND p.CM_CompanyID = CAST(@CM_CompanyID AS INT)
  AND p.PAD_ID = (SELECT max(PAD_ID) FROM tblPendingAmount WHERE JM_PNRNo = p.JM_PNRNo)
  AND p.PAD_TotalAmount - p.PAD_ReceiveAmount > 0;

-- PROCEDURE AddITSPLWalletLog(@CM_CompanyID, @BM_BranchID, @UM_UserID, @BUM_BranchUserID, @WalletMobileNo, @ErrorCode, @ErrorMsg, @SuccessMessage, @AgentNumber, @PartnerCode, @LogRequest, @IPAddress, @RegistrationID)
INSERT INTO tblWalletLog (CM_CompanyID, BM_BranchID, UM_UserID, BUM_BranchUserID, WalletMobileNo, ErrorCode, ErrorMsg, SuccessMessage,
    AgentNumber, PartnerCode, LogRequest, IPAddress, RegistrationID, WL_LoggedOn)
VALUES (@CM_CompanyID, @BM_BranchID, @UM_UserID, @BUM_BranchUserID, @WalletMobileNo, @ErrorCode, @ErrorMsg, @SuccessMessage,
    @AgentNumber, @PartnerCode, @LogRequest, @IPAddress, @RegistrationID, datetime('now', 'localtime'));
