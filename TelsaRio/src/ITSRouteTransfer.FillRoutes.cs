/*
 * Builds the stage list for the transfer-to combo box from copies of the pick-up/drop table and
 * the extra sub-route table, narrowed by the selected source route and transfer-from city, then
 * sorted by description. When nothing matches, a placeholder row is bound instead. Errors are
 * logged, not thrown.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio { public partial class ITSRouteTransfer : Form {
        private void FillRoutes() {
            try {
                // Returns early, leaving the current binding unchanged, when no data has been
                // loaded.
                if (ITSDatabase.ds_RTPickUpDrop.Tables.Count == 0 || ITSDatabase.dtExtraSubRoute == null)
                    return;

                // Works on copies so the merge and filters leave the shared ITSDatabase tables
                // unchanged.
                DataTable dtRTPickUpDrop = ITSDatabase.ds_RTPickUpDrop.Tables[1].Copy();
                DataTable dtExt = ITSDatabase.dtExtraSubRoute.Copy();

                dtTransferTo.Rows.Clear();
                if (dtRTPickUpDrop.Rows.Count > 0 || dtExt.Rows.Count > 0) {

                    // Ignore drops any extra-table columns the pick-up/drop table lacks.
                    dtRTPickUpDrop.Merge(dtExt, true, MissingSchemaAction.Ignore);

                    // Keeps one row per distinct RouteID, RouteDesc and ExtraRouteID combination.
                    dtTransferTo = dtRTPickUpDrop.DefaultView.ToTable(true, "RouteID", "RouteDesc", "ExtraRouteID");

                    if (cmbSourceRoute.SelectedValue != null) {
                        // For example, a selected value of 5 gives the filter "RouteID=5".
                        dtTransferTo.DefaultView.RowFilter = "RouteID=" + AppShared.ConvertToInt32(cmbSourceRoute.SelectedValue);
                        dtTransferTo = dtTransferTo.DefaultView.ToTable();
                    }

                    if (cmbTransferFromCity.SelectedValue != null) {
                        dtTransferTo.DefaultView.RowFilter = "ExtraRouteID=" + AppShared.ConvertToInt32(cmbTransferFromCity.SelectedValue);
                        dtTransferTo = dtTransferTo.DefaultView.ToTable();
                    }

                    dtTransferTo.DefaultView.Sort = "RouteDesc";
                    dtTransferTo = dtTransferTo.DefaultView.ToTable();

                }
                // Also reached when both source tables were empty, because the rows were cleared
                // above.
                if (dtTransferTo.Rows.Count == 0) {
                    DataRow dr = dtTransferTo.NewRow();
                    dr["RouteDesc"] = "SELECT STAGE";
                    dr["RouteID"] = 0;
                    dtTransferTo.Rows.Add(dr);
                }

                // Is_Binding is true only while the data source and members are reassigned.
                Is_Binding = true;
                cmbTransferToCity.DataSource = dtTransferTo;
                cmbTransferToCity.DisplayMember = "RouteDesc";
                cmbTransferToCity.ValueMember = "RouteID";

                if (dtTransferTo.Rows.Count > 1) {
                    lblToCityName.Text = dtTransferTo.Rows[0]["RouteDesc"].ToString();
                }

                Is_Binding = false;
            }
            catch (Exception x) {
                AppShared.SetErrorLog("Fill Stages Error: " + x.ToString());
            }
        }
    } }
