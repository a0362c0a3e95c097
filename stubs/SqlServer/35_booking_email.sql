-- Stand-in for SQL Server: the e-mail address of a booking. The booking window's e-mail panel
-- (Link Send For Email, ITSBookingWindow.PrepareResendEmail) reads it with the booking
-- (SP_SelectAllBookingDataByPNRNO's EmailId) and saves the address typed in it before the
-- booking's e-mail is sent (UPDATE_PASS_EMAIL_ID, ITSBooking.EmailPanel's OK button).
ALTER TABLE tblBooking ADD COLUMN JM_EmailID VARCHAR(100);
UPDATE tblBooking SET JM_EmailID = 'asha.patil@example.com' WHERE JM_PassengerName = 'Asha Patil';

-- PROCEDURE UPDATE_PASS_EMAIL_ID(@paraJM_PNRNO, @paraJM_EmailID, @paraJM_Phone1)
-- Saves the passenger's e-mail address on the PNR, and the phone when one is given.
UPDATE tblBooking SET JM_EmailID = @paraJM_EmailID, JM_Phone1 = coalesce(nullif(@paraJM_Phone1, ''), JM_Phone1)
WHERE JM_PNRNO = @paraJM_PNRNO;
