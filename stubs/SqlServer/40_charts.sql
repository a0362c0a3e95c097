-- Stand-in for SQL Server: PNR details, the chart SMS list and the arrangement transfer.
-- Procedures are SQLite statements over their parameters (Database.cs says how).

-- The company's sub-companies (result set 40 of ITS_GetRouteTimeForALLXML, as NCODE and NAME): the
-- chart SMS window lists them and, with none, says "Please Create Sub Company".
INSERT INTO tblSubCompany VALUES (1, 1, 'Telsa Travels Mumbai'), (2, 1, 'Telsa Travels Goa');

-- The arrangement a trip runs with on one date when it was moved off the route time's own one.
CREATE TABLE tblTripArrangement (
    CM_CompanyID INT, RM_RouteID INT, RT_RouteTimeID INT, JourneyDate DATE, BAM_ArrangementID INT, UM_UserID INT,
    PRIMARY KEY (CM_CompanyID, RM_RouteID, RT_RouteTimeID, JourneyDate));

-- Seat moves staged by the route transfer window (TELSARIO_RT_*), applied by TELSARIO_UpdateRouteTransfer_PS_V2.
CREATE TABLE tblTempRouteTransfer (
    CM_CompanyID INT, UM_UserID INT, JM_PNRNo INT, SeatNo_Old VARCHAR(10), SeatNo_New VARCHAR(10),
    RM_RouteID_Old INT, RM_RouteID_New INT, RT_Time_Old INT, RT_Time_New INT,
    JourneyDate_Old DATE, JourneyDate_New DATE, StartTime_Old VARCHAR(20), StartTime_New VARCHAR(20),
    CityTime_Old VARCHAR(20), CityTime_New VARCHAR(20), BAM_ArrangementID_Old INT, BAM_ArrangementID_New INT);

-- Seat moves staged by the arrangement transfer window, applied by GetCAMMovedArrangement.
CREATE TABLE tblTempArrangementDetail (
    CM_CompanyID INT, BUM_BranchUserID INT, RM_RouteID INT, RT_Time INT, JourneyDate DATE, JM_PNRNo INT,
    SeatNo_New VARCHAR(10), SeatNo_Old VARCHAR(10), BAM_ArrangementID_New INT, BAM_ArrangementID_Old INT);

-- Journey information changes saved from the PNR details window (sp_updatejourneyinformationNew_V1).
CREATE TABLE tblJourneyInformation (
    JL_PNRNo INT, CM_CompanyID INT, PM_PickUpID INT, JM_Remarks VARCHAR(500), UM_UserId INT,
    Modify_RemarkID INT, RegistrationID INT, JM_Phone1 VARCHAR(20));

-- PROCEDURE sp_updatejourneyinformationNew_V1(@JL_PNRNo, @CM_CompanyID, @PM_PickUpID, @JM_Remarks, @UM_UserId, @Modify_RemarkID, @RegistrationID, @JM_Phone1)
-- Keeps the PNR's new pickup, remarks and phone (ITSPNRDetails.btnSeatDown_Click).
INSERT INTO tblJourneyInformation VALUES (@JL_PNRNo, @CM_CompanyID, @PM_PickUpID, @JM_Remarks, @UM_UserId, @Modify_RemarkID, @RegistrationID, @JM_Phone1);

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
-- Drops the seat moves staged for the trip and the target arrangement (a transfer not saved).
DELETE FROM tblTempArrangementDetail
WHERE CM_CompanyID = CAST(@CM_CompanyId AS INT) AND RM_RouteID = CAST(@RM_RouteID AS INT) AND RT_Time = CAST(@rt_Time AS INT)
  AND JourneyDate = sqldate(@sf_Date) AND BAM_ArrangementID_New = CAST(@am_ArrangementID_New AS INT);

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

-- PROCEDURE sp_Insert_TempArrangementDetail(@CM_CompanyId, @bm_BranchId, @bum_BranchUserId, @jm_JourneyStartDate, @jm_JourneyStartTime, @jm_JourneyCityTime, @jm_JourneyFrom, @jm_JourneyTo, @rm_RouteID, @rt_Time, @jm_PNRNO, @bad_SeatNo_New, @bad_SeatNo_Old, @bam_ArrangementID_New, @bam_ArrangementID_Old)
-- Stages one seat move of the arrangement transfer (a seat staged again replaces its earlier move).
DELETE FROM tblTempArrangementDetail
WHERE CM_CompanyID = CAST(@CM_CompanyId AS INT) AND RM_RouteID = CAST(@rm_RouteID AS INT) AND RT_Time = CAST(@rt_Time AS INT)
  AND JourneyDate = sqldate(@jm_JourneyStartDate) AND JM_PNRNo = CAST(@jm_PNRNO AS INT) AND SeatNo_Old = @bad_SeatNo_Old;
