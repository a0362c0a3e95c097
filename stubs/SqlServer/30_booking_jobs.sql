-- Stand-in for SQL Server: the booking window's save and modify (issue 6, ITSBooking.73.cs
-- SaveBooking -> ITSDatabase.BOOKING). Procedures are SQLite statements over their parameters
-- (Database.cs says how).
-- @Parameters holds one passenger a seat, the seats parted by '~' and each seat's fields by '|':
-- seat|name|fare|gender|... (ITSBooking.73.cs builds it). A saved seat is a row of tblBooking.

-- A booking of several seats keeps one PNR on each seat's row, so the PNR is no longer the row's
-- key: tblBooking is remade with a seat row id (the seed rows keep their PNRs), and a row saved
-- without a PNR takes its row id as PNR, as before.
CREATE TABLE tblBookingSeat (
    SeatRowID INTEGER PRIMARY KEY, JM_PNRNO INT, CM_CompanyID INT, BM_BranchID INT, UM_UserID INT, RM_RouteID INT,
    RT_RouteTimeID INT, JM_JourneyStartDate DATE, JM_JourneyFrom INT, JM_JourneyTo INT,
    CD_SeatCode VARCHAR(10), JM_PassengerName VARCHAR(100), JM_Phone1 VARCHAR(20),
    BTM_BookingTypeID INT, TKTM_TicketStatus VARCHAR(20), JM_Fare DECIMAL(18,2), JM_BookingDate DATETIME);
INSERT INTO tblBookingSeat (SeatRowID, JM_PNRNO, CM_CompanyID, BM_BranchID, UM_UserID, RM_RouteID, RT_RouteTimeID, JM_JourneyStartDate,
    JM_JourneyFrom, JM_JourneyTo, CD_SeatCode, JM_PassengerName, JM_Phone1, BTM_BookingTypeID, TKTM_TicketStatus, JM_Fare, JM_BookingDate)
SELECT JM_PNRNO, JM_PNRNO, CM_CompanyID, BM_BranchID, UM_UserID, RM_RouteID, RT_RouteTimeID, JM_JourneyStartDate,
    JM_JourneyFrom, JM_JourneyTo, CD_SeatCode, JM_PassengerName, JM_Phone1, BTM_BookingTypeID, TKTM_TicketStatus, JM_Fare, JM_BookingDate
FROM tblBooking;
DROP TABLE tblBooking;
ALTER TABLE tblBookingSeat RENAME TO tblBooking;
CREATE TRIGGER tblBooking_PNR AFTER INSERT ON tblBooking WHEN NEW.JM_PNRNO IS NULL
BEGIN UPDATE tblBooking SET JM_PNRNO = NEW.SeatRowID WHERE SeatRowID = NEW.SeatRowID; END;

-- PROCEDURE BOOK_INSERT(@CM_CompanyID, @BM_BranchID, @UM_UserID, @RM_RouteID, @RT_RouteTimeID, @JM_JourneyStartDate, @RTM_FromCityID, @RTM_ToCityID, @JM_PassengerName, @JM_Phone1, @BTM_BookingTypeID, @JM_PayableAmount, @JM_TotalPassengers, @Parameters, @JM_Status OUTPUT, @Status OUTPUT, @IsRouteTimeInActiveOut OUTPUT, @IsArrangementChangedOut OUTPUT, @IsRouteTimingChangedOut OUTPUT, @PrintStatus_Out OUTPUT)
SET @Status = (SELECT coalesce(max(JM_PNRNO), 0) + 1 FROM tblBooking);
INSERT INTO tblBooking (JM_PNRNO, CM_CompanyID, BM_BranchID, UM_UserID, RM_RouteID, RT_RouteTimeID, JM_JourneyStartDate,
    JM_JourneyFrom, JM_JourneyTo, CD_SeatCode, JM_PassengerName, JM_Phone1, BTM_BookingTypeID, TKTM_TicketStatus, JM_Fare, JM_BookingDate)
