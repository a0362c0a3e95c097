using System;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio { public partial class ITSRouteTransfer : Form {
        /// <summary>
        /// Rebuilds the target route list from the regular and extra sub-route data, narrows it by
        /// the two selected values, sorts it by description and binds it; any exception is logged,
        /// not rethrown.
        /// </summary>
        private void FillRoutes() {
            try {
                if (ITSDatabase.ds_RTPickUpDrop.Tables.Count == 0 || ITSDatabase.dtExtraSubRoute == null)
                    return;

                DataTable dtRTPickUpDrop = ITSDatabase.ds_RTPickUpDrop.Tables[1].Copy();
                DataTable dtExt = ITSDatabase.dtExtraSubRoute.Copy();

                cb6d00ce3f98b616eb66998ed0bbdad17.Rows.Clear();
                if (dtRTPickUpDrop.Rows.Count > 0 || dtExt.Rows.Count > 0) {

                    // Merge with preserveChanges true and MissingSchemaAction.Ignore keeps the
                    // regular table's schema; extra columns in the extra data are dropped.
                    dtRTPickUpDrop.Merge(dtExt, true, MissingSchemaAction.Ignore);

                    // Distinct over RouteID, RouteDesc and ExtraRouteID removes duplicate stop
                    // rows, one per route combination.
                    cb6d00ce3f98b616eb66998ed0bbdad17 = dtRTPickUpDrop.DefaultView.ToTable(true, "RouteID", "RouteDesc", "ExtraRouteID");

                    if (cefc2745fa564aed5a73f986ecf567356.SelectedValue != null) {
                        cb6d00ce3f98b616eb66998ed0bbdad17.DefaultView.RowFilter = "RouteID=" + AppShared.ConvertToInt32(cefc2745fa564aed5a73f986ecf567356.SelectedValue);
                        cb6d00ce3f98b616eb66998ed0bbdad17 = cb6d00ce3f98b616eb66998ed0bbdad17.DefaultView.ToTable();
                    }

                    if (c402cdaf6234b3d143d24ace8db1d9bec.SelectedValue != null) {
                        cb6d00ce3f98b616eb66998ed0bbdad17.DefaultView.RowFilter = "ExtraRouteID=" + AppShared.ConvertToInt32(c402cdaf6234b3d143d24ace8db1d9bec.SelectedValue);
                        cb6d00ce3f98b616eb66998ed0bbdad17 = cb6d00ce3f98b616eb66998ed0bbdad17.DefaultView.ToTable();
                    }

                    cb6d00ce3f98b616eb66998ed0bbdad17.DefaultView.Sort = "RouteDesc";
                    cb6d00ce3f98b616eb66998ed0bbdad17 = cb6d00ce3f98b616eb66998ed0bbdad17.DefaultView.ToTable();

                }
                // When nothing matches, a single "SELECT STAGE" row with RouteID 0 keeps the combo
                // from being empty.
                if (cb6d00ce3f98b616eb66998ed0bbdad17.Rows.Count == 0) {
                    DataRow dr = cb6d00ce3f98b616eb66998ed0bbdad17.NewRow();
                    dr["RouteDesc"] = "SELECT STAGE";
                    dr["RouteID"] = 0;
                    cb6d00ce3f98b616eb66998ed0bbdad17.Rows.Add(dr);
                }

                // The flag is held true only while the data source is rebound and reset
                // afterwards.
                cb2da8946bbabe70c74799c61f5f75d0f = true;
                cc53b8ac1a4d82349f200c52b8731e4c1.DataSource = cb6d00ce3f98b616eb66998ed0bbdad17;
                cc53b8ac1a4d82349f200c52b8731e4c1.DisplayMember = "RouteDesc";
                cc53b8ac1a4d82349f200c52b8731e4c1.ValueMember = "RouteID";

                // Only when there are at least two rows is the first description copied into the
                // text field.
                if (cb6d00ce3f98b616eb66998ed0bbdad17.Rows.Count > 1) {
                    cf6f64efca3d197c06d201fed7872dfe4.Text = cb6d00ce3f98b616eb66998ed0bbdad17.Rows[0]["RouteDesc"].ToString();
                }

                cb2da8946bbabe70c74799c61f5f75d0f = false;
            }
            catch (Exception x) {
                AppShared.SetErrorLog("Fill Stages Error: " + x.ToString());
            }
        }
    } }