INSERT INTO tblTempArrangementDetail VALUES (CAST(@CM_CompanyId AS INT), CAST(@bum_BranchUserId AS INT), CAST(@rm_RouteID AS INT), CAST(@rt_Time AS INT),
    sqldate(@jm_JourneyStartDate), CAST(@jm_PNRNO AS INT), @bad_SeatNo_New, @bad_SeatNo_Old, CAST(@bam_ArrangementID_New AS INT), CAST(@bam_ArrangementID_Old AS INT));

-- PROCEDURE GetCAMMovedArrangement(@CM_CompanyId, @RM_RouteID, @RT_RouteTimeID, @npCAM_ID, @npSF_Date, @npJM_JourneyStartTime, @CM_CompanyId_BookBy)
-- Moves the trip of the date to arrangement npCAM_ID: the staged passengers take their new seats.
UPDATE tblBooking SET CD_SeatCode = (SELECT t.SeatNo_New FROM tblTempArrangementDetail t
        WHERE t.CM_CompanyID = tblBooking.CM_CompanyID AND t.RM_RouteID = tblBooking.RM_RouteID AND t.RT_Time = tblBooking.RT_RouteTimeID
          AND t.JourneyDate = tblBooking.JM_JourneyStartDate AND t.JM_PNRNo = tblBooking.JM_PNRNO AND t.SeatNo_Old = tblBooking.CD_SeatCode
          AND t.BAM_ArrangementID_New = CAST(@npCAM_ID AS INT))
WHERE EXISTS (SELECT 1 FROM tblTempArrangementDetail t
        WHERE t.CM_CompanyID = tblBooking.CM_CompanyID AND t.RM_RouteID = tblBooking.RM_RouteID AND t.RT_Time = tblBooking.RT_RouteTimeID
          AND t.JourneyDate = tblBooking.JM_JourneyStartDate AND t.JM_PNRNo = tblBooking.JM_PNRNO AND t.SeatNo_Old = tblBooking.CD_SeatCode
          AND t.BAM_ArrangementID_New = CAST(@npCAM_ID AS INT));
INSERT OR REPLACE INTO tblTripArrangement (CM_CompanyID, RM_RouteID, RT_RouteTimeID, JourneyDate, BAM_ArrangementID, UM_UserID)
VALUES (CAST(@CM_CompanyId AS INT), CAST(@RM_RouteID AS INT), CAST(@RT_RouteTimeID AS INT), sqldate(@npSF_Date), CAST(@npCAM_ID AS INT), CAST(@CM_CompanyId_BookBy AS INT));
DELETE FROM tblTempArrangementDetail
WHERE CM_CompanyID = CAST(@CM_CompanyId AS INT) AND RM_RouteID = CAST(@RM_RouteID AS INT) AND RT_Time = CAST(@RT_RouteTimeID AS INT)
  AND JourneyDate = sqldate(@npSF_Date);

-- PROCEDURE TELSARIO_RT_InsertTempRouteTransfer(@CM_CompanyID, @JM_PNRNo, @um_UserID, @BAD_SeatNo_Old, @BAD_SeatNo_New, @rm_RouteID_Old, @rm_RouteID_New, @rt_Time_Old, @rt_Time_New, @journeyStartDate_Old, @journeyStartDate_New, @journeyStartTime_Old, @journeyStartTime_New, @journeyCityTime_Old, @journeyCityTime_New, @bam_ArrangementID_Old, @bam_ArrangementID_New, @SeatStatus OUTPUT)
-- Stages a seat move to another route's trip: Y when the new seat is free there, N when it is booked or staged.
SET @SeatStatus = CASE WHEN EXISTS (SELECT 1 FROM tblBooking b WHERE b.CM_CompanyID = @CM_CompanyID AND b.RM_RouteID = @rm_RouteID_New
        AND b.RT_RouteTimeID = @rt_Time_New AND b.JM_JourneyStartDate = sqldate(@journeyStartDate_New) AND b.CD_SeatCode = @BAD_SeatNo_New)
    OR EXISTS (SELECT 1 FROM tblTempRouteTransfer t WHERE t.CM_CompanyID = @CM_CompanyID AND t.RM_RouteID_New = @rm_RouteID_New
        AND t.RT_Time_New = @rt_Time_New AND t.JourneyDate_New = sqldate(@journeyStartDate_New) AND t.SeatNo_New = @BAD_SeatNo_New)
    THEN 'N' ELSE 'Y' END;
