/*
 * Builds passenger-list rows and checks whether a route arrangement has already been transferred,
 * using the form's date, route and origin selections. addPaxList copies one source row into a
 * target table and, while an arrangement is being edited, also fills a colour and an origin label.
 * get_IsTransferred asks ITSDatabase for transfer records matching the company, date, origin
 * route, target route and origin, then narrows them to the current branch or user.
 */
using System;
using System.Data;

namespace TelsaRio
{
    public partial class ITSRouteTransfer : System.Windows.Forms.Form
    {
        /// <summary>
        /// Copies row `row` of dt into a new pedt row; both tables need every listed column, and
        /// any failure is logged with nothing appended, since the row is added only at the end.
        /// </summary>
        private void addPaxList(DataTable pedt, DataTable dt, int row)
        {
            try
            {
                DataRow newRow = pedt.NewRow();
                newRow["ArvTime"] = dt.Rows[row]["ArvTime"];
                newRow["DptTime"] = dt.Rows[row]["DptTime"];
                newRow["DutyType"] = dt.Rows[row]["DutyType"];
                // Prefixes the arrival time, so ArvTime "08:30" and Route "R12" give "08:30-R12".
                newRow["Route"] = dt.Rows[row]["ArvTime"].ToString() + "-" + dt.Rows[row]["Route"];
                newRow["DistWworms"] = dt.Rows[row]["DistWworms"];
                newRow["SeatCapacity"] = dt.Rows[row]["SeatCapacity"];
                newRow["MK_SGL"] = dt.Rows[row]["MK_SGL"];
                newRow["MK_RDT"] = dt.Rows[row]["MK_RDT"];
                newRow["MK_DBL_TRP"] = dt.Rows[row]["MK_DBL_TRP"];
                newRow["MK_Third_Trip"] = dt.Rows[row]["MK_Third_Trip"];
                newRow["MK_Fourth_Trip"] = dt.Rows[row]["MK_Fourth_Trip"];
                newRow["MK_Fifth_Trip"] = dt.Rows[row]["MK_Fifth_Trip"];
                newRow["MK_Excess"] = dt.Rows[row]["MK_Excess"];
                newRow["MK_Transfer+"] = dt.Rows[row]["MK_Transfer+"];
                newRow["FC_SGL"] = dt.Rows[row]["FC_SGL"];
                newRow["FC_RDT"] = dt.Rows[row]["FC_RDT"];
                newRow["FC_DBL_TRP"] = dt.Rows[row]["FC_DBL_TRP"];
                newRow["FC_Third_Trip"] = dt.Rows[row]["FC_Third_Trip"];
                newRow["FC_Fourth_Trip"] = dt.Rows[row]["FC_Fourth_Trip"];
                newRow["FC_Fifth_Trip"] = dt.Rows[row]["FC_Fifth_Trip"];
                newRow["FC_Excess"] = dt.Rows[row]["FC_Excess"];
                newRow["FC_Transfer+"] = dt.Rows[row]["FC_Transfer+"];
                newRow["ChildrenCount"] = dt.Rows[row]["ChildrenCount"];
                newRow["MK_CIL"] = dt.Rows[row]["MK_CIL"];
                newRow["FC_CIL"] = dt.Rows[row]["FC_CIL"];
                newRow["TripsEdit"] = dt.Rows[row]["TripsEdit"];
                newRow["Hours"] = dt.Rows[row]["Hours"];
                newRow["OriginId"] = dt.Rows[row]["OriginId"];
                newRow["ODO_Begin"] = dt.Rows[row]["ODO_Begin"];
                newRow["Unit_Num"] = dt.Rows[row]["Unit_Num"];
                // Failures in these two extra columns are swallowed, so the row is still added
                // without them.
                if (FEditArrangement)
                {
                    try
                    {
                        // Case-insensitive match, so "Cordova St" yields "CORDOVA"; anything else
                        // yields "Black".
                        newRow["RouteOriginColor"] = (dt.Rows[row]["FC_DBL_TRP"].ToString().ToUpper().Contains("CORDOVA") ? "CORDOVA" : "Black");
                        newRow["Route_Origin"] = dt.Rows[row]["MK_Transfer+"] + "-" + dt.Rows[row]["FC_DBL_TRP"].ToString();
                    }
                    catch
                    {
                    }
                }
                pedt.Rows.Add(newRow);
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ITSRouteTransfer::addPaxList() => " + ex.ToString());
            }
        }

        /// <summary>
        /// True only when transfer records exist and none belong to the current branch or user.
        /// </summary>
        private bool get_IsTransferred()
        {
            bool IsTransferred = false;
            DataTable PDT = new DataTable();
            int committedRouteId = AppShared.ConvertToInt32(cboToRoute.SelectedValue);
            int OriginId = AppShared.ConvertToInt32(cboOrigin.SelectedValue);
            string sDate = dtDate.Value.ToString("MM/dd/yyyy");
            PDT = ITSDatabase.CheckArrangementXfer(AppShared.Company_Id_Session, sDate, FOriginRouteId, committedRouteId, OriginId);
            if (PDT.Rows.Count > 0)
            {
                // Values are concatenated unquoted into the filter, so the columns are compared as
                // numbers.
                string filter = "BranchCode = " + AppShared.Branch_Id + " OR UserCode = " + AppShared.Branch_User_Id;
                PDT.DefaultView.RowFilter = filter;
                PDT = PDT.DefaultView.ToTable();
                // For example, 3 records with none matching gives true, while 1 matching gives
                // false; no records at all also gives false.
                if (PDT.Rows.Count == 0)
                {
                    IsTransferred = true;
                }
                else
                {
                    IsTransferred = false;
                }
            }
            return IsTransferred;
        }
    }
}
