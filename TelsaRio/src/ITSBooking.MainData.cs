/*
 * Builds the route list that the booking form shows for one date and one origin id, using cached
 * datasets and form state. Rows from the first table of ds_all_stop_booking are filtered by date,
 * origin, status and a date-prefixed route range, then passed through
 * join_to_get_route_code_color. The result is narrowed by the extra-route tables in
 * ITSDatabase.ds_ExtraRoutes for the chosen day and the day before, and then by the stop-booking
 * list. Each row then gets its display text, and rebuild_footer_display makes the last pass. Along
 * the way it sets tbxFrom's text and colours, calls SetShowCar and sets isSearchAvailableRoute.
 * Any exception is logged, and the table is returned as it stood at that point.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Web.Security;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Data.SqlClient;
namespace TelsaRio
{
	public partial class ITSBooking : Form
	{
        /// <summary>
        /// data_date_input is matched against date_cli, but the route_cli and route_id range comes
        /// from a date picker.
        /// </summary>
        private DataTable ordinary_get_main_data( int data_date_input, int from_id)
		{
			DataTable dt = new DataTable();
			try
			{
				// Starts from the dtRouteTimeCount schema with no rows, which is what gets
				// returned if an exception is thrown before dt is replaced.
				dt = dtRouteTimeCount.Clone();
				DataTable select_dt = new DataTable();
				int date_filter = AppShared.SafeInt32(0);

				if (!isMultiDate)
				{
                    // Packs the date as a yyyyMMdd integer: the year is concatenated with the
                    // zero-padded month and day, and the resulting string is converted.
                    date_filter = AppShared.ConvertToInt32(this.DtpDateTime.Value.Year + this.DtpDateTime.Value.Month.ToString("00") + this.DtpDateTime.Value.Day.ToString("00"));
				}
				else {
					date_filter = AppShared.ConvertToInt32(this.dtpDate_Multi.Value.Year + this.dtpDate_Multi.Value.Month.ToString("00") + this.dtpDate_Multi.Value.Day.ToString("00"));
				}

				// Multiplying by 100 gives a half-open range that holds exactly the ids formed by
				// the date followed by two more digits. For a date value D, D*100 through D*100+99
				// pass.
				string sql_filter = "date_cli = " + data_date_input
                    + " AND from_id = " + from_id
                    + " AND ((routestatus = 0 AND STATUS <> 'END') OR SPECIAL_BOOK = 1) AND route_cli >= " + ((long)date_filter * 100) + " AND route_cli < " + ((long)date_filter * 100 + 100) + " and route_id >= " + ((long)date_filter * 100) + " and route_id < " + ((long)date_filter * 100 + 100) + "";

				// With no table or no rows, select_dt stays a new DataTable with no columns, and
				// that is what goes to the join.
				if (ds_all_stop_booking.Tables.Count > 0)
				{
					if (ds_all_stop_booking.Tables[0].Rows.Count > 0)
					{
						select_dt = ds_all_stop_booking.Tables[0].Copy();
						if (select_dt.Rows.Count > 0)
						{
							select_dt.DefaultView.RowFilter = sql_filter;
						}
						// ToTable runs even when no filter was set, so an empty source still
						// yields a copy.
						select_dt = select_dt.DefaultView.ToTable();
					}
				}
				select_dt = join_to_get_route_code_color(select_dt);
				dt = select_dt.Copy();

				// A table with no matches gets one blank placeholder row carrying LastFromId and
				// LastToId. tbxFrom then shows ITSInfo in white on red.
				if (dt.Rows.Count == 0)
				{
					DataRow newRow1 = dt.NewRow();
					newRow1["R_CODE"] = AppShared.SafeString("");
					newRow1["From_ID"] = LastFromId;
					newRow1["To_ID"] = LastToId;
					newRow1["DEPARTURE"] = AppShared.SafeString("");
					newRow1["ARRIVAL"] = AppShared.SafeString("");
					newRow1["execpath"] = AppShared.SafeInt32(0);
					newRow1["totalpcp"] = AppShared.SafeInt32(0);
					newRow1["allseatbooking"] = AppShared.SafeInt32(0);
					newRow1["ROUTE"] = AppShared.SafeString("");
					newRow1["status"] = AppShared.SafeInt32(0);
					newRow1["BACKCOLOR"] = "";
					newRow1["routestatus"] = AppShared.SafeInt32(0);
					newRow1["DEPARTUREFORMAT"] = AppShared.SafeString("");
					newRow1["ARRIVALFORMAT"] = AppShared.SafeString("");
					newRow1["AVALIABLE"] = "";
					newRow1["FILTERROUTEBAR"] = AppShared.SafeInt32(0);

					dt.Rows.Add(newRow1);
					tbxFrom.Text = ITSInfo;

					tbxFrom.ReadOnly = !cbxEditFromCoulmn.Checked;
					tbxFrom.ForeColor = Color.White;
					tbxFrom.BackColor = Color.Red;
					SetShowCar("");

				}
				else if (!AppShared.SafeString(dt.Rows[0]["ROUTE"]).Contains(currProject))
				{
					// When the first route does not contain currProject, tbxFrom keeps its current
					// text and gets normal black-on-white colours.
					tbxFrom.ReadOnly = !cbxEditFromCoulmn.Checked;
					tbxFrom.ForeColor = Color.Black;
					tbxFrom.BackColor = Color.White;
				}
				else
				{
					tbxFrom.Text = ITSInfo;
					tbxFrom.ReadOnly = !cbxEditFromCoulmn.Checked;
					tbxFrom.ForeColor = Color.White;
					tbxFrom.BackColor = Color.Red;
				}

				// Set on every pass that gets this far, whatever the route count.
				isSearchAvailableRoute = true;

				// Both filters below start from dt as it stands after the placeholder step, so a
				// placeholder row can pass them.
				DataTable DtRouteExtras = dt.Copy();
				DataSet ExtraDS = ITSDatabase.ds_ExtraRoutes.Copy();
				if (ExtraDS.Tables.Count > 0)
				{
					// The first extra table is matched on the multi-date picker's day. Rows with
					// Date_cli 0 also match, for any day.
					string strDateRef = dtpDate_Multi.Value.ToString("yyyyMMdd");
					DataTable dt_date_start_extra = ExtraDS.Tables[0].Copy();
					if (dt_date_start_extra.Rows.Count > 0)
					{
						dt_date_start_extra.DefaultView.RowFilter = "Date_cli = " + strDateRef + " OR Date_cli = 0";
						dt_date_start_extra = dt_date_start_extra.DefaultView.ToTable();
					}

					// Joins every matching FromId into a comma list for an IN filter, for example
					// "3,7,12".
					string from_ids = "";
					for (int r = 0; r < dt_date_start_extra.Rows.Count; r++)
					{
						string FromId_Check = AppShared.SafeString(dt_date_start_extra.Rows[r]["FromId"]);
						from_ids = from_ids + FromId_Check + ",";
					}
					if (from_ids.Length > 0)
					{
						if (from_ids.EndsWith(","))
						{
							from_ids = from_ids.Remove(from_ids.Length - 1);
						}
					}

					string filter_date_extends = "";
					if (from_ids != "")
					{
						filter_date_extends = "(from_id IN ( " + from_ids + " ) and date_cli = " + strDateRef + ")";
					}

					// An empty FromId list becomes "from_id = 0", so that only rows with origin 0
					// survive instead of every row.
					if (filter_date_extends == "")
					{
						filter_date_extends = "from_id = 0";
					}

					if (filter_date_extends != "")
					{
						if (DtRouteExtras.Rows.Count > 0)
						{
							// The filter is applied only when there are rows, and the table is
							// rebuilt from the filtered view.
							DtRouteExtras.DefaultView.RowFilter = filter_date_extends;
							DtRouteExtras = DtRouteExtras.DefaultView.ToTable();
						}
					}

					from_ids = "";
					filter_date_extends = "";
					DataTable dtExRoute = dt.Copy();
					// The second pass uses the day before the picker's date and reads the third
					// table of the extra set. That set must therefore hold at least three tables,
					// or the catch below ends the method.
					strDateRef = dtpDate_Multi.Value.AddDays(-1).ToString("yyyyMMdd");
					DataTable dt_date_end_extra = ExtraDS.Tables[2].Copy();
					if (dt_date_end_extra.Rows.Count > 0)
					{
						dt_date_end_extra.DefaultView.RowFilter = "Date_cli = " + strDateRef + " OR Date_cli = 0";
						dt_date_end_extra = dt_date_end_extra.DefaultView.ToTable();
					}

					string strDateNow = DtpDateTime.Value.AddDays(-1).ToString("yyyyMMdd");

					for (int rr = 0; rr < dt_date_end_extra.Rows.Count; rr++)
					{
						string FromId_Check_ = AppShared.SafeString(dt_date_end_extra.Rows[rr]["FromId"]);
						from_ids = from_ids + FromId_Check_ + ",";
					}

					if (from_ids.Length > 0)
					{
						if (from_ids.EndsWith(","))
						{
							from_ids = from_ids.Remove(from_ids.Length - 1);
						}
					}

					if (from_ids != "")
					{
						if (filter_date_extends == "")
						{
							// Matches the given origins, but only for the previous day's date_cli.
							filter_date_extends = "(from_id IN ( " + from_ids + " ) and date_cli = " + strDateRef + ")";
						}
					}

					if (from_ids != "")
					{
						if (filter_date_extends == "")
						{
							filter_date_extends = "from_id IN ( " + from_ids + " ) and date_cli = " + strDateRef + "";
						}
					}

					// As in the first pass, no previous-day origins means keeping only rows whose
					// from_id is 0.
					if (from_ids == "")
					{
						filter_date_extends = "from_id = 0";
					}

					if (filter_date_extends != "")
					{
						if (dtExRoute.Rows.Count > 0)
						{
							dtExRoute.DefaultView.RowFilter = filter_date_extends;
							dtExRoute = dtExRoute.DefaultView.ToTable();
						}
					}

					// Scans the previous-day rows and hands some of them to
					// select_Current_Extends, together with DtRouteExtras and the row index.
					for (int r = 0; r < dtExRoute.Rows.Count; r++)
					{
						int toIds_Check = AppShared.ConvertToInt32(dtExRoute.Rows[r]["To_ID"]);
						int fromIds_Check = AppShared.ConvertToInt32(dtExRoute.Rows[r]["From_ID"]);

                        // route_time_compare is only compared with zero below, so any nonzero
                        // reading of ROUTETIME counts as a set time.
                        int hh = dtExRoute.Rows[r]["ROUTETIME"].ToString().ToInt(0);
                        int mm = dtExRoute.Rows[r]["ROUTETIME"].ToString().Right(2).ToInt(0);
                        int route_time_compare = hh * 100 + mm;


                        // Only rows whose To_ID is one of these three values are considered.
                        if ((toIds_Check == 999999999 || toIds_Check == 777777777 || toIds_Check == 888888888))
						{
                            // A row with To_ID 999999999 and a route time above zero is skipped.
                            // Rows with the other two values go on even when a time is set.
                            if( route_time_compare > 0 && toIds_Check == 999999999 )
                            {
                                continue;
                            }

							// Only rows with From_ID 0 are handed on.
							if (fromIds_Check == 0)
							{
								select_Current_Extends(DtRouteExtras, dtExRoute, r);
							}
						}
					}

					// From here on, the current-day extra table replaces dt.
					dt = DtRouteExtras.Copy();
				}
				else
				{
					// Without extra-route tables, only rows with one of the three To_ID values are
					// kept.
					string sql_filter_Ex = "(TO_ID = 999999999 OR TO_ID = 777777777 OR TO_ID = 888888888) ";
					if (sql_filter_Ex != "")
					{
						if (dt.Rows.Count > 0)
						{
							dt.DefaultView.RowFilter = sql_filter_Ex;
							dt = dt.DefaultView.ToTable();
						}
					}


				}

				//// Add StopBooking

				DataSet ds_StopBooking = ITSDatabase.ds_AllStopBooking.Copy();

				if (ds_StopBooking.Tables.Count > 0)
				{
					string dateStopBook = dtpDate_Multi.Value.ToString("yyyyMMdd");
					// Looks up the table by name and keeps only entries for the multi-date
					// picker's day.
					DataTable dt_StopBooking = ds_StopBooking.Tables["ch_booking_stop"];

					if (dt_StopBooking.Rows.Count > 0)
					{
						dt_StopBooking.DefaultView.RowFilter = "data_date = " + dateStopBook + "";
						dt_StopBooking = dt_StopBooking.DefaultView.ToTable();
					}

					// Builds a comma list of ord_route_id values for the IN test below.
					string Ordinary_Route_Filters = "";
					for (int i = 0; i < dt_StopBooking.Rows.Count; i++)
					{
						string ordinary_route = AppShared.SafeString(dt_StopBooking.Rows[i]["ord_route_id"]);

						Ordinary_Route_Filters = Ordinary_Route_Filters + ordinary_route + ",";
					}

					if (Ordinary_Route_Filters.Length > 0)
					{
						if (Ordinary_Route_Filters.EndsWith(","))
						{
							Ordinary_Route_Filters = Ordinary_Route_Filters.Remove(Ordinary_Route_Filters.Length - 1);
						}
					}

					string ex_route_filter = "";
					if (Ordinary_Route_Filters.Length > 0)
					{
						// Dropping route_id's last two digits turns route ids back to their
						// ord_route_id form before matching the stop list.
						ex_route_filter = "SUBSTRING(CONVERT(route_id, 'System.String'), 1, LEN(CONVERT(route_id, 'System.String')) - 2) IN ( " + Ordinary_Route_Filters + " )";
					}

					// When ShowStopBookingRoute is false, only rows whose trimmed route_id is in
					// the list are kept. For example, route_id 1234507 is tested as "12345".
					if (!SyteVel.ShowStopBookingRoute)
					{
						if (ex_route_filter != "")
						{
							if (dt.Rows.Count > 0)
							{
								dt.DefaultView.RowFilter = ex_route_filter;
							}
							dt = dt.DefaultView.ToTable();
						}
					}
				}

				// Filtering can empty the table, so a placeholder row is added again. This one
				// also sets STOP_BOOKING to 0.
				if (dt.Rows.Count == 0)
				{
					DataRow newRow1 = dt.NewRow();
					newRow1["R_CODE"] = AppShared.SafeString("");
					newRow1["From_ID"] = LastFromId;
					newRow1["To_ID"] = LastToId;
					newRow1["DEPARTURE"] = AppShared.SafeString("");
					newRow1["ARRIVAL"] = AppShared.SafeString("");
					newRow1["execpath"] = AppShared.SafeInt32(0);
					newRow1["totalpcp"] = AppShared.SafeInt32(0);
					newRow1["allseatbooking"] = AppShared.SafeInt32(0);
					newRow1["ROUTE"] = AppShared.SafeString("");
					newRow1["status"] = AppShared.SafeInt32(0);
					newRow1["BACKCOLOR"] = "";
					newRow1["routestatus"] = AppShared.SafeInt32(0);
					newRow1["DEPARTUREFORMAT"] = AppShared.SafeString("");
					newRow1["ARRIVALFORMAT"] = AppShared.SafeString("");
					newRow1["AVALIABLE"] = "";
					newRow1["FILTERROUTEBAR"] = AppShared.SafeInt32(0);
					newRow1["STOP_BOOKING"] = 0;

					dt.Rows.Add(newRow1);
					tbxFrom.Text = ITSInfo;
					tbxFrom.ReadOnly = !cbxEditFromCoulmn.Checked;
					tbxFrom.ForeColor = Color.White;
					tbxFrom.BackColor = Color.Red;
					SetShowCar("");
				}

				// Fills the display columns of each row. The placeholder row goes through this
				// loop too.
				for (int i = 0; i < dt.Rows.Count; i++)
				{
					string FromName = AppShared.SafeString(dt.Rows[i]["DEPARTURE"]);
					char[] delimiters = new char[] { '(' };
					string[] parts = FromName.Split(delimiters);
					string depText = AppShared.SafeString(dt.Rows[i]["DEPARTURE"]);
					// Only the text between the first '(' and any second '(' is checked. For
					// "A(abcdefgh)" that text is "abcdefgh)", which has nine characters, so the
					// departure becomes "*A(abcdefgh)".
					if (parts != null && parts.Length >= 2)
					{
						if (parts[1].Length == 9)
						{
							depText = "*" + AppShared.SafeString(dt.Rows[i]["DEPARTURE"]);
						}
					}
					dt.Rows[i]["DEPARTUREFORMAT"] = depText;
					// A ROUTE_ID containing "SORRY" is shown as date "0".
					dt.Rows[i]["DATE"] = (AppShared.SafeString(dt.Rows[i]["ROUTE_ID"]).Contains("SORRY") == true ? "0" : AppShared.SafeString(dt.Rows[i]["ROUTE_ID"]));
					long dateTextValue;
					// DATETEXT is DATE followed by TIME, read as one number. For example,
					// "1234501" and "0830" give 12345010830. If the text does not parse, TryParse
					// leaves 0.
					long.TryParse(AppShared.SafeString(dt.Rows[i]["DATE"]) + AppShared.SafeString(dt.Rows[i]["TIME"]), out dateTextValue);
					dt.Rows[i]["DATETEXT"] = dateTextValue.ToString();

					string DepTime = "";
					string ArrTime = "";
					string BackColor = "";

					DepTime = AppShared.SafeString(dt.Rows[i]["DEPARTURE"]);
					ArrTime = AppShared.SafeString(dt.Rows[i]["ARRIVAL"]);
					BackColor = AppShared.SafeString(dt.Rows[i]["BACKCOLOR"]);
					// Numbers the rows in order, starting from 1.
					dt.Rows[i]["FILTERROUTEBAR"] = i + 1;

					DateTime dtpShowDate = dtpDate_Multi.Value;
					// Every row gets the multi-date picker's value, whichever picker set the route
					// range.
					dt.Rows[i]["DATETEXTSHOW"] = dtpShowDate;

					int r_stop_booking = AppShared.ConvertToInt32(dt.Rows[i]["STOP_BOOKING"]);

					AppShared.ConvertToInt32(dt.Rows[i]["PCPINT"]);
                    AppShared.ConvertToInt32(dt.Rows[i]["TOTALINT"]);
                    AppShared.ConvertToInt32(dt.Rows[i]["ALLSEATINT"]);

                    // The availability text comes from cal_ticket_available for the whole row and
                    // is shown only when ShowAvailability is set.
                    string av_status = cal_ticket_available(dt.Rows[i]);
                    DepTime = AppShared.SafeString(dt.Rows[i]["DEPARTURE"]);

                    string departure = "ต้นทาง : " + DepTime;
					// Without availability, a single space separates the departure from the
					// arrival text.
					if (SyteVel.ShowAvailability == true)
					{
						departure = departure + " | ที่ว่าง : " + av_status;
					}
					else
					{
						departure = departure + " ";
					}
					departure = departure + ArrTime;
					if (SyteVel.ShowRouteCode == true)
					{
						// The colour is appended only when its text converts to a nonzero number.
						if (AppShared.ConvertToInt32(BackColor) != 0)
						{
							departure = departure + "<BR>รถ-สี : " + BackColor + "";
						}
					}

					// Status 1, 2 or 3 each adds its own bold note. Other positive values add
					// nothing.
					if (AppShared.ConvertToInt32(dt.Rows[i]["ROUTESTATUS"]) > 0)
					{
						if (AppShared.ConvertToInt32(dt.Rows[i]["ROUTESTATUS"]) == 1)
						{
							departure = departure + "<BR><B> (*รถไม่ออก) </B>";
						}
						else if (AppShared.ConvertToInt32(dt.Rows[i]["ROUTESTATUS"]) == 2)
						{
							departure = departure + "<BR><B> (*รถเต็ม) </B>";
						}
						else if (AppShared.ConvertToInt32(dt.Rows[i]["ROUTESTATUS"]) == 3)
						{
							departure = departure + "<BR><B> (*จองกรุ๊พ) </B>";
						}
					}
					// If the composed text contains currProject, the column keeps the plain or
					// starred departure set earlier in the loop.
					if (!departure.Contains(currProject))
					{
						dt.Rows[i]["DEPARTUREFORMAT"] = departure;
					}
				}

				if (dt.Rows.Count == 0)
				{
					DataRow newRow1 = dt.NewRow();
					newRow1["R_CODE"] = AppShared.SafeString("");
					newRow1["From_ID"] = LastFromId;
					newRow1["To_ID"] = LastToId;
					newRow1["DEPARTURE"] = AppShared.SafeString("");
					newRow1["ARRIVAL"] = AppShared.SafeString("");
					newRow1["execpath"] = AppShared.SafeInt32(0);
					newRow1["totalpcp"] = AppShared.SafeInt32(0);
					newRow1["allseatbooking"] = AppShared.SafeInt32(0);
					newRow1["ROUTE"] = AppShared.SafeString("");
					newRow1["status"] = AppShared.SafeInt32(0);
					newRow1["BACKCOLOR"] = "";
					newRow1["routestatus"] = AppShared.SafeInt32(0);
					newRow1["DEPARTUREFORMAT"] = AppShared.SafeString("");
					newRow1["ARRIVALFORMAT"] = AppShared.SafeString("");
					newRow1["AVALIABLE"] = "";
					newRow1["FILTERROUTEBAR"] = AppShared.SafeInt32(0);
					newRow1["STOP_BOOKING"] = 0;

					dt.Rows.Add(newRow1);
					tbxFrom.Text = ITSInfo;
					tbxFrom.ReadOnly = !cbxEditFromCoulmn.Checked;
					tbxFrom.ForeColor = Color.White;
					tbxFrom.BackColor = Color.Red;
					SetShowCar("");
				}

                // rebuild_footer_display receives the finished table and makes the last pass over
                // it.
                dt = rebuild_footer_display(dt);
			}
			catch (Exception ex)
			{
				// The exception is logged with the "Startup Error" prefix and not rethrown, so the
				// caller always receives a table.
				AppShared.SetErrorLog("Startup Error >> " + ex);
			}

			// The returned table can be the full result, a partly filtered one, or the empty
			// clone, depending on where an error stopped the method.
			return dt;
		}
	}
}
