-- Stand-in for SQL Server: the booking window's seat chart: the seats booked on a
-- journey with their status colours, the route time's fares, and seed bookings for today and
-- tomorrow. Procedures are SQLite statements over their parameters (Database.cs says how).

CREATE TABLE tblBooking (
    JM_PNRNO INTEGER PRIMARY KEY, CM_CompanyID INT, BM_BranchID INT, UM_UserID INT, RM_RouteID INT,
    RT_RouteTimeID INT, JM_JourneyStartDate DATE, JM_JourneyFrom INT, JM_JourneyTo INT,
    CD_SeatCode VARCHAR(10), JM_PassengerName VARCHAR(100), JM_Phone1 VARCHAR(20),
    BTM_BookingTypeID INT, TKTM_TicketStatus VARCHAR(20), JM_Fare DECIMAL(18,2), JM_BookingDate DATETIME);
INSERT INTO tblBooking (CM_CompanyID, BM_BranchID, UM_UserID, RM_RouteID, RT_RouteTimeID, JM_JourneyStartDate, JM_JourneyFrom, JM_JourneyTo, CD_SeatCode, JM_PassengerName, JM_Phone1, BTM_BookingTypeID, TKTM_TicketStatus, JM_Fare, JM_BookingDate) VALUES
    (1, 1, 11, 1, 1, date('now', 'localtime'), 1, 2, '1', 'Asha Patil', '9820000001', 1, 'CONFIRM', 450, datetime('now', 'localtime')),
    (1, 1, 11, 1, 1, date('now', 'localtime'), 1, 2, '2', 'Ravi Patil', '9820000001', 1, 'CONFIRM', 450, datetime('now', 'localtime')),
    (1, 1, 11, 1, 1, date('now', 'localtime'), 1, 2, '7', 'Meera Joshi', '9820000002', 2, 'PHONE', 450, datetime('now', 'localtime')),
    (1, 2, 12, 1, 2, date('now', 'localtime'), 1, 2, '3', 'Karan Shah', '9820000003', 1, 'CONFIRM', 800, datetime('now', 'localtime')),
    (1, 1, 11, 1, 1, date('now', 'localtime', '+1 day'), 1, 2, '10', 'Neha Rao', '9820000004', 1, 'CONFIRM', 450, datetime('now', 'localtime'));

-- Colour codes of a seat in the chart: 1 free, 2 confirmed, 3 phone booking.
CREATE TABLE tblSeatColor (TKTM_TicketStatus VARCHAR(20) PRIMARY KEY, Color INT);
INSERT INTO tblSeatColor VALUES ('CONFIRM', 2), ('PHONE', 3);

CREATE TABLE tblBlackList (JM_Phone1 VARCHAR(20), PassengerName VARCHAR(100));

-- Fares of a route time by seat kind, and which kinds are on sale.
CREATE TABLE tblRouteTimeFare (
    RT_RouteTimeId INT PRIMARY KEY, ACSeatRate DECIMAL(18,2), ACSleeperRate DECIMAL(18,2),
    ACSlumberRate DECIMAL(18,2), NonACSeatRate DECIMAL(18,2), NonAcSleeperRate DECIMAL(18,2),
    NonACSlumberRate DECIMAL(18,2));
INSERT INTO tblRouteTimeFare VALUES (1, 0, 0, 0, 450, 0, 0), (2, 700, 800, 750, 0, 0, 0), (3, 1300, 1500, 1400, 0, 0, 0);

-- Seats whose fare differs from the route time's.
CREATE TABLE tblSeatWiseFare (RT_RouteTimeId INT, PSS_SeatCode VARCHAR(10), PSS_Fare DECIMAL(18,2), PSS_IsChange BIT);
INSERT INTO tblSeatWiseFare VALUES (2, '1', 900, 1), (2, '2', 900, 1);

CREATE TABLE tblCompanySetting (CM_CompanyID INT, CSS_ID INT, CSS_IsCompressed BIT, CML_Id INT, CML_CompanyLogoName VARCHAR(100));
INSERT INTO tblCompanySetting VALUES (1, 1, 0, 1, '');

