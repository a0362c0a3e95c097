-- Stand-in for SQL Server: PNR details, the chart SMS list and the arrangement transfer (issue 7).
-- Procedures are SQLite statements over their parameters (Database.cs says how).

-- The arrangement a trip runs with on one date when it was moved off the route time's own one.
CREATE TABLE tblTripArrangement (
    CM_CompanyID INT, RM_RouteID INT, RT_RouteTimeID INT, JourneyDate DATE, BAM_ArrangementID INT, UM_UserID INT,
    PRIMARY KEY (CM_CompanyID, RM_RouteID, RT_RouteTimeID, JourneyDate));

-- PROCEDURE sp_FetchPNRStatistics(@JL_PNRNo, @CM_CompanyID)
-- The booking of a PNR (ITSPNRDetails.DisplayReservationDetail, FetchPNRDetails).
SELECT b.JM_PNRNO AS intPNRNo, 0 AS intFlightBookingId, b.JM_PNRNO AS intBusBookingId, '' AS csErrorMessage,
       CAST(b.JM_PNRNO AS TEXT) AS csPNRNo, '' AS csETicketNo, b.JM_BookingDate AS dtmCreatedOn,
       b.CM_CompanyID, b.RM_RouteID, b.RT_RouteTimeID, b.JM_JourneyFrom, b.JM_JourneyTo,
       b.JM_JourneyStartDate AS Archive_DateOfJourney, b.JM_PassengerName, b.JM_Phone1, b.JM_Fare,
       group_concat(b.CD_SeatCode, ',') AS SeatNo
FROM tblBooking b
WHERE b.JM_PNRNO = @JL_PNRNo AND b.CM_CompanyID = @CM_CompanyID
GROUP BY b.JM_PNRNO;

-- PROCEDURE USP_SEL_OnBoardingPoint_BusSeats_V4(@paraRM_RouteID, @paraCM_CompanyID, @paraJM_JourneyStartDate, @paraJM_JourneyStartTime, @paraJM_JourneyFromID, @paraJM_JourneyToID, @paraRT_TimeID)
-- The passengers on the chart of a trip, one row a seat (ITSChartSMS: the chart SMS list).
SELECT b.JM_PNRNO, b.CD_SeatCode AS SeatNo, b.JM_PassengerName AS PassengerName, b.JM_Phone1 AS MobileNo,
       b.TKTM_TicketStatus AS Status, b.JM_JourneyFrom, b.JM_JourneyTo
FROM tblBooking b
WHERE b.CM_CompanyID = @paraCM_CompanyID AND b.RM_RouteID = @paraRM_RouteID AND b.RT_RouteTimeID = @paraRT_TimeID
  AND b.JM_JourneyStartDate = sqldate(@paraJM_JourneyStartDate)
ORDER BY CAST(b.CD_SeatCode AS INT), b.CD_SeatCode;

-- PROCEDURE rptProcArrengementReport_dg_timeRestriction(@CM_CompanyID, @JM_JourneyFrom, @JM_JourneyStartDate, @JM_JourneyStartTime, @RM_RouteID, @RT_RouteTimeID, @PSI_IsSameDay)
-- The arrangement a trip runs with on the date: the moved one, else the route time's own.
SELECT coalesce((SELECT a.BAM_ArrangementID FROM tblTripArrangement a
                 WHERE a.CM_CompanyID = @CM_CompanyID AND a.RM_RouteID = @RM_RouteID AND a.RT_RouteTimeID = @RT_RouteTimeID
                   AND a.JourneyDate = sqldate(@JM_JourneyStartDate)), t.BAM_ArrangementID) AS NewArrangementID
FROM tblRouteTime t WHERE t.RT_RouteTimeId = @RT_RouteTimeID;

-- PROCEDURE stp_Update_ArrangementMaster(@CM_CompanyId, @sf_Date, @SF_Time, @JM_JourneyFrom, @RM_RouteID, @rt_Time, @am_ArrangementID_New, @am_ArrangementID_Old, @UM_UserID, @CM_CompanyId_BookBy)
-- Moves the trip of the date to the new arrangement (ITSArrangementTransfer btn_save_Click).
INSERT OR REPLACE INTO tblTripArrangement (CM_CompanyID, RM_RouteID, RT_RouteTimeID, JourneyDate, BAM_ArrangementID, UM_UserID)
VALUES (CAST(@CM_CompanyId AS INT), CAST(@RM_RouteID AS INT), CAST(@rt_Time AS INT), sqldate(@sf_Date), CAST(@am_ArrangementID_New AS INT), CAST(@UM_UserID AS INT));

-- PROCEDURE stp_Delete_TempArrangementMaster(@CM_CompanyId, @sf_Date, @SF_Time, @JM_JourneyFrom, @RM_RouteID, @rt_Time, @am_ArrangementID_New, @am_ArrangementID_Old)
-- No temporary arrangement rows are kept: nothing to delete.
SELECT 0 WHERE 0;

-- PROCEDURE sp_CheckArrangementXfer(@CM_CompanyID, @JM_JourneyStartDate, @JM_JourneyCityTime, @RM_RouteID, @RT_Time)
-- Arrangement transfers of the trip still pending (none are kept).
SELECT 0 AS PendingTransfer WHERE 0;

-- PROCEDURE ITS_Pr_FetchBookingDataForArrangement(@CM_CompanyID, @JM_JourneyFrom, @JM_JourneyTo, @JM_JourneyStartDate, @JM_JourneyStartTime, @JM_JourneyCityTime, @RM_RouteID, @RT_Time, @BAM_ArrangementID, @PSI_IsSameDay)
-- The seats booked on the trip, with the arrangement the trip now runs with.
SELECT b.JM_PNRNO, b.CD_SeatCode AS SeatNo, b.JM_PassengerName AS PassengerName, b.JM_Phone1,
       coalesce((SELECT a.BAM_ArrangementID FROM tblTripArrangement a
                 WHERE a.CM_CompanyID = b.CM_CompanyID AND a.RM_RouteID = b.RM_RouteID AND a.RT_RouteTimeID = b.RT_RouteTimeID
                   AND a.JourneyDate = b.JM_JourneyStartDate),
                (SELECT t.BAM_ArrangementID FROM tblRouteTime t WHERE t.RT_RouteTimeId = b.RT_RouteTimeID)) AS BAM_ArrangementID
FROM tblBooking b
WHERE b.CM_CompanyID = @CM_CompanyID AND b.RM_RouteID = @RM_RouteID AND b.RT_RouteTimeID = @RT_Time
  AND b.JM_JourneyStartDate = sqldate(@JM_JourneyStartDate)
ORDER BY CAST(b.CD_SeatCode AS INT), b.CD_SeatCode;
