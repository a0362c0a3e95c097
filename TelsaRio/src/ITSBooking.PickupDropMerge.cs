/*
 * Runs as background-worker work to merge freshly read route-time log rows into the pickup/drop
 * and extra-route tables cached on ITSDatabase, then rebuilds the route time list. The first pass
 * matches each log row to the cached pickup/drop table on the column key 20670 names. It copies
 * the log row over a matching row, or appends it as a new row. The second pass does the same for
 * extra routes, matching on route id, route time id and route code. Each pass replaces the shared
 * DataSet with a new one holding the merged table.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;
using Microsoft.Win32;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Linq.Expressions;

namespace TelsaRio
{
	public partial class ITSBooking : Form
	{

		/// <summary>
		/// Holds a separate DataSet.Copy of the merged pickup/drop set taken in h_DoWork, so later
		/// replacement of ITSDatabase.ds_RTPickUpDrop does not change it.
		/// </summary>
		private DataSet ds_Route_Log;

		/// <summary>
		/// Each key resolves to a column name that is read from the source row and written to the
		/// target row under that same name, so both tables need every one of these columns.
		/// </summary>
		private static readonly int[] RouteLogColumnKeys =
		{
			16305, 20518, 20539, 17275, 20596, 20647, 20670, 19899, 19049, 20010,
			19074, 20713, 20738, 9398, 20755, 16330, 20788, 16399, 20807, 20840,
			20869, 20892, 20911, 20942, 40783, 40913, 202283, 202304, 238788, 173273
		};

		private static void CopyRouteLogColumns(DataRow target, DataRow source)
		{
			// A column missing from either row throws, which h_DoWork's catch logs, ending the
			// merge at that point.
			foreach (int key in RouteLogColumnKeys)
			{
				string column = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(key);
				target[column] = source[column];
			}
			// The value under the column key 20010 names is copied twice: under its own name by
			// the loop and again under the column key 20566 names.
			target[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(20566)] = source[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(20010)];
		}

		private void h_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				DataTable dt_RouteTimeLog = new DataTable();
				DataTable tempdt = ITSDatabase.ds_RTPickUpDrop.Tables[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(144237)].Copy();
				dt_RouteTimeLog = ITSDatabase.GenerateRouteTimePickupDrop_Log(AppShared.Company_Id_Session, AppShared.Branch_Id);


				// Sorting the view does not reorder Rows, so ToTable builds a new table in the
				// sorted order before the index-based scans below.
				tempdt.DefaultView.Sort = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(20670);
				tempdt = tempdt.DefaultView.ToTable();

				// The log is sorted only when it has more columns than the threshold and has the
				// match column; otherwise its rows keep the order the query gave.
				if (dt_RouteTimeLog.Columns.Count > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(144241))
				{
					if (dt_RouteTimeLog.Columns.Contains(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(20670)))
					{
						dt_RouteTimeLog.DefaultView.Sort = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(20670);
						dt_RouteTimeLog = dt_RouteTimeLog.DefaultView.ToTable();
					}
				}

				DataTable dt_TempCheckingPoint = new DataTable();
				DataRow dr;

				// Without the match column in the log, nothing is merged and the cached table is
				// stored back unchanged apart from its sort and name.
				if (dt_RouteTimeLog.Columns.Contains(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(20670)))
				{
					for (var i = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(144245); i < dt_RouteTimeLog.Rows.Count; i += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(144285))
					{
						int dt_Temphisid = AppShared.ConvertToInt32(dt_RouteTimeLog.Rows[i][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(20670)]);
						// A fresh copy per log row keeps the previous row filter from carrying
						// over; the copy is used only to ask whether any cached row has this id.
						dt_TempCheckingPoint = tempdt.Copy();
						if (dt_TempCheckingPoint.Rows.Count > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(144249))
						{
							dt_TempCheckingPoint.DefaultView.RowFilter = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(238743) + dt_Temphisid;
						}
						dt_TempCheckingPoint = dt_TempCheckingPoint.DefaultView.ToTable();

						bool isExist = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(144253) != 0;
						int Position = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(144257);
						if (dt_TempCheckingPoint.Rows.Count > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(144261))
						{
							// Linear scan for the row index to update; Position keeps the index of
							// the matching row when the loop breaks.
							for (var j = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(144265); j < tempdt.Rows.Count; j += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(144273))
							{
								Position = j;
								int existing_hisid = AppShared.ConvertToInt32(tempdt.Rows[j][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(20670)]);
								if (dt_Temphisid == existing_hisid)
								{
									isExist = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(144269) != 0;
									break;
								}
							}
						}

						if (!isExist)
						{
							// Appended rows go into tempdt itself, so a later log row with the
							// same id finds this row and updates it rather than adding a second
							// one.
							dr = tempdt.NewRow();
							CopyRouteLogColumns(dr, dt_RouteTimeLog.Rows[i]);
							tempdt.Rows.Add(dr);
						}
						else
						{
							for (var k = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(144277); k < tempdt.Rows.Count; k += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(144281))
							{
								if (k == Position)
								{
									CopyRouteLogColumns(tempdt.Rows[Position], dt_RouteTimeLog.Rows[i]);
									// AcceptChanges commits every pending change in the table,
									// including rows appended earlier in this loop.
									tempdt.AcceptChanges();
									break;
								}
							}
						}
					}
				}
				// The merged table goes into a new DataSet; tempdt came from ToTable and belongs
				// to no other set, so adding it is allowed.
				ITSDatabase.ds_RTPickUpDrop = new DataSet();
				tempdt.TableName = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(46444);
				ITSDatabase.ds_RTPickUpDrop.Tables.Add(tempdt);
				ds_Route_Log = ITSDatabase.ds_RTPickUpDrop.Copy();

				// Second pass: extra routes, matched on three values rather than one.
				tempdt = ITSDatabase.ds_ExtraRoutes.Tables[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(144289)].Copy();
				dt_RouteTimeLog = ITSDatabase.GetExtraRoutes_Log(AppShared.Company_Id_Session);
				for (var i = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(144293); i < dt_RouteTimeLog.Rows.Count; i += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(144365))
				{
					int er_route_id = AppShared.ConvertToInt32(dt_RouteTimeLog.Rows[i][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(9358)]);
					int er_route_time_id = AppShared.ConvertToInt32(dt_RouteTimeLog.Rows[i][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(9398)]);
					string er_routecode = AppShared.SafeString(dt_RouteTimeLog.Rows[i][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(101983)]);
					string er_end_date = AppShared.SafeString(dt_RouteTimeLog.Rows[i][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(238813)]);
					dt_TempCheckingPoint = tempdt.Copy();
					if (dt_TempCheckingPoint.Rows.Count > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(144297))
					{
						// The filter text joins route id, route time id and route code, mirroring
						// the three-way comparison in the scan below.
						dt_TempCheckingPoint.DefaultView.RowFilter = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(35319)
																	+ er_route_id
																	+ A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(174335)
																	+ er_route_time_id
																	+ A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(238846)
																	+ er_routecode
																	+ A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(28025);
					}
					// With an empty cached table no filter is set, ToTable yields no rows, and
					// every log row is appended.
					dt_TempCheckingPoint = dt_TempCheckingPoint.DefaultView.ToTable();

					bool isExist = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(144333) != 0;
					int Position = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(144337);
					if (dt_TempCheckingPoint.Rows.Count > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(144341))
					{
						for (var j = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(144345); j < tempdt.Rows.Count; j += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(144353))
						{
							Position = j;
							int existing_route_id = AppShared.ConvertToInt32(tempdt.Rows[j][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(9358)]);
							int existing_route_time_id = AppShared.ConvertToInt32(tempdt.Rows[j][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(9398)]);
							string existing_routecode = AppShared.SafeString(tempdt.Rows[j][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(101983)]);
							if (er_route_id == existing_route_id && er_route_time_id == existing_route_time_id && er_routecode == existing_routecode)
							{
								isExist = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(144349) != 0;
								break;
							}
						}
					}

					if (!isExist)
					{
						dr = tempdt.NewRow();
						// The route id is written under the column that key 9358 names, which
						// matching reads, and also under the column that key 20518 names.
						dr[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(9358)] = er_route_id;
						dr[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(20518)] = er_route_id;
						dr[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(9398)] = er_route_time_id;
						dr[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(101983)] = er_routecode;
						dr[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(238813)] = er_end_date;
						tempdt.Rows.Add(dr);
					}
					else
					{
						for (var k = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(144357); k < tempdt.Rows.Count; k += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(144361))
						{
							if (k == Position)
							{
								// Only the non-key columns and the second route id column are
								// rewritten; the column key 9358 names already equals er_route_id
								// because the match required it.
								tempdt.Rows[Position][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(20518)] = er_route_id;
								tempdt.Rows[Position][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(9398)] = er_route_time_id;
								tempdt.Rows[Position][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(101983)] = er_routecode;
								tempdt.Rows[Position][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(238813)] = er_end_date;
								break;
							}
						}
					}
					// Committing after each log row leaves every row Unchanged before the next
					// iteration copies tempdt.
					tempdt.AcceptChanges();
				}
				ITSDatabase.ds_ExtraRoutes = new DataSet();
				tempdt.TableName = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(238869);
				ITSDatabase.ds_ExtraRoutes.Tables.Add(tempdt);
			}
			catch (System.Exception logerr)
			{
				// If this runs after the first pass finished, ds_RTPickUpDrop is already replaced
				// while ds_ExtraRoutes still holds its previous contents.
				AppShared.SetErrorLog(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(238890) + logerr.ToString());
			}
			// Called after the try block, so the list is refilled whether the merge finished or
			// stopped at a logged exception.
			RefillRouteTimeList();
		}
	}
}