-- Bus days of a company and whether their stop-all booking view has been made.
CREATE TABLE tblBusDay (BD_BusDayID INT PRIMARY KEY, CM_CompanyID INT, BD_Date DATE, BD_StopAllViewGenerated BIT);

-- More departures of Mumbai - Panaji (route 2) through the day, so that the booking window's time
-- list (the next 12 hours of today) always holds one: ids 31-36, on the 2x1 sleeper arrangement.
INSERT INTO tblRouteTime VALUES
    (31, 2, '00:30', '11:00', 1, 1, 1500, 1), (32, 2, '04:30', '15:00', 1, 1, 1500, 1),
    (33, 2, '08:30', '19:00', 1, 1, 1500, 1), (34, 2, '12:30', '23:00', 1, 1, 1500, 1),
    (35, 2, '16:30', '03:00', 1, 1, 1500, 1), (36, 2, '23:59', '10:30', 1, 1, 1500, 1);
INSERT INTO tblRouteTimePickupDrop
SELECT 3000 + 2 * RT_RouteTimeId, RT_RouteTimeId, 1, 'Sion', 0, 1 FROM tblRouteTime WHERE RT_RouteTimeId BETWEEN 31 AND 36
UNION ALL SELECT 3001 + 2 * RT_RouteTimeId, RT_RouteTimeId, 3, 'Panaji Bus Stand', 630, 0 FROM tblRouteTime WHERE RT_RouteTimeId BETWEEN 31 AND 36;
INSERT INTO tblRouteTimeFare SELECT RT_RouteTimeId, 1300, 1500, 1400, 0, 0, 0 FROM tblRouteTime WHERE RT_RouteTimeId BETWEEN 31 AND 36;

-- The users keep the loaded data in memory (XmlSourceMemory): this PC holds no stored data files.
UPDATE tblBranchUserMaster SET BUM_UseXmlData = 1;

-- The seats of each bus arrangement, one row a cell of the chart (ITS_GetRouteTimeForALLXML
-- result 10, read by ITSBooking.BusArrangement): arrangement 1 a 2x1 sleeper of 10 rows at columns
-- 1, 3, 4; arrangement 2 a 2x2 seater of 10 rows at columns 1, 2, 4, 5. Seats are numbered row by row.
CREATE TABLE tblBusArrangementSeat (
    BAM_ArrangementID INT, orientation1 INT, BIT_ACTIVE INT, BIT_DELETE INT, BIT_BERTH INT,
    BIT_FRAME_BOOKING INT, BAN_SEAT_ID VARCHAR(10), cod_reservationcode VARCHAR(10), Width INT,
    ROW_NO INT, COL_NO INT, ROW_SPAN INT, COL_SPAN INT, seat_text VARCHAR(10), TXT_INDICATOR VARCHAR(10),
    SEAT_VALUE VARCHAR(10), PHONE_NO INT);
WITH RECURSIVE r(n) AS (SELECT 1 UNION ALL SELECT n + 1 FROM r WHERE n < 10),
     c(a, col, k, seats) AS (VALUES (1, 1, 1, 3), (1, 3, 2, 3), (1, 4, 3, 3), (2, 1, 1, 4), (2, 2, 2, 4), (2, 4, 3, 4), (2, 5, 4, 4))
INSERT INTO tblBusArrangementSeat
SELECT a, 0, 1, 0, a = 1, 0, (n - 1) * seats + k, (n - 1) * seats + k, 40, n, col, 1, 1,
       (n - 1) * seats + k, '', (n - 1) * seats + k, 0
FROM r, c ORDER BY a, n, col;

-- PROCEDURE ITS_PRO_FETCH_CompanyDate_DayHour(@CM_CompanyID, @Returnz OUTPUT)
-- the company's business date (dd/MM/yyyy)
SET @Returnz = strftime('%d/%m/%Y', 'now', 'localtime');

