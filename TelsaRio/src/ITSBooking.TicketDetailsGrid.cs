/*
 * Handles clicks and cursor feedback on the ticket-details grid of the ITSBooking form, and loads
 * a chosen service time into the booking view. A click in a Delete column removes that seat from
 * the booking summary. A click in a BackTicket column validates the seat, reloads the service time
 * through ProcessServiceTime and then drops that seat's rows from dtBookingSummary. The panel
 * c4dc26bb2750d6f8f689a08dcfef0b30e is shown while this work runs and hidden afterwards, and
 * CleanSeats_VisibleChanged disables or re-enables the booking controls to match.
 * ProcessServiceTime filters dtRouteTimeCount to the selected schedule and passes its first row to
 * the grid, template, layout and coordinate loaders, with a progress bar and Application.DoEvents
 * between the stages.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Windows.Forms;


using TelsaRio.Class;
using TelsaRio.Class.Properties;



using Newtonsoft.Json;
using CrystalDecisions.CrystalReports.Engine;
using System.Management;
using System.IO.Compression;




namespace TelsaRio
{
    public partial class ITSBooking : System.Windows.Forms.Form
    {
        private void datagridTicketDetails_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Columns are matched by header text, compared in upper case, so the check ignores the
            // case of the header.
            if (cdafef3f4cc6e756b1cd670568aeb953a.Columns[e.ColumnIndex].HeaderText.ToUpper() == "Delete".ToUpper())
            {
                // A header click gives a negative row index, so this check stops a header click
                // from removing a seat.
                if (e.RowIndex >= 0)
                {
                    CleanGrid();

                    // The summary table is reset before RemoveRowBookingSummary runs. The seat
                    // number is read from the grid's current row, not from e.RowIndex.
                    dtBookingSummary = null;

                    // The panel stays visible only for the length of the removal. The code in
                    // CleanSeats_VisibleChanged reads its visibility and disables the booking
                    // controls while it is shown.
                    c4dc26bb2750d6f8f689a08dcfef0b30e.Visible = true;

                    RemoveRowBookingSummary(AppShared.ConvertToInt32((cdafef3f4cc6e756b1cd670568aeb953a.CurrentRow.Cells["Seat No"].Value)));

                    c4dc26bb2750d6f8f689a08dcfef0b30e.Visible = false;
                }
            }

            if ((cdafef3f4cc6e756b1cd670568aeb953a.Columns[e.ColumnIndex].HeaderText.ToUpper() == "BackTicket".ToUpper()) && (e.RowIndex >= 0))
            {
                // These are the fallback values. If reading the seat throws, intSeatNo stays 0 and
                // the booking type stays at the enum value 1, and the validity check below still
                // runs with them.
                AppShared.BookingType CurBookingType = (AppShared.BookingType)1;
                int intSeatNo = 0;
                try
                {
                    intSeatNo = AppShared.ConvertToInt32(cdafef3f4cc6e756b1cd670568aeb953a.Rows[e.RowIndex].Cells["Seat No"].Value);
                    // The seat number is copied into this text control before validation, so the
                    // following steps can read the seat from it.
                    c10b3a9e37107045aea62ec189d11b82e.Text = intSeatNo.ToString();
                    CurBookingType = (AppShared.BookingType)AppShared.ConvertToInt32((int)AppShared.BookingType.AfterPlanning);
                }
                catch (Exception Ex)
                {
                    AppShared.SetErrorLog("Error in seat formate of seat.. " + Ex.ToString());
                }

                // Only a seat that passes this check is reloaded and taken out of the summary. The
                // last argument is passed as false here.
                if (m_fnCheckAddToGridValid(intSeatNo, CurBookingType, FORMEdit, FormSingle, false))
                {
                    try
                    {
                        c4dc26bb2750d6f8f689a08dcfef0b30e.Visible = true;

                        // The service time is reloaded while the panel is shown, so the booking
                        // controls stay disabled until ProcessServiceTime returns.
                        ProcessServiceTime();

                        c4dc26bb2750d6f8f689a08dcfef0b30e.Visible = false;

                        // The loop runs from the last row down to the first. A Delete that removes
                        // an added row at once then cannot shift the indexes that are still to be
                        // visited.
                        for (int intTDelCount = dtBookingSummary.Rows.Count - 1; intTDelCount >= 0; intTDelCount--)
                        {
                            DataRow dtDelRow = dtBookingSummary.Rows[intTDelCount];

                            // The match is made on string forms. For example, BPD_SeatNo 12
                            // matches a grid cell whose value prints as "12".
                            if (dtDelRow["BPD_SeatNo"].ToString() == cdafef3f4cc6e756b1cd670568aeb953a.Rows[e.RowIndex].Cells["Seat No"].Value.ToString())
                            {
                                dtDelRow.Delete();
                            }
                        }

                        // AcceptChanges removes rows marked as deleted, so the Count that follows
                        // reflects only the remaining seats.
                        dtBookingSummary.AcceptChanges();

                        // The summary grid is rebuilt only when seats remain. An empty table
                        // leaves the grid as it was.
                        if (dtBookingSummary.Rows.Count > 0)
                            CommonBookingSummaryGrid(dtBookingSummary);

                        // Once the ticket grid has no rows, the summary table is discarded.
                        if (cdafef3f4cc6e756b1cd670568aeb953a.Rows.Count == 0)
                            dtBookingSummary = null;
                    }
                    catch (Exception Ex)
                    {
                        AppShared.SetErrorLog("Error No Data to update in main grid" + Ex.ToString());
                    }
                }
            }
        }


        private void pbCloseCleanSeats_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            HideCleanSeats();
        }


        private void HideCleanSeats()
        {
            c4dc26bb2750d6f8f689a08dcfef0b30e.Visible = false;
        }

        private void CleanSeats_VisibleChanged(object sender, EventArgs e)
        {
            if (c4dc26bb2750d6f8f689a08dcfef0b30e.Visible)
            {
                SetBookingControlsEnabled(false);
                cb02d2007ff308669ce82a57b47fdb781.Enabled = false;
                c1e36fa2c2b95b473bd461f09c29d3590.Enabled = false;
                c9cf0dde30d6fc89e602d22175d4ec455.Enabled = false;
                ce831d7c175ca16fdf5b4079cb61fb6e1.Enabled = false;
                caa26de7dd516b21489b18efd9b27b4a2.Enabled = false;
            }
            else
            {
                SetBookingControlsEnabled(true);
                cb02d2007ff308669ce82a57b47fdb781.Enabled = true;
                c1e36fa2c2b95b473bd461f09c29d3590.Enabled = true;
                c9cf0dde30d6fc89e602d22175d4ec455.Enabled = true;
                ce831d7c175ca16fdf5b4079cb61fb6e1.Enabled = true;
                caa26de7dd516b21489b18efd9b27b4a2.Enabled = true;

                if (ccb1a625f8dcd87c9d8e770680f792929.Text == "")
                {
                    foreach (System.Windows.Forms.Control ctrlSeat in pnlSeatsMulti.Controls)
                    {
                        // The match uses the control's full name. After focus moves to that seat
                        // box, the suffix is cleared so that a later hide does not focus the same
                        // box again.
                        if (ctrlSeat.Name.ToString() == "" + seatBoxNameSuffix)
                        {
                            ctrlSeat.Focus();
                            seatBoxNameSuffix = "";
                            break;
                        }
                    }
                }
                else
                {
                    // When this text control already holds text, focus returns to it instead of to
                    // a seat box.
                    ccb1a625f8dcd87c9d8e770680f792929.Focus();
                }
            }
        }

        private void datagridTicketDetails_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The hand cursor appears only over data cells in the Delete or BackTicket columns.
            // Negative indexes, which come from headers, keep the default cursor.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && ((cdafef3f4cc6e756b1cd670568aeb953a.Columns[e.ColumnIndex].HeaderText.ToUpper() == "Delete".ToUpper()) || (cdafef3f4cc6e756b1cd670568aeb953a.Columns[e.ColumnIndex].HeaderText.ToUpper() == "BackTicket".ToUpper())))
            {
                this.Cursor = Cursors.Hand;
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void datagridTicketDetails_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }


        private void ProcessServiceTime()
        {
            // A service-time entry containing "--" counts as no selection. The user is prompted
            // and nothing is loaded.
            if ((cmb_RouteTimeCount.Text.Contains("--")))
            {
                ZalviRen.Show("Select Service Time to Proceed", "BUSITS", (ZalviRen.MessageIcon)1);

                cmb_RouteTimeCount.Focus();
            }
            else
            {
                suppressAutoTab = false;

                c957b6e143fe7d29baf91e48bdb9d3235.Stop();

                c29813e6aa6dd9505522500c606cb3336.Text = "";

                AppShared.BookingType CurBookingType = (AppShared.BookingType)AppShared.ConvertToInt32(cmbBookingType.SelectedValue);

                selectedRouteTimeId = AppShared.ConvertToInt32(cmb_RouteTimeCount.SelectedValue);

                if (transactionMode == AppShared.TransactionType.Modify)
                {
                    // When modifying an existing booking of these three types, focus goes to
                    // cd3aa8053f2cda46330376264ca49bf3c with its whole text selected, so typing
                    // replaces it.
                    if ((CurBookingType == AppShared.BookingType.AfterPlanning) || (CurBookingType == AppShared.BookingType.EarlyPlanning) || (CurBookingType == AppShared.BookingType.Standby))
                    {
                        cd3aa8053f2cda46330376264ca49bf3c.Focus();
                        cd3aa8053f2cda46330376264ca49bf3c.SelectionStart = 0;
                        cd3aa8053f2cda46330376264ca49bf3c.SelectionLength = cd3aa8053f2cda46330376264ca49bf3c.Text.Length;
                    }
                    else
                    {
                        if (cmbBookingType.Enabled)
                        {
                            cmbFromCity.Focus();
                        }
                        else
                        {
                            cd3aa8053f2cda46330376264ca49bf3c.Focus();
                        }
                    }

                }
                else
                {
                    if (cmbBookingType.Enabled)
                    {
                        cmbFromCity.Focus();
                    }
                    else
                    {
                        cd3aa8053f2cda46330376264ca49bf3c.Focus();
                    }
                }


                ce59275003aeb805acd1b72c667fed361.Visible = true;
                ce59275003aeb805acd1b72c667fed361.Refresh();

                // The bar runs from 0 to 10 in steps of 1. It is stepped three times in all (here
                // and twice after the schedule loads), so it ends at 3 before it is hidden.
                ce59275003aeb805acd1b72c667fed361.Value = 0;
                ce59275003aeb805acd1b72c667fed361.Maximum = 10;
                ce59275003aeb805acd1b72c667fed361.Minimum = 0;
                ce59275003aeb805acd1b72c667fed361.Step = 1;
                ce59275003aeb805acd1b72c667fed361.ForeColor = System.Drawing.Color.Transparent;

                ce59275003aeb805acd1b72c667fed361.PerformStep();

                ce59275003aeb805acd1b72c667fed361.Update();
                // DoEvents lets the form repaint the bar before the slower loading steps block the
                // UI thread.
                Application.DoEvents();

                c0affa9c953d3b0763485b7674ebbbbd1 = 0;

                 // Filtering is done on a copy, so the RowFilter does not change the view of
                 // dtRouteTimeCount. ToTable then keeps only the rows that match BS_TranID.
                 DataTable dtTempBusSchedule = dtRouteTimeCount.Copy();

                if (dtTempBusSchedule.Rows.Count > 0)
                {
                     dtTempBusSchedule.DefaultView.RowFilter = "BS_TranID = " + selectedRouteTimeId;
                }

                dtTempBusSchedule = dtTempBusSchedule.DefaultView.ToTable();

                // Custom controls are refreshed before the check below. They are reset even when
                // no schedule matches.
                RefreshCustomControls();

                if (dtTempBusSchedule.Rows.Count > 0)
                {
                    GridMapping(dtTempBusSchedule);

                    c0affa9c953d3b0763485b7674ebbbbd1 = AppShared.ConvertToInt32(dtTempBusSchedule.Rows[0]["BS_BusRouteTimeID"]);

                    // The result is false only when the loaded id is nonzero, differs from
                    // modifyBookingData.RouteIDTimeID, and that stored id is 0. For example,
                    // loaded 42 with stored 0 gives false, while stored 17 or 42 gives true.
                    c7b85fec82260a34620648117454c327a = (c0affa9c953d3b0763485b7674ebbbbd1 == modifyBookingData.RouteIDTimeID || c0affa9c953d3b0763485b7674ebbbbd1 == 0) ? true : ((modifyBookingData.RouteIDTimeID == 0) ? false : true);

                    RetriveTemplateFromTemplateName(dtTempBusSchedule.Rows[0]);

                    RunWorkerBUSSCHEDULE(c2b74b71f18f61206f2ef0788f969e3d7);

                    ce59275003aeb805acd1b72c667fed361.PerformStep();

                    ce59275003aeb805acd1b72c667fed361.Update();
                    Application.DoEvents();

                    ce59275003aeb805acd1b72c667fed361.PerformStep();

                    ce59275003aeb805acd1b72c667fed361.Update();
                    Application.DoEvents();

                    GetBusLayoutValue(dtTempBusSchedule.Rows[0]);

                    GetUpScanCoordinates(dtTempBusSchedule.Rows[0]);

                
                    // The "from" city is restored to LastFromId after the schedule has loaded.
                    cmbFromCity.SelectedValue = LastFromId;

                    try
                    {
                        if (transactionMode == AppShared.TransactionType.Modify)
                        {
                            // The pickup point is reselected only if pickUpPointId appears among
                            // the rows with that RFM_RoutefromID. An id that is not present is
                            // never assigned to the combo.
                            DataTable dtPickUpPoints = dtPickUpDrop.Copy();

                            if (dtPickUpPoints.Rows.Count > 0)
                            {
                                dtPickUpPoints.DefaultView.RowFilter = "RFM_RoutefromID = " + pickUpPointId;
                            }

                            dtPickUpPoints = dtPickUpPoints.DefaultView.ToTable();

                            if (dtPickUpPoints.Rows.Count > 0)
                            {
                                cmbPickUpPoint.SelectedValue = pickUpPointId;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        AppShared.SetErrorLog("Error in pickup points reloading in Modify...  " + ex.ToString());
                    }

                    System.Windows.Forms.Application.DoEvents();

                    c255c8b283db4ca83fbd10b20e31b2dcd.BringToFront();
                    c255c8b283db4ca83fbd10b20e31b2dcd.Location = new System.Drawing.Point(0, 0);
                    c255c8b283db4ca83fbd10b20e31b2dcd.AutoSize = true;
                    // The company code is added only when CM_CompanyCode is non-empty. Otherwise
                    // the label reads just "Maintained By :".
                    c255c8b283db4ca83fbd10b20e31b2dcd.Text = "  Maintained By : " + (c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyCode != "" ? " (" + c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyCode : "");

                    c255c8b283db4ca83fbd10b20e31b2dcd.Width = c81c4ed73547a08f9719833ebc84d5f47.Width - 45;

                    c255c8b283db4ca83fbd10b20e31b2dcd.Height = 12;

                    c255c8b283db4ca83fbd10b20e31b2dcd.BackColor = c81c4ed73547a08f9719833ebc84d5f47.BackColor;
                    c255c8b283db4ca83fbd10b20e31b2dcd.ForeColor = this.ce2c3f5fd65229d932e8a8fe63f535ac6.BackColor;

                    if (SyteVel.ThemeID == 2) c255c8b283db4ca83fbd10b20e31b2dcd.ForeColor = System.Drawing.Color.YellowGreen;
                    // The label shows only when the schedule's CM_CompanyID differs from the
                    // session's company id.
                    c255c8b283db4ca83fbd10b20e31b2dcd.Visible = AppShared.Company_Id_Session != c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyID ? true : false;

                    ce0893978ac48edc5f3d7bf1261fca1dc.Start();
                }

                // The steps from here on run whether or not a schedule row matched. They clear and
                // hide these panels, hide the progress bar and set
                // c9d9d24613b1efb5e187dd041ba00e8ca.
                c81c4ed73547a08f9719833ebc84d5f47.Controls.Clear();

                c81c4ed73547a08f9719833ebc84d5f47.Visible = false;

                ccb637d27e3704a558a6a01442afab287.Controls.Clear();
                ccb637d27e3704a558a6a01442afab287.Visible = false;

                c801eafa3c61961d37d2baa199745ff51.Visible = false;

                ce59275003aeb805acd1b72c667fed361.Visible = false;
                c9d9d24613b1efb5e187dd041ba00e8ca = true;
            }

        }

    }
}
