-- Stand-in for SQL Server: the seat-wise rates of frmSetSeatWiseFare, saved over dates (its Submit,
-- frmSetSeatWiseFare.DateSelection.cs, ITSDatabase.InsertSeatwiseRate). Procedures are SQLite statements over their
-- parameters (Database.cs says how). The booking window's seat-fare load (ssp_SER_FetchRouteTimeWiseSeatFare,
-- 20_booking.sql, result set 1) reads them back: an active rate saved for the journey date and the trip's
-- city pair takes the place of the route time's seat fare.

-- A seat's rate on a date for a city pair of a route time.
CREATE TABLE tblSeatWiseRate (
    SF_ID INTEGER PRIMARY KEY, CM_CompanyID INT, RM_RouteID INT, RT_RouteTimeID INT, RTM_FromCityID INT, RTM_ToCityID INT,
    AM_ArragnementID INT, SF_Date DATE, SF_SeatNo VARCHAR(10), SF_SeatRate INT, SF_IsActive INT, SF_ISChange INT,
    SF_TicketTypeId VARCHAR(10), UM_UserID INT, SF_IP VARCHAR(100));

-- PROCEDURE sp_Insert_SeatWiseFare(@CompanyId, @BranchId, @UserId, @RM_RouteID, @RT_RouteTimeID, @RTM_FromCityID, @RTM_ToCityID, @Am_ArragnementId, @IN_Date, @SF_SeatNo, @SF_SeatRate, @SF_IsActive, @SF_ISChange, @SF_IP, @SF_TicketTypeId, @CM_CompanyId_BookBy)
-- @IN_Date lists the dates ('14-Dec-2026,15-Dec-2026'), @SF_SeatNo the seats, parted by ','. The rate replaces
-- what is saved for those seats, dates and city pair; type B (back to the default seat fare) only removes it.
-- Type A (all dates, no date listed) sets the route time's own seat fare of those seats (tblSeatWiseFare).
CREATE TEMP TABLE IF NOT EXISTS tmpRateDate (RD_Date DATE);
DELETE FROM tmpRateDate;
INSERT INTO tmpRateDate
WITH RECURSIVE d(item, rest) AS (
    SELECT '', coalesce(@IN_Date, '') || ','
    UNION ALL
    SELECT trim(substr(rest, 1, instr(rest, ',') - 1)), substr(rest, instr(rest, ',') + 1) FROM d WHERE rest <> '')
SELECT DISTINCT sqldate(item) FROM d WHERE item <> '';
CREATE TEMP TABLE IF NOT EXISTS tmpRateSeat (RS_SeatNo VARCHAR(10));
DELETE FROM tmpRateSeat;
INSERT INTO tmpRateSeat
WITH RECURSIVE s(item, rest) AS (
    SELECT '', coalesce(@SF_SeatNo, '') || ','
    UNION ALL
    SELECT trim(substr(rest, 1, instr(rest, ',') - 1)), substr(rest, instr(rest, ',') + 1) FROM s WHERE rest <> '')
SELECT DISTINCT item FROM s WHERE item <> '';
DELETE FROM tblSeatWiseRate
WHERE RT_RouteTimeID = @RT_RouteTimeID AND RTM_FromCityID = @RTM_FromCityID AND RTM_ToCityID = @RTM_ToCityID
  AND SF_Date IN (SELECT RD_Date FROM tmpRateDate) AND SF_SeatNo IN (SELECT RS_SeatNo FROM tmpRateSeat);
INSERT INTO tblSeatWiseRate (CM_CompanyID, RM_RouteID, RT_RouteTimeID, RTM_FromCityID, RTM_ToCityID, AM_ArragnementID, SF_Date,
    SF_SeatNo, SF_SeatRate, SF_IsActive, SF_ISChange, SF_TicketTypeId, UM_UserID, SF_IP)
SELECT (SELECT CM_CompanyId FROM tblRoutemaster WHERE RM_RouteId = @RM_RouteID), @RM_RouteID, @RT_RouteTimeID, @RTM_FromCityID,
    @RTM_ToCityID, @Am_ArragnementId, RD_Date, RS_SeatNo, @SF_SeatRate, @SF_IsActive, @SF_ISChange, @SF_TicketTypeId, @UserId, @SF_IP
FROM tmpRateDate, tmpRateSeat
WHERE coalesce(@SF_TicketTypeId, '') <> 'B';
DELETE FROM tblSeatWiseFare
WHERE @SF_TicketTypeId = 'A' AND RT_RouteTimeId = @RT_RouteTimeID AND PSS_SeatCode IN (SELECT RS_SeatNo FROM tmpRateSeat);
INSERT INTO tblSeatWiseFare (RT_RouteTimeId, PSS_SeatCode, PSS_Fare, PSS_IsChange)
SELECT @RT_RouteTimeID, RS_SeatNo, @SF_SeatRate, @SF_ISChange FROM tmpRateSeat WHERE @SF_TicketTypeId = 'A';