-- PROCEDURE ssp_SER_FetchData(@CM_CompanyID, @CM_CompanyID_BookBy, @JM_JourneyFrom, @JM_JourneyTo, @JM_JourneyStartDate, @JM_JourneyStartTime, @RM_RouteID, @RT_RouteTimeID, @BAM_ArrangementID, @JM_Phone1, @AutoRefresh, @BTM_BookingTypeID, @UM_UserID, @BM_BranchID, @PSI_IsSameDay)
-- 0: the seats booked on the journey (not cancelled), one row a seat, with the columns the chart's
-- colouring reads (ITSBooking.ApplyColorCode ApplyColorCode): SeatNo, ColorCode (the seat colour of the booking's
-- type, hex; a type not listed takes the colour of its ticket status, Phone or Confirm), the
-- booking type as BookingFor; a plain booking is no reservation (ReservationFor 0, Reservation ''),
-- not optional, on no assigned vehicle (0).
SELECT b.JM_PNRNO, b.CD_SeatCode, b.TKTM_TicketStatus, b.TKTM_TicketStatus AS Status,
       coalesce(c.Color, 1) AS Color, coalesce(c.Color, 1) AS Color2, b.JM_PassengerName AS PassengerName,
       b.JM_Phone1, b.BTM_BookingTypeID, b.BM_BranchID, b.JM_Fare, b.JM_JourneyFrom, b.JM_JourneyTo,
       b.JM_JourneyStartDate, b.RM_RouteID, b.RT_RouteTimeID,
       b.CD_SeatCode AS SeatNo, 0 AS VehicleMasterID, 0 AS OptionalStatus, '' AS Reservation, 0 AS ReservationFor,
       b.BTM_BookingTypeID AS BookingFor, 0 AS SortID, 0 AS dotNo, 0 AS BusArrangeID, '' AS AppColorCode,
       '' AS Online_ColorCode, 0 AS ChairType, 0 AS AgentType, '' AS Gender, '' AS SearchType,
       t.BTM_Color AS ColorCode
FROM tblBooking b LEFT JOIN tblSeatColor c ON c.TKTM_TicketStatus = b.TKTM_TicketStatus
LEFT JOIN tblBookingType t ON t.BTM_BookingTypeID = coalesce((SELECT BTM_BookingTypeID FROM tblBookingType WHERE BTM_BookingTypeID = b.BTM_BookingTypeID),
    CASE b.TKTM_TicketStatus WHEN 'PHONE' THEN 2 ELSE 1 END)
WHERE b.CM_CompanyID = @CM_CompanyID AND b.RM_RouteID = @RM_RouteID AND b.RT_RouteTimeID = @RT_RouteTimeID
  AND b.JM_JourneyStartDate = sqldate(@JM_JourneyStartDate) AND b.TKTM_TicketStatus <> 'CANCEL'
ORDER BY CAST(b.CD_SeatCode AS INT), b.CD_SeatCode;
-- 1: whether the phone number being booked is blacklisted
SELECT coalesce(l.PassengerName, '') AS PassengerName, CASE WHEN l.JM_Phone1 IS NULL THEN 0 ELSE 1 END AS IsBlackList
FROM (SELECT @JM_Phone1 AS Phone) p LEFT JOIN tblBlackList l ON l.JM_Phone1 = p.Phone
WHERE coalesce(@JM_Phone1, '') <> '';

-- PROCEDURE ssp_SER_FetchRouteTimeWiseSeatFare(@RM_RouteID, @JM_JourneyStartDate, @JM_JourneyFrom, @JM_JourneyTo, @CM_CompanyID, @RT_RouteTimeID, @IsHighlightSeat, @PSI_IsSameDay)
-- 0: fares by seat kind for the trip's city pair, with the bus arrangement; a kind is on sale when it has a
-- fare. A fare saved for the pair (frmSetRouteFare, tblRouteTimeMatrix) is charged; a kind left empty
-- there keeps the route time's fare.
SELECT ACSeatRate, ACSleeperRate, ACSlumberRate, NonACSeatRate, NonAcSleeperRate, NonACSlumberRate,
       0 AS RTBD_IsBHTHFareActive, ACSeatRate > 0 AS RTBD_IsSeatFareActive, ACSleeperRate > 0 AS RTBD_IsSleeperFareActive,
       ACSlumberRate > 0 AS RTBD_IsSlumberFareActive, NonACSeatRate > 0 AS RTBD_IsNonAcSeatFareActive,
       NonAcSleeperRate > 0 AS RTBD_IsNonAcSleeperFareActive,
       a.BAM_ArrangementID, 0 AS BAM_IsFreeSitting, 1 AS BAM_Multiples, a.BAM_ArrangementName AS BAM_Name,
       @CM_CompanyID AS CM_CompanyID, 0 AS BA_Length, 0 AS BA_Width, 0 AS BA_HorizontalSeatOption,
       0 AS BA_VerticalSeatOption, a.BAM_TotalSeats AS BA_SeatingCapacityOption,
       (SELECT max(ROW_NO) FROM tblBusArrangementSeat s WHERE s.BAM_ArrangementID = a.BAM_ArrangementID) AS BA_NoOfRows,
       (SELECT max(COL_NO) FROM tblBusArrangementSeat s WHERE s.BAM_ArrangementID = a.BAM_ArrangementID) AS BA_NoOfColumns
