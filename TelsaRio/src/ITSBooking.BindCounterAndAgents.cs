using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using ICSharpCode.SharpZipLib.Zip;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        #region "Private Methods"
        private void Bind_Counter(int cityId)
        {
            try
            {
                DataSet dsAllAgent = new DataSet();
                if (AppShared.XmlSourceMemory == false)
                {
                    dsAllAgent = AppShared.Decrypt_ReadXml("AllAgent.XML");
                }
                else
                {
                    // The shared dataset is copied so the row filters and table swaps below never
                    // change the in-memory source that other screens read.
                    dsAllAgent = ITSDatabase.ds_AllAgent.Copy();
                }
                int selectedValue = AppShared.ConvertToInt32(c430162dd787f51c7f09ec67e5c89a9d7.SelectedValue);
                if (dsAllAgent.Tables.Count > 0)
                {
                    dtAgents = dsAllAgent.Tables[0].Copy();
                }
                if ((ITSDatabase.dt_RouteTimeWiseAgent.Rows.Count > 0) && (Convert.ToInt32(transactionMode) == 0))
                {
                    DataTable routeAgents = ITSDatabase.dt_RouteTimeWiseAgent.Copy();
                    DataView routeAgentView = routeAgents.DefaultView;
                    // The route agents are limited to group entry 2 and to the route and departure
                    // time of the current selection, with both ids written straight into the
                    // filter expression.
                    routeAgentView.RowFilter = "AA_GroupAgentEntryID=2" + " AND RM_RouteID = " + c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID + " AND RT_RouteTimeID = " + c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID;

                    routeAgents = routeAgents.DefaultView.ToTable();
                    if (routeAgents.Rows.Count > 0)
                    {
                        // This builds a comma-separated id list for the IN filter. For example,
                        // agents 5, 9 and 12 give "5,9,12". The first id gets no leading comma.
                        string agentIds = "";
                        for (int index = 0; index < routeAgents.Rows.Count; index++)
                        {
                            if (agentIds == "")
                            {
                                agentIds = AppShared.SafeString(routeAgents.Rows[index]["AA_AgentID"]);
                            }
                            else
                            {
                                agentIds = agentIds + "," + AppShared.SafeString(routeAgents.Rows[index]["AA_AgentID"]);
                            }
                        }
                        // The filter is set only when the table has rows. ToTable then copies the
                        // view either way, so an empty table stays empty.
                        if (dtAgents.Rows.Count > 0)
                        {
                            dtAgents.DefaultView.RowFilter = "AA_AgentID IN (" + agentIds + ")";
                        }
                        dtAgents = dtAgents.DefaultView.ToTable();
                    }
                }
                // Counters are narrowed to the requested city, and only rows whose OP_CounterID is
                // 0 are kept.
                if (dtAgents.Rows.Count > 0)
                {
                    dtAgents.DefaultView.RowFilter = "CTM_CityID = " + cityId + " And OP_CounterID=0";
                }

                dtAgents = dtAgents.DefaultView.ToTable();
                if (dtAgents.Rows.Count == 0)
                {
                    // When nothing survives the filters, the table is rebuilt with one "NA" row.
                    // This keeps the drop-down from binding to an empty source. Its AgentID of -1
                    // never matches a real agent id.
                    dtAgents = new DataTable();
                    DataColumn loginNameColumn = dtAgents.Columns.Add("A_LoginName", Type.GetType("System.String"));
                    dtAgents.Columns.Add("AA_AgentID", Type.GetType("System.Int32"));
                    DataColumn cityIdColumn = dtAgents.Columns.Add("CTM_CityID", Type.GetType("System.Int32"));
                    DataColumn ledgerCodeColumn = dtAgents.Columns.Add("AA_LedgerCode", Type.GetType("System.String"));
                    DataRow dConter = dtAgents.NewRow();
                    dConter["A_LoginName"]     = "NA"     ;
                    dConter["AA_AgentID"]      = -1     ;
                    // CTM_CityID is the requested city so the placeholder row passes the city
                    // filter applied next.
                    dConter["CTM_CityID"]      = cityId ;
                    dConter["AA_LedgerCode"]   = ""     ;
                    dtAgents.Rows.Add(dConter);
                }

                if (dtAgents.Rows.Count > 0)
                {
                    dtAgents.DefaultView.RowFilter = "CTM_CityID = " + cityId;
                    dtAgents = dtAgents.DefaultView.ToTable();
                    // Sorting the view and then calling ToTable stores the rows in name order, so
                    // the binding follows that order without relying on the view.
                    dtAgents.DefaultView.Sort = "A_LoginName";
                    dtAgents = dtAgents.DefaultView.ToTable();
                }


                // Columns refers to the live collection, so each Contains check sees the column
                // just added. Running the method again does not add a duplicate.
                DataColumnCollection columns  =   dtAgents.Columns;
                if (!(columns.Contains("CounterCode"))) 
                {
                    dtAgents.Columns.Add("CounterCode", Type.GetType("System.String"));
                }
                if (!(columns.Contains("AA_AgentIDshow"))) 
                {
                    dtAgents.Columns.Add("AA_AgentIDshow", Type.GetType("System.String"));
                }
                if (SyteVel.ShowAgentCode == true)
                {
                    // Codes are padded to the width of the longest ledger code, with a minimum of
                    // 1. For example, codes "7" and "123" give the format "000", so 7 is shown as
                    // "007".
                    int codeLength = 1;
                    for (int rowIndex = 0; rowIndex < dtAgents.Rows.Count; rowIndex++)
                    {
                        string ledgerCode = AppShared.SafeString(dtAgents.Rows[rowIndex]["AA_LedgerCode"]);
                        if (ledgerCode.Length > codeLength)
                        {
                            codeLength = ledgerCode.Length;
                        }
                    }
                    string codeFormat = "";
                    for (int digit = 0; digit < codeLength; digit++)
                    {
                        codeFormat = codeFormat + "0";
                    }
                    for (int row = 0; row < dtAgents.Rows.Count; row++)
                    {
                        dtAgents.Rows[row]["CounterCode"] = AppShared.ConvertToInt32(dtAgents.Rows[row]["AA_LedgerCode"]).ToString(codeFormat);
                        dtAgents.Rows[row]["AA_AgentIDshow"] = AppShared.SafeString(dtAgents.Rows[row]["AA_LedgerCode"]);
                        // Rows whose ledger code converts to 0 keep their plain login name. This
                        // includes the "NA" placeholder, whose code is an empty string.
                        if (AppShared.ConvertToInt32(dtAgents.Rows[row]["AA_LedgerCode"]) != 0)
                        {
                            dtAgents.Rows[row]["A_LoginName"] = AppShared.SafeString(dtAgents.Rows[row]["A_LoginName"]) + "  ($ " + AppShared.SafeString(dtAgents.Rows[row]["AA_LedgerCode"]) + ")";
                        }
                    }
                }
                // The display and value members must name columns that exist in every path above.
                // The placeholder table defines the same names for this reason.
                c04812b026418a0491457d761566efef1.DataSource = dtAgents;
                c04812b026418a0491457d761566efef1.DisplayMember = "A_LoginName";
                c04812b026418a0491457d761566efef1.ValueMember = "AA_AgentID";
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ITSBooking:Bind_Counter()-" + ex.ToString());
            }
        }