WITH RECURSIVE seat(item, rest) AS (
    SELECT '', coalesce(@Parameters, '') || '~'
    UNION ALL
    SELECT substr(rest, 1, instr(rest, '~') - 1), substr(rest, instr(rest, '~') + 1) FROM seat WHERE rest <> '')
SELECT CAST(@Status AS INT), @CM_CompanyID, @BM_BranchID, @UM_UserID, @RM_RouteID, @RT_RouteTimeID,
    sqldate(@JM_JourneyStartDate), @RTM_FromCityID, @RTM_ToCityID,
    CASE WHEN instr(item, '|') > 0 THEN substr(item, 1, instr(item, '|') - 1) ELSE item END,
    @JM_PassengerName, @JM_Phone1, @BTM_BookingTypeID, CASE WHEN @BTM_BookingTypeID = 2 THEN 'PHONE' ELSE 'CONFIRM' END,
    @JM_PayableAmount / max(coalesce(@JM_TotalPassengers, 1), 1), datetime('now', 'localtime')
FROM seat WHERE item <> '';
SET @JM_Status = 1;
SET @IsRouteTimeInActiveOut = 0;
SET @IsArrangementChangedOut = 0;
SET @IsRouteTimingChangedOut = 0;
SET @PrintStatus_Out = 0;
-- 0: the saved seats of the new PNR (the ticket's print data)
SELECT JM_PNRNO, CD_SeatCode AS SeatNo, JM_PassengerName, JM_Phone1, JM_Fare, JM_JourneyStartDate, RM_RouteID, RT_RouteTimeID
FROM tblBooking WHERE JM_PNRNO = CAST(@Status AS INT);

-- PROCEDURE BOOK_UPDATE(@JM_PNRNO, @CM_CompanyID, @BM_BranchID, @UM_UserID, @RM_RouteID, @RT_RouteTimeID, @JM_JourneyStartDate, @RTM_FromCityID, @RTM_ToCityID, @JM_PassengerName, @JM_Phone1, @BTM_BookingTypeID, @JM_PayableAmount, @JM_TotalPassengers, @Parameters, @JM_Status OUTPUT, @Status OUTPUT, @IsRouteTimeInActiveOut OUTPUT, @IsArrangementChangedOut OUTPUT, @IsRouteTimingChangedOut OUTPUT, @PrintStatus_Out OUTPUT)
-- A modify: the PNR's seats are replaced by the seats sent, under the same PNR. A booking sent
-- without a PNR (0) is saved as a new one, as BOOK_INSERT does.
SET @Status = CASE WHEN coalesce(@JM_PNRNO, 0) > 0 THEN @JM_PNRNO ELSE (SELECT coalesce(max(JM_PNRNO), 0) + 1 FROM tblBooking) END;
DELETE FROM tblBooking WHERE JM_PNRNO = CAST(@Status AS INT);
INSERT INTO tblBooking (JM_PNRNO, CM_CompanyID, BM_BranchID, UM_UserID, RM_RouteID, RT_RouteTimeID, JM_JourneyStartDate,
    JM_JourneyFrom, JM_JourneyTo, CD_SeatCode, JM_PassengerName, JM_Phone1, BTM_BookingTypeID, TKTM_TicketStatus, JM_Fare, JM_BookingDate)
WITH RECURSIVE seat(item, rest) AS (
    SELECT '', coalesce(@Parameters, '') || '~'
    UNION ALL
    SELECT substr(rest, 1, instr(rest, '~') - 1), substr(rest, instr(rest, '~') + 1) FROM seat WHERE rest <> '')
SELECT CAST(@Status AS INT), @CM_CompanyID, @BM_BranchID, @UM_UserID, @RM_RouteID, @RT_RouteTimeID,
    sqldate(@JM_JourneyStartDate), @RTM_FromCityID, @RTM_ToCityID,
    CASE WHEN instr(item, '|') > 0 THEN substr(item, 1, instr(item, '|') - 1) ELSE item END,
    @JM_PassengerName, @JM_Phone1, @BTM_BookingTypeID, CASE WHEN @BTM_BookingTypeID = 2 THEN 'PHONE' ELSE 'CONFIRM' END,
    @JM_PayableAmount / max(coalesce(@JM_TotalPassengers, 1), 1), datetime('now', 'localtime')
FROM seat WHERE item <> '';
SET @JM_Status = 1;
SET @IsRouteTimeInActiveOut = 0;
SET @IsArrangementChangedOut = 0;
SET @IsRouteTimingChangedOut = 0;
SET @PrintStatus_Out = 0;
-- 0: the saved seats of the PNR (the ticket's print data)
SELECT JM_PNRNO, CD_SeatCode AS SeatNo, JM_PassengerName, JM_Phone1, JM_Fare, JM_JourneyStartDate, RM_RouteID, RT_RouteTimeID
FROM tblBooking WHERE JM_PNRNO = CAST(@Status AS INT);

-- PROCEDURE SP_SelectAllBookingDataByPNRNO(@JM_PNRNO, @CM_CompanyID, @BM_BranchID, @BM_BranchID_UserCounter, @JM_CompanyPNRNO, @ParaMessage OUTPUT)
-- The seats of a PNR, one row a seat, with the booking's columns as the booking window reads them
-- (search by PNR, modify, cancel, reprint, change pickup); an unknown PNR gives no rows and a message.
SET @ParaMessage = CASE WHEN EXISTS (SELECT 1 FROM tblBooking WHERE JM_PNRNO = @JM_PNRNO) THEN '' ELSE 'PNR No. ' || @JM_PNRNO || ' not found.' END;
SELECT b.JM_PNRNO, b.CM_CompanyID, b.CM_CompanyID AS CM_CompanyID_BookBy, b.BM_BranchID, b.UM_UserID, b.RM_RouteID, b.RT_RouteTimeID,
       b.JM_JourneyStartDate, b.JM_JourneyFrom, b.JM_JourneyTo, b.JM_JourneyFrom AS SeatTo, b.JM_JourneyTo AS SeatFrom,
       b.JM_JourneyFrom AS RTM_FromCityID, b.JM_JourneyTo AS RTM_ToCityID,
       coalesce(f.CityName, '') AS oFromCity, coalesce(t.CityName, '') AS oToCity,
       b.CD_SeatCode AS JM_SeatNo, b.CD_SeatCode AS SeatNo, 0 AS PickupID, b.JM_PassengerName, b.JM_Phone1, b.JM_Phone1 AS JM_PhoneNo,
       b.BTM_BookingTypeID, b.TKTM_TicketStatus AS JM_TicketStatus, CASE b.TKTM_TicketStatus WHEN 'CANCEL' THEN 2 ELSE 1 END AS JM_StatusIDBook,
       CASE b.TKTM_TicketStatus WHEN 'PHONE' THEN 3 WHEN 'CANCEL' THEN 2 ELSE 1 END AS Phoneticket_Status,
       b.JM_Fare AS JM_Amount, b.JM_Fare AS JM_OriginalTotalPayable, 0 AS JM_IsMagicBoxCharge, 0 AS JM_InsuranceCharges,
       1 AS OS_IsAllowBookTicket, 0 AS BFM_BeforeID, 0 AS CAM_IsOnline, 1 AS CAM_AllowModify, 0 AS IsBookingTypePrepaid,
       b.JM_BookingDate, b.JM_BookingDate AS JourneyTime, '' AS OnlineWalletOrderNo
FROM tblBooking b
LEFT JOIN tblCities f ON f.CM_CityId = b.JM_JourneyFrom
LEFT JOIN tblCities t ON t.CM_CityId = b.JM_JourneyTo
WHERE b.JM_PNRNO = @JM_PNRNO
ORDER BY CAST(b.CD_SeatCode AS INT), b.CD_SeatCode;
