-- Stand-in for SQL Server: the procedures of the reports, payments and bank-note windows (issue 9,
-- part P6). Procedures are SQLite statements over their parameters (Database.cs says how).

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
-- (Deposited_Amount, sent back as @BN_ID on the next save) and each box's value.
SELECT BN_ID AS Deposited_Amount, BN_TransactionID1 AS Note50, BN_Amount1 AS Note100,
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
