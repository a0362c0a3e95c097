-- Stand-in for SQL Server: the procedures of the petrol pump (fuel entry) window and the fuel
-- report. Procedures are SQLite statements over their parameters (Database.cs
-- says how).

-- The company's petrol pumps, each in a city and on a route.
CREATE TABLE tblPetrolPump (
    PM_PumpID INTEGER PRIMARY KEY, CM_CompanyID INT, PM_PumpName VARCHAR(100), CM_CityID INT,
    RM_RouteID INT, PM_IsActive BIT);
INSERT INTO tblPetrolPump VALUES
    (1, 1, 'Bharat Petroleum Khopoli', 2, 1, 1),
    (2, 1, 'Indian Oil Lonavala', 2, 1, 1),
    (3, 1, 'HP Kolhapur', 3, 2, 1);

-- One fuel bill of a bus (ITSDatabase.InsertFuelDetail, Prop_FuelDetail).
CREATE TABLE tblFuelDetail (
    BFM_ID INTEGER PRIMARY KEY, CM_CompanyID INT, BM_BusID INT, BFM_CurrentKM DECIMAL(18,2),
    BFM_LastKM DECIMAL(18,2), BFM_Diff DECIMAL(18,2), BFM_RouteName VARCHAR(100), BFM_RouteTime VARCHAR(20),
    BFM_RouteRemarks VARCHAR(200), BFM_DriverName VARCHAR(100), BFM_Trip VARCHAR(20), CM_CityID INT,
    PM_PumpID INT, BFM_BillNo VARCHAR(50), BFM_FuelLtr DECIMAL(18,2), BFM_Amount DECIMAL(18,2), BFM_IsActive BIT,
    BUM_BranchUserID INT, BM_BranchID INT, BFM_Average DECIMAL(18,2), BFM_Rate DECIMAL(18,2), BFM_BillDate DATE,
    BFM_Remarks VARCHAR(200), BFM_Driver1ID INT, RM_RouteID INT, RT_RouteTimeID INT, ScheduleID BIGINT,
    BFM_BS_ScheduleDate DATE, BFM_IsHide BIT DEFAULT 0, BFM_CreatedOn DATETIME, BFM_ModifiedOn DATETIME);

-- A day's bills as the window's grid shows them, under the names its code reads (sno, Quantity,
-- the columns it sizes; the tank capacity and irregularity are not kept: empty). Hidden bills
-- are left out.
CREATE VIEW vwFuelDay AS
SELECT ROW_NUMBER() OVER (PARTITION BY f.CM_CompanyID, f.BFM_BillDate ORDER BY f.BFM_ID) AS sno,
    f.BFM_ID, b.BusNumber, f.BM_BusID AS bus_NumberID, NULL AS Tank_CapacityID, NULL AS Tank_Capacity,
    f.RM_RouteID AS route_ID, f.BFM_RouteName, f.BFM_Trip AS TripsID, f.BFM_Trip AS Trip_Name,
    f.PM_PumpID, f.PM_PumpID AS Petrol_PumpID, f.CM_CityID, f.CM_CompanyID AS CompanyID,
    m.CM_CompanyName AS CommpanyName, f.BFM_LastKM, f.BFM_CurrentKM, f.BFM_Diff, f.BFM_FuelLtr AS Quantity,
    f.BFM_Rate, f.BFM_Amount, f.BFM_Average, f.BFM_BillNo, f.BFM_BillDate, f.BFM_Remarks,
    NULL AS Physical_Irregular, f.BFM_CreatedOn AS Create_Date, f.BFM_ModifiedOn AS Modify_Date
FROM tblFuelDetail f LEFT JOIN tblBusNumber b ON b.rowid = f.BM_BusID
    LEFT JOIN tblCompanyMaster m ON m.CM_CompanyID = f.CM_CompanyID
WHERE f.BFM_IsActive = 1 AND f.BFM_IsHide = 0;