INSERT INTO tblTempRouteTransfer SELECT @CM_CompanyID, @um_UserID, @JM_PNRNo, @BAD_SeatNo_Old, @BAD_SeatNo_New, @rm_RouteID_Old, @rm_RouteID_New,
    @rt_Time_Old, @rt_Time_New, sqldate(@journeyStartDate_Old), sqldate(@journeyStartDate_New), @journeyStartTime_Old, @journeyStartTime_New,
    @journeyCityTime_Old, @journeyCityTime_New, @bam_ArrangementID_Old, @bam_ArrangementID_New
WHERE @SeatStatus = 'Y';

-- PROCEDURE TELSARIO_RT_DeleteTempRouteTransfer(@CM_CompanyID, @um_UserID, @FromID, @ToID, @rm_RouteID_Old, @rt_Time_Old, @journeyStartDate_Old, @arrangementID_Old)
-- Drops the user's staged moves off the source trip (the window closed without saving).
DELETE FROM tblTempRouteTransfer
WHERE CM_CompanyID = @CM_CompanyID AND UM_UserID = @um_UserID AND RM_RouteID_Old = @rm_RouteID_Old AND RT_Time_Old = @rt_Time_Old
  AND JourneyDate_Old = sqldate(@journeyStartDate_Old);

-- PROCEDURE TELSARIO_RT_RemoveFromTempRouteXfer(@JM_PNRNo, @BAD_SeatNo_New)
-- Drops one staged move.
DELETE FROM tblTempRouteTransfer WHERE JM_PNRNo = @JM_PNRNo AND SeatNo_New = @BAD_SeatNo_New;

-- PROCEDURE TELSARIO_UpdateRouteTransfer_PS_V2(@CM_CompanyID, @um_UserID, @journeyStartDate_Old, @journeyStartDate_New, @FromID, @ToID, @rm_RouteID_Old, @rt_Time_Old, @arrangementID_Old, @rm_RouteID_New, @rt_Time_New, @arrangementID_New, @TransferType, @BAD_SeatNo_New, @RouteXfer OUTPUT, @SeatList OUTPUT)
-- Applies the user's staged moves from the source trip to the target trip: the bookings move there.
SET @SeatList = coalesce((SELECT group_concat(SeatNo_New, ',') FROM tblTempRouteTransfer
    WHERE CM_CompanyID = @CM_CompanyID AND UM_UserID = @um_UserID AND RM_RouteID_Old = @rm_RouteID_Old AND RT_Time_Old = @rt_Time_Old
      AND JourneyDate_Old = sqldate(@journeyStartDate_Old) AND RM_RouteID_New = @rm_RouteID_New AND RT_Time_New = @rt_Time_New), '');
SET @RouteXfer = (SELECT count(*) FROM tblTempRouteTransfer
    WHERE CM_CompanyID = @CM_CompanyID AND UM_UserID = @um_UserID AND RM_RouteID_Old = @rm_RouteID_Old AND RT_Time_Old = @rt_Time_Old
      AND JourneyDate_Old = sqldate(@journeyStartDate_Old) AND RM_RouteID_New = @rm_RouteID_New AND RT_Time_New = @rt_Time_New);
UPDATE tblBooking SET RM_RouteID = @rm_RouteID_New, RT_RouteTimeID = @rt_Time_New, JM_JourneyStartDate = sqldate(@journeyStartDate_New),
    CD_SeatCode = (SELECT t.SeatNo_New FROM tblTempRouteTransfer t WHERE t.JM_PNRNo = tblBooking.JM_PNRNO AND t.SeatNo_Old = tblBooking.CD_SeatCode
        AND t.CM_CompanyID = @CM_CompanyID AND t.UM_UserID = @um_UserID AND t.RM_RouteID_Old = @rm_RouteID_Old AND t.RT_Time_Old = @rt_Time_Old
        AND t.RM_RouteID_New = @rm_RouteID_New AND t.RT_Time_New = @rt_Time_New)
WHERE CM_CompanyID = @CM_CompanyID AND RM_RouteID = @rm_RouteID_Old AND RT_RouteTimeID = @rt_Time_Old AND JM_JourneyStartDate = sqldate(@journeyStartDate_Old)
  AND EXISTS (SELECT 1 FROM tblTempRouteTransfer t WHERE t.JM_PNRNo = tblBooking.JM_PNRNO AND t.SeatNo_Old = tblBooking.CD_SeatCode
        AND t.CM_CompanyID = @CM_CompanyID AND t.UM_UserID = @um_UserID AND t.RM_RouteID_Old = @rm_RouteID_Old AND t.RT_Time_Old = @rt_Time_Old
        AND t.RM_RouteID_New = @rm_RouteID_New AND t.RT_Time_New = @rt_Time_New);
