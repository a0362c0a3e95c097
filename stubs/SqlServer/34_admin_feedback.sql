-- Stand-in for SQL Server: the booking window's admin feedback (Admin Feed Back link, ITSBooking_AdminQuestions.cs):
-- the company's questions and executives (ITSDatabase.GetAdminFeedBackQuestions) and the answers saved
-- (ITSDatabase.InsertUserAdminFeedBack). Procedures are SQLite statements over their parameters (Database.cs says how).

-- A question offers up to four answers (an empty one is not shown).
CREATE TABLE tblAdminFeedBackQuestion (
    AFM_ID BIGINT PRIMARY KEY, CM_CompanyID INT, AFM_Questions VARCHAR(500), AFM_Ans1 VARCHAR(100),
    AFM_Ans2 VARCHAR(100), AFM_Ans3 VARCHAR(100), AFM_Ans4 VARCHAR(100), AFM_Status BIT);
INSERT INTO tblAdminFeedBackQuestion VALUES
    (1, 1, 'Was the conductor at the counter on time?', 'Yes', 'No', '', '', 1),
    (2, 1, 'How did the conductor treat the passengers?', 'Very well', 'Well', 'Poorly', '', 1),
    (3, 1, 'Were the bus and its seats clean?', 'Clean', 'Fair', 'Dirty', 'Not seen', 1);

-- The executives (conductors) by location (K_LocationID) and city; the photo is on the web stand-in.
CREATE TABLE tblExecutiveMaster (
    EM_ID INT PRIMARY KEY, CM_CompanyID INT, EM_FullName VARCHAR(100), EM_EmployeeNumber INT,
    EM_UserPhotoPath VARCHAR(200), K_LocationID INT, RM_CityID INT, EM_Status BIT);
INSERT INTO tblExecutiveMaster VALUES
    (101, 1, 'Ravi Patil', 101, 'http://127.0.0.1:8085/photos/101.jpg', 1, 1, 1),
    (102, 1, 'Sunil Naik', 102, 'http://127.0.0.1:8085/photos/102.jpg', 1, 1, 1),
    (201, 1, 'Anil Joshi', 201, 'http://127.0.0.1:8085/photos/201.jpg', 2, 2, 1);

CREATE TABLE tblUserAdminFeedBack (
    UAF_ID INTEGER PRIMARY KEY AUTOINCREMENT, CM_CompanyID INT, BM_BranchID INT, BUM_BranchUserID INT,
    EM_ID INT, AFM_ID BIGINT, AFM_Questions VARCHAR(500), AFM_Ans1 VARCHAR(100), AFM_Ans2 VARCHAR(100),
    AFM_Ans3 VARCHAR(100), AFM_Ans4 VARCHAR(100), AFM_Answer VARCHAR(100), IPAddress VARCHAR(50),
    Suggestion VARCHAR(200), UAF_CreatedOn DATETIME);

-- PROCEDURE PROC_FetchAllInitialMasterDataForBusAppFeedBack(@CompanyID, @BranchID, @BranchUserID)
-- The company's active questions, then its active executives with their cities' names.
SELECT AFM_ID, AFM_Questions, AFM_Ans1, AFM_Ans2, AFM_Ans3, AFM_Ans4 FROM tblAdminFeedBackQuestion
    WHERE CM_CompanyID = @CompanyID AND AFM_Status = 1 ORDER BY AFM_ID;
SELECT e.EM_ID, e.EM_FullName, e.EM_EmployeeNumber, e.EM_UserPhotoPath, e.K_LocationID, e.RM_CityID, c.CityName AS RM_CityName
    FROM tblExecutiveMaster e JOIN tblCities c ON c.CM_CityId = e.RM_CityID
    WHERE e.CM_CompanyID = @CompanyID AND e.EM_Status = 1 ORDER BY e.EM_ID;

-- PROCEDURE PROC_InsertUserAdminFeedBack(@CompanyID, @BranchID, @BranchUserID, @EM_ID, @AFM_ID, @AFM_Questions, @AFM_Ans1, @AFM_Ans2, @AFM_Ans3, @AFM_Ans4, @AFM_Answer, @IPAddress, @Suggestion)
-- One answer of the branch user's feedback on an executive; the saved row's id comes back.
INSERT INTO tblUserAdminFeedBack (CM_CompanyID, BM_BranchID, BUM_BranchUserID, EM_ID, AFM_ID, AFM_Questions, AFM_Ans1,
    AFM_Ans2, AFM_Ans3, AFM_Ans4, AFM_Answer, IPAddress, Suggestion, UAF_CreatedOn)
    VALUES (@CompanyID, @BranchID, @BranchUserID, @EM_ID, @AFM_ID, @AFM_Questions, @AFM_Ans1, @AFM_Ans2, @AFM_Ans3,
    @AFM_Ans4, @AFM_Answer, @IPAddress, @Suggestion, datetime('now', 'localtime'));
SELECT last_insert_rowid() AS UAF_ID;
