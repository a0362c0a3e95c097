-- Stand-in for SQL Server: the tables of the operator's database that the program's jobs read and
-- write, with seed rows (one company, two branches, a registered PC, a user, cities and routes).
-- Column types are T-SQL type names: the stand-in sends each column as the type declared here.

CREATE TABLE tblCompanyMaster (
    CM_CompanyID INT PRIMARY KEY, CM_CompanyName VARCHAR(100), CM_CompanyCode VARCHAR(20),
    CM_EmailAddress VARCHAR(100), CM_Status BIT, CM_IsCostCenterBased BIT);
INSERT INTO tblCompanyMaster VALUES (1, 'Telsa Travels', 'TT', 'office@telsa.example', 1, 0);

CREATE TABLE tblStates (tblState_Id INT PRIMARY KEY, tblState_Name VARCHAR(50));
INSERT INTO tblStates VALUES (1, 'Maharashtra'), (2, 'Goa');

CREATE TABLE tblCities (CM_CityId INT PRIMARY KEY, CityName VARCHAR(50), tblState_Id INT);
INSERT INTO tblCities VALUES (1, 'Mumbai', 1), (2, 'Pune', 1), (3, 'Panaji', 2);

CREATE TABLE tblBranchMaster (
    BM_BranchID INT PRIMARY KEY, CM_CompanyID INT, BM_BranchName VARCHAR(100), BM_BranchCode VARCHAR(20),
    BM_CityID INT, BM_EmailAddress VARCHAR(100), BM_PhoneInCust BIT, BM_IsPrepaid BIT,
    BM_PrintBranchTicket BIT, BM_StoreReceiptOnLocalPC BIT, BM_ShowParcelDetail BIT,
    BM_IsAskReprintReason BIT, BM_IsAskModifyReason BIT, BM_IsAskCancelReason BIT,
    BM_IsAskNonReportedReason BIT, BM_AskOTPOnPhoneBooking BIT, BM_AutoDeletePHHour INT,
    BM_AutoDeletePHMins INT, BM_AllowUpdateBusLocationAuto BIT, BM_IsOfflineAgentQR BIT,
    BM_IsHideFromLogin BIT, BM_IsWebBased BIT, BM_Status BIT);
INSERT INTO tblBranchMaster VALUES
    (1, 1, 'Mumbai Central', 'MUM', 1, 'mumbai@telsa.example', 1, 0, 1, 0, 0, 0, 0, 0, 0, 0, 2, 0, 0, 0, 0, 0, 1),
    (2, 1, 'Pune Station', 'PUN', 2, 'pune@telsa.example', 1, 0, 1, 0, 0, 0, 0, 0, 0, 0, 2, 0, 0, 0, 0, 0, 1);

-- A PC is registered to a company's branch by the identifiers the program sends at its start:
-- its processor number and MAC value (random values the program keeps in SysInfo.dat and
-- HardDiskID.dat beside the exe), or its system and machine name (`hostname`).
CREATE TABLE tblPCRegistration (
    PCRM_PCRegistrationID INT PRIMARY KEY, CM_CompanyID INT, BM_BranchID INT,
    PCRM_Processor_No VARCHAR(100), PCRM_MacAddress VARCHAR(100), PCRM_SystemName VARCHAR(100),
    PCRM_MachineName VARCHAR(100), PCRM_DomainName VARCHAR(100), PCRM_IsRegistrationDone BIT,
    PCRM_OSName VARCHAR(100), PCRM_OSDescription VARCHAR(200), PCRM_OSArch VARCHAR(50),
    PCRM_Cores VARCHAR(10), PCRM_PhysicalMemory VARCHAR(50), PCRM_AssemblyInfo VARCHAR(200));
INSERT INTO tblPCRegistration (PCRM_PCRegistrationID, CM_CompanyID, BM_BranchID, PCRM_SystemName, PCRM_MachineName, PCRM_IsRegistrationDone)
    VALUES (101, 1, 1, 'vm', 'vm', 1);

CREATE TABLE tblBranchUserMaster (
    BUM_BranchUserID INT PRIMARY KEY, CM_CompanyID INT, BM_BranchID INT, BUM_UserName VARCHAR(50),
    BUM_Password VARCHAR(50), BUM_FullName VARCHAR(100), BUM_EmailAddress VARCHAR(100),
    BUM_UserGroupName VARCHAR(50), BUM_OTPType INT, BUM_PasswordChangedOn DATETIME,
    BUM_UseXmlData BIT, BUM_Status BIT, BUM_LoginStatus INT, BUM_RegistrationID VARCHAR(20));
