-- Stand-in for SQL Server: the booking window's save and modify (ITSBooking.SaveBooking.cs
-- SaveBooking -> ITSDatabase.BOOKING). Procedures are SQLite statements over their parameters
-- (Database.cs says how).
-- @Parameters holds one passenger a seat, the seats parted by '|' and each seat's fields by ';':
-- seat;name;fare;gender;... (ITSBooking.SaveBooking.cs builds it, AppShared.ValidateTicketInput checks it). A saved seat is a row of tblBooking.

-- A booking of several seats keeps one PNR on each seat's row, so the PNR is no longer the row's
-- key: tblBooking is remade with a seat row id (the seed rows keep their PNRs), and a row saved
-- without a PNR takes its row id as PNR, as before.
CREATE TABLE tblBookingSeat (
    SeatRowID INTEGER PRIMARY KEY, JM_PNRNO INT, CM_CompanyID INT, BM_BranchID INT, UM_UserID INT, RM_RouteID INT,
    RT_RouteTimeID INT, JM_JourneyStartDate DATE, JM_JourneyFrom INT, JM_JourneyTo INT,
    CD_SeatCode VARCHAR(10), JM_PassengerName VARCHAR(100), JM_Phone1 VARCHAR(20),
    BTM_BookingTypeID INT, TKTM_TicketStatus VARCHAR(20), JM_Fare DECIMAL(18,2), JM_BookingDate DATETIME, JM_PrintCount INT,
    JM_QRData VARCHAR(500));
INSERT INTO tblBookingSeat (SeatRowID, JM_PNRNO, CM_CompanyID, BM_BranchID, UM_UserID, RM_RouteID, RT_RouteTimeID, JM_JourneyStartDate,
    JM_JourneyFrom, JM_JourneyTo, CD_SeatCode, JM_PassengerName, JM_Phone1, BTM_BookingTypeID, TKTM_TicketStatus, JM_Fare, JM_BookingDate)
SELECT JM_PNRNO, JM_PNRNO, CM_CompanyID, BM_BranchID, UM_UserID, RM_RouteID, RT_RouteTimeID, JM_JourneyStartDate,
    JM_JourneyFrom, JM_JourneyTo, CD_SeatCode, JM_PassengerName, JM_Phone1, BTM_BookingTypeID, TKTM_TicketStatus, JM_Fare, JM_BookingDate
FROM tblBooking;
DROP TABLE tblBooking;
ALTER TABLE tblBookingSeat RENAME TO tblBooking;
CREATE TRIGGER tblBooking_PNR AFTER INSERT ON tblBooking WHEN NEW.JM_PNRNO IS NULL
BEGIN UPDATE tblBooking SET JM_PNRNO = NEW.SeatRowID WHERE SeatRowID = NEW.SeatRowID; END;
-- A trip's prebooking (the booking window's Prebooking label, ITSDatabase.InsertRouteTag): who holds it.
CREATE TABLE tblRouteTag (
    RTG_ID INTEGER PRIMARY KEY, CM_CompanyID INT, BM_BranchID INT, UM_UserID INT, JM_JourneyStartDate DATE,
    JM_JourneyFrom INT, RM_RouteID INT, RT_RouteTimeID INT);

