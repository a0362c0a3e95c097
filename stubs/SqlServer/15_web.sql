-- Stand-in for SQL Server: the operator's web domains (the XMLKey row that the program keeps in
-- AppShared.tbl_XMLKey when the booking window loads the login's data, ITS_GetRouteTimeForALLXML,
-- and reads the SMS and e-mail domains from: DOMINE_NAME, DOMINE_NAME_SMS and
-- DOMINE_NAME_EMAIL, the sites of its web pages, SMS gateway and e-mail gateway). All three point
-- at stubs/WebServer on this machine; the callers add paths with and without a leading '/'.
CREATE TABLE tblXMLKey (
    CM_CompanyID INT, DOMINE_NAME VARCHAR(200), DOMINE_NAME_SMS VARCHAR(200), DOMINE_NAME_EMAIL VARCHAR(200),
    VERSION_REMARKS VARCHAR(200), ShowError BIT, ITSServerTest BIT, HelpLineNo VARCHAR(50));
INSERT INTO tblXMLKey VALUES (1, 'http://127.0.0.1:8085/', 'http://127.0.0.1:8085/', 'http://127.0.0.1:8085/',
    'Version 1.0.1: seat-wise fares' || char(10) || 'Version 1.0.0: first release', 0, 0, '1800-000-000');

-- The version check asks for the web sign-in (Token_Required): the login then reads the company's
-- secret key and calls the sign-in link on URLName, with the user's name and password encrypted
-- with TimeSta (and TimeSta with EncKey), the operator's keys for it.
UPDATE tblAppVersion SET AV_Token_Required = 1, AV_TimeSta = 'stand-in sign-in key', AV_EncKey = 'stand-in link key'
WHERE CM_CompanyID = 1;
