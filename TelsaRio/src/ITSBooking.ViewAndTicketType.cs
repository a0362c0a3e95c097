/*
 * Helper methods for the booking form, each working only on its arguments with no shared state.
 * One re-sorts a DataTable of over 25000 rows by ticket25 descending, one maps ticket counts and a
 * type letter to a code from 1 to 9, one shifts two dates forward, and one compares two times to
 * give 1 or 0.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        //this function sorts large contour tables by the ticket25 column
        private DataTable ConvertView(DataTable dt, string Cont)
        {
            try
            {
                // Tables of 25000 rows or fewer come back unchanged and unsorted.
                if (dt.Rows.Count > 25000)
                {
                    dt.DefaultView.Sort = "ticket25 desc";
                    // ToTable copies the rows in view order, so the caller gets the sorted copy.
                    dt = dt.DefaultView.ToTable();
                }

            }
            catch (Exception ex)
            {

                // On failure the error is logged and the input table is returned as it was.
                AppShared.SetErrorLog("ConvertView" + ex.ToString());
            }
            return dt;
        }

        private int CheckTicketType(int ticket25, int ticket40, string TType)
        {
            if (TType == "Q")
            {
                // For "Q", a ticket25 of 1 to 50 or above 80 falls through to the ticket40 check.
                if (ticket25 > 50 && ticket25 <= 80)
                {
                    if (ticket40 != 0)
                        return 1;
                    else
                        return 2;
                }
                if (ticket25 == 0)
                {
                    if (ticket40 != 0)
                        return 3;
                    else
                        return 4;
                }
            }
            else if (TType == "D")
            {
                if (ticket25 > 50)
                    return 5;
                if (ticket25 == 50)
                    return 6;
            }
            // Reached for any other type, or when no branch above returned.
            if (ticket40 != 0)
            {
                if (ticket40 != 50)
                    return 7;
                else
                    return 8;
            }
            else
                return 9;
        }

        private void AdjustDate(ref DateTime sTime, ref DateTime curDate, int ticket40, string TType)
        {
            //if it's passed midnight
            if (sTime.Hour <= 3 || TType == "Q")
            {
                if (ticket40 > 0)
                {
                    sTime = sTime.AddDays(1);
                    // A ticket40 of 40 adds 20 days, 20 adds none, and any other positive value
                    // adds one day.
                    curDate = curDate.AddDays(ticket40 == 40 || ticket40 == 20 ? ticket40 - 20 : 1);
                }
            }
        }
        //comparing the starting time of a contour with the current date - returns 1 or 0
        private int CompareTime(DateTime curDate, DateTime date, DateTime curTime, int difference)
        {
            bool isgr = DateTime.Compare(date, curTime) < 0;

            // Whichever branch runs, the result is 1 when date is at or after curTime and 0
            // otherwise.
            if (difference == 0 || isgr)
            {
                if (isgr)
                    return 0;
                else
                    return 1;
            }
            else
            {
                if (!isgr)
                    return 1;
                else
                {
                    if (DateTime.Compare(curDate, date) < 0)
                        return 0;
                    else
                        return 0;
                }
            }
        }//CompareTime


    }
}