-- PROCEDURE SP_FETCH_PETROL_PUMPS_COMPANYWISES(@CM_CompanyID, @PM_IsActive)
-- The pumps under each pair of names the window binds its lists with: Loc_Nm/Loc_ID and
-- CityName/City_Id (AddNewRow), Value/ID filtered by RouteID (PetrolPumpFilter_Changed),
-- P_PumpID shown with P_PumpName as value (the pump list loader), PM_Pump_Name/PM_Pump_ID and
-- CM_City/CM_City_ID (fuel report).
SELECT p.PM_PumpID AS Loc_ID, p.PM_PumpName AS Loc_Nm, c.CM_CityId AS City_Id, c.CityName,
    p.PM_PumpID AS ID, p.PM_PumpName AS Value, p.RM_RouteID AS RouteID,
    p.PM_PumpName AS P_PumpID, p.PM_PumpID AS P_PumpName,
    p.PM_PumpID AS PM_Pump_ID, p.PM_PumpName AS PM_Pump_Name, c.CM_CityId AS CM_City_ID, c.CityName AS CM_City
FROM tblPetrolPump p JOIN tblCities c ON c.CM_CityId = p.CM_CityID
WHERE p.CM_CompanyID = @CM_CompanyID AND p.PM_IsActive = coalesce(@PM_IsActive, 1)
ORDER BY p.PM_PumpName;

-- PROCEDURE SP_FETCH_FUEL_DETAIL(@CM_CompanyID, @BFM_BillDate, @BUM_BranchUserID)
-- The day's bills of the company that are not hidden, for the window's grid.
SELECT * FROM vwFuelDay WHERE CompanyID = @CM_CompanyID AND BFM_BillDate = sqldate(@BFM_BillDate);

-- PROCEDURE SP_INSERT_FUEL_DETAIL(@TransactionType, @BFM_ID, @CM_CompanyID, @BM_BusID, @BFM_CurrentKM, @BFM_LastKM, @BFM_Diff, @BFM_RouteName, @BFM_RouteTime, @BFM_RouteRemarks, @BFM_DriverName, @BFM_Trip, @CM_CityID, @PM_PumpID, @BFM_BillNo, @BFM_FuelLtr, @BFM_Amount, @BFM_IsActive, @BUM_BranchUserID, @BM_BranchID, @BFM_Average, @BFM_Rate, @BFM_BillDate, @BFM_Remarks, @IsInternalUpdate, @BFM_Driver1ID, @RM_RouteID, @RT_RouteTimeID, @ScheduleID, @BFM_BS_ScheduleDate)
-- An edit ("E") rewrites the bill @BFM_ID; anything else adds a bill. The day's bills come back.
UPDATE tblFuelDetail SET BM_BusID = @BM_BusID, BFM_CurrentKM = @BFM_CurrentKM, BFM_LastKM = @BFM_LastKM,
    BFM_Diff = @BFM_Diff, BFM_RouteName = @BFM_RouteName, BFM_RouteTime = @BFM_RouteTime,
    BFM_RouteRemarks = @BFM_RouteRemarks, BFM_DriverName = @BFM_DriverName, BFM_Trip = @BFM_Trip,
    CM_CityID = @CM_CityID, PM_PumpID = @PM_PumpID, BFM_BillNo = @BFM_BillNo, BFM_FuelLtr = @BFM_FuelLtr,
    BFM_Amount = @BFM_Amount, BFM_Average = @BFM_Average, BFM_Rate = @BFM_Rate,
    BFM_BillDate = sqldate(@BFM_BillDate), BFM_Remarks = @BFM_Remarks,
    BFM_ModifiedOn = datetime('now', 'localtime')
WHERE @TransactionType = 'E' AND BFM_ID = @BFM_ID AND CM_CompanyID = @CM_CompanyID;
INSERT INTO tblFuelDetail (CM_CompanyID, BM_BusID, BFM_CurrentKM, BFM_LastKM, BFM_Diff, BFM_RouteName,
    BFM_RouteTime, BFM_RouteRemarks, BFM_DriverName, BFM_Trip, CM_CityID, PM_PumpID, BFM_BillNo, BFM_FuelLtr,
    BFM_Amount, BFM_IsActive, BUM_BranchUserID, BM_BranchID, BFM_Average, BFM_Rate, BFM_BillDate, BFM_Remarks,
    BFM_Driver1ID, RM_RouteID, RT_RouteTimeID, ScheduleID, BFM_BS_ScheduleDate, BFM_CreatedOn)
