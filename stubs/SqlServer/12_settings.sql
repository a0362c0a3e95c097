-- The settings window's procedures (ITSChangeSetting.UpdateButton_Click): the exe
-- settings a user saves are kept per company in tblExeSetting, which ITS_GetRouteTimeForALLXML
-- gives back after the next login; the chart's fore colours are kept per company, nine-digit
-- R,G,B texts as the window builds them.
ALTER TABLE tblExeSetting ADD COLUMN IsShowBusTypeFilter INT DEFAULT 0;
ALTER TABLE tblExeSetting ADD COLUMN IsHTTPS INT DEFAULT 0;
ALTER TABLE tblExeSetting ADD COLUMN ClearSeatsOnNewRoute INT DEFAULT 0;
ALTER TABLE tblExeSetting ADD COLUMN BM_BranchID INT;
ALTER TABLE tblExeSetting ADD COLUMN UM_UserID INT;
CREATE TABLE tblChartForeColor (CM_CompanyID INT PRIMARY KEY, ES_ConfColor VARCHAR(9), ES_PhColor VARCHAR(9),
    ES_AgColor VARCHAR(9), ES_AgQuotaColor VARCHAR(9), ES_GuestColor VARCHAR(9), ES_BankC VARCHAR(9), ES_CompC VARCHAR(9),
    ES_BranchColor VARCHAR(9), ES_OnlineAgentColor VARCHAR(9), ES_B2CColor VARCHAR(9), ES_APiColor VARCHAR(9),
    ES_OnlineAgentPhoneColor VARCHAR(9), ES_OnlineAgentCardColor VARCHAR(9), ES_OnlineWallet VARCHAR(9), ES_RemotePayment VARCHAR(9));

-- PROCEDURE sp_InsertExeSetting(@CM_CompanyID, @BM_BranchId, @UM_UserId, @ES_ThemeID, @ES_DefaultBookingTypeID, @ES_BookingDateSetting, @ES_TicketReport, @ES_OnlineAgentNeed, @ES_OpenRoutePopUp, @ES_PhoneValidationNeed, @ES_DefaultToolTip, @ES_IsShowCalender, @ES_IsShowBusTypeFilter, @ES_IsHTTPS, @ES_ClearSeatsOnNewRoute)
-- The phone characters are not on the window: a company's stay as they are.
INSERT OR REPLACE INTO tblExeSetting (CM_CompanyID, BookingDate, BookingType, IsShowCalender, PhoneChara, PhoneValidation,
    PrintType, RoutePopUp, ThemeID, ToolTip, IsShowBusTypeFilter, IsHTTPS, ClearSeatsOnNewRoute, BM_BranchID, UM_UserID)
VALUES (@CM_CompanyID, @ES_BookingDateSetting, @ES_DefaultBookingTypeID, @ES_IsShowCalender,
    COALESCE((SELECT PhoneChara FROM tblExeSetting WHERE CM_CompanyID = @CM_CompanyID), ''), @ES_PhoneValidationNeed,
    @ES_TicketReport, @ES_OpenRoutePopUp, @ES_ThemeID, @ES_DefaultToolTip, @ES_IsShowBusTypeFilter, @ES_IsHTTPS,
    @ES_ClearSeatsOnNewRoute, @BM_BranchId, @UM_UserId);

-- PROCEDURE sp_InsertChartForeColor(@CM_CompanyID, @ES_ConfColor, @ES_PhColor, @ES_AgColor, @ES_AgQuotaColor, @ES_GuestColor, @ES_BankC, @ES_CompC, @ES_BranchColor, @ES_OnlineAgentColor, @ES_B2CColor, @ES_APiColor, @ES_OnlineAgentPhoneColor, @ES_OnlineAgentCardColor, @ES_OnlineWallet, @ES_RemotePayment)
INSERT OR REPLACE INTO tblChartForeColor VALUES (@CM_CompanyID, @ES_ConfColor, @ES_PhColor, @ES_AgColor, @ES_AgQuotaColor,
    @ES_GuestColor, @ES_BankC, @ES_CompC, @ES_BranchColor, @ES_OnlineAgentColor, @ES_B2CColor, @ES_APiColor,
    @ES_OnlineAgentPhoneColor, @ES_OnlineAgentCardColor, @ES_OnlineWallet, @ES_RemotePayment);