INSERT INTO tblBranchUserMaster VALUES
    (11, 1, 1, 'counter', 'counter123', 'Counter Clerk', '', 'Booking Clerk', 0, '2026-01-01 09:00:00', 0, 1, 0, NULL),
    (12, 1, 2, 'pune', 'pune123', 'Pune Clerk', '', 'Booking Clerk', 0, '2026-01-01 09:00:00', 0, 1, 0, NULL),
    (13, 1, 1, 'otpuser', 'otp123', 'OTP Clerk', 'otpuser@telsa.example', 'Booking Clerk', 1, '2026-01-01 09:00:00', 0, 1, 0, NULL),
    (14, 1, 1, 'badmin', 'badmin123', 'Branch Admin', 'badmin@telsa.example', 'BRANCH ADMIN', 0, '2026-01-01 09:00:00', 0, 1, 0, NULL);
-- One-time passwords made at a login for users whose OTPType asks for one (1: branch exe, 2: all).
CREATE TABLE tblLoginOTP (BUM_BranchUserID INT, LO_OTP VARCHAR(10), LO_CreatedOn DATETIME);

-- The operator's administrators (the second sign-in that admin groups give after their login).
CREATE TABLE tblAdminUser (UM_UserID INT PRIMARY KEY, UM_UserName VARCHAR(50), UM_Password VARCHAR(50), UM_Status BIT);
INSERT INTO tblAdminUser VALUES (1, 'admin', 'admin123', 1);

-- The key the program encrypts its local files (SysInfo.dat, the XML data cache) and its web
-- sign-in links with: the operator's own setting, one for this database.
CREATE TABLE ITS_Company (SecretKey VARCHAR(100));
INSERT INTO ITS_Company VALUES ('TelsaRio stand-in key');

-- What the version check gives the program (URLs point at stubs/WebServer on this machine).
CREATE TABLE tblAppVersion (
    CM_CompanyID INT, AV_Version VARCHAR(50), AV_URLName VARCHAR(200), AV_EncKey VARCHAR(100),
    AV_TimeSta VARCHAR(100), AV_QRPayURL VARCHAR(200), AV_QRPgType INT, AV_RequestType INT,
    AV_PlatformType INT, AV_AgentQRURL VARCHAR(200), AV_ITS_PlatformType INT,
    AV_RemotePayment_PlatformType INT, AV_Token_Required INT, AV_MinutesForRoute INT, AV_LoginAPI VARCHAR(200));
INSERT INTO tblAppVersion VALUES (1, '1.0.0.0', 'http://127.0.0.1:8085/', '', '', 'http://127.0.0.1:8085/qr', 0, 0, 0, 'http://127.0.0.1:8085/agentqr', 0, 0, 0, 10, 'http://127.0.0.1:8085/LoginOTP');

-- Files the program downloads, by id (AUID), from the web servers (stubs/WebServer here).
CREATE TABLE tblDownloadUrl (CM_CompanyID INT, AUID INT, Url VARCHAR(200), FileName VARCHAR(100));
INSERT INTO tblDownloadUrl VALUES (0, 1, 'http://127.0.0.1:8085/updateNew/', 'ITSnew.zip');

CREATE TABLE tblBusType (BT_BusTypeId INT PRIMARY KEY, BT_BusTypeName VARCHAR(50), BT_ColorCode VARCHAR(20));
INSERT INTO tblBusType VALUES (1, 'AC Sleeper', 'LightBlue'), (2, 'Non-AC Seater', 'LightGreen');

CREATE TABLE tblBusArrangement (BAM_ArrangementID INT PRIMARY KEY, BAM_ArrangementName VARCHAR(50), BAM_TotalSeats INT, BT_BusTypeId INT, BAM_IsActive BIT);
INSERT INTO tblBusArrangement VALUES (1, '2x1 Sleeper 30', 30, 1, 1), (2, '2x2 Seater 40', 40, 2, 1);

CREATE TABLE tblRoutemaster (
    RM_RouteId INT PRIMARY KEY, CM_CompanyId INT, RM_RouteName VARCHAR(100), RM_RouteCode VARCHAR(20),
    FromCityID INT, ToCityID INT, RM_Status BIT);
INSERT INTO tblRoutemaster VALUES (1, 1, 'Mumbai - Pune', 'MP', 1, 2, 1), (2, 1, 'Mumbai - Panaji', 'MG', 1, 3, 1);

CREATE TABLE tblRouteTime (
    RT_RouteTimeId INT PRIMARY KEY, RM_RouteId INT, RT_Time VARCHAR(10), RT_ArrivalTime VARCHAR(10),
    BAM_ArrangementID INT, BT_BusTypeId INT, RT_Fare DECIMAL(18,2), RT_Status BIT);
INSERT INTO tblRouteTime VALUES
    (1, 1, '07:00', '10:30', 2, 2, 450, 1),
    (2, 1, '22:00', '01:30', 1, 1, 800, 1),
    (3, 2, '20:30', '07:00', 1, 1, 1500, 1);

