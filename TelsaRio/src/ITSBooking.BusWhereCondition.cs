/*
 * Builds an SQL condition fragment that excludes the buses listed in a bus table for the picked
 * date and division, and leaves {0} as the table prefix to fill in.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        private string FormatWhereConditionBus(int intDivisionID, DataTable dttelBus)
        {
            string strDateTime = DtpDateTime.Value.ToString("dd/MM/yyyy");
            // Filters a copy, so the caller's table and its DefaultView stay unchanged.
            DataTable DtTblBus = dttelBus.Copy();
            if (DtTblBus.Rows.Count > 0)
            {
                // DateTime is matched as dd/MM/yyyy text.
                DtTblBus.DefaultView.RowFilter = "DateTime='" + strDateTime + "' AND DivisionID=" + intDivisionID;
                DtTblBus = DtTblBus.DefaultView.ToTable();
            }
            string strBus = "";
            for (int i = 0; i < DtTblBus.Rows.Count; i++)
            {
                string strItem = AppShared.SafeString(DtTblBus.Rows[i]["Bus"]);
                // Buses 12 and 15 give "12,15,", which is trimmed below to "12,15". Values go in
                // unquoted.
                strBus = strBus + strItem + ",";
            }
            if (strBus.Length > 0)
            {
                if (strBus.EndsWith(","))
                {
                    strBus = strBus.Remove(strBus.Length - 1);
                }
            }

            string strWhere = "";
            // With no matching rows, an empty string is returned and no condition is added.
            if (strBus != "")
            {
                strWhere = " AND {0}.Bus NOT IN (" + strBus + ") And {0}.DivisionID= " + intDivisionID;
            }
            return strWhere;
        }
    }
}