#if false // repeat: the fuller copy of BindAgent is in ITSBooking.BindBranchUserAgent.cs
        private void BindAgent()
        {
            DataSet dsAllAgent = new DataSet();
            try
            {
                if (AppShared.XmlSourceMemory == false)
                {
                    dsAllAgent = AppShared.Decrypt_ReadXml("AllAgent.XML");
                }
                else
                {
                    dsAllAgent = ITSDatabase.ds_AllAgent.Copy();
                }
                DataTable AgentTable = new DataTable();
                if (dsAllAgent.Tables.Count > 0)
                {
                    // The source dataset must contain a table named "Agent". Any other table name
                    // throws, and the catch below only logs it.
                    AgentTable = dsAllAgent.Tables["Agent"].Copy();
                }
                // An empty table is returned unchanged. Otherwise the rows are reduced to unique
                // UR_UserID and UM_Name pairs in name order.
                DataTable agentCityTable = AgentTable.Copy();
                AgentTable = GetDistinctAgents(AgentTable);
                if (AgentTable.Rows.Count == 0)
                {
                    // The fallback row gives the list one "NA" entry with user id 0 whenever no
                    // agents are found.
                    AgentTable = new DataTable();
                    DataColumn dName = AgentTable.Columns.Add("UM_Name", Type.GetType("System.String"));
                    DataColumn dUserID = AgentTable.Columns.Add("UR_UserID", Type.GetType("System.Int32"));
                    DataRow dAgent = AgentTable.NewRow();
                    dAgent["UM_Name"] = "NA";
                    dAgent["UR_UserID"] = 0;
                    AgentTable.Rows.Add(dAgent);
                }
                // This flag stays true while the data source and selected value are being changed.
                // It is reset before Get_AgentName runs.
                Is_Binding = true;
                if ((agentCityTable.Rows.Count > 0) && (AppShared.UserRightsGA.ShowOnlyBranchCityAgent == true))
                {
                    agentCityTable.DefaultView.RowFilter = "CTM_CityID = " + AppShared.Branch_CityId;
                    AgentTable = GetDistinctAgents(agentCityTable.DefaultView.ToTable());
                }
                dtAgentTableCopy = AgentTable.Copy();
                c93fa872a5203a2b3ebf7054f30cc4d7f.DataSource = AgentTable;
                c93fa872a5203a2b3ebf7054f30cc4d7f.DisplayMember = "UM_Name";
                c93fa872a5203a2b3ebf7054f30cc4d7f.ValueMember = "UR_UserID";
                // The branch city check runs on a copy, so the bound table keeps every row.
                DataTable dtBrA = agentCityTable.Copy();
                if (dtBrA.Rows.Count > 0)
                {
                    dtBrA.DefaultView.RowFilter = "CTM_CityID = " + AppShared.Branch_CityId;
                    dtBrA = GetDistinctAgents(dtBrA.DefaultView.ToTable());
                }
                if (dtBrA.Rows.Count > 0)
                {
                    // A selection is made only when at least one agent belongs to the branch's
                    // city. Otherwise the default selection from binding remains.
                    c93fa872a5203a2b3ebf7054f30cc4d7f.SelectedValue = dtBrA.Rows[0]["UR_UserID"];
                }
                Is_Binding = false;
                Get_AgentName();
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("BindAgent()-" + ex.ToString());
            }
        }
#endif
        private DataTable GetDistinctAgents(DataTable agentTable)
        {
            try
            {
                if (agentTable.Rows.Count > 0)
                {
                    // ToTable(true, ...) keeps only the two listed columns and removes duplicate
                    // pairs. For example, two rows of (4, "Ravi") become one.
                    agentTable = agentTable.DefaultView.ToTable(true, "UR_UserID", "UM_Name");
                    agentTable.DefaultView.Sort = "UM_Name";
                    agentTable = agentTable.DefaultView.ToTable();
                }
                return agentTable;
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("BindAgent()-" + ex.ToString());
                // On failure the caller gets back whatever table was current when the error
                // happened.
                return agentTable;
            }
        }
        #endregion
    }
}