-- Pickup and drop points of each route time, with the minutes after departure.
CREATE TABLE tblRouteTimePickupDrop (
    RTPD_RouteTimePickupDropId INT PRIMARY KEY, RT_RouteTimeId INT, CM_CityId INT,
    RTPD_PointName VARCHAR(100), RTPD_Minutes INT, RTPD_IsPickup BIT);
INSERT INTO tblRouteTimePickupDrop VALUES
    (1, 1, 1, 'Dadar', 0, 1), (2, 1, 2, 'Swargate', 210, 0),
    (3, 2, 1, 'Dadar', 0, 1), (4, 2, 2, 'Shivajinagar', 210, 0),
    (5, 3, 1, 'Sion', 0, 1), (6, 3, 3, 'Panaji Bus Stand', 630, 0);

CREATE TABLE tblMenuExtraSubroutes (CM_CompanyId INT, RM_RouteId INT, CityID INT, BUM_BranchUserId INT);

-- Booking types (ids as the program's AppShared.BookingType numbers them) with their seat colours
-- (hex, no '#'), and the chart's colour settings by name.
CREATE TABLE tblBookingType (
    BTM_BookingTypeID INT PRIMARY KEY, BTM_BookingTypeName VARCHAR(50), BTM_Color VARCHAR(10),
    BTM_BookBy VARCHAR(50), BTM_ValidField VARCHAR(50), BTM_IsOther BIT, BTM_OwnSchedule BIT);
INSERT INTO tblBookingType VALUES
    (1, 'Confirm', 'FF6347', 'Branch', 'Name,Mobile', 0, 1), (2, 'Phone', 'FFA500', 'Branch', 'Name,Mobile', 0, 1),
    (3, 'Agent', '87CEFA', 'Agent', 'Name', 0, 1), (4, 'Branch', 'DDA0DD', 'Branch', 'Name', 0, 1),
    (5, 'Guest', 'F0E68C', 'Branch', 'Name', 1, 1);
CREATE TABLE tblChartSetting (name VARCHAR(50) PRIMARY KEY, value VARCHAR(20));
INSERT INTO tblChartSetting VALUES ('Textbox Color', 'FFFFE0'), ('Seat Height', 'A9A9A9'),
    ('Chart Seat Color', 'E0FFE0'), ('Reserve Seat Color', 'FFD700'), ('StopBooking Color', 'C0C0C0');

CREATE TABLE tblGuestType (GT_GuestTypeID INT PRIMARY KEY, GT_GuestTypeName VARCHAR(50));
INSERT INTO tblGuestType VALUES (1, 'Staff'), (2, 'Police');

CREATE TABLE tblLoginHistory (
    LH_LoginHistoryID INTEGER PRIMARY KEY, PCRM_PCRegistrationID INT, CM_CompanyID INT, BM_BranchID INT,
    UM_UserID INT, LH_LoginType INT, LH_Remarks VARCHAR(500), LH_CreatedBy INT, LH_CreatedOn DATETIME);

CREATE TABLE tblUserLoginHistory (
    ULH_ID INTEGER PRIMARY KEY, RegisterID INT, CompanyID INT, BranchID INT, BranchUserID INT,
    LoginType TINYINT, IsOtherBranchLogin TINYINT, CurrentBusAssemblyID VARCHAR(200),
    IPAddress VARCHAR(50), USER_ID INT, CreatedOn DATETIME);

CREATE TABLE tblErrorLog (
    EL_ID INTEGER PRIMARY KEY, EL_Error VARCHAR(4000), EL_ErrorDate DATETIME, CM_CompanyID INT,
    BM_BranchID INT, BUM_BranchUserID INT, EL_MacIdentify VARCHAR(200));

-- What the program loads once after a login (ITS_GetRouteTimeForALLXML) besides the above.
CREATE TABLE tblAgent (CAM_AgentID INT PRIMARY KEY, CM_CompanyID INT, BM_BranchID INT, CAM_AgentName VARCHAR(100), CAM_IsOnline INT, CAM_Status BIT);
INSERT INTO tblAgent VALUES (1, 1, 1, 'Shree Travels', 0, 1), (2, 1, 2, 'Deccan Tours', 0, 1);
CREATE TABLE tblRouteTimeAgent (RT_RouteTimeId INT, CAM_AgentID INT);
CREATE TABLE tblMarquee (CM_CompanyID INT, MQ_IsITS BIT, MarqueeText VARCHAR(500));
INSERT INTO tblMarquee VALUES (1, 0, 'Diwali rush: book early.');
CREATE TABLE tblBusNumber (CM_CompanyID INT, BusNumber VARCHAR(20));
INSERT INTO tblBusNumber VALUES (1, 'MH-01-AB-1234'), (1, 'MH-12-CD-5678');
-- Stopped bookings of a route time on a date, for all (NULL) or one booking type or sub-route city.
CREATE TABLE tblStopBooking (CM_CompanyID INT, RT_RouteTimeId INT, SB_Date DATE, BTM_BookingTypeID INT, CityID INT);
CREATE TABLE tblInactiveSubroute (RT_RouteTimeId INT, CityID INT);
CREATE TABLE tblWallet (WalletID INT PRIMARY KEY, CM_CompanyID INT, WalletName VARCHAR(50), WCD_WalletKey VARCHAR(100), WCD_TDRChargesPer DECIMAL(18,2));
CREATE TABLE tblStaticData (StaticKey VARCHAR(50), StaticValue VARCHAR(200));
CREATE TABLE tblRemarkType (RemarkTypeID INT PRIMARY KEY, RemarkType VARCHAR(50));
INSERT INTO tblRemarkType VALUES (1, 'General'), (2, 'Luggage');
CREATE TABLE tblFareCaption (FareCaptionID INT PRIMARY KEY, CM_CompanyID INT, FareCaption VARCHAR(50));
INSERT INTO tblFareCaption VALUES (1, 1, 'Base Fare'), (2, 1, 'GST');
CREATE TABLE tblForeColor (ForeColorID INT PRIMARY KEY, CM_CompanyID INT, ForeColor VARCHAR(20));
-- Per-route settings: phone booking cancel minutes, hot route, fare change not allowed.
CREATE TABLE tblRouteSetting (RM_RouteId INT PRIMARY KEY, PhoneCancelMinute INT, IsHotRoute BIT, DoNotAllowFareChange BIT);
INSERT INTO tblRouteSetting VALUES (1, 60, 1, 0), (2, 120, 0, 0);
CREATE TABLE tblAmenity (AM_AmenitiesID INT PRIMARY KEY, CM_CompanyID INT, AM_AmenitiesName VARCHAR(50), AM_Charge DECIMAL(18,2));
INSERT INTO tblAmenity VALUES (1, 1, 'Water Bottle', 20), (2, 1, 'Blanket', 50);
-- Reasons the program asks for: 1 reprint, 2 modify, 3 cancel.
CREATE TABLE tblReason (ReasonID INT PRIMARY KEY, ReasonType INT, Reason VARCHAR(100));
INSERT INTO tblReason VALUES (1, 1, 'Printer jam'), (2, 2, 'Passenger asked'), (3, 3, 'Passenger asked'), (4, 3, 'Bus cancelled');
CREATE TABLE tblRouteTimeCharge (RT_RouteTimeId INT PRIMARY KEY, ExtraFare DECIMAL(18,2), InsuranceCharge DECIMAL(18,2));
CREATE TABLE tblAPICharge (ChargeID INT PRIMARY KEY, CM_CompanyID INT, Charge DECIMAL(18,2));
CREATE TABLE tblBankCardType (CardTypeID INT PRIMARY KEY, CardType VARCHAR(50));
INSERT INTO tblBankCardType VALUES (1, 'Visa'), (2, 'RuPay');
CREATE TABLE tblSubCompany (SubCompanyID INT PRIMARY KEY, CM_CompanyID INT, SubCompanyName VARCHAR(100));
-- Notes shown in a pop-up after the login.
CREATE TABLE tblPopUp (CM_CompanyID INT, REMARKS VARCHAR(500), REMARKS2 VARCHAR(50), PU_Active BIT);
-- The desktop application's own database login, kept encrypted with the program's Login_Key:
-- not known to the stand-in, no row.
CREATE TABLE tblDeskAppUser (CM_CompanyID INT, UM_User_Id VARCHAR(200), UM_User_Password VARCHAR(200));
-- Pickup and drop points changed since the program loaded them.
CREATE TABLE tblRouteTimePickupDropLog (RTPD_RouteTimePickupDropId INT, RT_RouteTimeId INT, CM_CompanyId INT, RTPDL_ChangedOn DATETIME);
-- The exe's default settings of a company, and the identity proofs a passenger may show.
CREATE TABLE tblExeSetting (CM_CompanyID INT PRIMARY KEY, BookingDate INT, BookingType INT, IsShowCalender INT,
    PhoneChara VARCHAR(20), PhoneValidation INT, PrintType INT, RoutePopUp INT, ThemeID INT, ToolTip INT);
INSERT INTO tblExeSetting VALUES (1, 0, 1, 1, '', 10, 0, 0, 0, 1);
CREATE TABLE tblIDProof (id INT PRIMARY KEY, LicenseName VARCHAR(50));
INSERT INTO tblIDProof VALUES (1, 'Aadhaar Card'), (2, 'Driving Licence'), (3, 'Passport');
