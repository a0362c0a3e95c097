/*
 * Loads the seat state of one side of the route transfer form and reflects it on that side's seat
 * buttons, then reacts to clicks on those buttons. FillButtonInfo picks the source or target side
 * by comparing level_pon with a DeviceCornflower value, and gathers station, route, time slot and
 * date from that side's controls. It then calls FetchInformation and queries ITSDatabase:
 * FetchBookingData with extra filtering for the source side, FetchTempRouteTransferData for the
 * other. It colours, tags and relabels the matching buttons in the chosen panel, and when no seat
 * rows come back it sets visibility from the bus arrangement dataset instead. B_Click reads the
 * tag left on a button and opens ShowTransferSeatDesign only for tags that parse above
 * Constants.PRT_PreBook.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using TelsaRio.Class;

using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace TelsaRio
{
    public partial class ITSRouteTransfer : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fetches and sets the Buttons based on the passed level parameter.
        /// </summary>
        private void FillButtonInfo(string level_pon, out System.Data.DataTable dtRoutes)
        {
            // The out table is assigned before the try block, so a caller gets an empty table
            // rather than an unassigned one if anything below throws.
            dtRoutes = new System.Data.DataTable();
            try
            {
                // The same DeviceCornflower call is compared again at each source/target branch
                // below, so all branches agree on which side is being filled; a match selects the
                // source panel, and anything else selects the target panel.
                Panel pnSel = (level_pon == MonoRail.IT_BusSystem.DeviceCornflower("Beattie77","759657","161.25")) ? pnlSourceSeats : pnlTargetSeats;
                pnSel.Visible = true;

                string arrangementDt;
                // Keeps Constants.PRT_UnReserve unless a matching time slot row is found below,
                // and is passed to the query as dbpm.PSI_IsSameDay.
                int PSI_IsSameDay = Constants.PRT_UnReserve;
                if (level_pon == MonoRail.IT_BusSystem.DeviceCornflower("Beattie77","759657","161.25"))
                {
                    DateTime dt = AppShared.ConvertToDateTime(dtpSourceDate.Value);
                    // The date is sent to the database as text in day/month/four-digit-year order
                    // with slashes, so the query receives this string format rather than a
                    // DateTime.
                    arrangementDt = dt.ToString("dd/MM/yyyy");
                }
                else
                    arrangementDt = AppShared.ConvertToDateTime(dtpTargetDate.Value).ToString("dd/MM/yyyy");

                // Each id starts at a default constant and is replaced by the combo box selection
                // only when the combo's backing table has rows, which avoids reading SelectedValue
                // from an empty combo.
                int busStationFrom_Id = Constants.PRT_BusStaionFrIn;
                int busStationTo_Id = Constants.PRT_BusStationToIn;
                int timeslot_Id = Constants.PRT_TimeSlotIn;
                int route_Id = Constants.PRT_SRouteID;
                if (dtTransferFrom.Rows.Count > 0)
                    busStationFrom_Id = System.Convert.ToInt32(cmbTransferFromCity.SelectedValue.ToString());
                if (dtTransferTo.Rows.Count > 0)
                    busStationTo_Id = System.Convert.ToInt32(cmbTransferToCity.SelectedValue.ToString());

                if (level_pon == MonoRail.IT_BusSystem.DeviceCornflower("Beattie77","759657","161.25"))
                {
                    if (dtSourceRoutes.Rows.Count > 0)
                        route_Id = System.Convert.ToInt32(cmbSourceRoute.SelectedValue.ToString());
                    if (dtSourceTimes.Rows.Count > 0)
                        timeslot_Id = System.Convert.ToInt32(cmbSourceTime.SelectedValue.ToString());

                    // Filters a copy, so the RowFilter does not change the view bound to the time
                    // combo; for timeslot_Id 12 the filter text is "BAM_ArrangementID = 12".
                    DataTable dt = dtSourceTimes.Copy();
                    dt.DefaultView.RowFilter = ("BAM_ArrangementID = " + timeslot_Id);
                    dt = dt.DefaultView.ToTable();
					// Takes the BAM_ArrangementID of the row at Constants.PRT_CurrentIndex only
					// when the filtered table has more than Constants.PRT_PreBook rows; otherwise
					// PSI_IsSameDay keeps its default.
					if (dt.Rows.Count > Constants.PRT_PreBook)
						PSI_IsSameDay = AppShared.ConvertToInt32(dt.Rows[Constants.PRT_CurrentIndex]["BAM_ArrangementID"]);
				}
                else
                {
                    if (dtTargetRoutes.Rows.Count > 0)
                        route_Id = System.Convert.ToInt32(cmbTargetRoute.SelectedValue.ToString());
                    if (dtTargetTimes.Rows.Count > 0)
                        timeslot_Id = System.Convert.ToInt32(cmbTargetTime.SelectedValue.ToString());

					DataTable dt = dtTargetTimes.Copy();
					dt.DefaultView.RowFilter = ("BAM_ArrangementID = " + timeslot_Id);
					dt = dt.DefaultView.ToTable();
					if (dt.Rows.Count > Constants.PRT_PreBook)
						PSI_IsSameDay = AppShared.ConvertToInt32(dt.Rows[Constants.PRT_CurrentIndex]["BAM_ArrangementID"]);
				}
                // Runs before dbpm is filled, and the start time and arrangement id fields read
                // further down are taken after this call.
                FetchInformation(busStationFrom_Id, busStationTo_Id, route_Id, timeslot_Id, level_pon);
                System.Data.DataTable dt_B4_System = new System.Data.DataTable();
                // One parameter object is shared by both queries; only the start time, the
                // arrangement id and the query method differ between the two sides.
                TelsaRio.Class.Properties.dbParameters dbpm = new TelsaRio.Class.Properties.dbParameters();
                dbpm.CM_CompanyID = AppShared.Company_Id_Session;
                dbpm.JM_JourneyFrom = busStationFrom_Id;
                dbpm.JM_JourneyTo = busStationTo_Id;
                dbpm.JM_JourneyStartDate = arrangementDt;
                dbpm.RM_RouteID = route_Id;
                dbpm.RT_RouteTimeID = timeslot_Id;
				dbpm.PSI_IsSameDay = PSI_IsSameDay;
				if (level_pon == MonoRail.IT_BusSystem.DeviceCornflower("Beattie77","759657","161.25"))
                {
                    dbpm.JM_JourneyStartTime = sourceStartTime;
                    dbpm.BAM_ArrangementID = sourceArrangementId;
                    dt_B4_System = ITSDatabase.FetchBookingData(dbpm);
                    System.Data.DataTable dt_rowfilter = dt_B4_System.Copy();

                    // The station filter is applied only when the booking result has more than
                    // Constants.PRT_PreBook rows; otherwise the unfiltered copy passes through
                    // ToTable unchanged.
                    if (dt_rowfilter.Rows.Count > Constants.PRT_PreBook)
                    {
                        dt_rowfilter.DefaultView.RowFilter = MonoRail.IT_BusSystem.DeviceCornflower("fexcv","533495","94.34") + AppShared.ConvertToInt32(cmbTransferFromCity.SelectedValue) + MonoRail.IT_BusSystem.DeviceCornflower("aascvv","567866","455.23") + AppShared.ConvertToInt32(cmbTransferToCity.SelectedValue) + MonoRail.IT_BusSystem.DeviceCornflower("cvgvg","45654","88.09");
                    }

                    dt_rowfilter = dt_rowfilter.DefaultView.ToTable();
                    // totalSeatCount is a form field set only on the source side, from the row
                    // count after filtering by the selected from and to stations.
                    totalSeatCount = dt_rowfilter.Rows.Count;
                    dt_B4_System = dt_rowfilter.Copy();
                    lblSourceFromTo.Text = cmbTransferFromCity.Text.ToUpper() + MonoRail.IT_BusSystem.DeviceCornflower("odd8","67846","42.34") + cmbTransferToCity.Text.ToUpper();
                    // The vacant seat label shows that same filtered row count after a
                    // DeviceCornflower prefix.
                    lblVacantSeats.Text = MonoRail.IT_BusSystem.DeviceCornflower("logp","55455","67.34") + dt_B4_System.Rows.Count.ToString();
					ceb6aa1bd6af8de9c45121d10988afc26.Text = (cmbTransferFromCity.Text.ToUpper() + MonoRail.IT_BusSystem.DeviceCornflower("odd8","67846","42.34") + cmbTransferToCity.Text.ToUpper());
					lblTransferredSeats.Text =( MonoRail.IT_BusSystem.DeviceCornflower("gfghgh","213213","995.65"));
					dtRoutes  = dt_B4_System.Copy();					
				}           
                else
                {
                    dbpm.JM_JourneyStartTime = targetStartTime;
                    dbpm.BAM_ArrangementID = targetArrangementId;
					// The target side takes the query result as it is, with no station filter and
					// no label updates.
					dt_B4_System = ITSDatabase.FetchTempRouteTransferData(dbpm);
				}
                // dtRoutes is overwritten here for both sides, so the caller receives the same
                // rows that are used to paint the buttons.
                dtRoutes = dt_B4_System.Copy();

                Control.ControlCollection ctrlCollection = pnSel.Controls;
                string Seat_no = "";
                foreach (System.Windows.Forms.Control ctrl in ctrlCollection)
                {
                    if (ctrl is System.Windows.Forms.Button)
                    {
                        // Strips the two DeviceCornflower markers that this method appends to
                        // button text, so a button painted on an earlier call still compares equal
                        // to the plain BPM_BusPosName.
                        Seat_no = ((System.Windows.Forms.Button)ctrl).Text.ToString().Replace(MonoRail.IT_BusSystem.DeviceCornflower("h5904","123456","345.214"), "");
                        Seat_no = Seat_no.Replace(MonoRail.IT_BusSystem.DeviceCornflower("tyu7","452455","783.65"), "");

                        // Every button's tag is cleared first, so a button with no matching row
                        // keeps an empty tag and B_Click ignores it.
                        ctrl.Tag = "";
                        string busPosName = null;
                        if (dt_B4_System.Rows.Count > Constants.PRT_PreBook)
                        {
                            for (int i = 0; i < dt_B4_System.Rows.Count; i++)
                            {
                                busPosName = System.Convert.ToString(dt_B4_System.Rows[i]["BPM_BusPosName"].ToString());
                                // An empty BPM_BusPosTypeId is replaced by a DeviceCornflower
                                // value before Convert.ToInt32, so an empty cell does not fail the
                                // parse.
                                int busSeatType_ID = System.Convert.ToInt32(dt_B4_System.Rows[i]["BPM_BusPosTypeId"].ToString() == "" ? MonoRail.IT_BusSystem.DeviceCornflower("oui72","906434","536.241") : dt_B4_System.Rows[i]["BPM_BusPosTypeId"].ToString());
                                if (busPosName.ToString() == Seat_no)
                                {
                                    string busSeatTypeColor = dt_B4_System.Rows[i]["BPTM_BusPosTypeColor"].ToString();
                                    string busPosType_Name = dt_B4_System.Rows[i]["BPTM_BusPosTypeName"].ToString();
                                    if (busSeatTypeColor != string.Empty || busSeatTypeColor == null)
                                    {
                                        ColorConverter colorConvert = new System.Drawing.ColorConverter();
                                        // The colour string is the DeviceCornflower value that is
                                        // also stripped from button text, followed by the
                                        // BPTM_BusPosTypeColor text, and ColorConverter parses the
                                        // combined string.
                                        Color cc = (Color)colorConvert.ConvertFromString(MonoRail.IT_BusSystem.DeviceCornflower("tyu7","452455","783.65") + busSeatTypeColor);
                                        ((System.Windows.Forms.Button)ctrl).BackColor = cc;
                                        ((System.Windows.Forms.Button)ctrl).Tag = System.Convert.ToString(dt_B4_System.Rows[i]["BPS_BusPosStateId"].ToString());
                                        if (busPosType_Name == MonoRail.IT_BusSystem.DeviceCornflower("rrere","445443","553.21"))
                                        {
                                            ((System.Windows.Forms.Button)ctrl).Text = Seat_no + MonoRail.IT_BusSystem.DeviceCornflower("h5904","123456","345.214");
                                        }
                                        int Booking_type = AppShared.ConvertToInt32(dt_B4_System.Rows[i]["TBM_TktBookingType"]);
                                        // For automatic-booking seats paid by Constants.CASH, the
                                        // text set just above is replaced with one of two other
                                        // suffixes, chosen by the same type-name test.
                                        if (busSeatType_ID == Constants.PRT_AutomaticBooking && Booking_type == Constants.CASH)
                                        {
                                            if (busPosType_Name == MonoRail.IT_BusSystem.DeviceCornflower("rrere","445443","553.21"))
                                            {
                                                ((System.Windows.Forms.Button)ctrl).Text = Seat_no + MonoRail.IT_BusSystem.DeviceCornflower("asdasdasd","565456","536.11");
                                            }
                                            else
                                            {
                                                ((System.Windows.Forms.Button)ctrl).Text = Seat_no + MonoRail.IT_BusSystem.DeviceCornflower("tyu7","452455","783.65");
                                            }
                                        }
                                     
                                        // Either path ends the row loop at the first coloured
                                        // match; the button is made visible only when the position
                                        // name contains the DeviceCornflower value.
                                        if (!busPosName.Contains(MonoRail.IT_BusSystem.DeviceCornflower("yhjjh","544465","443.11")))
                                            break;
                                        ((System.Windows.Forms.Button)ctrl).Visible = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                System.Data.DataSet dsArr = new System.Data.DataSet();
                // The arrangement data comes either from a file read through Decrypt_ReadXml or
                // from a copy of ITSDatabase.ds_BusArrangement, depending on
                // AppShared.XmlSourceMemory.
                if (AppShared.XmlSourceMemory == false)
                {
                    dsArr = AppShared.Decrypt_ReadXml(MonoRail.IT_BusSystem.DeviceCornflower("nmmn","465643","645.24"));
                }
                else
                {
                    dsArr = ITSDatabase.ds_BusArrangement.Copy();
                }

                System.Data.DataTable dtSeatdetails = new System.Data.DataTable();


                // The table index used here is Constants.PRT_SRouteID, and the filter is the
                // DeviceCornflower prefix followed by the arrangement id already set in dbpm for
                // this side.
                if (dsArr.Tables.Count > Constants.PRT_PreBook)
                {
                    dtSeatdetails = dsArr.Tables[Constants.PRT_SRouteID].Copy();
                    dtSeatdetails.DefaultView.RowFilter = (MonoRail.IT_BusSystem.DeviceCornflower("dfffrth","765434","9.32") + dbpm.BAM_ArrangementID);
                    dtSeatdetails = dtSeatdetails.DefaultView.ToTable();
                }


                // This fallback runs only when the seat query returned no rows; it visits every
                // button once for each seat detail row.
                if (dt_B4_System.Rows.Count == 0)
                {
                    for (int i = 0; i < dtSeatdetails.Rows.Count; i++)
                    {
                        foreach (System.Windows.Forms.Control ctrl1 in pnSel.Controls)
                        {
                            if (ctrl1 is System.Windows.Forms.Button)
                            {
                                ((System.Windows.Forms.Button)ctrl1).Text = ((System.Windows.Forms.Button)ctrl1).Text.ToString().Replace(MonoRail.IT_BusSystem.DeviceCornflower("h5904","123456","345.214"), "");
                                ((System.Windows.Forms.Button)ctrl1).Text = ((System.Windows.Forms.Button)ctrl1).Text.ToString().Replace(MonoRail.IT_BusSystem.DeviceCornflower("tyu7","452455","783.65"), "");

                                string busSeatType = dtSeatdetails.Rows[i][MonoRail.IT_BusSystem.DeviceCornflower("rrrree","435453","458.45")].ToString();
                                string busPos = dtSeatdetails.Rows[i]["BPM_BusPosName"].ToString();


                                // A button is considered only when its cleaned text equals the
                                // row's BPM_BusPosName, and its visibility changes only when the
                                // column named by DeviceCornflower holds the compared value.
                                if (((System.Windows.Forms.Button)ctrl1).Text == busPos)
                                {
                                    if (busSeatType == MonoRail.IT_BusSystem.DeviceCornflower("nfnmm","443243","566.11"))
                                    {
                                        ((System.Windows.Forms.Button)ctrl1).Visible = (level_pon == MonoRail.IT_BusSystem.DeviceCornflower("rtwert","645643","456.33"));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the fill is logged with a DeviceCornflower prefix and not
                // rethrown, so the panel can stay partly painted and dtRoutes can hold whatever
                // was assigned before the failure.
                AppShared.SetErrorLog(MonoRail.IT_BusSystem.DeviceCornflower("p99099","345645","467.34") + ex.ToString());
            }
        }

        /// <summary>
        /// Handles a click on a seat button and shows the transfer seat design for a booked seat.
        /// </summary>
        void B_Click(object sender, EventArgs e)
        {
            // The cast assumes the handler is attached only to Button controls; any other sender
            // throws before the try block.
            System.Windows.Forms.Button button = (System.Windows.Forms.Button)sender;
            Cursor = Cursors.Default;
            // An empty tag marks a seat that FillButtonInfo did not match, so its tooltip is
            // cleared and no design is shown.
            if (AppShared.SafeString(button.Tag) == "")
            {
                seatToolTip.SetToolTip(button, "");
                return;
            }
            try
            {
                int i = Constants.PRT_DafValue;
                string str = AppShared.SafeString(button.Tag);
                if (str == "" || str == null)
                {
                    return;
                }
                // The TryParse result is ignored; a tag that is not an integer leaves i at 0,
                // which is then compared with Constants.PRT_PreBook.
                int.TryParse(str, out i);
                if (i > Constants.PRT_PreBook)
                {
                       // The raw tag text is passed on along with the button.
                       ShowTransferSeatDesign(button, str);
                }
			}
				catch (Exception ex)
				{
					// Failures from ShowTransferSeatDesign are logged with their own
					// DeviceCornflower prefix and are not shown to the user.
					AppShared.SetErrorLog(MonoRail.IT_BusSystem.DeviceCornflower("sffd","34533","767.54") + ex.ToString());
				}
			
        }

    }

}
