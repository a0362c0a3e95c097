-- Stand-in for SQL Server: the empty seats of a trip by middle city (ITSEmptySeatList,
-- opened by the booking window's Empty Seat List button, and the middle-station list of
-- frmSetSeatWiseFare). Procedures are SQLite statements over their parameters (Database.cs says how).

-- The day's Mumbai - Panaji departures (route times 31-36, 20_booking.sql) stop at Pune Station and
-- Mapusa like the night bus (route time 3, 50_fares.sql): the trip the booking window opens with has
-- middle cities, and more than one city pair.
INSERT INTO tblRouteTimePickupDrop
SELECT 3100 + 2 * RT_RouteTimeId, RT_RouteTimeId, 2, 'Pune Station', 240, 0 FROM tblRouteTime WHERE RT_RouteTimeId BETWEEN 31 AND 36
UNION ALL SELECT 3101 + 2 * RT_RouteTimeId, RT_RouteTimeId, 4, 'Mapusa', 600, 0 FROM tblRouteTime WHERE RT_RouteTimeId BETWEEN 31 AND 36;

-- PROCEDURE Fetch_MiddlecitywiseEmptySeatist(@CM_CompanyID, @RM_RouteID, @RT_RouteTimeID, @JM_JourneyStartDate)
-- One row a seat that is empty on leaving a stop of the route time (each stop but the last, in
-- order of its minutes): a seat is taken there by a booking on that journey (not cancelled) whose
-- from city is at or before the stop and whose to city is after it. Columns as the windows read
-- them: the stop's city (BP_ID, FC_FromCity), the empty seats there (TotalSeats), the seat
-- (BookingSeatNos, SM_SeatNo) and the route time's last stop (TOC_ToCity).
WITH stop AS (
    SELECT p.CM_CityId, min(p.RTPD_Minutes) AS Minutes FROM tblRouteTimePickupDrop p
    WHERE p.RT_RouteTimeId = @RT_RouteTimeID GROUP BY p.CM_CityId),
last AS (SELECT s.CM_CityId, c.CityName FROM stop s JOIN tblCities c ON c.CM_CityId = s.CM_CityId ORDER BY s.Minutes DESC LIMIT 1),
seat AS (
    SELECT DISTINCT a.BAN_SEAT_ID AS SeatNo FROM tblRouteTime rt
    JOIN tblBusArrangementSeat a ON a.BAM_ArrangementID = rt.BAM_ArrangementID
    JOIN tblRoutemaster r ON r.RM_RouteId = rt.RM_RouteId
    WHERE rt.RT_RouteTimeId = @RT_RouteTimeID AND rt.RM_RouteId = @RM_RouteID AND r.CM_CompanyId = @CM_CompanyID),
taken AS (
    SELECT b.CD_SeatCode AS SeatNo, coalesce(f.Minutes, 0) AS FromMinutes, coalesce(t.Minutes, 1000000) AS ToMinutes
    FROM tblBooking b LEFT JOIN stop f ON f.CM_CityId = b.JM_JourneyFrom LEFT JOIN stop t ON t.CM_CityId = b.JM_JourneyTo
    WHERE b.CM_CompanyID = @CM_CompanyID AND b.RM_RouteID = @RM_RouteID AND b.RT_RouteTimeID = @RT_RouteTimeID
      AND b.JM_JourneyStartDate = sqldate(@JM_JourneyStartDate) AND b.TKTM_TicketStatus <> 'CANCEL'),
empty AS (
    SELECT s.CM_CityId AS CityID, s.Minutes, e.SeatNo FROM stop s, seat e
    WHERE s.CM_CityId <> (SELECT CM_CityId FROM last)
      AND NOT EXISTS (SELECT 1 FROM taken k WHERE CAST(k.SeatNo AS TEXT) = CAST(e.SeatNo AS TEXT)
          AND k.FromMinutes <= s.Minutes AND k.ToMinutes > s.Minutes))
SELECT m.CityID AS BP_ID, count(*) OVER (PARTITION BY m.CityID) AS TotalSeats, CAST(m.SeatNo AS TEXT) AS "BookingSeatNos::varchar",
       m.CityID AS FC_FromCity, (SELECT CityName FROM last) AS TOC_ToCity, CAST(m.SeatNo AS TEXT) AS "SM_SeatNo::varchar"
FROM empty m ORDER BY m.Minutes, CAST(m.SeatNo AS INT);