SELECT @CM_CompanyID, @BM_BusID, @BFM_CurrentKM, @BFM_LastKM, @BFM_Diff, @BFM_RouteName, @BFM_RouteTime,
    @BFM_RouteRemarks, @BFM_DriverName, @BFM_Trip, @CM_CityID, @PM_PumpID, @BFM_BillNo, @BFM_FuelLtr, @BFM_Amount,
    @BFM_IsActive, @BUM_BranchUserID, @BM_BranchID, @BFM_Average, @BFM_Rate, sqldate(@BFM_BillDate), @BFM_Remarks,
    @BFM_Driver1ID, @RM_RouteID, @RT_RouteTimeID, @ScheduleID, sqldate(@BFM_BS_ScheduleDate), datetime('now', 'localtime')
WHERE coalesce(@TransactionType, '') <> 'E';
SELECT * FROM vwFuelDay WHERE CompanyID = @CM_CompanyID AND BFM_BillDate = sqldate(@BFM_BillDate);

-- PROCEDURE SP_Hide_FUEL_DETAIL(@CM_CompanyID, @BFM_ID, @BFM_BillDate, @BUM_BranchUserID, @BFM_IDs)
-- Hides the bills whose ids are in the comma list @BFM_IDs; the day's bills still shown come back.
UPDATE tblFuelDetail SET BFM_IsHide = 1
WHERE CM_CompanyID = @CM_CompanyID AND ',' || coalesce(@BFM_IDs, '') || ',' LIKE '%,' || BFM_ID || ',%';
SELECT * FROM vwFuelDay WHERE CompanyID = @CM_CompanyID AND BFM_BillDate = sqldate(@BFM_BillDate);

-- PROCEDURE Fetch_CompanyRoute(@BM_BranchID, @IsOnlyLatest)
-- The latest diesel rate the branch paid (ITSDatabase.GetlastFuelRate); no row when none is saved.
SELECT BFM_Rate AS CM_FuelRate FROM tblFuelDetail WHERE BM_BranchID = @BM_BranchID ORDER BY BFM_ID DESC LIMIT 1;

-- PROCEDURE FechPetrolReportRouteTime(@CM_CompanyID)
-- The company's route times for the fuel report's route time list.
SELECT DISTINCT t.RT_Time AS Route_Time
FROM tblRouteTime t JOIN tblRoutemaster r ON r.RM_RouteId = t.RM_RouteId
WHERE r.CM_CompanyId = @CM_CompanyID AND t.RT_Status = 1 ORDER BY t.RT_Time;

-- PROCEDURE Report_FuelDetail(@CM_CompanyID, @BFM_BillDate, @BFM_TOBillDate, @BM_BusID, @PM_PumpID, @CM_CityID, @BFM_RouteName, @BFM_RouteTime, @IsOnlyHideData)
-- The bills between the two dates, narrowed by each filter that is set (0, '' or 'ALL' is no
-- filter); @IsOnlyHideData = 1 gives the hidden bills only.
SELECT f.BFM_ID, f.BFM_BillDate, b.BusNumber, p.PM_PumpName, c.CityName, f.BFM_RouteName, f.BFM_RouteTime,
    f.BFM_Trip, f.BFM_LastKM, f.BFM_CurrentKM, f.BFM_Diff, f.BFM_FuelLtr, f.BFM_Rate, f.BFM_Amount,
    f.BFM_Average, f.BFM_BillNo, f.BFM_DriverName, f.BFM_Remarks
FROM tblFuelDetail f
    LEFT JOIN tblBusNumber b ON b.rowid = f.BM_BusID
    LEFT JOIN tblPetrolPump p ON p.PM_PumpID = f.PM_PumpID
    LEFT JOIN tblCities c ON c.CM_CityId = f.CM_CityID
