using System;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using TelsaRio.Class;
using System.Web;
using System.Linq;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
#if false // repeat: the fuller copy is in ITSBooking.BusNumberAndCityCombos.cs
        private void cmbFromCity_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillToCities();
        }
#endif
#if false // repeat: the fuller copy is in ITSBooking.CityAndRouteComboEvents.cs
        private void cmbToCity_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillRouteTimes();
        }
#endif
        private void btnChartSMS_Click(object sender, EventArgs e)
        {
            try
            {
                // Any booking that is not NEW ends the handler here whatever the answer: Yes
                // reloads old data, No moves focus to the chart number. The rights check below is
                // reached only for NEW bookings.
                if (BookingType != AppShared.TransactionType.NEW)
                {
                    if (ZalviRen.DialogResult.Yes == ZalviRen.Show(Properties.Resources.SaveOldChart, Properties.Resources.MessageBoxCaption, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question))
                    {
                        ReloadOldData();
                        return;
                    }
                    else
                    {
                        txtChartNo.Focus();
                        return;
                    }
                }
                else if (AppShared.UserRightsGA.AllowChartSMS == false)
                {
                    ZalviRen.Show(Properties.Resources.MsgNoAccess, Properties.Resources.MessageBoxCaption, ZalviRen.MessageIcon.Warning);
                    ReloadOldData();
                    return;
                }

                if (AppShared.UserRightsGA.AllowChartSMS)
                {
                    // The cross-company rule only applies when the logged-in company differs from
                    // the company that owns the current booking.
                    if (AppShared.Company_Id_Session != obj_CurBookingVars_ITSBooking.CM_CompanyID)
                    {
                        // The Copy lets the row filter below run without touching the shared
                        // dataset's default view.
                        DataTable dtChartSMSGap = (ITSDatabase.ds_BookingType_Other.Tables.Count > 0) ? ITSDatabase.ds_BookingType_Other.Tables[AppShared.TableNames.TB_BokingTypeOthers.ToString()].Copy() : new DataTable();
                        // Keeps only the row whose BkO_ID is the booking's company and whose
                        // BkO_SMS is the session company. Both values are concatenated as numbers;
                        // a non-numeric id would break the filter expression.
                        dtChartSMSGap.DefaultView.RowFilter = AppShared.FieldNames.BkO_ID + " = " + obj_CurBookingVars_ITSBooking.CM_CompanyID + " AND " + AppShared.FieldNames.BkO_SMS + " = " + AppShared.Company_Id_Session;
                        dtChartSMSGap = dtChartSMSGap.DefaultView.ToTable();
                        if (dtChartSMSGap.Rows.Count > 0)
                        {
                            // A matching row blocks the SMS unless the multi-company flag column
                            // exists and converts to non-zero. If no row matches at all, the check
                            // is skipped and sending goes ahead.
                            if ((!dtChartSMSGap.Columns.Contains(AppShared.FieldNames.BkO_SMSFor_MultiCompany_Crew_Salary)) || AppShared.ConvertToInt32(dtChartSMSGap.Rows[0][AppShared.FieldNames.BkO_SMSFor_MultiCompany_Crew_Salary]) == 0)
                            {
                                ZalviRen.Show(Properties.Resources.NotAllowChartSMS, Properties.Resources.MessageBoxCaption, ZalviRen.MessageIcon.Warning);
                                ReloadOldData();
                                return;
                            }
                        }
                    }
                }

                // An empty seat layout means there is nothing to chart. Old data is reloaded
                // before the message, so the screen is reset even if the user just dismisses it.
                DataTable dtSeatPlanShow = dtAllShow.Copy();
                if (dtSeatPlanShow.Rows.Count == 0)
                {
                    ReloadOldData();
                    ZalviRen.Show(Properties.Resources.NoSeatPlanAvailable, Properties.Resources.MessageBoxCaption, ZalviRen.MessageIcon.Information);
                    return;
                }
                obj_CurBookingVars_ITSBooking.SubRoute = cmbFromCity.Text + Properties.Resources.DASH + cmbToCity.Text;
                DataTable dtChartSMSPickUpPoint = ((DataTable)cmbPickUpPoint.DataSource).Copy();
                // cmbPickUpPoint.DataSource must already be a DataTable and cmbFromCity must have
                // a selected value. Otherwise the cast or ToString throws and the empty catch
                // silently ends the click.
                ITSChartSMS ITSChartSMS_Inst_ITSBooking = new ITSChartSMS(obj_CurBookingVars_ITSBooking, dtChartSMSPickUpPoint, AppShared.ConvertToInt32(cmbFromCity.SelectedValue.ToString()));
                ITSChartSMS_Inst_ITSBooking.Location = new Point(this.Location.X + 10, this.Location.Y + 10);
                DialogResult DialogResult = ITSChartSMS_Inst_ITSBooking.ShowDialog();
                // Runs after the modal dialog closes, whatever its result, so the chart data is
                // refreshed whether or not an SMS was sent.
                LoadOldData(AppShared.OnChartSMS_tbl);
                ReloadOldData();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Starts the first idle background worker with the same argument. If bwkBYESMS is busy it
        /// is cancelled and bwkARRANGEMENTD is tried. If both are busy, both are only asked to
        /// cancel and nothing new starts, so a rapid second call can drop the load.
        /// </summary>
        private void LoadOldData(object OtherLoad)
        {
            if (!bwkBYESMS.IsBusy)
                bwkBYESMS.RunWorkerAsync(OtherLoad);
            else
            {
                bwkBYESMS.CancelAsync();
                if (!bwkARRANGEMENTD.IsBusy)
                    bwkARRANGEMENTD.RunWorkerAsync(OtherLoad);
                else
                    bwkARRANGEMENTD.CancelAsync();
            }
        }
        private void btnReload_Click(object sender, EventArgs e)
        {
            ReloadBooking();
        }
#if false // repeat: the fuller copy is in ITSBooking.RegisterChecks.cs
        private void ITSBooking_Load(object sender, EventArgs e)
        {
            KeyBoardHandler();

            grpPickupPoint.Visible = false;
            MainAryID = null;
            SetRouteTimeCmb();
            lblInProgress.Visible = false;
        }
#endif
        private void pictbx_timelist_Click(object sender, EventArgs e)
        {
            // Outside a NEW booking, the time list is disabled on first click and stays disabled
            // here.
            if (BookingType != AppShared.TransactionType.NEW)
            {
                pictbx_timelist.Enabled = false;
                return;
            }
            // Pumps pending messages so earlier UI work paints before the controls are disabled
            // for recolouring.
            Application.DoEvents();
            SetControlsEnabled(false, false);
            ApplyColorCodeWithArrangement();
            SetControlsEnabled(true, true);
            cmb_RouteTimeCount.Focus();
        }
        private void btnResendChartSMS_Click(object sender, EventArgs e)
        {
            try
            {
                if (AppShared.UserRightsGA.AllowChartSMS == false)
                {
                    ZalviRen.Show(Properties.Resources.MsgNoAccess, Properties.Resources.MessageBoxCaption, ZalviRen.MessageIcon.Warning);
                    ReloadOldData();
                    return;
                }
                DataTable dtSeatPlanShow = dtAllShow.Copy();
                if (dtSeatPlanShow.Rows.Count == 0)
                {
                    ReloadOldData();
                    ZalviRen.Show(Properties.Resources.NoSeatPlanAvailable, Properties.Resources.MessageBoxCaption, ZalviRen.MessageIcon.Information);
                    return;
                }
                // A Yes answer and a No answer both reload old data; only the early return
                // differs.
                if (ZalviRen.DialogResult.Yes == ZalviRen.Show(Properties.Resources.ConfirmChartSMS, Properties.Resources.MessageBoxCaption, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question))
                {
                    ReloadOldData();
                    return;
                }
                ReloadOldData();
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Chart SMS : " + ex.ToString());
            }
        }
        //Routines
        #region "======Routines========="

        private void lblGo_Click(object sender, EventArgs e)
        {
            try
            {
                pictbx_LogoINTransit.BringToFront(); lbl_MsgINTransit.BringToFront();
                Flag_Chart_Start_Done = true;
                bool blnIsFocusedqqq = txt_ProgForeColor.Focus();
                ch_ProgressBar.Visible = true;
                ch_ProgressBar.Refresh();
                ch_ProgressBar.Value = 0;
                // About six PerformStep calls follow on a maximum of 10, so the bar never fills
                // before it is hidden.
                ch_ProgressBar.Maximum = 10;
                ch_ProgressBar.Minimum = 0;
                ch_ProgressBar.Step = 1;
                ch_ProgressBar.ForeColor = Color.Transparent;
                ch_ProgressBar.PerformStep();
                ch_ProgressBar.Update();
                Application.DoEvents();
                // Any Tag containing the "up" field name counts as up. Every other Tag, including
                // null, steps down.
                string Direction = AppShared.SafeString((sender as PictureBox).Tag);
                if (Direction.Contains(AppShared.FieldNames.up.ToString()))
                {
                    Direction = AppShared.FieldNames.up.ToString();
                }
                else
                {
                    Direction = "DOWN";
                }
                Int32 currentIndex = AppShared.ConvertToInt32(cmb_RouteTimeCount.SelectedIndex);
                // These are placeholder boxes. If no ARROW1 or ARROW2 control is found, the border
                // and enable changes below land on unattached controls and have no visible effect.
                PictureBox ucPictureBoxVillage_Left = new PictureBox();
                PictureBox ucPictureBoxVillage_Right = new PictureBox();
                if (pnlParentControl != null)
                {
                    foreach (Control thisControl in pnlParentControl.Controls)
                    {
                        if (thisControl is PictureBox)
                        {
                            if (AppShared.SafeString(thisControl.Tag).ToUpper() == "ARROW1")
                            {
                                ucPictureBoxVillage_Left = thisControl as PictureBox;
                            }
                            if (AppShared.SafeString(thisControl.Tag).ToUpper() == "ARROW2")
                            {
                                ucPictureBoxVillage_Right = thisControl as PictureBox;
                            }
                        }
                    }
                }
                if (Direction == AppShared.FieldNames.up.ToString())
                {
                    // Clamped to 0 so the combo never gets a negative SelectedIndex. Example: at
                    // index 0, stepping up stays at 0 and disables the left arrow.
                    CurrentIndex = CurrentIndex - 1;
                    if (CurrentIndex <= 0)
                    {
                        CurrentIndex = 0;
                        ucPictureBoxVillage_Left.BorderStyle = BorderStyle.None;
                        ucPictureBoxVillage_Left.Enabled = false;
                        ucPictureBoxVillage_Right.BorderStyle = BorderStyle.Fixed3D;
                        ucPictureBoxVillage_Right.Enabled = true;
                    }
                    else
                    {
                        ucPictureBoxVillage_Right.BorderStyle = BorderStyle.Fixed3D;
                        ucPictureBoxVillage_Right.Enabled = true;
                        ucPictureBoxVillage_Left.BorderStyle = BorderStyle.None;
                        ucPictureBoxVillage_Left.Enabled = true;
                    }
                    cmb_RouteTimeCount.SelectedIndex = CurrentIndex;
                }
                if (Direction == "DOWN")
                {
                    CurrentIndex = CurrentIndex + 1;
                    // Clamped to the last item. With 5 items, stepping down from 4 stays at 4 and
                    // disables the right arrow. With an empty combo the clamp gives -1, which
                    // clears the selection.
                    if (CurrentIndex > cmb_RouteTimeCount.Items.Count - 1)
                    {
                        CurrentIndex = cmb_RouteTimeCount.Items.Count - 1;
                        ucPictureBoxVillage_Right.BorderStyle = BorderStyle.None;
                        ucPictureBoxVillage_Right.Enabled = false;
                        ucPictureBoxVillage_Left.BorderStyle = BorderStyle.Fixed3D;
                        ucPictureBoxVillage_Left.Enabled = true;
                    }
                    else
                    {
                        ucPictureBoxVillage_Right.BorderStyle = BorderStyle.Fixed3D;
                        ucPictureBoxVillage_Right.Enabled = true;
                        ucPictureBoxVillage_Left.BorderStyle = BorderStyle.Fixed3D;
                        ucPictureBoxVillage_Left.Enabled = true;
                    }
                    cmb_RouteTimeCount.SelectedIndex = CurrentIndex;
                }
                // The selected route-time id becomes OldTrxIndex and filters dtRouteTimeCount to
                // that single departure.
                Int32 RouteTimeCountID = AppShared.ConvertToInt32(cmb_RouteTimeCount.SelectedValue);
                OldTrxIndex = RouteTimeCountID;
                DataTable dtRouteTimeCMB = dtRouteTimeCount.Copy();
                if (dtRouteTimeCMB.Rows.Count > 0)
                    dtRouteTimeCMB.DefaultView.RowFilter = AppShared.FieldNames.RTCS_RouteTimeID + " = " + RouteTimeCountID + "";
                dtRouteTimeCMB = dtRouteTimeCMB.DefaultView.ToTable();
                // Both branches advance the bar once, so the step count matches whether or not the
                // departure row exists.
                if (dtRouteTimeCMB.Rows.Count > 0)
                {
                    Application.DoEvents();
                    LoadCalenderTime(dtRouteTimeCMB.Rows[0]);
                    ch_ProgressBar.PerformStep();
                    ch_ProgressBar.Update();
                    Application.DoEvents();
                }
                else
                {
                    ch_ProgressBar.PerformStep();
                    ch_ProgressBar.Update();
                    Application.DoEvents();
                }
                ch_ProgressBar.PerformStep();
                ch_ProgressBar.Update();
                Application.DoEvents();
                RunWorkerBUSSCHEDULE(obj_CurBookingVars_ITSBooking);
                BusArrangement(panel1, panelLower, obj_CurBookingVars_ITSBooking.MainArragementID, AppShared.ChartType.NEW);
                ch_ProgressBar.PerformStep();
                ch_ProgressBar.Update();
                Application.DoEvents();
                if (pnlParentControl != null)
                {
                    foreach (Control thisControl in pnlParentControl.Controls)
                    {
                        if (thisControl is PictureBox)
                        {
                            if (AppShared.SafeString(thisControl.Tag).ToUpper() == "ARROW1")
                            {
                                // Visibility uses a different rule from the enable logic above.
                                // ARROW1 shows only past index 2, and ARROW2 shows only while at
                                // least two items lie ahead. Example: with 6 items, ARROW2 hides
                                // from index 4.
                                if (CurrentIndex > 2)
                                {
                                    (thisControl as PictureBox).Visible = true;
                                }
                                else
                                {
                                    (thisControl as PictureBox).Visible = false;
                                }
                            }
                            if (AppShared.SafeString(thisControl.Tag).ToUpper() == "ARROW2")
                            {
                                if (CurrentIndex < cmb_RouteTimeCount.Items.Count - 2)
                                {
                                    (thisControl as PictureBox).Visible = true;
                                }
                                else
                                {
                                    (thisControl as PictureBox).Visible = false;
                                }
                            }
                        }
                    }
                }
                ApplyColorCode();
                // Reads Rows[0] without a count check. If the filter found no departure this
                // throws, the empty catch swallows it, and the progress bar is left visible.
                DisplayBusName(dtRouteTimeCMB.Rows[0]);
                DisplayDriverName(dtRouteTimeCMB.Rows[0]);
                ch_ProgressBar.PerformStep();
                ch_ProgressBar.Update();
                Application.DoEvents();
                ch_ProgressBar.Visible = false;
                // The seat plan is printed only for NEW bookings.
                if (BookingType == AppShared.TransactionType.NEW)
                {
                    PrintSeaIndotPlan();
                }

                Application.DoEvents();
            }
            catch
            {
            }
        }
        #endregion
    }
}
