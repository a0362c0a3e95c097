-- Stand-in for SQL Server: the petrol pump window's procedures that 65_fuel.sql lacks.
-- Procedures are SQLite statements over their parameters (Database.cs says how).

-- PROCEDURE SP_DELETE_FUEL_DETAIL(@CM_CompanyID, @BFM_ID, @BFM_BillDate, @BUM_BranchUserID)
-- Removes the company's bill @BFM_ID; the day's bills come back.
DELETE FROM tblFuelDetail WHERE CM_CompanyID = @CM_CompanyID AND BFM_ID = @BFM_ID;
SELECT * FROM vwFuelDay WHERE CompanyID = @CM_CompanyID AND BFM_BillDate = sqldate(@BFM_BillDate);
