using TelsaRio.Class.Properties;
using System;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
	public partial class ITSRouteTransfer : Form
	{
		/// <summary>
		/// Handles a source-side change by resetting both source and target panels and labels, then
		/// reloading time lists and layouts for both sides. It does nothing while the guard flag is
		/// set, so changes made in code during loading don't cascade.
		/// </summary>
		private void c7d71ddd6cada010f5ac9274c3c9aa4c9(object sender, EventArgs e)
		{
			if (cb2da8946bbabe70c74799c61f5f75d0f)
			{
				return;
			}
			try
			{
				// All four panels are cleared before any reload, so a failed load leaves them
				// empty rather than showing a stale layout.
				c3f1d412125090eb43f76515512ff2d6d.Controls.Clear();
				cee65414a0d8d190539ff9ea631718360.Controls.Clear();
				c0b378ba94f6e0d7473977c9f38e4d777.Controls.Clear();
				cd20ee5f7141c3aac2b89780c8ecb4679.Controls.Clear();
				cad34e9358706b3090571dede653348c6.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(338471);
				ce910a93088fdb9da4055d89ca8f02fa0.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(338514);
				ca893c1d39118ac023a9f6f4b5d79dc72.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(338541);
				ceb6aa1bd6af8de9c45121d10988afc26.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(338594);
				c47d687a72a57454610e4522915156d3a.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(338514);
				cba63785b34a8c2d25fa5cd480cbccac9.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(338633);
				c3e08a9444a301a31b33877df9cf584df = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240354);
				c23159d8efa5494e8f2869e27b877e7ef = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240358);
				// routeID first holds the source route and is reassigned on line 41 to the target
				// route. Both loads share the same from and to cities.
				int routeID = AppShared.ConvertToInt32(cefc2745fa564aed5a73f986ecf567356.SelectedValue);
				c8fe2d70e2bd6a53b51cd7bf56ba434a6(routeID, A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240362));
				int fromCityID = AppShared.ConvertToInt32(c402cdaf6234b3d143d24ace8db1d9bec.SelectedValue);
				// The to-city is read only after this call, so it sees whatever state the call
				// leaves in that list.
				cba870cb6e3fe250b369b332e0871622a();
				int toCityID = AppShared.ConvertToInt32(cc53b8ac1a4d82349f200c52b8731e4c1.SelectedValue);
				c6512f7ae291552e7213da1ea41aa53e3(fromCityID, toCityID);
				cced1e18abf07dc978b5f5d2ab5c41b9a(fromCityID, toCityID, routeID, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(145804));
				// The second load differs from the first only in route and side argument.
				routeID = AppShared.ConvertToInt32(cdd81f172f9d8f023cc29f1d0e05ada7b.SelectedValue);
				cced1e18abf07dc978b5f5d2ab5c41b9a(fromCityID, toCityID, routeID, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(145813));
			}
			catch (Exception ex)
			{
				AppShared.SetErrorLog(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(338682) + ex.ToString());
			}
		}

		/// <summary>
		/// A from-city change copies the city name to a display label and reloads the source side.
		/// Only the target panels are cleared. Errors from the clearing are swallowed, while errors
		/// earlier in the method reach the caller.
		/// </summary>
		private void c965e3971716b3741eb920fc217be02e7(object sender, EventArgs e)
		{
			if (!cb2da8946bbabe70c74799c61f5f75d0f)
			{
				c1ac52a0d28d0a0747c35ea275c1960bd.Text = c402cdaf6234b3d143d24ace8db1d9bec.Text;
				int fromCityID = AppShared.ConvertToInt32(c402cdaf6234b3d143d24ace8db1d9bec.SelectedValue);
				cba870cb6e3fe250b369b332e0871622a();
				int toCityID = AppShared.ConvertToInt32(cc53b8ac1a4d82349f200c52b8731e4c1.SelectedValue);
				int routeID = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240374);
				routeID = AppShared.ConvertToInt32(cefc2745fa564aed5a73f986ecf567356.SelectedValue);
				cced1e18abf07dc978b5f5d2ab5c41b9a(fromCityID, toCityID, routeID, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(145804));
				c6512f7ae291552e7213da1ea41aa53e3(fromCityID, toCityID);
				try
				{
					c0b378ba94f6e0d7473977c9f38e4d777.Controls.Clear();
					cd20ee5f7141c3aac2b89780c8ecb4679.Controls.Clear();
					cba63785b34a8c2d25fa5cd480cbccac9.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(338751);
					c3e08a9444a301a31b33877df9cf584df = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240378);
					c23159d8efa5494e8f2869e27b877e7ef = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240382);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Reloads the source time list when either city changes. It returns before doing anything
		/// if either list has no selection (null) or converts to 0.
		/// </summary>
		private void ca24baae87d8cb42a3da1279b4c280088(object sender, EventArgs e)
		{
			try
			{
				if (c402cdaf6234b3d143d24ace8db1d9bec.SelectedValue == null || cc53b8ac1a4d82349f200c52b8731e4c1.SelectedValue == null)
				{
					return;
				}
				cf6f64efca3d197c06d201fed7872dfe4.Text = cc53b8ac1a4d82349f200c52b8731e4c1.Text;
				int fromCityID = AppShared.ConvertToInt32(c402cdaf6234b3d143d24ace8db1d9bec.SelectedValue);
				int toCityID = AppShared.ConvertToInt32(cc53b8ac1a4d82349f200c52b8731e4c1.SelectedValue);
				if (fromCityID == 0 || toCityID == 0)
				{
					return;
				}
				int routeID = AppShared.ConvertToInt32(cefc2745fa564aed5a73f986ecf567356.SelectedValue);
				int index = AppShared.ConvertToInt32(c134c87671f2cda1901ec914c42a4bfa1.SelectedValue);
				// The chosen time is saved before the reload and reapplied afterwards, so the
				// selection survives the call on line 94.
				cc826ee64f9bee7a0e8365c3874f0d73d = index;
				cced1e18abf07dc978b5f5d2ab5c41b9a(fromCityID, toCityID, routeID, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(145804));
				// With no previous time (0), the first usable row is selected instead, but only if
				// the list holds more rows than the threshold. Rows that are not DataRowView are
				// skipped silently.
				if (index != 0)
				{
					c134c87671f2cda1901ec914c42a4bfa1.SelectedValue = index;
				}
				else if (c134c87671f2cda1901ec914c42a4bfa1.Items.Count > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240386))
				{
					DataRowView dataRowView = c134c87671f2cda1901ec914c42a4bfa1.Items[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240390)] as DataRowView;
					if (dataRowView != null)
					{
						c134c87671f2cda1901ec914c42a4bfa1.SelectedValue = Convert.ToInt32(dataRowView[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(9398)]);
					}
				}
				// DoEvents lets queued messages run here, so other handlers can fire before line
				// 108 and see a half-updated screen.
				System.Windows.Forms.Application.DoEvents();
				c6512f7ae291552e7213da1ea41aa53e3(fromCityID, toCityID);
				// Clearing failures are logged on their own, so they don't hide the outer message
				// and don't stop the outer try.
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
		/// Copies the source time to the target time list. If that value is not in the target list,
		/// the value reads back as 0 and a fixed index is chosen instead. With no source time, a
		/// fixed index is set directly.
		/// </summary>
		private void c85f710d9f30c51eac35c55e1c7099c22(object sender, EventArgs e)
		{
			if (!cb2da8946bbabe70c74799c61f5f75d0f && ceac716b5119d6827c646e3717480269f != null && c134c87671f2cda1901ec914c42a4bfa1 != null)
			{
				object selectedValue = c134c87671f2cda1901ec914c42a4bfa1.SelectedValue;
				if (selectedValue != null)
				{
					ceac716b5119d6827c646e3717480269f.SelectedValue = selectedValue;
					if (AppShared.ConvertToInt32(ceac716b5119d6827c646e3717480269f.SelectedValue) == 0)
					{
						ceac716b5119d6827c646e3717480269f.SelectedIndex = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240394);
					}
				}
				else
				{
					ceac716b5119d6827c646e3717480269f.SelectedIndex = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240398);
				}
			}
		}

		/// <summary>
		/// A target-route change resets only the target panels and labels. It reloads the target
		/// times only when route, from and to are all non-zero.
		/// </summary>
		private void c12beafb503740586f45b77836b4af1ef(object sender, EventArgs e)
		{
			if (cb2da8946bbabe70c74799c61f5f75d0f)
			{
				return;
			}
			try
			{
				c0b378ba94f6e0d7473977c9f38e4d777.Controls.Clear();
				cd20ee5f7141c3aac2b89780c8ecb4679.Controls.Clear();
				ceb6aa1bd6af8de9c45121d10988afc26.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(338594);
				c47d687a72a57454610e4522915156d3a.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(338514);
				cba63785b34a8c2d25fa5cd480cbccac9.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(338633);
				c3e08a9444a301a31b33877df9cf584df = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240402);
				c23159d8efa5494e8f2869e27b877e7ef = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240406);
				int routeID = AppShared.ConvertToInt32(cdd81f172f9d8f023cc29f1d0e05ada7b.SelectedValue);
				int fromCityID = AppShared.ConvertToInt32(c402cdaf6234b3d143d24ace8db1d9bec.SelectedValue);
				int toCityID = AppShared.ConvertToInt32(cc53b8ac1a4d82349f200c52b8731e4c1.SelectedValue);
				if (routeID != 0 && fromCityID != 0 && toCityID != 0)
				{
					cced1e18abf07dc978b5f5d2ab5c41b9a(fromCityID, toCityID, routeID, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(145813));
				}
				c9d66f9821305abf966424d8c08d544e1.Enabled = (A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240410) != 0);
			}
			catch (Exception ex)
			{
				AppShared.SetErrorLog(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(338958) + ex);
			}
		}

		private void cedaff9c9470b33fc4a7c0276592ef827(object sender, EventArgs e)
		{
			// The cast gives null for a non-ComboBox, which would throw here. The button is
			// enabled only when a non-zero time is selected.
			c9d66f9821305abf966424d8c08d544e1.Enabled = (AppShared.ConvertToInt32((c134c87671f2cda1901ec914c42a4bfa1 as ComboBox).SelectedValue) != 0);
		}

		private void cf8412bb5d627f8137225bf6398df51d5(object sender, EventArgs e)
		{
			if (cb2da8946bbabe70c74799c61f5f75d0f)
			{
				return;
			}
			// The target date follows the source date before the source reload, so both sides
			// always use the same journey date.
			c6ecebe059be0dae6d19bd9e7954f7241.Value = c4481731b7a07c77751f87a9c779cea50.Value;
			try
			{
				cced1e18abf07dc978b5f5d2ab5c41b9a(AppShared.ConvertToInt32(c402cdaf6234b3d143d24ace8db1d9bec.SelectedValue), AppShared.ConvertToInt32(cc53b8ac1a4d82349f200c52b8731e4c1.SelectedValue), AppShared.ConvertToInt32(cefc2745fa564aed5a73f986ecf567356.SelectedValue), A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(145804));
			}
			catch (Exception ex)
			{
				AppShared.SetErrorLog(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(339025) + ex);
			}
		}

		/// <summary>
		/// Loads the source trip. If the check on line 201 is true, it shows a message and stops
		/// before any field or context is changed.
		/// </summary>
		private void c658a0b22a9d577a382a1cca58f013aa1(object sender, EventArgs e)
		{
			try
			{
				if (c8c5b266703844ed9a0a865497bda6018())
				{
					ZalviRen.Show(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(339080), A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(274), (ZalviRen.MessageIcon)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240418));
					return;
				}
				int fromCityID = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240422);
				int toCityID = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240426);
				int routeID = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240430);
				// The values set on lines 206 to 208 are always replaced by the current
				// selections.
				fromCityID = AppShared.ConvertToInt32(c402cdaf6234b3d143d24ace8db1d9bec.SelectedValue);
				toCityID = AppShared.ConvertToInt32(cc53b8ac1a4d82349f200c52b8731e4c1.SelectedValue);
				routeID = AppShared.ConvertToInt32(cefc2745fa564aed5a73f986ecf567356.SelectedValue);
				int num = AppShared.ConvertToInt32(c134c87671f2cda1901ec914c42a4bfa1.SelectedValue);
				// This shared field holds the time of whichever side loaded last, so a target load
				// overwrites the source value.
				cc826ee64f9bee7a0e8365c3874f0d73d = num;
				c56d1c69e6cbdd8194c9f35c85fd3c362(fromCityID, toCityID, routeID, num, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(145804));
				// The source layout call gets the source arrangement field. The target path passes
				// a different field, so the two must not be swapped.
				c963550e0db1f5b5527ae303d2f0c0a7c(cb7b10ebb97b469de0d965407da3072a9, num, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(145804));
				c6512f7ae291552e7213da1ea41aa53e3(fromCityID, toCityID);
				c1ac52a0d28d0a0747c35ea275c1960bd.Text = c402cdaf6234b3d143d24ace8db1d9bec.Text;
				cf6f64efca3d197c06d201fed7872dfe4.Text = cc53b8ac1a4d82349f200c52b8731e4c1.Text;
				// A new context object replaces the old one on every source load. Its fields come
				// only from the current selections and session. Company and booked-by company are
				// both set to the session company.
				c2e418db14219b268f4075a0d41c58872 = new PROP_CurBookingVars();
				c2e418db14219b268f4075a0d41c58872.CM_CompanyID = AppShared.Company_Id_Session;
				c2e418db14219b268f4075a0d41c58872.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
				c2e418db14219b268f4075a0d41c58872.RTM_FromCityID = fromCityID;
				c2e418db14219b268f4075a0d41c58872.RTM_ToCityID = toCityID;
				c2e418db14219b268f4075a0d41c58872.RM_RouteID = routeID;
				c2e418db14219b268f4075a0d41c58872.RT_RouteTimeID = num;
				c2e418db14219b268f4075a0d41c58872.MainArragementID = cb7b10ebb97b469de0d965407da3072a9;
				c2e418db14219b268f4075a0d41c58872.JM_JourneyStartDate = c4481731b7a07c77751f87a9c779cea50.Value;
				string jM_JourneyCityTime = "";
				// The display text of the time list is stored, not its value.
				jM_JourneyCityTime = c134c87671f2cda1901ec914c42a4bfa1.Text;
				c2e418db14219b268f4075a0d41c58872.JM_JourneyCityTime = jM_JourneyCityTime;
				cf4db88dc7f5a38345dd206ff3bf9f066.Visible = (A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240434) != 0);
				cdd81f172f9d8f023cc29f1d0e05ada7b.Focus();
				try
				{
					// At most one worker is started per call. The second starts only while the
					// first is busy and the second is idle. Start errors are swallowed, so the
					// steps after this block still run.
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
				c3e89d1e13c6089d10fa6cadabb3d89bb(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(145804));
				cb618a1900e99ee16904edc6fe26d61ea(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(145804));
				Application.DoEvents();
			}
			catch (Exception ex)
			{
				AppShared.SetErrorLog(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(149680) + ex);
			}
		}

		/// <summary>
		/// The target counterpart of the source load. It reads the target route and time, passes
		/// the target-side argument, and neither rebuilds the booking context nor starts the
		/// workers.
		/// </summary>
		private void cb2018d8d483d3c232fb49345a1a252f8(object sender, EventArgs e)
		{
			try
			{
				if (c8c5b266703844ed9a0a865497bda6018())
				{
					ZalviRen.Show(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(339080), A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(274), (ZalviRen.MessageIcon)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240438));
					return;
				}
				int fromCityID = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240442);
				int toCityID = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240446);
				int routeID = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240450);
				fromCityID = AppShared.ConvertToInt32(c402cdaf6234b3d143d24ace8db1d9bec.SelectedValue);
				toCityID = AppShared.ConvertToInt32(cc53b8ac1a4d82349f200c52b8731e4c1.SelectedValue);
				routeID = AppShared.ConvertToInt32(cdd81f172f9d8f023cc29f1d0e05ada7b.SelectedValue);
				int num = AppShared.ConvertToInt32(ceac716b5119d6827c646e3717480269f.SelectedValue);
				cc826ee64f9bee7a0e8365c3874f0d73d = num;
				c56d1c69e6cbdd8194c9f35c85fd3c362(fromCityID, toCityID, routeID, num, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(145813));
				c963550e0db1f5b5527ae303d2f0c0a7c(c0130ef631786d0ca6c5742e0094d3799, num, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(145813));
				c1ac52a0d28d0a0747c35ea275c1960bd.Text = c402cdaf6234b3d143d24ace8db1d9bec.Text;
				cf6f64efca3d197c06d201fed7872dfe4.Text = cc53b8ac1a4d82349f200c52b8731e4c1.Text;
				cf4db88dc7f5a38345dd206ff3bf9f066.Visible = (A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240454) != 0);
				cdd81f172f9d8f023cc29f1d0e05ada7b.Focus();
				c3e89d1e13c6089d10fa6cadabb3d89bb(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(145813));
				cb618a1900e99ee16904edc6fe26d61ea(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(145813));
				Application.DoEvents();
			}
			catch (Exception ex)
			{
				AppShared.SetErrorLog(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(149680) + ex);
			}
		}
	}
}
