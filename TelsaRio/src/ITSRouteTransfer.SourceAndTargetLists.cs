/*
 * Event handlers for the route-transfer form keep the source and target selections in step and
 * load each side's trip. Changing the source route, cities, times, target route or source date
 * clears the affected panels and reloads the dependent lists in order: from cities, to cities,
 * target routes, then the side lists through FillSideList. The two Show buttons refuse to run
 * while HasPendingRequests is true; otherwise they load a trip arrangement, draw its seat plan and
 * refresh status and seats for one side. Most handlers do nothing while Is_Binding is set. The
 * handlers share transferredSeatCount, totalSeatCount, loadedRouteTimeId and sourceTrip.
 */
using TelsaRio.Class.Properties;
using System;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
	public partial class ITSRouteTransfer : Form
	{
		/// <summary>
		/// A new source route invalidates both sides, so all four panels, the labels and both
		/// counters are reset before reloading. Each fill below reads the selection left by the
		/// fill before it, so the calls must stay in this order.
		/// </summary>
		private void cmbSourceRoute_SelectionChangeCommitted(object sender, EventArgs e)
		{
			if (Is_Binding)
			{
				return;
			}
			try
			{
				// Removes every child control from all four panels, so nothing drawn for the
				// previous source or target remains.
				c3f1d412125090eb43f76515512ff2d6d.Controls.Clear();
				cee65414a0d8d190539ff9ea631718360.Controls.Clear();
				c0b378ba94f6e0d7473977c9f38e4d777.Controls.Clear();
				cd20ee5f7141c3aac2b89780c8ecb4679.Controls.Clear();
				lblSourceFromTo.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(338471);
				lblVacantSeats.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(338514);
				lblSourceSeatAllocation.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(338541);
				ceb6aa1bd6af8de9c45121d10988afc26.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(338594);
				lblTransferredSeats.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(338514);
				lblTargetSeatAllocation.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(338633);
				// Both counters are reset together with the labels, so totals for the new route
				// start from the same base.
				transferredSeatCount = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240354);
				totalSeatCount = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240358);
				// routeID first holds the source route and is reassigned further down to the target
				// route. Both loads share the same from and to cities.
				int routeID = AppShared.ConvertToInt32(cmbSourceRoute.SelectedValue);
				// The from-city combo is filled for the chosen source route, and the from city
				// read on the next line comes from that fill.
				FillFromCities(routeID, A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240362));
				int fromCityID = AppShared.ConvertToInt32(cmbTransferFromCity.SelectedValue);
				FillToCities();
				int toCityID = AppShared.ConvertToInt32(cmbTransferToCity.SelectedValue);
				// Target routes depend on the city pair, so they are filled before the target side
				// list below reads cmbTargetRoute.
				FillTargetRoutes(fromCityID, toCityID);
				// The string key passed here is the one every source-side call in this file uses;
				// the target-side calls use the other key.
				FillSideList(fromCityID, toCityID, routeID, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(145804));
				routeID = AppShared.ConvertToInt32(cmbTargetRoute.SelectedValue);
				FillSideList(fromCityID, toCityID, routeID, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(145813));
			}
			catch (Exception ex)
			{
				// Errors are only logged, so the form keeps whatever partial state the steps
				// before the failure reached.
				AppShared.SetErrorLog(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(338682) + ex.ToString());
			}
		}

		/// <summary>
		/// A new from city changes the pair, so the to cities, the source side list and the target
		/// routes are reloaded. Only the target panels, target label and counters are reset; the
		/// source side keeps its panels.
		/// </summary>
		private void cmbTransferFromCity_SelectionChangeCommitted(object sender, EventArgs e)
		{
			if (!Is_Binding)
			{
				lblFromCityName.Text = cmbTransferFromCity.Text;
				int fromCityID = AppShared.ConvertToInt32(cmbTransferFromCity.SelectedValue);
				FillToCities();
				int toCityID = AppShared.ConvertToInt32(cmbTransferToCity.SelectedValue);
				int routeID = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240374);
				routeID = AppShared.ConvertToInt32(cmbSourceRoute.SelectedValue);
				FillSideList(fromCityID, toCityID, routeID, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(145804));
				FillTargetRoutes(fromCityID, toCityID);
				try
				{
					c0b378ba94f6e0d7473977c9f38e4d777.Controls.Clear();
					cd20ee5f7141c3aac2b89780c8ecb4679.Controls.Clear();
					lblTargetSeatAllocation.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(338751);
					transferredSeatCount = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240378);
					totalSeatCount = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240382);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// There is no Is_Binding check here. The handler returns early on a null selection or a
		/// zero city ID, so no reload runs with an incomplete pair.
		/// </summary>
		private void cmbTransferToCity_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				if (cmbTransferFromCity.SelectedValue == null || cmbTransferToCity.SelectedValue == null)
				{
					return;
				}
				lblToCityName.Text = cmbTransferToCity.Text;
				int fromCityID = AppShared.ConvertToInt32(cmbTransferFromCity.SelectedValue);
				int toCityID = AppShared.ConvertToInt32(cmbTransferToCity.SelectedValue);
				if (fromCityID == 0 || toCityID == 0)
				{
					return;
				}
				int routeID = AppShared.ConvertToInt32(cmbSourceRoute.SelectedValue);
				// index is the currently selected source time ID; it is 0 when nothing usable is
				// selected.
				int index = AppShared.ConvertToInt32(cmbSourceTime.SelectedValue);
				// The chosen time is saved before the reload and reapplied afterwards, so the
				// selection survives the call below.
				loadedRouteTimeId = index;
				FillSideList(fromCityID, toCityID, routeID, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(145804));
				// A non-zero time is reselected after the reload. With no time chosen, one row of
				// the reloaded list is picked instead, but only if the list holds enough items.
				// Its value column is converted to set the selection.
				if (index != 0)
				{
					cmbSourceTime.SelectedValue = index;
				}
				else if (cmbSourceTime.Items.Count > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240386))
				{
					DataRowView dataRowView = cmbSourceTime.Items[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240390)] as DataRowView;
					if (dataRowView != null)
					{
						cmbSourceTime.SelectedValue = Convert.ToInt32(dataRowView[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(9398)]);
					}
				}
				// DoEvents processes pending window messages, which can include other event
				// handlers, before the target routes are reloaded.
				System.Windows.Forms.Application.DoEvents();
				FillTargetRoutes(fromCityID, toCityID);
				// A failure while clearing the target panels gets its own log entry, separate from
				// the outer handler's.
				try
				{
					c0b378ba94f6e0d7473977c9f38e4d777.Controls.Clear();
					cd20ee5f7141c3aac2b89780c8ecb4679.Controls.Clear();
				}
				catch (Exception ex)
				{
					AppShared.SetErrorLog(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(338792) + ex.ToString());
				}
			}
			catch (Exception ex)
			{
				AppShared.SetErrorLog(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(338867) + ex.ToString());
			}
		}

		/// <summary>
		/// The target time follows the source time. For example, if source time 12 is chosen and
		/// the target selection then converts to 0, the target combo falls back to a fixed index.
		/// </summary>
		private void cmbSourceTime_SelectionChangeCommitted(object sender, EventArgs e)
		{
			if (!Is_Binding && cmbTargetTime != null && cmbSourceTime != null)
			{
				object selectedValue = cmbSourceTime.SelectedValue;
				if (selectedValue != null)
				{
					cmbTargetTime.SelectedValue = selectedValue;
					if (AppShared.ConvertToInt32(cmbTargetTime.SelectedValue) == 0)
					{
						cmbTargetTime.SelectedIndex = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240394);
					}
				}
				else
				{
					// When the source time has no selected value, the target time is set by index
					// instead.
					cmbTargetTime.SelectedIndex = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240398);
				}
			}
		}

		/// <summary>
		/// Only the target side is reset: its two panels, labels and counters. The source side is
		/// untouched.
		/// </summary>
		private void cmbTargetRoute_SelectionChangeCommitted(object sender, EventArgs e)
		{
			if (Is_Binding)
			{
				return;
			}
			try
			{
				c0b378ba94f6e0d7473977c9f38e4d777.Controls.Clear();
				cd20ee5f7141c3aac2b89780c8ecb4679.Controls.Clear();
				ceb6aa1bd6af8de9c45121d10988afc26.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(338594);
				lblTransferredSeats.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(338514);
				lblTargetSeatAllocation.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(338633);
				transferredSeatCount = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240402);
				totalSeatCount = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240406);
				int routeID = AppShared.ConvertToInt32(cmbTargetRoute.SelectedValue);
				int fromCityID = AppShared.ConvertToInt32(cmbTransferFromCity.SelectedValue);
				int toCityID = AppShared.ConvertToInt32(cmbTransferToCity.SelectedValue);
				// The target side list is reloaded only when the route and both cities are
				// non-zero, so an empty or incomplete selection leaves the target panels cleared.
				if (routeID != 0 && fromCityID != 0 && toCityID != 0)
				{
					FillSideList(fromCityID, toCityID, routeID, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(145813));
				}
				btnShowTarget.Enabled = (A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240410) != 0);
			}
			catch (Exception ex)
			{
				AppShared.SetErrorLog(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(338958) + ex);
			}
		}

		private void cmbSourceTime_EnableShowTarget(object sender, EventArgs e)
		{
			// The button is enabled only when a non-zero time is selected.
			btnShowTarget.Enabled = (AppShared.ConvertToInt32(cmbSourceTime.SelectedValue) != 0);
		}

		/// <summary>
		/// The target date always follows the source date. After copying it, the source side list
		/// is reloaded with the current cities and source route.
		/// </summary>
		private void dtpSourceDate_ValueChanged(object sender, EventArgs e)
		{
			if (Is_Binding)
			{
				return;
			}
			dtpTargetDate.Value = dtpSourceDate.Value;
			try
			{
				FillSideList(AppShared.ConvertToInt32(cmbTransferFromCity.SelectedValue), AppShared.ConvertToInt32(cmbTransferToCity.SelectedValue), AppShared.ConvertToInt32(cmbSourceRoute.SelectedValue), A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(145804));
			}
			catch (Exception ex)
			{
				AppShared.SetErrorLog(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(339025) + ex);
			}
		}

		/// <summary>
		/// Loads the source trip. If requests are pending, it shows a message and stops
		/// before any field or context is changed.
		/// </summary>
		private void btnShowSource_Click(object sender, EventArgs e)
		{
			try
			{
				if (HasPendingRequests())
				{
					ZalviRen.Show(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(339080), A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(274), (ZalviRen.MessageIcon)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240418));
					return;
				}
				int fromCityID = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240422);
				int toCityID = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240426);
				int routeID = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240430);
				// The values set just above are always replaced by the current
				// selections.
				fromCityID = AppShared.ConvertToInt32(cmbTransferFromCity.SelectedValue);
				toCityID = AppShared.ConvertToInt32(cmbTransferToCity.SelectedValue);
				routeID = AppShared.ConvertToInt32(cmbSourceRoute.SelectedValue);
				// num is the source route time ID. It is stored in loadedRouteTimeId, which the
				// target button overwrites, so that field holds the time of whichever side was
				// shown last.
				int num = AppShared.ConvertToInt32(cmbSourceTime.SelectedValue);
				loadedRouteTimeId = num;
				// DrawSeatPlan is given sourceArrangementId, read right after LoadTripArrangement,
				// so the load has to come first.
				LoadTripArrangement(fromCityID, toCityID, routeID, num, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(145804));
				DrawSeatPlan(sourceArrangementId, num, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(145804));
				FillTargetRoutes(fromCityID, toCityID);
				lblFromCityName.Text = cmbTransferFromCity.Text;
				lblToCityName.Text = cmbTransferToCity.Text;
				// sourceTrip is rebuilt from scratch on every click from the current selections.
				// Both company fields come from the session company, and JM_JourneyCityTime holds
				// the time combo's display text rather than its ID.
				sourceTrip = new PROP_CurBookingVars();
				sourceTrip.CM_CompanyID = AppShared.Company_Id_Session;
				sourceTrip.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
				sourceTrip.RTM_FromCityID = fromCityID;
				sourceTrip.RTM_ToCityID = toCityID;
				sourceTrip.RM_RouteID = routeID;
				sourceTrip.RT_RouteTimeID = num;
				sourceTrip.MainArragementID = sourceArrangementId;
				sourceTrip.JM_JourneyStartDate = dtpSourceDate.Value;
				string jM_JourneyCityTime = "";
				jM_JourneyCityTime = cmbSourceTime.Text;
				sourceTrip.JM_JourneyCityTime = jM_JourneyCityTime;
				cf4db88dc7f5a38345dd206ff3bf9f066.Visible = (A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240434) != 0);
				cmbTargetRoute.Focus();
				// If the first worker is idle it is started. If it is busy, the second is started
				// only when that one is idle, and if both are busy nothing starts. Any exception
				// from starting them is dropped.
				try
				{
					if (cd7940ad1405e6d5c0f7871f95e4c8ebd.IsBusy)
					{
						if (!c9831b5f23b7601aeb1cb2fa752ce329e.IsBusy)
						{
							c9831b5f23b7601aeb1cb2fa752ce329e.RunWorkerAsync();
						}
					}
					else
					{
						cd7940ad1405e6d5c0f7871f95e4c8ebd.RunWorkerAsync();
					}
				}
				catch
				{
				}
				// The status and seats are refreshed for the source side only. DoEvents then lets
				// the form process pending messages before the handler returns.
				ShowStatus(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(145804));
				RefreshSeats(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(145804));
				Application.DoEvents();
			}
			catch (Exception ex)
			{
				AppShared.SetErrorLog(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(149680) + ex);
			}
		}

		/// <summary>
		/// Target counterpart of the source button. It applies the same pending-request check and
		/// loads from cmbTargetRoute, cmbTargetTime and targetArrangementId. It does not rebuild
		/// sourceTrip, reload target routes or start the background workers.
		/// </summary>
		private void btnShowTarget_Click(object sender, EventArgs e)
		{
			try
			{
				if (HasPendingRequests())
				{
					ZalviRen.Show(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(339080), A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(274), (ZalviRen.MessageIcon)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240438));
					return;
				}
				int fromCityID = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240442);
				int toCityID = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240446);
				int routeID = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240450);
				fromCityID = AppShared.ConvertToInt32(cmbTransferFromCity.SelectedValue);
				toCityID = AppShared.ConvertToInt32(cmbTransferToCity.SelectedValue);
				routeID = AppShared.ConvertToInt32(cmbTargetRoute.SelectedValue);
				int num = AppShared.ConvertToInt32(cmbTargetTime.SelectedValue);
				loadedRouteTimeId = num;
				LoadTripArrangement(fromCityID, toCityID, routeID, num, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(145813));
				// As on the source side, targetArrangementId is read only after
				// LoadTripArrangement has run.
				DrawSeatPlan(targetArrangementId, num, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(145813));
				lblFromCityName.Text = cmbTransferFromCity.Text;
				lblToCityName.Text = cmbTransferToCity.Text;
				cf4db88dc7f5a38345dd206ff3bf9f066.Visible = (A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240454) != 0);
				cmbTargetRoute.Focus();
				ShowStatus(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(145813));
				RefreshSeats(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(145813));
				Application.DoEvents();
			}
			catch (Exception ex)
			{
				AppShared.SetErrorLog(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(149680) + ex);
			}
		}
	}
}
