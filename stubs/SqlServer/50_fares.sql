-- Stand-in for SQL Server: the procedures of the fare, seat-block and bus-schedule windows (issue 8,
-- part P5). Procedures are SQLite statements over their parameters (Database.cs says how).

-- A seat blocked on a journey is a row of tblBooking with status BLOCK; releasing it deletes the row.
INSERT INTO tblSeatColor VALUES ('BLOCK', 4);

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

-- PROCEDURE SP_SYS_BookingPH(@pCompanyID, @pJourneyStartDate, @pRouteID, @pRouteTimeID, @pOffice, @pDestination, @pJourneyStartTime, @pJourneyCityTime, @pBranchID, @pUserId, @pPH_BookingType, @pFromDate, @pToDate, @pPH_DayName, @pBAD_SeatNo, @pTransStatus, @pRemarks, @pSessionCompanyId, @pOutErrMessage OUTPUT, @pOutTransFlag OUTPUT)
-- @pBAD_SeatNo lists the seats parted by "'"; @pTransStatus 1 blocks them, 0 releases them.
SET @pOutTransFlag = CASE WHEN coalesce(@pBAD_SeatNo, '') = '' THEN 0 ELSE 1 END;
SET @pOutErrMessage = CASE WHEN coalesce(@pBAD_SeatNo, '') = '' THEN 'Select the seats to block or release.'
    WHEN @pTransStatus = '1' THEN 'Seats ' || replace(@pBAD_SeatNo, '''', ', ') || ' blocked.'
    ELSE 'Seats ' || replace(@pBAD_SeatNo, '''', ', ') || ' released.' END;
DELETE FROM tblBooking
WHERE TKTM_TicketStatus = 'BLOCK' AND CM_CompanyID = @pCompanyID AND RM_RouteID = @pRouteID AND RT_RouteTimeID = @pRouteTimeID
  AND JM_JourneyStartDate = sqldate(@pJourneyStartDate) AND instr('''' || @pBAD_SeatNo || '''', '''' || CD_SeatCode || '''') > 0;
INSERT INTO tblBooking (CM_CompanyID, BM_BranchID, UM_UserID, RM_RouteID, RT_RouteTimeID, JM_JourneyStartDate,
    JM_JourneyFrom, JM_JourneyTo, CD_SeatCode, JM_PassengerName, TKTM_TicketStatus, JM_Fare, JM_BookingDate)
WITH RECURSIVE seat(item, rest) AS (
    SELECT '', coalesce(@pBAD_SeatNo, '') || ''''
    UNION ALL
    SELECT substr(rest, 1, instr(rest, '''') - 1), substr(rest, instr(rest, '''') + 1) FROM seat WHERE rest <> '')
SELECT @pCompanyID, @pBranchID, @pUserId, @pRouteID, @pRouteTimeID, sqldate(@pJourneyStartDate), @pOffice, @pDestination,
    item, coalesce(@pRemarks, ''), 'BLOCK', 0, datetime('now', 'localtime')
FROM seat
WHERE item <> '' AND @pTransStatus = '1'
  AND NOT EXISTS (SELECT 1 FROM tblBooking b WHERE b.CM_CompanyID = @pCompanyID AND b.RM_RouteID = @pRouteID
      AND b.RT_RouteTimeID = @pRouteTimeID AND b.JM_JourneyStartDate = sqldate(@pJourneyStartDate) AND b.CD_SeatCode = item);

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
    coalesce(s.BUSM_CarrierCode, '') AS PersonalName, coalesce(s.BUSM_CarrierCode, '') AS PersonalID,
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
SELECT h.HotRouteID, coalesce(f.CityName, '') || ' - ' || coalesce(t.CityName, '') AS RouteName, h.PickUp_ID, h.Drop_ID, h.SplRoute
FROM tblHotRoute h LEFT JOIN tblCities f ON f.CM_CityId = h.PickUp_ID LEFT JOIN tblCities t ON t.CM_CityId = h.Drop_ID
WHERE h.CM_CompanyID = @CM_CompanyID ORDER BY h.HotRouteID;

-- PROCEDURE GetRouteTimeMatrix(@JM_JourneyStartDate, @CM_CompanyID, @RM_RouteID, @RT_RouteTimeID, @RTM_FromCityID, @RTM_ToCityID)
-- The city pairs of a route time: each pickup point with each later drop point.
SELECT fc.CityName AS Origin, tc.CityName AS Destination, f.RTPD_PointName AS Board, t.RTPD_PointName AS "Drop",
    fc.CityName AS Stage, tc.CityName AS Stage2, rt.RT_Time AS Field7, f.CM_CityId AS Via, t.CM_CityId AS Via2
FROM tblRouteTimePickupDrop f
JOIN tblRouteTimePickupDrop t ON t.RT_RouteTimeId = f.RT_RouteTimeId AND t.RTPD_IsPickup = 0 AND t.RTPD_Minutes > f.RTPD_Minutes
JOIN tblCities fc ON fc.CM_CityId = f.CM_CityId
JOIN tblCities tc ON tc.CM_CityId = t.CM_CityId
JOIN tblRouteTime rt ON rt.RT_RouteTimeId = f.RT_RouteTimeId
WHERE f.RT_RouteTimeId = @RT_RouteTimeID AND f.RTPD_IsPickup = 1
ORDER BY f.RTPD_Minutes, t.RTPD_Minutes;

-- PROCEDURE sp_GetSeatWiseFare(@CM_CompanyId, @SF_Date, @RM_RouteID, @RT_RouteTimeID, @AM_ArragnementID, @PSI_IsSameDay)
-- The fares set seat by seat on a route time.
SELECT PSS_SeatCode, PSS_Fare, PSS_IsChange FROM tblSeatWiseFare WHERE RT_RouteTimeId = @RT_RouteTimeID ORDER BY CAST(PSS_SeatCode AS INT);
