-- Stand-in for SQL Server: the procedures of the fare, seat-block and bus-schedule windows.
-- Procedures are SQLite statements over their parameters (Database.cs says how).

-- A seat blocked on a journey is a row of tblBooking with status BLOCK; releasing it deletes the row.
-- Its booking type gives it the chart's block colour (the 'Seat Height' setting, which the booking window
-- loads as AppShared.BlockSeatColor), by which the seat-block window lets a blocked seat be picked again to
-- release it; no booking list offers the type.
INSERT INTO tblSeatColor VALUES ('BLOCK', 4);
INSERT INTO tblBookingType SELECT 6, 'Block', value, 'Branch', '', 2, 0 FROM tblChartSetting WHERE name = 'Seat Height';

-- Auto bus schedule: the bus a route time runs with, from which day and how many days ahead.
CREATE TABLE tblAutoBusSchedule (
    ABS_Id INTEGER PRIMARY KEY, CM_CompanyID INT, RM_RouteID INT, RT_RouteTimeID INT, BM_BusID INT,
    ABS_EffectiveDate DATE, ABS_Day INT, ABS_AdvanceDay INT, ABS_IsActive BIT, UM_UserID INT);

-- Bus schedule of a journey: the coach, its drivers, conductor and pickup man for a date.
CREATE TABLE tblBusSchedule (
    BS_ID INTEGER PRIMARY KEY, CM_CompanyID INT, BM_BranchID VARCHAR(20), RM_RouteID INT, RT_RouteTimeID INT,
    CM_FromCityID INT, CM_ToCityID INT, CM_SubCityID INT, BS_ScheduleDate DATE, BUSM_CarrierCode VARCHAR(20),
    BUSS_Driver1 VARCHAR(100), BUSS_Driver2 VARCHAR(100), BUSS_DM_PhoneNo VARCHAR(20), BUSS_Conductor VARCHAR(100),
    BUSS_PickupManID INT, BUSS_PM_PhoneNo VARCHAR(20), BUSS_BranchUserID INT);
CREATE TABLE tblPickupMan (PM_PickManID INT PRIMARY KEY, CM_CompanyID INT, PM_PickManName VARCHAR(100), PMM_MobilePhone VARCHAR(20));
INSERT INTO tblPickupMan VALUES (1, 1, 'GANESH', '9800000001'), (2, 1, 'MAHESH', '9800000002');

-- Hot routes of a company: a pickup and drop pair offered first, and whether it is a special route.
CREATE TABLE tblHotRoute (HotRouteID INTEGER PRIMARY KEY, CM_CompanyID INT, PickUp_ID INT, Drop_ID INT, SplRoute INT, BM_UserID INT);

-- Route fares by city pair (frmSetRouteFare): what is saved for each from and to city of a route time.
CREATE TABLE tblRouteTimeMatrix (
    RTM_RouteTimeMatrixID INTEGER PRIMARY KEY, CM_CompanyID INT, RM_RouteID INT, RT_RouteTimeID INT,
    RTM_FromCityID INT, RTM_ToCityID INT, CUM_UserID INT, RTM_Kilometer FLOAT, RTM_Hour INT, RTM_Min INT,
    RTM_AcSeat VARCHAR(20), RTM_AcSLP VARCHAR(20), RTM_AcSlmb VARCHAR(20), RTM_NonAcSeat VARCHAR(20),
    RTM_NonAcSLP VARCHAR(20), RTM_NonAcSlmb VARCHAR(20), RTM_IsActive INT, RTM_IsAPIB2C INT, RTM_ClientIP VARCHAR(100));
-- Table type RouteTimeMatrix (the rows a table-valued parameter of that type brings), columns in order.
CREATE TABLE RouteTimeMatrix (
    CM_CompanyID INT, RM_RouteID INT, RT_RouteTimeID INT, RTM_RouteTimeMatrixID INT, RTM_FromCityID INT,
    RTM_ToCityID INT, CUM_UserID INT, IsForFare INT, RTM_Kilometer FLOAT, RTM_Hour INT, RTM_Min INT,
    RTM_AcSeat VARCHAR(20), RTM_AcSLP VARCHAR(20), RTM_AcSlmb VARCHAR(20), RTM_NonAcSeat VARCHAR(20),
    RTM_NonAcSLP VARCHAR(20), RTM_NonAcSlmb VARCHAR(20), RTM_IsActive INT, RTM_IsAPIB2C INT, RTM_ClientIP VARCHAR(100));