FROM (SELECT rt.BAM_ArrangementID,
        coalesce(nullif(CAST(m.RTM_AcSeat AS REAL), 0), f.ACSeatRate, 0) AS ACSeatRate,
        coalesce(nullif(CAST(m.RTM_AcSLP AS REAL), 0), f.ACSleeperRate, 0) AS ACSleeperRate,
        coalesce(nullif(CAST(m.RTM_AcSlmb AS REAL), 0), f.ACSlumberRate, 0) AS ACSlumberRate,
        coalesce(nullif(CAST(m.RTM_NonAcSeat AS REAL), 0), f.NonACSeatRate, 0) AS NonACSeatRate,
        coalesce(nullif(CAST(m.RTM_NonAcSLP AS REAL), 0), f.NonAcSleeperRate, 0) AS NonAcSleeperRate,
        coalesce(nullif(CAST(m.RTM_NonAcSlmb AS REAL), 0), f.NonACSlumberRate, 0) AS NonACSlumberRate
      FROM tblRouteTime rt
      LEFT JOIN tblRouteTimeFare f ON f.RT_RouteTimeId = rt.RT_RouteTimeId
      LEFT JOIN tblRouteTimeMatrix m ON m.CM_CompanyID = @CM_CompanyID AND m.RT_RouteTimeID = rt.RT_RouteTimeId
          AND m.RTM_FromCityID = @JM_JourneyFrom AND m.RTM_ToCityID = @JM_JourneyTo
      WHERE rt.RT_RouteTimeId = @RT_RouteTimeID) r
LEFT JOIN tblBusArrangement a ON a.BAM_ArrangementID = r.BAM_ArrangementID;
-- 1: seat-wise fares; a seat's active rate saved for the journey date and the trip's city pair (53_seatwise_rate.sql)
-- takes the place of the route time's
SELECT PSS_SeatCode, PSS_Fare, PSS_IsChange FROM tblSeatWiseFare WHERE RT_RouteTimeId = @RT_RouteTimeID
  AND PSS_SeatCode NOT IN (SELECT SF_SeatNo FROM tblSeatWiseRate WHERE RT_RouteTimeID = @RT_RouteTimeID AND SF_IsActive <> 0
      AND SF_Date = sqldate(@JM_JourneyStartDate) AND RTM_FromCityID = @JM_JourneyFrom AND RTM_ToCityID = @JM_JourneyTo)
UNION ALL
SELECT SF_SeatNo, SF_SeatRate, 1 FROM tblSeatWiseRate WHERE RT_RouteTimeID = @RT_RouteTimeID AND SF_IsActive <> 0
  AND SF_Date = sqldate(@JM_JourneyStartDate) AND RTM_FromCityID = @JM_JourneyFrom AND RTM_ToCityID = @JM_JourneyTo;
-- 2: the company's chart settings
SELECT CSS_ID, CSS_IsCompressed, CML_Id, CML_CompanyLogoName FROM tblCompanySetting WHERE CM_CompanyID = @CM_CompanyID;

-- TABLE FUNCTION GBPGetNotYetGeneratedStopAllViewDay(@CM_CompanyID)
SELECT BD_BusDayID FROM tblBusDay
WHERE CM_CompanyID = @CM_CompanyID AND BD_StopAllViewGenerated = 0 AND BD_Date >= date('now', 'localtime');