DELETE FROM tblTempRouteTransfer
WHERE CM_CompanyID = @CM_CompanyID AND UM_UserID = @um_UserID AND RM_RouteID_Old = @rm_RouteID_Old AND RT_Time_Old = @rt_Time_Old
  AND JourneyDate_Old = sqldate(@journeyStartDate_Old) AND RM_RouteID_New = @rm_RouteID_New AND RT_Time_New = @rt_Time_New;

-- PROCEDURE TELSARIO_RT_CheckRouteTransferPNRStatus(@CM_CompanyID, @FromID, @ToID, @journeyStartDate, @journeyStartTime, @rm_RouteID, @rt_Time, @bam_ArrangementID)
-- The seats of a trip for the transfer chart: booked seats (state 1) and seats staged to arrive there (state 2).
SELECT b.CD_SeatCode AS BPM_BusPosName, b.CD_SeatCode AS AT_SeatNo, b.JM_PNRNO AS AM_SeatMasterID, b.BTM_BookingTypeID AS BPM_BusPosTypeId,
       1 AS BPS_BusPosStateId, coalesce(bt.BTM_BookingTypeName, '') AS BPTM_BusPosTypeName, coalesce(bt.BTM_Color, '') AS BPTM_BusPosTypeColor,
       b.BTM_BookingTypeID AS TBM_TktBookingType, b.TKTM_TicketStatus AS BookingStatus, coalesce(bt.BTM_Color, '') AS SeatBgColor,
       0 AS JJ_IsNotShow, 0 AS DT_IsNotShow, b.JM_JourneyFrom AS JM_OriginTo, b.JM_JourneyTo AS JD_DestinationTo
FROM tblBooking b LEFT JOIN tblBookingType bt ON bt.BTM_BookingTypeID = b.BTM_BookingTypeID
WHERE b.CM_CompanyID = @CM_CompanyID AND b.RM_RouteID = @rm_RouteID AND b.RT_RouteTimeID = @rt_Time AND b.JM_JourneyStartDate = sqldate(@journeyStartDate)
UNION ALL
SELECT t.SeatNo_New, t.SeatNo_New, t.JM_PNRNo, 0, 2, 'Transfer', '', 0, 'TRANSFER', '', 0, 0, 0, 0
FROM tblTempRouteTransfer t
WHERE t.CM_CompanyID = @CM_CompanyID AND t.RM_RouteID_New = @rm_RouteID AND t.RT_Time_New = @rt_Time AND t.JourneyDate_New = sqldate(@journeyStartDate);

-- PROCEDURE TELSARIO_CheckRouteTransfer_V2(@CM_CompanyID, @JM_JourneyStartDate, @RM_RouteID, @RT_Time, @BAM_ArrangementID, @RetVal OUTPUT, @BranchCode OUTPUT)
-- Whether moves off the trip are staged and not yet saved (RetVal 1), and by which user.
SET @BranchCode = coalesce((SELECT CAST(max(UM_UserID) AS TEXT) FROM tblTempRouteTransfer
    WHERE CM_CompanyID = @CM_CompanyID AND RM_RouteID_Old = @RM_RouteID AND RT_Time_Old = @RT_Time AND JourneyDate_Old = sqldate(@JM_JourneyStartDate)), '');
SET @RetVal = CASE WHEN @BranchCode = '' THEN 0 ELSE 1 END;

-- PROCEDURE FetchPastAllBookingDataByMobileGrid(@CM_CompanyID, @jm_PHONE1)
-- The bookings made on a mobile number, one row a PNR (ITSPhoneGrid, the booking window's search by phone).
SELECT b.JM_PNRNO AS JM_PNRNo, b.JM_Phone1, b.CM_CompanyID AS JM_PhoneBookingCompanyID, b.JM_PNRNO AS JM_PhoneBookingRefID,
       b.CD_SeatCode AS BAM_Name, f.CityName AS JM_JourenyStartStation, t.CityName AS EndBoardingName,
       r.RT_Time AS JM_JourneyStartTime, b.JM_JourneyStartDate, b.JM_PassengerName AS JM_Phone1Name
FROM tblBooking b JOIN tblRouteTime r ON r.RT_RouteTimeId = b.RT_RouteTimeID
LEFT JOIN tblCities f ON f.CM_CityId = b.JM_JourneyFrom LEFT JOIN tblCities t ON t.CM_CityId = b.JM_JourneyTo
WHERE b.CM_CompanyID = CAST(@CM_CompanyID AS INT) AND b.JM_Phone1 = @jm_PHONE1
ORDER BY b.JM_JourneyStartDate, b.JM_PNRNO;
