using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TelsaRio
{
    public partial class ITSBooking : System.Windows.Forms.Form
    {
/// <summary>
/// This is the Process Extra Route By SameDay
/// IN Based on SameDay
/// Processed out is ExtraRoute
/// </summary>
/// <param name="Dt_ExtraRoute">The extra route.</param>
/// <param name="sameDay">The same day. IN to Filter the extra route</param>
/// <param name="filter">The filter built from the route ids found.</param>
/// <returns>System.Data.DataTable.</returns>

public System.Data.DataTable ProcessExtraRouteBySameDay(System.Data.DataTable Dt_ExtraRoute, int sameDay, out string filter)
    {
        // Callers always get a table back, empty when the input is null, has no rows, or the copy
        // fails before it is replaced.
        System.Data.DataTable Dt_ER = new System.Data.DataTable();
        filter = "";
        try
        {
            if (Dt_ExtraRoute == null || Dt_ExtraRoute.Rows.Count == 0)
            {
                return Dt_ER;
            }
            else
            {
                Dt_ER = Dt_ExtraRoute.Copy();
                // The picked date moves back by sameDay days, so 0 keeps it, 1 gives the day
                // before; the yyyy-MM-dd text must match how TravelDate is stored.
                string strTravelDate = this.DtpDateTime.Value.AddDays(-sameDay).ToString("yyyy-MM-dd");
                Dt_ER.DefaultView.RowFilter = "TravelDate=" + "'" + strTravelDate + "'";
                // ToTable builds a new table holding only the visible rows, so the input table and
                // its view stay unfiltered.
                Dt_ER = Dt_ER.DefaultView.ToTable();

                string alt_rId = "";
                if (Dt_ER.Rows.Count > 0)
                {
                    List<string> print_list = new List<string>();
                    foreach (System.Data.DataRow Dr_ERTable in Dt_ER.Rows)
                    {
                        string route_Id = Dr_ERTable[clsOnlineDT.COL_ROUTE_ID].ToString();
                        // Empty route ids are skipped so the joined list has no blank entries like
                        // "a,,b".
                        if (!string.IsNullOrEmpty(route_Id))
                        {
                            print_list.Add(route_Id);
                        }
                    }
                    // Ids are joined as a quoted list, e.g. 12 and 15 give "12','15", which the
                    // filter puts in one pair of quotes: rId not in ('12','15').
                    alt_rId = string.Join("','", print_list.ToArray());
                }
                filter = string.IsNullOrEmpty(alt_rId) ? "(rId <> '')" : "(rId not in (" + "'" + alt_rId + "')" + " and sameDay =" + sameDay + " and rActive = 1)";
            }
        }
        catch (Exception ex)
        {
            AppShared.SetErrorLog("Cfn_ProcessERBySameDay " + ex.ToString());
        }
        return Dt_ER;
    }

    /// <summary>
    ///Get The list of subroute from SubRoute master for the selected route,
    ///matching the travel date, the same day value and the from and to cities.
    /// </summary>
    /// <param name="PSI_IsSameDay">
    /// 0, 1 or 2 => the days offset is subtracted from the selected date,
    /// otherwise it is added.
    /// </param>
    /// <param name="dtSubroutes">The dt subroutes. Master Table containing all Subroute infomation</param>
    /// <param name="paraFromCityId">From city identifier.</param>
    /// <param name="paraToCityId">To city identifier.</param>
    /// <param name="daysOffset">The days offset applied to the selected date.</param>
    /// <param name="filter">The filter.</param>
    /// <returns>System.Data.DataTable.Filtered Data from dtSubroute</returns>
    public System.Data.DataTable FilterSubRoutesBySameDayValue(int PSI_IsSameDay,
    System.Data.DataTable dtSubroutes,
    int paraFromCityId,
    int paraToCityId,
    int daysOffset,
    out string filter)
    {
        // A null dtSubroutes throws here, outside the try, so the error reaches the caller instead
        // of the log.
        System.Data.DataTable dt_Ret = dtSubroutes.Copy();
        string strTravelDate = "";
        string strFilter = "";
        string subRoutes = "";
        filter = "";
        try
        {
            // Offset values 0, 1 and 2 move the date back by daysOffset; any other value moves it
            // forward.
            if (PSI_IsSameDay == 0 || PSI_IsSameDay == 1 || PSI_IsSameDay == 2)
            {
                strTravelDate = this.DtpDateTime.Value.AddDays(-daysOffset).ToString("yyyy-MM-dd");
            }
            else
            {
                strTravelDate = this.DtpDateTime.Value.AddDays(daysOffset).ToString("yyyy-MM-dd");
            }
            strFilter = "TravelDate=" + "'" + strTravelDate + "'" + "and sameday=" + PSI_IsSameDay
                + " and FromCityId = " + paraFromCityId + " and ToCityid='" + paraToCityId + "'";
            // The row filter is only applied when there are rows, so an empty table is returned as
            // copied.
            if (dt_Ret.Rows.Count > 0)
            {
                dt_Ret.DefaultView.RowFilter = strFilter;
                dt_Ret = dt_Ret.DefaultView.ToTable();
            }
            if (dt_Ret.Rows.Count > 0)
            {
                // Only sub-route ids that contain a comma are kept; with none kept, Aggregate
                // throws and the error is logged.
                var r = dt_Ret.AsEnumerable().Select(p => p.Field<string>(clsOnlineDT.COL_SROUTE_ID)).Where(t => t.Contains(','));
                subRoutes = r.Aggregate((a, b) => a + "," + b);
            }

            if (subRoutes != "")
            {
                filter = "((" + clsOnlineDT.CON_SROUTE_ID + " = '" + subRoutes + "'" + " and" + " sameDay =" + PSI_IsSameDay + " and FromCityID =" + paraFromCityId + "))";
            }
        }
        catch (Exception ex)
        {
            AppShared.SetErrorLog("Cfn_FilterSubRoutesBySameDayValue " + ex.ToString());
        }
        return dt_Ret;
    }//FilterSubRoutesBySameDayValue
    }
}