WHERE f.CM_CompanyID = @CM_CompanyID AND f.BFM_IsActive = 1
    AND f.BFM_BillDate BETWEEN sqldate(@BFM_BillDate) AND sqldate(@BFM_TOBillDate)
    AND (coalesce(@BM_BusID, 0) = 0 OR f.BM_BusID = @BM_BusID)
    AND (coalesce(@PM_PumpID, 0) = 0 OR f.PM_PumpID = @PM_PumpID)
    AND (coalesce(@CM_CityID, 0) = 0 OR f.CM_CityID = @CM_CityID)
    AND (coalesce(@BFM_RouteName, '') IN ('', 'ALL') OR f.BFM_RouteName = @BFM_RouteName)
    AND (coalesce(@BFM_RouteTime, '') IN ('', 'ALL') OR f.BFM_RouteTime = @BFM_RouteTime)
    AND (coalesce(@IsOnlyHideData, 0) = 0 OR f.BFM_IsHide = 1)
ORDER BY f.BFM_BillDate, b.BusNumber, f.BFM_ID;

-- PROCEDURE SP_FETCH_ROUTE_MASTER(@CM_CompanyID)
-- The company's routes under the names the window's route list is bound with.
SELECT RM_RouteId AS RouteID, RM_RouteName AS Route_Name, RM_RouteName AS Loc_Nm, RM_RouteName AS Name
FROM tblRoutemaster WHERE CM_CompanyId = @CM_CompanyID AND RM_Status = 1 ORDER BY RM_RouteName;

-- PROCEDURE sp_GL_BusSchedule(@CM_CompanyID, @BillDate)
-- The day's bus schedules (tblBusSchedule, 50_fares.sql) as the window reads them when a bus is
-- picked: RouteID is the scheduled bus's id (the window filters it by the bus picked), Name the
-- route time, RouteNo and RouteName the route. The schedule keeps driver names, not ids: 0.
SELECT b.rowid AS RouteID, r.RM_RouteName || ' ' || coalesce(t.RT_Time, '') AS Name, r.RM_RouteCode AS RouteNo,
    r.RM_RouteName AS RouteName, 0 AS Driver1_ID, 0 AS Driver2_ID, s.RM_RouteID, s.RT_RouteTimeID,
    s.BS_ID AS ScheduleNo, s.BS_ScheduleDate AS ScheduleDate
FROM tblBusSchedule s
    JOIN tblBusNumber b ON b.BusNumber = s.BUSM_CarrierCode AND b.CM_CompanyID = s.CM_CompanyID
    JOIN tblRoutemaster r ON r.RM_RouteId = s.RM_RouteID
    LEFT JOIN tblRouteTime t ON t.RT_RouteTimeId = s.RT_RouteTimeID
WHERE s.CM_CompanyID = @CM_CompanyID AND s.BS_ScheduleDate = sqldate(@BillDate);

-- PROCEDURE USP_VAL_RPT_WholeFuelSummaryReport(@CM_CompanyID, @RM_RouteID, @BUM_BranchUserID, @BM_BillDate, @BM_TOBillDate, @CM_CityID, @IsOnlyHideData)
-- Each bus's totals over the bills between the two dates (the fuel report's summary): bills,
-- litres, amount, kilometres run and kilometres a litre.
SELECT b.BusNumber, count(*) AS Bills, sum(f.BFM_FuelLtr) AS FuelLtr, sum(f.BFM_Amount) AS Amount,
    sum(f.BFM_Diff) AS KM, round(sum(f.BFM_Diff) / nullif(sum(f.BFM_FuelLtr), 0), 2) AS Average
FROM tblFuelDetail f LEFT JOIN tblBusNumber b ON b.rowid = f.BM_BusID
WHERE f.CM_CompanyID = @CM_CompanyID AND f.BFM_IsActive = 1
    AND f.BFM_BillDate BETWEEN sqldate(@BM_BillDate) AND sqldate(@BM_TOBillDate)
    AND (coalesce(@RM_RouteID, 0) = 0 OR f.RM_RouteID = @RM_RouteID)
    AND (coalesce(@CM_CityID, 0) = 0 OR f.CM_CityID = @CM_CityID)
    AND (coalesce(@IsOnlyHideData, 0) = 0 OR f.BFM_IsHide = 1)
GROUP BY f.BM_BusID, b.BusNumber ORDER BY b.BusNumber;