-- Table type of the seat fare rows of the seat-wise fare window (FrmSeatWiseFare.InsertSeatFare.cs), columns in order,
-- and the seats they name, one row a seat.
CREATE TABLE TVP_SP_Insert_Vehicle_Layout_Arrange_Seat_Proportion_Type_Byissue (
    CM_CompanyID INT, BM_BranchID INT, UM_UserID INT, CM_CompanyID_BookBy INT, RM_RouteID INT, RT_RouteTimeID INT,
    MainArragementID INT, BT_Date VARCHAR(4000), SeatFrom INT, SeatTo INT, FareAmt INT, FareSeatNo VARCHAR(500),
    ConcessionID INT, FlagTicketOrVoucher INT, voucherNoofPerson INT, LiveIP VARCHAR(100));
CREATE TABLE tblSeatFareWork (RT_RouteTimeID INT, PSS_SeatCode VARCHAR(10), PSS_Fare DECIMAL(18,2));
-- The eight fare captions a company sets for a route time (frmSetRouteFare's Fare Caption tab), in order.
CREATE TABLE tblRouteTimeFareCaption (CM_CompanyID INT, RT_RouteTimeID INT, RTL_Order INT, RTL_Caption VARCHAR(50), UM_UserID INT);
-- The night bus to Panaji also sets down at Pune and Mapusa, so its route time has three city pairs.
INSERT INTO tblCities VALUES (4, 'Mapusa', 2);
INSERT INTO tblRouteTimePickupDrop VALUES (501, 3, 2, 'Pune Station', 240, 0), (502, 3, 4, 'Mapusa', 600, 0);

-- PROCEDURE SP_SYS_BookingPH(@pCompanyID, @pJourneyStartDate, @pRouteID, @pRouteTimeID, @pOffice, @pDestination, @pJourneyStartTime, @pJourneyCityTime, @pBranchID, @pUserId, @pPH_BookingType, @pFromDate, @pToDate, @pPH_DayName, @pBAD_SeatNo, @pTransStatus, @pRemarks, @pSessionCompanyId, @pOutErrMessage OUTPUT, @pOutTransFlag OUTPUT)
-- @pBAD_SeatNo lists the seats parted by "'" as the seat-block chart shows them (a blocked seat with its
-- "-" mark); @pTransStatus 1 blocks them, 0 releases them, on the dates of @pPH_BookingType: 0 each date
-- from @pFromDate to @pToDate, 2 those of them whose week day (0 Sunday .. 6 Saturday) @pPH_DayName
-- lists (parted by "'"), else the journey date.
SET @pBAD_SeatNo = replace(coalesce(@pBAD_SeatNo, ''), '-', '');
SET @pOutTransFlag = CASE WHEN @pBAD_SeatNo = '' OR (@pPH_BookingType = '2' AND coalesce(@pPH_DayName, '') = '') THEN 0 ELSE 1 END;
SET @pOutErrMessage = CASE WHEN @pBAD_SeatNo = '' THEN 'Select the seats to block or release.'
    WHEN @pOutTransFlag = 0 THEN 'Select the week days to block or release.'
    WHEN @pTransStatus = '1' THEN 'Seats ' || replace(@pBAD_SeatNo, '''', ', ') || ' blocked.'
    ELSE 'Seats ' || replace(@pBAD_SeatNo, '''', ', ') || ' released.' END;
CREATE TEMP TABLE IF NOT EXISTS tmpBlockDate (BD_Date DATE);
DELETE FROM tmpBlockDate;
INSERT INTO tmpBlockDate
WITH RECURSIVE d(day) AS (
    SELECT CASE WHEN @pPH_BookingType IN ('0', '2') THEN sqldate(@pFromDate) ELSE sqldate(@pJourneyStartDate) END
    UNION ALL
    SELECT date(day, '+1 day') FROM d WHERE @pPH_BookingType IN ('0', '2') AND day < sqldate(@pToDate))
SELECT day FROM d
WHERE @pOutTransFlag = 1 AND (@pPH_BookingType <> '2' OR instr('''' || @pPH_DayName || '''', '''' || strftime('%w', day) || '''') > 0);
DELETE FROM tblBooking
WHERE TKTM_TicketStatus = 'BLOCK' AND CM_CompanyID = @pCompanyID AND RM_RouteID = @pRouteID AND RT_RouteTimeID = @pRouteTimeID
  AND JM_JourneyStartDate IN (SELECT BD_Date FROM tmpBlockDate) AND instr('''' || @pBAD_SeatNo || '''', '''' || CD_SeatCode || '''') > 0;
INSERT INTO tblBooking (CM_CompanyID, BM_BranchID, UM_UserID, RM_RouteID, RT_RouteTimeID, JM_JourneyStartDate,
    JM_JourneyFrom, JM_JourneyTo, CD_SeatCode, JM_PassengerName, BTM_BookingTypeID, TKTM_TicketStatus, JM_Fare, JM_BookingDate)
WITH RECURSIVE seat(item, rest) AS (
    SELECT '', @pBAD_SeatNo || ''''
    UNION ALL
    SELECT substr(rest, 1, instr(rest, '''') - 1), substr(rest, instr(rest, '''') + 1) FROM seat WHERE rest <> '')
SELECT @pCompanyID, @pBranchID, @pUserId, @pRouteID, @pRouteTimeID, BD_Date, @pOffice, @pDestination,
    item, coalesce(@pRemarks, ''), 6, 'BLOCK', 0, datetime('now', 'localtime')
FROM seat, tmpBlockDate
WHERE item <> '' AND @pTransStatus = '1'
  AND NOT EXISTS (SELECT 1 FROM tblBooking b WHERE b.CM_CompanyID = @pCompanyID AND b.RM_RouteID = @pRouteID
      AND b.RT_RouteTimeID = @pRouteTimeID AND b.JM_JourneyStartDate = BD_Date AND b.CD_SeatCode = item);

-- PROCEDURE usp_FetchAutoBusSchedule(@CM_CompanyID, @RM_RouteID, @RT_RouteTimeID, @BM_BusID, @JM_JourneyStartDate)
-- 0: the bus's assignment (a new one, id 0, for the route time when it has none)
SELECT ABS_Id, ABS_Day, ABS_AdvanceDay, ABS_IsActive, RM_RouteID AS RouteId, RT_RouteTimeID AS RouteTimeId
FROM tblAutoBusSchedule WHERE CM_CompanyID = @CM_CompanyID AND BM_BusID = @BM_BusID
UNION ALL
SELECT 0, -1, -1, 1, @RM_RouteID, @RT_RouteTimeID
WHERE NOT EXISTS (SELECT 1 FROM tblAutoBusSchedule WHERE CM_CompanyID = @CM_CompanyID AND BM_BusID = @BM_BusID);
-- 1: the days the schedule can run from
WITH RECURSIVE d(n) AS (SELECT 1 UNION ALL SELECT n + 1 FROM d WHERE n < 7)
SELECT n AS Day, 'Day ' || n AS DayName FROM d;
-- 2: how many days ahead it is made
WITH RECURSIVE d(n) AS (SELECT 1 UNION ALL SELECT n + 1 FROM d WHERE n < 7)
SELECT n AS AdvanceDay, n || ' day(s) ahead' AS AdvanceDayName FROM d;

-- PROCEDURE usp_InsertAutoScheduleBus(@ABS_ID, @CM_CompanyID, @RM_RouteID, @RT_RouteTimeID, @BM_BusID, @EffectiveDate, @BS_ScheduleDate, @SearchDate, @ABS_Day, @ABS_AdvanceDay, @ABS_IsActive, @UM_User_ID, @UM_Branch_ID, @CRM_Loggedin_IP)
DELETE FROM tblAutoBusSchedule WHERE ABS_Id = @ABS_ID OR (CM_CompanyID = @CM_CompanyID AND BM_BusID = @BM_BusID);
INSERT INTO tblAutoBusSchedule (CM_CompanyID, RM_RouteID, RT_RouteTimeID, BM_BusID, ABS_EffectiveDate, ABS_Day, ABS_AdvanceDay, ABS_IsActive, UM_UserID)
VALUES (@CM_CompanyID, @RM_RouteID, @RT_RouteTimeID, @BM_BusID, sqldate(@EffectiveDate), @ABS_Day, @ABS_AdvanceDay, @ABS_IsActive, @UM_User_ID);

-- PROCEDURE usp_GetDriverConductorPickupman(@CM_CompanyID, @UM_Branch_ID)
-- 0: drivers and conductors named on the company's schedules, 1: conductors, 2: pickup men
SELECT DISTINCT BUSS_Driver1 AS DriverName, BUSS_DM_PhoneNo AS DM_PhoneNo, 0 AS DriverID, BUSS_Conductor AS ConductorName
FROM tblBusSchedule WHERE CM_CompanyID = @CM_CompanyID AND coalesce(BUSS_Driver1, '') <> '';
SELECT DISTINCT BUSS_Conductor AS Conductor, '' AS ConductorMobile
FROM tblBusSchedule WHERE CM_CompanyID = @CM_CompanyID AND coalesce(BUSS_Conductor, '') <> '';
SELECT PM_PickManID, PM_PickManName, PMM_MobilePhone AS PM_PhoneNo, PMM_MobilePhone AS PM_MobileNo FROM tblPickupMan WHERE CM_CompanyID = @CM_CompanyID;

-- PROCEDURE SP_GetBusSchedule(@CM_CompanyID, @JM_JourneyFrom, @JM_JourneyTo, @RM_RouteID, @RT_RouteTimeID, @BS_ScheduleDate, @VerifyCall, @PSI_IsSameDay)
-- One row a pickup city of the route time, with what is scheduled for the date.
SELECT sqldate(@BS_ScheduleDate) AS BS_ScheduleDate,
    (SELECT count(*) FROM tblRouteTimePickupDrop WHERE RT_RouteTimeId = @RT_RouteTimeID AND RTPD_IsPickup = 1) AS Count,
    p.CM_CityId AS SCM_SubCityID, c.CityName AS SCM_SubCityName,
    coalesce(m.PM_PickManName, '') AS PM_PickManName, coalesce(s.BUSS_PM_PhoneNo, '') AS PMM_MobilePhone, coalesce(s.BUSS_PickupManID, 0) AS PM_PickManID,
    coalesce((SELECT BusNumber FROM tblBusNumber b WHERE b.rowid = s.BUSM_CarrierCode), s.BUSM_CarrierCode, '') AS PersonalName,
    coalesce(s.BUSM_CarrierCode, '') AS PersonalID,
    coalesce(s.BUSS_Driver1, '') AS DriverName1, coalesce(s.BUSS_Driver2, '') AS DriverName2,
    coalesce(s.BUSS_DM_PhoneNo, '') AS PickManMobilePhone, coalesce(s.BUSS_DM_PhoneNo, '') AS DM_PhoneNo,
    coalesce(s.BUSS_Conductor, '') AS Conductor, '' AS ConductorMobile
FROM tblRouteTimePickupDrop p JOIN tblCities c ON c.CM_CityId = p.CM_CityId
LEFT JOIN tblBusSchedule s ON s.CM_CompanyID = @CM_CompanyID AND s.RT_RouteTimeID = @RT_RouteTimeID
    AND s.BS_ScheduleDate = sqldate(@BS_ScheduleDate) AND s.CM_SubCityID = p.CM_CityId
LEFT JOIN tblPickupMan m ON m.PM_PickManID = s.BUSS_PickupManID
WHERE p.RT_RouteTimeId = @RT_RouteTimeID AND p.RTPD_IsPickup = 1
ORDER BY p.RTPD_Minutes;

-- PROCEDURE ins_GL_BusDetails(@CUM_BranchID, @CUM_CompanyID, @CM_FromCityID, @CM_ToCityID, @RT_RouteTimeID, @RM_RouteID, @BUSM_CarrierCode, @BUSS_Driver1, @BUSS_Driver2, @BUSS_DM_PhoneNo, @BUSS_PickupManID, @BUSS_PM_PhoneNo, @BUSS_BranchUserID, @BUSS_ScheduleDate, @BUSS_Conductor, @CM_SubCityID, @BUSS_VerifyCall, @PSI_IsSameDay)
-- Saves the schedule of a date (one row a sub-city), then gives 0: the row saved, 1: the schedule of that date, 2: Message and Status.
DELETE FROM tblBusSchedule WHERE CM_CompanyID = @CUM_CompanyID AND RM_RouteID = @RM_RouteID AND RT_RouteTimeID = @RT_RouteTimeID
  AND BS_ScheduleDate = sqldate(@BUSS_ScheduleDate) AND coalesce(CM_SubCityID, 0) = coalesce(@CM_SubCityID, 0);
INSERT INTO tblBusSchedule (CM_CompanyID, BM_BranchID, RM_RouteID, RT_RouteTimeID, CM_FromCityID, CM_ToCityID, CM_SubCityID, BS_ScheduleDate,
    BUSM_CarrierCode, BUSS_Driver1, BUSS_Driver2, BUSS_DM_PhoneNo, BUSS_Conductor, BUSS_PickupManID, BUSS_PM_PhoneNo, BUSS_BranchUserID)
VALUES (@CUM_CompanyID, @CUM_BranchID, @RM_RouteID, @RT_RouteTimeID, @CM_FromCityID, @CM_ToCityID, @CM_SubCityID, sqldate(@BUSS_ScheduleDate),
    @BUSM_CarrierCode, @BUSS_Driver1, @BUSS_Driver2, @BUSS_DM_PhoneNo, @BUSS_Conductor, @BUSS_PickupManID, @BUSS_PM_PhoneNo, @BUSS_BranchUserID);
SELECT last_insert_rowid() AS BS_ID;
SELECT BS_ScheduleDate, BUSM_CarrierCode, BUSS_Driver1, BUSS_Conductor FROM tblBusSchedule
WHERE CM_CompanyID = @CUM_CompanyID AND RM_RouteID = @RM_RouteID AND RT_RouteTimeID = @RT_RouteTimeID AND BS_ScheduleDate = sqldate(@BUSS_ScheduleDate);
SELECT 'Schedule saved.' AS Message, 1 AS Status;

-- PROCEDURE InsertUpdate_HotRoute(@CM_CompanyID, @BM_BranchID, @BM_UserID, @FromID, @ToID, @IsActive, @paraMessage OUTPUT)
-- Adds the pair (or sets its special-route flag again), then gives the company's hot routes.
SET @paraMessage = CASE WHEN coalesce(@FromID, 0) = 0 OR coalesce(@ToID, 0) = 0 THEN 'Select the pickup and the drop.'
    WHEN @FromID = @ToID THEN 'Pickup and drop must differ.' ELSE '' END;
DELETE FROM tblHotRoute WHERE @paraMessage = '' AND CM_CompanyID = @CM_CompanyID AND PickUp_ID = @FromID AND Drop_ID = @ToID;
INSERT INTO tblHotRoute (CM_CompanyID, PickUp_ID, Drop_ID, SplRoute, BM_UserID)
SELECT @CM_CompanyID, @FromID, @ToID, @IsActive, @BM_UserID WHERE @paraMessage = '';
-- (also under the names the booking window's hot-route list reads: ITSBooking.HotRoute.cs GetHotRoute, cmbHotRoute_SelectedIndexChanged)
SELECT h.HotRouteID, coalesce(f.CityName, '') || ' - ' || coalesce(t.CityName, '') AS RouteName, h.PickUp_ID, h.Drop_ID, h.SplRoute,
    h.HotRouteID AS HOT_ROUTE_CODE, coalesce(f.CityName, '') || ' - ' || coalesce(t.CityName, '') AS HOT_ROUTE_NAME,
    h.PickUp_ID AS FE_CITY_CODE, h.Drop_ID AS TO_CITY_CODE
FROM tblHotRoute h LEFT JOIN tblCities f ON f.CM_CityId = h.PickUp_ID LEFT JOIN tblCities t ON t.CM_CityId = h.Drop_ID
WHERE h.CM_CompanyID = @CM_CompanyID ORDER BY h.HotRouteID;

-- PROCEDURE GetRouteTimeMatrix(@JM_JourneyStartDate, @CM_CompanyID, @RM_RouteID, @RT_RouteTimeID, @RTM_FromCityID, @RTM_ToCityID)
-- The city pairs of a route time: each pickup point with each later drop point.
-- With each pair its saved fares (frmSetRouteFare lists the cities and edits them in its fare grid), and its
-- stations and points as frmSetSeatWiseFare lists them (from: name RS_StationID, id RS_State; to: name RS_StationOrder, id RS_StateOrder).
SELECT fc.CityName AS Origin, tc.CityName AS Destination, f.RTPD_PointName AS Board, t.RTPD_PointName AS "Drop",
    fc.CityName AS Stage, tc.CityName AS Stage2, rt.RT_Time AS Field7, f.CM_CityId AS Via, t.CM_CityId AS Via2,
    rt.RM_RouteId AS RM_RouteID, rt.RT_RouteTimeId AS RT_RouteTimeID, coalesce(m.RTM_RouteTimeMatrixID, 0) AS RTM_RouteTimeMatrixID,
    f.CM_CityId AS RTM_FromCityID, t.CM_CityId AS RTM_ToCityID, f.CM_CityId AS CM_CityID, fc.CityName AS BTM_FromCityName,
    t.CM_CityId AS RM_ToCityID, t.CM_CityId AS RM_StartingCityID, tc.CityName AS BTM_ToCityName,
    coalesce(m.RTM_AcSeat, '') AS "RTM_AcSeat::varchar", coalesce(m.RTM_AcSLP, '') AS "RTM_AcSLP::varchar",
    coalesce(m.RTM_AcSlmb, '') AS "RTM_AcSlmb::varchar", coalesce(m.RTM_NonAcSeat, '') AS "RTM_NonAcSeat::varchar",
    coalesce(m.RTM_NonAcSLP, '') AS "RTM_NonAcSLP::varchar", coalesce(m.RTM_NonAcSlmb, '') AS "RTM_NonAcSlmb::varchar",
    coalesce(m.RTM_Kilometer, 0) AS RTM_Kilometer, coalesce(m.RTM_Hour, 0) AS RTM_Hour, coalesce(m.RTM_Min, 0) AS RTM_Min,
    coalesce(m.RTM_IsActive, 1) AS RTM_IsActive, coalesce(m.RTM_IsAPIB2C, 0) AS RTM_IsAPIB2C,
    1 AS TypeOfJourney, f.RTPD_Minutes AS OnboardPointOrder, t.RTPD_Minutes AS OffboardPointOrder,
    0 AS Seat, 0 AS HSeat, 0 AS TSeat, 0 AS CSeat, 0 AS SSeat, 0 AS DSeat,
    -- the outline of the route time's seat arrangement, which the seat-block window reads with each pair
    (SELECT min(ROW_NO) FROM tblBusArrangementSeat s WHERE s.BAM_ArrangementID = rt.BAM_ArrangementID) AS FIRST_ROW,
    (SELECT max(ROW_NO) FROM tblBusArrangementSeat s WHERE s.BAM_ArrangementID = rt.BAM_ArrangementID) AS BA_NoOfRows,
    (SELECT min(COL_NO) FROM tblBusArrangementSeat s WHERE s.BAM_ArrangementID = rt.BAM_ArrangementID) AS FIRST_COL,
    (SELECT max(COL_NO) FROM tblBusArrangementSeat s WHERE s.BAM_ArrangementID = rt.BAM_ArrangementID) AS BA_NoOfColumns,
    rt.BAM_ArrangementID AS iMainArrangeID, '' AS Gender,
    f.RTPD_Minutes AS RT_RouteStationOrder, t.RTPD_Minutes AS RT_StationOrder, fc.CityName AS RS_StationID, f.CM_CityId AS RS_State,
    tc.CityName AS RS_StationOrder, t.CM_CityId AS RS_StateOrder, tc.CityName AS GST_Station_Name, 1 AS RT_HalfTicketAllowed,
    1 AS RT_FullTicketAllowed, f.CM_CityId AS BOARDINGPOINTID, f.RTPD_PointName AS QBOARDING_PNAME, t.CM_CityId AS DROPPINGPOINTID,
    t.RTPD_PointName AS QDROPING_PNAME
FROM tblRouteTimePickupDrop f
JOIN tblRouteTimePickupDrop t ON t.RT_RouteTimeId = f.RT_RouteTimeId AND t.RTPD_IsPickup = 0 AND t.RTPD_Minutes > f.RTPD_Minutes
JOIN tblCities fc ON fc.CM_CityId = f.CM_CityId
JOIN tblCities tc ON tc.CM_CityId = t.CM_CityId
JOIN tblRouteTime rt ON rt.RT_RouteTimeId = f.RT_RouteTimeId
LEFT JOIN tblRouteTimeMatrix m ON m.CM_CompanyID = @CM_CompanyID AND m.RT_RouteTimeID = f.RT_RouteTimeId
    AND m.RTM_FromCityID = f.CM_CityId AND m.RTM_ToCityID = t.CM_CityId
WHERE f.RT_RouteTimeId = @RT_RouteTimeID AND f.RTPD_IsPickup = 1
ORDER BY f.RTPD_Minutes, t.RTPD_Minutes;

-- PROCEDURE SetRouteTimeMatrixSettingBulk(@dtBulkUpload, @dtOnlineBulkUpload, @BulAvailabilityUpdateType, @CM_CompanyID_BookBy)
-- The route fares of the fare grid (table type RouteTimeMatrix) replace those saved for the same city pairs.
DELETE FROM tblRouteTimeMatrix WHERE EXISTS (SELECT 1 FROM RouteTimeMatrix u WHERE u.CM_CompanyID = tblRouteTimeMatrix.CM_CompanyID
    AND u.RT_RouteTimeID = tblRouteTimeMatrix.RT_RouteTimeID AND u.RTM_FromCityID = tblRouteTimeMatrix.RTM_FromCityID
    AND u.RTM_ToCityID = tblRouteTimeMatrix.RTM_ToCityID);
INSERT INTO tblRouteTimeMatrix (CM_CompanyID, RM_RouteID, RT_RouteTimeID, RTM_FromCityID, RTM_ToCityID, CUM_UserID, RTM_Kilometer,
    RTM_Hour, RTM_Min, RTM_AcSeat, RTM_AcSLP, RTM_AcSlmb, RTM_NonAcSeat, RTM_NonAcSLP, RTM_NonAcSlmb, RTM_IsActive, RTM_IsAPIB2C, RTM_ClientIP)
SELECT CM_CompanyID, RM_RouteID, RT_RouteTimeID, RTM_FromCityID, RTM_ToCityID, CUM_UserID, RTM_Kilometer, RTM_Hour, RTM_Min,
    RTM_AcSeat, RTM_AcSLP, RTM_AcSlmb, RTM_NonAcSeat, RTM_NonAcSLP, RTM_NonAcSlmb, RTM_IsActive, RTM_IsAPIB2C, RTM_ClientIP
FROM RouteTimeMatrix;

-- PROCEDURE PROC_FetchMiddleCityFare(@CompanyID, @RouteID, @RouteTimeID, @JourneyDate, @FromCityID, @IsForFare, @PickupIsSameDay)
-- The city pairs of the route time with the AC seat fare saved for each.
SELECT f.CM_CityId AS BSM_FromCityID, fc.CityName AS BTM_FromCityName, t.CM_CityId AS BSM_ToCityID, tc.CityName AS BTM_ToCityName,
    (t.RTPD_Minutes - f.RTPD_Minutes) AS BSM_Dist, 0 AS BSM_HalfTicketFare, 0 AS BSM_ChildFare1, 0 AS BSM_ChildFare2,
    coalesce(m.RTM_AcSeat, '') AS "BSM_Fare::varchar", coalesce(m.RTM_NonAcSeat, '') AS "BSD_TicketFare1::varchar",
    f.RT_RouteTimeId AS RT_RouteTimeID, t.CM_CityId AS RM_ToCityID
FROM tblRouteTimePickupDrop f
JOIN tblRouteTimePickupDrop t ON t.RT_RouteTimeId = f.RT_RouteTimeId AND t.RTPD_IsPickup = 0 AND t.RTPD_Minutes > f.RTPD_Minutes
JOIN tblCities fc ON fc.CM_CityId = f.CM_CityId
JOIN tblCities tc ON tc.CM_CityId = t.CM_CityId
LEFT JOIN tblRouteTimeMatrix m ON m.CM_CompanyID = @CompanyID AND m.RT_RouteTimeID = f.RT_RouteTimeId
    AND m.RTM_FromCityID = f.CM_CityId AND m.RTM_ToCityID = t.CM_CityId
WHERE f.RT_RouteTimeId = @RouteTimeID AND f.RTPD_IsPickup = 1
ORDER BY f.RTPD_Minutes, t.RTPD_Minutes;

-- PROCEDURE sp_GetSeatWiseFare(@CM_CompanyId, @SF_Date, @RM_RouteID, @RT_RouteTimeID, @AM_ArragnementID, @PSI_IsSameDay)
-- The fares set seat by seat on a route time.
SELECT PSS_SeatCode, PSS_Fare, PSS_IsChange, PSS_SeatCode AS FareSeatNo FROM tblSeatWiseFare WHERE RT_RouteTimeId = @RT_RouteTimeID ORDER BY CAST(PSS_SeatCode AS INT);

-- PROCEDURE SP_Insert_Vehicle_Layout_Arrange_Seat_Proportion_Type_Byissue(@dtBulkUpload, @BulAvailabilityUpdateType, @ReturnValue OUTPUT)
-- Each seat fare row names its seats (the seat numbers listed, else the range from-to) and their fare; the
-- fares replace those of the same seats on the route time. @ReturnValue is empty when saved, else why not.
SET @ReturnValue = CASE
    WHEN EXISTS (SELECT 1 FROM TVP_SP_Insert_Vehicle_Layout_Arrange_Seat_Proportion_Type_Byissue WHERE coalesce(FareAmt, 0) <= 0)
        THEN 'Enter a fare for every seat row.'
    WHEN EXISTS (SELECT 1 FROM TVP_SP_Insert_Vehicle_Layout_Arrange_Seat_Proportion_Type_Byissue
        WHERE coalesce(FareSeatNo, '') = '' AND (coalesce(SeatFrom, 0) <= 0 OR coalesce(SeatTo, 0) < SeatFrom))
        THEN 'Enter the seats (from and to, or the seat numbers) of every seat row.'
    ELSE '' END;
DELETE FROM tblSeatFareWork;
INSERT INTO tblSeatFareWork (RT_RouteTimeID, PSS_SeatCode, PSS_Fare)
WITH RECURSIVE
    listed(rt, fare, item, rest) AS (
        SELECT RT_RouteTimeID, FareAmt, '', FareSeatNo || ',' FROM TVP_SP_Insert_Vehicle_Layout_Arrange_Seat_Proportion_Type_Byissue
        WHERE coalesce(FareSeatNo, '') <> ''
        UNION ALL
        SELECT rt, fare, trim(substr(rest, 1, instr(rest, ',') - 1)), substr(rest, instr(rest, ',') + 1) FROM listed WHERE rest <> ''),
    ranged(rt, fare, n, last) AS (
        SELECT RT_RouteTimeID, FareAmt, SeatFrom, SeatTo FROM TVP_SP_Insert_Vehicle_Layout_Arrange_Seat_Proportion_Type_Byissue
        WHERE coalesce(FareSeatNo, '') = '' AND SeatFrom > 0 AND SeatTo >= SeatFrom
        UNION ALL
        SELECT rt, fare, n + 1, last FROM ranged WHERE n < last)
SELECT rt, item, fare FROM listed WHERE item <> '' AND @ReturnValue = ''
UNION SELECT rt, CAST(n AS TEXT), fare FROM ranged WHERE @ReturnValue = '';
DELETE FROM tblSeatWiseFare WHERE EXISTS (SELECT 1 FROM tblSeatFareWork w
    WHERE w.RT_RouteTimeID = tblSeatWiseFare.RT_RouteTimeId AND w.PSS_SeatCode = tblSeatWiseFare.PSS_SeatCode);
INSERT INTO tblSeatWiseFare (RT_RouteTimeId, PSS_SeatCode, PSS_Fare, PSS_IsChange)
SELECT RT_RouteTimeID, PSS_SeatCode, PSS_Fare, 1 FROM tblSeatFareWork;

-- PROCEDURE SP_select_RouteMiddlecityNew(@Company_Id, @RM_RouteID, @RT_RouteTimeID, @JM_JourneyStartTime)
-- The cities of a route time in the order the bus reaches them (id, then name).
SELECT p.CM_CityId AS CM_CityID, c.CityName AS CM_CityName, min(p.RTPD_Minutes) AS RTPD_Minutes
FROM tblRouteTimePickupDrop p JOIN tblCities c ON c.CM_CityId = p.CM_CityId
WHERE p.RT_RouteTimeId = @RT_RouteTimeID
GROUP BY p.CM_CityId, c.CityName
ORDER BY min(p.RTPD_Minutes);

-- PROCEDURE FareCaption_Insert(@CM_CompanyID, @RT_RouteTimeID, @FC_ACFare, @FC_NonACFare, @FC_ACSeat, @FC_ACSLP, @FC_ACSlmb, @FC_NonACSeat, @FC_NonACSLP, @FC_NonACSlmb, @UM_UserID, @IsCaptionChange)
-- The eight captions replace the route time's; with IsCaptionChange 0 (all empty) the route time has none again.
DELETE FROM tblRouteTimeFareCaption WHERE CM_CompanyID = @CM_CompanyID AND RT_RouteTimeID = @RT_RouteTimeID;
INSERT INTO tblRouteTimeFareCaption (CM_CompanyID, RT_RouteTimeID, RTL_Order, RTL_Caption, UM_UserID)
SELECT @CM_CompanyID, @RT_RouteTimeID, n, caption, @UM_UserID FROM (
    SELECT 1 AS n, @FC_ACFare AS caption UNION ALL SELECT 2, @FC_NonACFare UNION ALL SELECT 3, @FC_ACSeat UNION ALL SELECT 4, @FC_ACSLP
    UNION ALL SELECT 5, @FC_ACSlmb UNION ALL SELECT 6, @FC_NonACSeat UNION ALL SELECT 7, @FC_NonACSLP UNION ALL SELECT 8, @FC_NonACSlmb)
WHERE @IsCaptionChange = 1;

-- PROCEDURE GetFareCaptionByRouteTime(@CM_CompanyID, @RT_RouteTimeID)
-- The route time's captions in order (none when it has none).
SELECT RTL_Caption FROM tblRouteTimeFareCaption WHERE CM_CompanyID = @CM_CompanyID AND RT_RouteTimeID = @RT_RouteTimeID ORDER BY RTL_Order;

-- PROCEDURE GetToCityByMainFromCity(@JM_JourneyStartDate, @CM_CompanyID, @RM_RouteID, @RT_RouteTimeID, @RTM_FromCityID, @RTM_ToCityID)
-- The points the bus reaches after the trip's from-city, with the hours and minutes after departure.
SELECT p.CM_CityId AS CM_CityID, c.CityName AS CM_CityName, p.RTPD_PointName AS PointName,
    p.RTPD_Minutes / 60 AS TotalHr, p.RTPD_Minutes % 60 AS TotalMin
FROM tblRouteTimePickupDrop p JOIN tblCities c ON c.CM_CityId = p.CM_CityId
WHERE p.RT_RouteTimeId = @RT_RouteTimeID AND p.CM_CityId <> @RTM_FromCityID AND p.RTPD_IsPickup = 0
ORDER BY p.RTPD_Minutes;