-- The OTPs sent to a booking's phone (frmVerifyOTP, before a modify is saved), by branch.
CREATE TABLE tblCustomerOTP (Mobile VARCHAR(20), BM_BranchID INT, OTP VARCHAR(10));
INSERT INTO tblCustomerOTP VALUES ('9820000002', 1, '4321');
-- The seats reported at the bus (the booking window's Reported button), with who reported them.
CREATE TABLE tblReportedSeat (JM_PNRNO INT, CD_SeatCode VARCHAR(10), BUM_BranchUserID INT, AM_AgentID INT);

-- PROCEDURE BOOK_INSERT(@CM_CompanyID, @BM_BranchID, @UM_UserID, @RM_RouteID, @RT_RouteTimeID, @JM_JourneyStartDate, @RTM_FromCityID, @RTM_ToCityID, @JM_PassengerName, @JM_Phone1, @BTM_BookingTypeID, @JM_PayableAmount, @JM_TotalPassengers, @Parameters, @JM_Status OUTPUT, @Status OUTPUT, @IsRouteTimeInActiveOut OUTPUT, @IsArrangementChangedOut OUTPUT, @IsRouteTimingChangedOut OUTPUT, @PrintStatus_Out OUTPUT)
-- A seat that is already booked on the journey (and not cancelled) is refused: @Status then
-- holds the message instead of a PNR and nothing is saved.
SET @Status = coalesce((WITH RECURSIVE seat(item, rest) AS (
        SELECT '', coalesce(@Parameters, '') || '|'
        UNION ALL
        SELECT substr(rest, 1, instr(rest, '|') - 1), substr(rest, instr(rest, '|') + 1) FROM seat WHERE rest <> '')
    SELECT 'Seat No. ' || group_concat(s.SeatNo, ',') || ' already booked.'
    FROM (SELECT CASE WHEN instr(item, ';') > 0 THEN substr(item, 1, instr(item, ';') - 1) ELSE item END AS SeatNo FROM seat WHERE item <> '') s
    WHERE EXISTS (SELECT 1 FROM tblBooking b WHERE b.CM_CompanyID = @CM_CompanyID AND b.RM_RouteID = @RM_RouteID
        AND b.RT_RouteTimeID = @RT_RouteTimeID AND b.JM_JourneyStartDate = sqldate(@JM_JourneyStartDate)
        AND b.CD_SeatCode = s.SeatNo AND b.TKTM_TicketStatus <> 'CANCEL')
    HAVING count(*) > 0), (SELECT coalesce(max(JM_PNRNO), 0) + 1 FROM tblBooking));
INSERT INTO tblBooking (JM_PNRNO, CM_CompanyID, BM_BranchID, UM_UserID, RM_RouteID, RT_RouteTimeID, JM_JourneyStartDate,
    JM_JourneyFrom, JM_JourneyTo, CD_SeatCode, JM_PassengerName, JM_Phone1, BTM_BookingTypeID, TKTM_TicketStatus, JM_Fare, JM_BookingDate)
WITH RECURSIVE seat(item, rest) AS (
    SELECT '', coalesce(@Parameters, '') || '|'
    UNION ALL
    SELECT substr(rest, 1, instr(rest, '|') - 1), substr(rest, instr(rest, '|') + 1) FROM seat WHERE rest <> '')
SELECT CAST(@Status AS INT), @CM_CompanyID, @BM_BranchID, @UM_UserID, @RM_RouteID, @RT_RouteTimeID,
    sqldate(@JM_JourneyStartDate), @RTM_FromCityID, @RTM_ToCityID,
    CASE WHEN instr(item, ';') > 0 THEN substr(item, 1, instr(item, ';') - 1) ELSE item END,
    @JM_PassengerName, @JM_Phone1, @BTM_BookingTypeID, CASE WHEN @BTM_BookingTypeID = 2 THEN 'PHONE' ELSE 'CONFIRM' END,
    @JM_PayableAmount / max(coalesce(@JM_TotalPassengers, 1), 1), datetime('now', 'localtime')
FROM seat WHERE item <> '' AND CAST(@Status AS INT) > 0;
SET @JM_Status = CASE WHEN CAST(@Status AS INT) > 0 THEN 1 ELSE 4 END;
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
-- A seat booked on the journey under another PNR (and not cancelled) is refused as BOOK_INSERT does.
SET @Status = coalesce((WITH RECURSIVE seat(item, rest) AS (
        SELECT '', coalesce(@Parameters, '') || '|'
        UNION ALL
        SELECT substr(rest, 1, instr(rest, '|') - 1), substr(rest, instr(rest, '|') + 1) FROM seat WHERE rest <> '')
    SELECT 'Seat No. ' || group_concat(s.SeatNo, ',') || ' already booked.'
    FROM (SELECT CASE WHEN instr(item, ';') > 0 THEN substr(item, 1, instr(item, ';') - 1) ELSE item END AS SeatNo FROM seat WHERE item <> '') s
    WHERE EXISTS (SELECT 1 FROM tblBooking b WHERE b.CM_CompanyID = @CM_CompanyID AND b.RM_RouteID = @RM_RouteID
        AND b.RT_RouteTimeID = @RT_RouteTimeID AND b.JM_JourneyStartDate = sqldate(@JM_JourneyStartDate)
        AND b.CD_SeatCode = s.SeatNo AND b.TKTM_TicketStatus <> 'CANCEL' AND b.JM_PNRNO <> coalesce(@JM_PNRNO, 0))
    HAVING count(*) > 0),
    CASE WHEN coalesce(@JM_PNRNO, 0) > 0 THEN @JM_PNRNO ELSE (SELECT coalesce(max(JM_PNRNO), 0) + 1 FROM tblBooking) END);
DELETE FROM tblBooking WHERE JM_PNRNO = CAST(@Status AS INT);
INSERT INTO tblBooking (JM_PNRNO, CM_CompanyID, BM_BranchID, UM_UserID, RM_RouteID, RT_RouteTimeID, JM_JourneyStartDate,
    JM_JourneyFrom, JM_JourneyTo, CD_SeatCode, JM_PassengerName, JM_Phone1, BTM_BookingTypeID, TKTM_TicketStatus, JM_Fare, JM_BookingDate)
WITH RECURSIVE seat(item, rest) AS (
    SELECT '', coalesce(@Parameters, '') || '|'
    UNION ALL
    SELECT substr(rest, 1, instr(rest, '|') - 1), substr(rest, instr(rest, '|') + 1) FROM seat WHERE rest <> '')
SELECT CAST(@Status AS INT), @CM_CompanyID, @BM_BranchID, @UM_UserID, @RM_RouteID, @RT_RouteTimeID,
    sqldate(@JM_JourneyStartDate), @RTM_FromCityID, @RTM_ToCityID,
    CASE WHEN instr(item, ';') > 0 THEN substr(item, 1, instr(item, ';') - 1) ELSE item END,
    @JM_PassengerName, @JM_Phone1, @BTM_BookingTypeID, CASE WHEN @BTM_BookingTypeID = 2 THEN 'PHONE' ELSE 'CONFIRM' END,
    @JM_PayableAmount / max(coalesce(@JM_TotalPassengers, 1), 1), datetime('now', 'localtime')
FROM seat WHERE item <> '' AND CAST(@Status AS INT) > 0;
SET @JM_Status = CASE WHEN CAST(@Status AS INT) > 0 THEN 1 ELSE 4 END;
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
       b.JM_BookingDate, b.JM_BookingDate AS JourneyTime, '' AS OnlineWalletOrderNo,
       coalesce(f.CityName, '') AS JM_FromCity, coalesce(t.CityName, '') AS JM_ToCity, coalesce(r.RM_RouteName, '') AS RouteName,
       b.UM_UserID AS JM_BookingUserID, 0 AS IsOnlineCharges, 0 AS AgentCommission, 0 AS VehProv_Charges,
       b.CD_SeatCode AS JS_SeatNo, b.CD_SeatCode AS SeatName, b.JM_Fare AS AmtWithService, 0 AS JS_SeatType, 0 AS JS_SeatIsSleeper,
       0 AS Relationship, 0 AS TOC, 0 AS Water, 0 AS JM_PhoneBookingFee, 0 AS AM_AgentID,
       (SELECT sum(p.JM_Fare) FROM tblBooking p WHERE p.JM_PNRNO = b.JM_PNRNO) AS TotalFare,
       coalesce(f.CityName, '') AS FromCityName, coalesce(t.CityName, '') AS ToCityName, coalesce(r.RM_RouteName, '') AS MainRouteName,
       coalesce(rt.RT_Time, '') AS RT_RouteTimeName, coalesce(rt.RT_Time, '') AS JM_JourneyCityTime, rt.BT_BusTypeId AS RT_BusCategoryID,
       -- the e-mail panel's channel of the booking's confirmation (AppShared.EmailSms: 9 AgentPhone, 10 Agent,
       -- 11 Branch, 12 Guest, 17 Others for a counter's confirm booking), the agent's type (0 General) and
       -- the passenger's e-mail (35_booking_email.sql)
       CASE b.BTM_BookingTypeID WHEN 2 THEN 9 WHEN 3 THEN 10 WHEN 4 THEN 11 WHEN 5 THEN 12 ELSE 17 END AS ConfirmsendEmailSms,
       0 AS AgentType, coalesce(b.JM_EmailID, '') AS EmailId,
       -- what the Reported button reads (ITSBooking.Reported.cs): the seats to report, the route, the PNR's total
       b.CD_SeatCode AS SplitTickets, coalesce(r.RM_RouteName, '') AS RM_RouteName, coalesce(t.CityName, '') AS RM_JourneyRoute2,
       coalesce(r.RM_RouteName, '') AS RM_Group_Report_Name, (SELECT sum(p.JM_Fare) FROM tblBooking p WHERE p.JM_PNRNO = b.JM_PNRNO) AS TotalAmount,
       coalesce(rt.RT_Time, '') AS RT_Time, b.BTM_BookingTypeID AS BT_BookingTypeID
FROM tblBooking b
LEFT JOIN tblCities f ON f.CM_CityId = b.JM_JourneyFrom
LEFT JOIN tblCities t ON t.CM_CityId = b.JM_JourneyTo
LEFT JOIN tblRoutemaster r ON r.RM_RouteId = b.RM_RouteID
LEFT JOIN tblRouteTime rt ON rt.RT_RouteTimeId = b.RT_RouteTimeID
WHERE b.JM_PNRNO = @JM_PNRNO
ORDER BY CAST(b.CD_SeatCode AS INT), b.CD_SeatCode;

-- PROCEDURE gen_Ticket5Fetch(@paraJM_PNRNO, @BM_BranchUserID, @PrintReason, @BM_BranchID, @LiveIP, @RegistrationID)
-- The ticket's print data (ITSPrint.PrintTicketByPNRNo): one row a seat of the PNR, with its
-- journey, passenger and fare, and the address of the seat's QR image (JM_QRData; none in the seed).
-- A cancelled PNR prints nothing.
SELECT b.JM_PNRNO, b.CD_SeatCode AS SeatNo, b.JM_PassengerName, b.JM_Phone1, coalesce(f.CityName, '') AS FromCity,
       coalesce(t.CityName, '') AS ToCity, b.JM_JourneyStartDate, b.RT_RouteTimeID, b.JM_Fare, b.JM_BookingDate,
       coalesce(b.JM_QRData, '') AS QRData, NULL AS QRCodeImg
FROM tblBooking b
LEFT JOIN tblCities f ON f.CM_CityId = b.JM_JourneyFrom
LEFT JOIN tblCities t ON t.CM_CityId = b.JM_JourneyTo
WHERE b.JM_PNRNO = @paraJM_PNRNO AND b.TKTM_TicketStatus <> 'CANCEL'
ORDER BY CAST(b.CD_SeatCode AS INT), b.CD_SeatCode;

-- PROCEDURE gen_Ticket5FetchPdf(@paraJM_PNRNO, @BM_BranchUserID, @BM_BranchID, @LiveIP, @RegistrationID)
-- The same print data for the PDF export of the ticket.
SELECT b.JM_PNRNO, b.CD_SeatCode AS SeatNo, b.JM_PassengerName, b.JM_Phone1, coalesce(f.CityName, '') AS FromCity,
       coalesce(t.CityName, '') AS ToCity, b.JM_JourneyStartDate, b.RT_RouteTimeID, b.JM_Fare, b.JM_BookingDate,
       coalesce(b.JM_QRData, '') AS QRData, NULL AS QRCodeImg
FROM tblBooking b
LEFT JOIN tblCities f ON f.CM_CityId = b.JM_JourneyFrom
LEFT JOIN tblCities t ON t.CM_CityId = b.JM_JourneyTo
WHERE b.JM_PNRNO = @paraJM_PNRNO AND b.TKTM_TicketStatus <> 'CANCEL'
ORDER BY CAST(b.CD_SeatCode AS INT), b.CD_SeatCode;

-- PROCEDURE gen_TicketCount(@paraJM_PNRNO)
-- Counts a print of the ticket.
UPDATE tblBooking SET JM_PrintCount = coalesce(JM_PrintCount, 0) + 1 WHERE JM_PNRNO = @paraJM_PNRNO;

-- PROCEDURE sp_GetDiffMinutesModtype_Pnr(@CM_CompanyID, @JM_PNRNO, @BM_BranchID, @BUM_BranchUserID, @CancelStatus OUTPUT, @DiffMinutes OUTPUT)
-- Whether a PNR may still be modified: the minutes left before its bus leaves (journey date and
-- route time); once it has left, no. A PNR with no journey here sets no limit.
SET @DiffMinutes = (SELECT CAST((julianday(b.JM_JourneyStartDate || ' ' || rt.RT_Time) - julianday('now', 'localtime')) * 1440 AS INT)
    FROM tblBooking b JOIN tblRouteTime rt ON rt.RT_RouteTimeId = b.RT_RouteTimeID WHERE b.JM_PNRNO = @JM_PNRNO LIMIT 1);
SET @CancelStatus = CASE WHEN @DiffMinutes IS NULL OR @DiffMinutes > 0 THEN 1 ELSE 0 END;
SET @DiffMinutes = coalesce(@DiffMinutes, 0);

-- PROCEDURE sp_GetDiffMinutesCancel(@CM_CompanyID, @JM_PNRNO, @BM_BranchID, @BUM_BranchUserID, @CancelType, @JM_CancelAmount, @RefundCharges OUTPUT, @DeductPercentage OUTPUT, @CancelationMinus OUTPUT, @CancelStatus OUTPUT, @Minutes OUTPUT, @PendingStatus OUTPUT, @StatusReason OUTPUT)
-- Whether a PNR may be cancelled (ITSDatabase.HaveRightForCANCELBFMin_Pending): only before its
-- bus leaves, with no cancellation charge.
SET @Minutes = (SELECT CAST((julianday(b.JM_JourneyStartDate || ' ' || rt.RT_Time) - julianday('now', 'localtime')) * 1440 AS INT)
    FROM tblBooking b JOIN tblRouteTime rt ON rt.RT_RouteTimeId = b.RT_RouteTimeID WHERE b.JM_PNRNO = @JM_PNRNO LIMIT 1);
SET @CancelStatus = CASE WHEN @Minutes > 0 THEN 1 ELSE 0 END;
SET @StatusReason = CASE WHEN @Minutes > 0 THEN '' ELSE 'The bus has left.' END;
SET @Minutes = coalesce(@Minutes, 0);
SET @CancelationMinus = @Minutes;
SET @RefundCharges = 0;
SET @DeductPercentage = 0;
SET @PendingStatus = '';

-- PROCEDURE spu_CancelAndInsert_New(@paraJM_PNRNo, @paraBookingTypeID, @bm_BranchID, @bum_UserID, @paraSeatNos, @journeyStartTime, @arrangementID, @paraJM_Cancel_Amount, @paraJM_OrginalPayable, @IsWalletCancellation, @RefundCharge, @RefundRemarks, @RegID, @AgentRefundType, @bm_AdminUserID, @bum_BranchUserID, @cllg_TelsaRioAssembly, @paraMessage OUTPUT, @paraIsRouteTimeInActive OUTPUT, @paraIsArrangementChanged OUTPUT, @paraIsTimeChanged OUTPUT)
-- A modify that gives up some seats (ITSBooking.btnSaveEdit_Click): the seats named in
-- @paraSeatNos ('3,7') are cancelled under the PNR, and the PNR's other seats are booked again
-- under a new PNR, which @paraMessage returns.
SET @paraMessage = (SELECT coalesce(max(JM_PNRNO), 0) + 1 FROM tblBooking);
UPDATE tblBooking SET TKTM_TicketStatus = 'CANCEL'
WHERE JM_PNRNO = @paraJM_PNRNo AND instr(',' || @paraSeatNos || ',', ',' || CD_SeatCode || ',') > 0;
UPDATE tblBooking SET JM_PNRNO = CAST(@paraMessage AS INT), JM_BookingDate = datetime('now', 'localtime')
WHERE JM_PNRNO = @paraJM_PNRNo AND TKTM_TicketStatus <> 'CANCEL';
SET @paraIsRouteTimeInActive = 0;
SET @paraIsArrangementChanged = 0;
SET @paraIsTimeChanged = 0;

-- PROCEDURE usp_FetchAllBookingDataBySeatNo(@paraJM_JourneyFrom, @paraJM_JourneyTo, @paraRT_RouteTimeID, @paraJM_JourneyCityTime, @paraJM_JourneyStartDate, @paraBAD_SeatNo, @paraRM_RouteID, @paraCM_CompanyID, @paraBAM_ArrangementID, @paraCM_CompanyID_BookBy, @paraBRHM_BranchID, @paraBUM_BranchUserID, @paraStatusMsg OUTPUT)
-- The booking window's search by seat number (ITSBooking.DisplayAvailability.cs): the seats of the PNR that holds
-- the seat on the journey (route, route time, date), not cancelled; a free seat gives no rows.
SET @paraStatusMsg = '';
SELECT b.JM_PNRNO, b.CM_CompanyID, b.BM_BranchID, b.BTM_BookingTypeID, b.JM_JourneyFrom AS RTM_FromCityID,
       b.JM_JourneyTo AS RTM_ToCityID, coalesce(r.RM_RouteName, '') AS RM_ROUTE_NAME, coalesce(rt.RT_Time, '') AS RT_RouteTimeNo,
       b.CD_SeatCode AS SeatNo, b.JM_PassengerName, b.JM_Phone1, b.TKTM_TicketStatus AS JM_TicketStatus, b.JM_Fare AS JM_Amount,
       b.JM_JourneyStartDate
FROM tblBooking b
LEFT JOIN tblRoutemaster r ON r.RM_RouteId = b.RM_RouteID
LEFT JOIN tblRouteTime rt ON rt.RT_RouteTimeId = b.RT_RouteTimeID
WHERE b.JM_PNRNO = (SELECT s.JM_PNRNO FROM tblBooking s WHERE s.RM_RouteID = @paraRM_RouteID AND s.RT_RouteTimeID = @paraRT_RouteTimeID
        AND s.JM_JourneyStartDate = sqldate(@paraJM_JourneyStartDate) AND s.CD_SeatCode = CAST(@paraBAD_SeatNo AS TEXT)
        AND s.TKTM_TicketStatus <> 'CANCEL' LIMIT 1)
    AND b.TKTM_TicketStatus <> 'CANCEL'
ORDER BY CAST(b.CD_SeatCode AS INT), b.CD_SeatCode;

-- PROCEDURE ITS_Pr_InsertRouteTag(@CM_CompanyID, @BM_BranchID, @UM_UserID, @JM_JourneyStartDate, @JM_JourneyFrom, @RM_RouteID, @RT_Time, @TagType, @TagStatus OUTPUT)
-- TagType 1 prebooks the trip for the user (in place of an earlier holder), 2 cancels its prebooking.
DELETE FROM tblRouteTag WHERE RT_RouteTimeID = @RT_Time AND JM_JourneyStartDate = sqldate(@JM_JourneyStartDate);
INSERT INTO tblRouteTag (CM_CompanyID, BM_BranchID, UM_UserID, JM_JourneyStartDate, JM_JourneyFrom, RM_RouteID, RT_RouteTimeID)
SELECT @CM_CompanyID, @BM_BranchID, @UM_UserID, sqldate(@JM_JourneyStartDate), @JM_JourneyFrom, @RM_RouteID, @RT_Time WHERE @TagType = 1;
SET @TagStatus = '';

-- PROCEDURE sp_GetMessageToSend(@CompanyId, @BranchId, @BranchUserId, @SMSType, @PNRNo, @Message OUTPUT, @Status OUTPUT)
-- A booking's SMS (ITSDatabase.FetchBookingSMS): its text names the PNR; one row of the SMS
-- gateway's credentials (GetSMSCredential), blank here.
SET @Message = 'Your ticket PNR ' || @PNRNo || ' is booked.';
SET @Status = 1;
SELECT '' AS SMR_URL, '' AS SMR_Username, '' AS SMR_Password, '' AS SMR_GSM, '' AS SMR_Username_QS, '' AS SMR_Password_QS,
       '' AS SMR_MobileNo_QS, '' AS SMR_Message_QS, '' AS SMR_GSM_QS;

-- PROCEDURE sp_CustomerMobileNoVerifyOTP(@CM_CompanyID, @JourneyStartDate, @RouteID, @RouteTimeID, @JM_FromCityId, @JM_ToCityId, @BUM_BranchUserID, @Mobile1, @BookingTypeId, @BM_BranchId)
-- The OTP of the phone at the branch, with the SMS gateway's address (none here); no row for another phone.
SELECT OTP, '' AS SMSURL FROM tblCustomerOTP WHERE Mobile = @Mobile1 AND BM_BranchID = @BM_BranchId;

-- PROCEDURE SP_SYS_BookingTransferFromPH(@pCompanyID, @pBookedByCompanyId, @pBranchID, @pUserId, @pPNRNo, @pJourneyStartDate, @pRouteID, @pRouteTimeID, @pSeatList, @pBranchUserRegId, @pAgentID, @pPH_BookingOTP, @pOutTransFlag OUTPUT)
-- The Reported button (ITSBooking.Reported.cs): the PNR's seats named in @pSeatList ('11,1') are kept as
-- reported by the user and the signed-in admin (@pAgentID, 0 without one); @pOutTransFlag is a message for
-- the user, none when the seats are reported.
INSERT INTO tblReportedSeat SELECT JM_PNRNO, CD_SeatCode, @pUserId, @pAgentID FROM tblBooking
WHERE JM_PNRNO = @pPNRNo AND TKTM_TicketStatus <> 'CANCEL' AND instr(',' || @pSeatList || ',', ',' || CD_SeatCode || ',') > 0;
SET @pOutTransFlag = '';
