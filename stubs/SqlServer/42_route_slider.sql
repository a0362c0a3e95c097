-- Stand-in for SQL Server: the route slider (ITSRouteSlider, opened by the chart slider's "12"
-- button): the day's bookings that colour its seat charts, and the day's booking figures of each
-- trip for its summary grids. Procedures are SQLite statements over their parameters
-- (Database.cs says how).

-- PROCEDURE ssp_SER_FetchBookingDataOnDate_V1(@CM_CompanyID, @JM_JourneyStartDate, @UM_UserID)
-- Every booked seat of the company on the journey date, one row a seat: ITSRouteSlider.ApplyColorCode
-- filters it by route and time (RM_RouteID, RT_Route_TimeID), keeps JM_RecordStatus 1 (0: cancelled) and
-- colours the seat PSI_SeatName in CR_ColorCode, the colour of its booking type (hex, no '#'; a type not
-- listed takes the type of its ticket status, as ssp_SER_FetchData does); GetBookingChartDataDetails picks
-- a seat's rows by Status, the seat, for its tooltip.
SELECT b.JM_PNRNO AS JM_PNRNo, b.RM_RouteID, b.RT_RouteTimeID AS RT_Route_TimeID, CASE WHEN b.TKTM_TicketStatus = 'CANCEL' THEN 0 ELSE 1 END AS JM_RecordStatus,
       b.CD_SeatCode AS PSI_SeatName, b.CD_SeatCode AS Status, coalesce(t.BTM_Color, '') AS CR_ColorCode, 'No' AS BFM_Indicator,
       0 AS Key_Customer, 0 AS KeyCustomerCount, b.JM_Fare AS Fare, 0 AS PSI_Discount, 0 AS CM_Available,
       CAST(b.JM_PNRNO AS TEXT) AS JM_TicketNo, b.JM_PassengerName AS CM_UserName, '' AS CM_Email, b.JM_Phone1 AS CM_ContactNo,
       '' AS CM_Address, coalesce(f.CityName, '') AS CM_City, coalesce(f.CityName, '') AS JM_FromCity, coalesce(c.CityName, '') AS JM_ToCity,
       coalesce(u.BUM_FullName, '') AS BookedBy, '' AS JM_Remarks, '' AS AgentName
FROM tblBooking b LEFT JOIN tblBookingType t ON t.BTM_BookingTypeID = coalesce((SELECT BTM_BookingTypeID FROM tblBookingType WHERE BTM_BookingTypeID = b.BTM_BookingTypeID),
    CASE b.TKTM_TicketStatus WHEN 'PHONE' THEN 2 ELSE 1 END)
LEFT JOIN tblCities f ON f.CM_CityId = b.JM_JourneyFrom LEFT JOIN tblCities c ON c.CM_CityId = b.JM_JourneyTo
LEFT JOIN tblBranchUserMaster u ON u.BUM_BranchUserID = b.UM_UserID
WHERE b.CM_CompanyID = @CM_CompanyID AND b.JM_JourneyStartDate = sqldate(@JM_JourneyStartDate)
ORDER BY b.RM_RouteID, b.RT_RouteTimeID, CAST(b.CD_SeatCode AS INT), b.CD_SeatCode;

-- PROCEDURE SP_SelectBookingAllData(@CM_CompanyID, @JM_JourneyStartDate, @BM_BranchID_UserCounter)
-- The day's bookings made at the branch of the counter's user (the program passes the user's id), one
-- row a trip (RM_RouteID, RT_Route_TimeID) and booking type (ITSRouteSlider's summary grid of a trip):
-- the seats (cancelled ones too) and the seats still booked, their fare, the fares of the booked seats
-- (Net: no discount or commission is kept) and what was collected (a phone booking is not paid yet).
SELECT coalesce(t.BTM_BookingTypeName, '') AS PaymentMode, count(*) AS TotalSeat,
       sum(b.TKTM_TicketStatus <> 'CANCEL') AS BookedSeat, round(avg(b.JM_Fare), 2) AS Fare,
       coalesce(sum(CASE WHEN b.TKTM_TicketStatus <> 'CANCEL' THEN b.JM_Fare END), 0) AS TotalFare,
       coalesce(sum(CASE WHEN b.TKTM_TicketStatus <> 'CANCEL' THEN b.JM_Fare END), 0) AS Net,
       coalesce(sum(CASE WHEN b.TKTM_TicketStatus NOT IN ('CANCEL', 'PHONE') THEN b.JM_Fare END), 0) AS Collection,
       b.RM_RouteID, b.RT_RouteTimeID AS RT_Route_TimeID, r.RT_Time AS JM_JourneyStartTime
FROM tblBooking b JOIN tblRouteTime r ON r.RT_RouteTimeId = b.RT_RouteTimeID
LEFT JOIN tblBookingType t ON t.BTM_BookingTypeID = coalesce((SELECT BTM_BookingTypeID FROM tblBookingType WHERE BTM_BookingTypeID = b.BTM_BookingTypeID),
    CASE b.TKTM_TicketStatus WHEN 'PHONE' THEN 2 ELSE 1 END)
WHERE b.CM_CompanyID = @CM_CompanyID AND b.JM_JourneyStartDate = sqldate(@JM_JourneyStartDate)
  AND b.BM_BranchID = (SELECT BM_BranchID FROM tblBranchUserMaster WHERE BUM_BranchUserID = @BM_BranchID_UserCounter)
GROUP BY b.RM_RouteID, b.RT_RouteTimeID, t.BTM_BookingTypeID
ORDER BY b.RM_RouteID, r.RT_Time, t.BTM_BookingTypeID;
