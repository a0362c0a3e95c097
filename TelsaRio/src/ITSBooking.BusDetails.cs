/*
 * Copies one passenger seat row from a seat table into a bus detail table, and reads the bus
 * reference id from a row. InsertBusDetailRow copies a fixed set of columns, then adds extra
 * values that depend on the form's flags ca13e04b10a6cc8daa7d199433322f06d,
 * c3e75a3b8e0f2b0ef46bf56d005999ffc and isBookingStopped. GetBusIdInBusDetails clears the first of
 * these flags, so calling it before an insert stops the seat category columns from being filled.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Returns 0 for a null row; otherwise converts the row's BusRefId with
        /// AppShared.ConvertToInt32.
        /// </summary>
        private int GetBusIdInBusDetails(DataRow drCurrent)
        {
            int _ret = 0;
            // The flag ends up false on both paths, whether or not a row is given.
            ca13e04b10a6cc8daa7d199433322f06d = false;
            if (drCurrent != null)
            {
                _ret = AppShared.ConvertToInt32(drCurrent["BusRefId"]);

            }
            ca13e04b10a6cc8daa7d199433322f06d = false;
            return _ret;
        }



        /// <summary>
        /// Both tables must have every column named below, and i must be a valid row index of
        /// dtSeat. Any failure is logged and no row is added, because Rows.Add is the last step.
        /// </summary>
        private void InsertBusDetailRow(DataTable dtTemp, DataTable dtSeat, int i)
        {

            try
            {
                DataRow drTemp = dtTemp.NewRow();

                drTemp["Routeid"] = dtSeat.Rows[i]["Routeid"];
                drTemp["BusDetailCode"] = dtSeat.Rows[i]["BusDetailCode"];
                drTemp["BusDate"] = dtSeat.Rows[i]["BusDate"];
                drTemp["PIP"] = dtSeat.Rows[i]["PIP"];
                drTemp["BookType"] = dtSeat.Rows[i]["BookType"];
                drTemp["BookingPoint"] = dtSeat.Rows[i]["BookingPoint"];
                drTemp["DRP"] = dtSeat.Rows[i]["DRP"];
                drTemp["CallingName"] = dtSeat.Rows[i]["CallingName"];
                drTemp["ConcessionTypeId"] = dtSeat.Rows[i]["ConcessionTypeId"];
                drTemp["SeatNo"] = dtSeat.Rows[i]["SeatNo"];
                drTemp["Age"] = dtSeat.Rows[i]["Age"];
                drTemp["Gender"] = dtSeat.Rows[i]["Gender"];
                drTemp["SerialNumber"] = dtSeat.Rows[i]["SerialNumber"];
                drTemp["Crew2Id"] = dtSeat.Rows[i]["Crew2Id"];
                drTemp["BusRefId"] = dtSeat.Rows[i]["BusRefId"];
                drTemp["Crew1Id"] = dtSeat.Rows[i]["Crew1Id"];
                drTemp["IdProofTypeId"] = dtSeat.Rows[i]["IdProofTypeId"];
                drTemp["IdProofNumber"] = dtSeat.Rows[i]["IdProofNumber"];
                drTemp["ConcessioUserTypeId"] = dtSeat.Rows[i]["ConcessioUserTypeId"];
                drTemp["PassportNumber"] = dtSeat.Rows[i]["PassportNumber"];
                drTemp["cardModelName"] = dtSeat.Rows[i]["cardModelName"];
                drTemp["KmCovered"] = dtSeat.Rows[i]["KmCovered"];
                drTemp["fma"] = dtSeat.Rows[i]["fma"];
                drTemp["fm"] = dtSeat.Rows[i]["fm"];
                drTemp["fma"] = dtSeat.Rows[i]["fma"];
                drTemp["fm"] = dtSeat.Rows[i]["fm"];
                drTemp["fml"] = dtSeat.Rows[i]["fml"];
                drTemp["ChildSeatNo1"] = dtSeat.Rows[i]["ChildSeatNo1"];
                drTemp["ChildSeatNo2"] = dtSeat.Rows[i]["ChildSeatNo2"];
                drTemp["ChildSeatNo3"] = dtSeat.Rows[i]["ChildSeatNo3"];
                drTemp["flgchild1remark"] = dtSeat.Rows[i]["flgchild1remark"];
                drTemp["HalfTicketSeatNo"] = dtSeat.Rows[i]["HalfTicketSeatNo"];
                drTemp["BreakageRemark"] = dtSeat.Rows[i]["BreakageRemark"];
                drTemp["AdminCommissionAmount"] = dtSeat.Rows[i]["AdminCommissionAmount"];

                // The seat category comes from the ConcessioUserTypeId text: "AC Sleeper"
                // upper-cases to "AC SLEEPER", which contains "SLEEPER", so the category is
                // "SLEEPER"; any other text gives "SEATER".
                if (ca13e04b10a6cc8daa7d199433322f06d)
                {
                    // Errors here are swallowed, so a table without the seat category columns
                    // still gets the row.
                    try
                    {
                        drTemp["SeatCategory"] = AppShared.SafeString(dtSeat.Rows[i]["ConcessioUserTypeId"]).ToUpper().Contains("SLEEPER") ? "SLEEPER" : "SEATER";
                        drTemp["SeatCategoryText"] = AppShared.SafeString(dtSeat.Rows[i]["ConcessioUserTypeId"]);
                    }
                    catch
                    {
                    }
                }

                // IsTriple and IsDiscountValidated are set to 1 only when their flags are true;
                // otherwise they keep the column default from NewRow, which is DBNull unless the
                // table sets one.
                if (c3e75a3b8e0f2b0ef46bf56d005999ffc)
                {
                    drTemp["IsTriple"] = 1;
                }

                if (isBookingStopped)
                {
                    drTemp["IsDiscountValidated"] = 1;
                }

                dtTemp.Rows.Add(drTemp);



            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so callers get no sign that the row was skipped.
                AppShared.SetErrorLog("'InsertBusDetailRow - '  " + ex.ToString());
            }
        }
    }
}
