/*
 * Runs the transfer form's keyboard navigation, its combo-selection handlers and its Refresh, Save
 * and Cancel buttons. A committed from-city, to-city or journey-time choice reloads the dependent
 * combos and details. Refresh checks the selections, loads the arrangement details and a fresh
 * CurBookingVars, then shows the transfer panel. Save confirms the transfer and calls
 * ITSDatabase.UpdateArrangementMaster, and Cancel runs CloseForm, which can call
 * DeleteTempArrangementMaster. The ReloadCombo flag makes these handlers return early while values
 * are set in code, and INT_RouteTimeID carries the journey time chosen at Refresh into a later
 * to-city change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;


using TelsaRio.Class.Properties;
using TelsaRio.Class;

namespace TelsaRio
{
    public partial class ITSArrangementTransfer : Form
    {
        #region "Control Event"

        #region CON_REF

        /// <summary>
        /// Enter moves on to the to-city combo and the Right arrow jumps to the route combo, so the
        /// key handlers together form the field order for keyboard entry.
        /// </summary>
        void CON_cmb_from_city_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                cmb_to_city.Focus();
            }
            if (e.KeyCode == Keys.Right)
            {
                cmb_route_name.Focus();
            }
        }

        /// <summary>
        /// Enter moves from the company combo to the journey start date, and Right goes back to the
        /// from-city combo.
        /// </summary>
        void CON_cmb_for_company_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                dtp_journey_start_date.Focus();
            }
            if (e.KeyCode == Keys.Right)
            {
                cmb_from_city.Focus();
            }
        }

        void CON_cmb_route_name_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                cmb_journey_city_and_time.Focus();
            }
            if (e.KeyCode == Keys.Right)
            {
                cmb_to_city.Focus();
            }
        }

        /// <summary>
        /// Enter moves from the start date on to the bus combo.
        /// </summary>
        void CON_dtp_journey_start_date_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                cmb_bus_name.Focus();
            }
            if (e.KeyCode == Keys.Right)
            {
                dtp_journey_start_date.Focus();
            }
        }

        void CON_cmb_bus_name_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                cmb_for_date.Focus();
            }
            if (e.KeyCode == Keys.Right)
            {
                cmb_bus_name.Focus();
            }
        }

        /// <summary>
        /// Enter moves from the journey city-and-time combo to the journey time combo, and Right
        /// jumps to the target arrangement combo.
        /// </summary>
        void CON_cmb_journey_city_and_time_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                cmb_journey_time.Focus();
            }
            if (e.KeyCode == Keys.Right)
            {
                cmb_cur_arrangement_id.Focus();
            }
        }

        void CON_cmb_journey_time_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                cmb_for_date.Focus();
            }
            if (e.KeyCode == Keys.Right)
            {
                cmb_team_name.Focus();
            }
        }

        /// <summary>
        /// Handles a from-city choice committed by the user. It returns at once while ReloadCombo
        /// is set or when dtb_from_city has no rows.
        /// </summary>
        void CON_cmb_from_city_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (ReloadCombo || dtb_from_city.Rows.Count == 0)
            {
                return;
            }
            // The journey time is read here and passed on to Load_Combo_Details along with the
            // city and route IDs.
            Int32 CurJOurneyTimeID = AppShared.ConvertToInt32(cmb_journey_city_and_time.SelectedValue);
            Int32 CurFromCityID = 0;
            Int32 CurToCityID = 0;
            Int32 CurRouteID = 0;
            CurFromCityID = AppShared.ConvertToInt32(cmb_from_city.SelectedValue);
            CurToCityID = AppShared.ConvertToInt32(cmb_to_city.SelectedValue);
            CurRouteID = AppShared.ConvertToInt32(cmb_route_name.SelectedValue);
            // Both city lists are rebuilt from the same three IDs, so the to-city list follows the
            // new from-city.
            Load_Combo_Combo(CurFromCityID, CurToCityID, CurRouteID, AppScreenList.ScreenList_FromCity);
            Load_Combo_Combo(CurFromCityID, CurToCityID, CurRouteID, AppScreenList.ScreenList_ToCity);
            // Clearing the remembered route time stops the to-city handler from selecting it
            // again, because that handler only reselects when INT_RouteTimeID is above zero.
            INT_RouteTimeID = 0;
            txt_from_city.Text = cmb_from_city.Text;
            Load_Combo_Details(CurFromCityID, CurToCityID, CurRouteID, CurJOurneyTimeID);
        }

        void CON_cmb_to_city_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // Unlike the from-city handler, this one also returns when dtb_to_city is null.
                if (ReloadCombo || dtb_to_city == null || dtb_to_city.Rows.Count == 0)
                {
                    return;
                }
                Int32 CurFromCityID = AppShared.ConvertToInt32(cmb_from_city.SelectedValue);
                Int32 CurToCityID = AppShared.ConvertToInt32(cmb_to_city.SelectedValue);
                Int32 CurRouteID = AppShared.ConvertToInt32(cmb_route_name.SelectedValue);
                // All three IDs must be positive. A partial selection, such as a route not yet
                // chosen (0), changes nothing.
                if (CurFromCityID <= 0 || CurToCityID <= 0 || CurRouteID <= 0)
                {
                    return;
                }
                Load_Combo_Combo(CurFromCityID, CurToCityID, CurRouteID, AppScreenList.ScreenList_FromCity);
                Load_Combo_Combo(CurFromCityID, CurToCityID, CurRouteID, AppScreenList.ScreenList_ToCity);
                if (dtb_journey_time == null || dtb_journey_time.Rows.Count == 0)
                {
                    return;
                }
                // Filtering a copy leaves dtb_journey_time's own DefaultView unfiltered.
                DataTable dtb_time = dtb_journey_time.Copy();
                if (INT_RouteTimeID > 0)
                {
                    // For example, INT_RouteTimeID 12 gives the filter "RT_RouteTimeID = 12". One
                    // or more matching rows means the remembered time is still in the list.
                    dtb_time.DefaultView.RowFilter = "RT_RouteTimeID = " + INT_RouteTimeID;
                    dtb_time = dtb_time.DefaultView.ToTable();
                    if (dtb_time.Rows.Count > 0)
                    {
                        // ReloadCombo is set around the assignment so that handlers checking it
                        // return early. The journey-time handler is then called directly after the
                        // flag is cleared, so its loads run exactly once.
                        ReloadCombo = true;
                        cmb_journey_city_and_time.SelectedValue = INT_RouteTimeID;
                        ReloadCombo = false;
                        CON_cmb_journey_city_and_time_SelectionChangeCommitted(cmb_journey_city_and_time, EventArgs.Empty);
                    }
                }
                // The combo is read again because it may now hold the reselected INT_RouteTimeID.
                // Details load only for a positive ID.
                Int32 CurJOurneyTimeID = AppShared.ConvertToInt32(cmb_journey_city_and_time.SelectedValue);
                if (CurJOurneyTimeID > 0)
                {
                    Load_Combo_Details(CurFromCityID, CurToCityID, CurRouteID, CurJOurneyTimeID);
                }
                txt_to_city.Text = cmb_to_city.Text ?? string.Empty;
            }
            catch (Exception ex)
            {
                // Any exception is written to the error log and nothing is shown to the user.
                AppShared.SetErrorLog(" To_City_SelectionChangeCommitted :: " + ex.ToString());
            }
        }

        /// <summary>
        /// Handles a journey-time choice. It keeps cmb_journey_time on the same ID, reloads the
        /// details and then rebuilds the arrangement combo.
        /// </summary>
        void CON_cmb_journey_city_and_time_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (ReloadCombo || dtb_journey_time.Rows.Count == 0)
            {
                return;
            }
            Int32 CurJOurneyTimeID = AppShared.ConvertToInt32(cmb_journey_city_and_time.SelectedValue);
            cmb_journey_time.SelectedValue = CurJOurneyTimeID;
            Int32 CurFromCityID = 0;
            Int32 CurToCityID = 0;
            Int32 CurRouteID = 0;
            CurFromCityID = AppShared.ConvertToInt32(cmb_from_city.SelectedValue);
            CurToCityID = AppShared.ConvertToInt32(cmb_to_city.SelectedValue);
            CurRouteID = AppShared.ConvertToInt32(cmb_route_name.SelectedValue);
            Load_Combo_Details(CurFromCityID, CurToCityID, CurRouteID, CurJOurneyTimeID);
            // The second assignment leaves cmb_journey_time on the chosen ID whatever
            // Load_Combo_Details has done to it in the meantime.
            cmb_journey_time.SelectedValue = CurJOurneyTimeID;
            // The arrangement combo is rebuilt last, from dtb_arrangement, once the details load
            // has run.
            Load_Arrangement_Combo(dtb_arrangement);
        }

        void Control_Gotfocus(object sender, EventArgs e)
        {
        }

        #endregion CON_REF

        #region "Button Event"

        /// <summary>
        /// Clears both the form's open flag and SyteVel's open flag, then runs CloseForm. The form
        /// closes whatever CloseForm returns.
        /// </summary>
        void cancel_button_Click(object sender, EventArgs e)
        {
            bo_arrangement_open = false;
            SyteVel.IsArrngementXFerOPEN = false;
            Boolean bret = CloseForm();
            Close();
        }

        void btn_save_Click(object sender, EventArgs e)
        {
            try
            {
                // The start date is turned into a string here for the database call below.
                DateTime dat = dtp_journey_start_date.Value;
                String strJourneyStartDate = dat.ToString("yyyy/MM/dd");
                #region VALIDATION
                Int32 CurRouteID = AppShared.ConvertToInt32(cmb_route_name.SelectedValue);
                Int32 CurFromCityID = AppShared.ConvertToInt32(cmb_from_city.SelectedValue);
                Int32 CurToCityID = AppShared.ConvertToInt32(cmb_to_city.SelectedValue);
                Int32 CurJOurneyTimeID = AppShared.ConvertToInt32(cmb_journey_city_and_time.SelectedValue);
                // A zero in any of the four IDs stops the save, shows a message and puts focus on
                // the bus combo.
                if (CurFromCityID == 0 || CurToCityID == 0 || CurJOurneyTimeID == 0 || CurRouteID == 0)
                {
                    ZalviRen.Show("Enter all Field", CommonData.ApplicationName, ZalviRen.MessageIcon.Information);
                    Boolean bret = cmb_bus_name.Focus();
                    return;
                }
                #endregion VALIDATION

                // The target arrangement is kept in a field because CloseForm also passes it to
                // DeleteTempArrangementMaster.
                arrng_id_cur_transfer = AppShared.ConvertToInt32(cmb_cur_arrangement_id.SelectedValue);
                Load_Combo_Details(CurFromCityID, CurToCityID, CurRouteID, CurJOurneyTimeID);
                if (arrng_id_cur_transfer != 0)
                {
                    String msg = "Do You Want To Transfer Arrangement " + str_cur_arrangement + " To " + cmb_cur_arrangement_id.Text + " ?";
                    if (ZalviRen.Show(msg, CommonData.ApplicationName, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.Yes)
                    {
                        GC.Collect();
                        // The update takes the company, main arrangement and journey time from the
                        // INT_ fields, and only the from-city and route from the combos. The
                        // to-city and the selected journey time are not passed.
                        Boolean bret = ITSDatabase.UpdateArrangementMaster(AppShared.Company_Id_Session,
                                                                           strJourneyStartDate, INT_ForCompanyID, CurFromCityID,
                                                                           CurRouteID, INT_JourneyTimeID, arrng_id_cur_transfer,
                                                                           INT_MainArrangementID, AppShared.Branch_User_Id);
                        if (bret)
                        {
                            // On success the buttons are disabled and the form closes directly
                            // rather than through cancel_button_Click, so CloseForm is not called
                            // from here.
                            btn_save.Enabled = false;
                            btn_refresh.Enabled = false;
                            msg = "Cancel List Saved Sucessfully.";
                            ZalviRen.Show(msg, CommonData.ApplicationName, ZalviRen.MessageIcon.Information);
                            bo_arrangement_open = false;
                            SyteVel.IsArrngementXFerOPEN = false;
                            Close();
                        }
                        else
                        {
                            // A failed update keeps the form open, with the window's own failure
                            // message (UpdateArrangement's).
                            msg = ucf5b5b0a83c157cd47c97d53e96db942ca.c0c89b96d79c9d864997aee7a133c0c7f("n4mvit6c-g0i0-uuth-v4yo-2wn0dcdvmec1");
                            ZalviRen.Show(msg, ucf5b5b0a83c157cd47c97d53e96db942ca.c0c89b96d79c9d864997aee7a133c0c7f("5g7a21nu-3ca4-ifk9-08bk-s04lf5f9jnh4"), ZalviRen.MessageIcon.Error);
                        }
                    }
                    else
                    {
                        // Answering No goes through the Cancel path, so CloseForm runs and the
                        // form closes.
                        GC.Collect();
                        cancel_button_Click(btn_cancel, new EventArgs());
                    }
                }
                else
                {
                    // This branch runs when no target arrangement is selected, that is, when the
                    // ID is 0.
                    string msg = "To City is not Selected for Save Information";
                    ZalviRen.Show(msg, CommonData.ApplicationName, ZalviRen.MessageIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged only and the form stays open.
                AppShared.SetErrorLog(" Save_Button_Click :: " + ex.ToString());
            }
        }

        Boolean CloseForm()
        {
            Boolean IsFormClose = true;
            Boolean IsGoing = false;

            if (pnl_button != null)
            {
                // Looks for btn_save among the panel's buttons. IsUpdate ends up false once the
                // button is found.
                foreach (Control item in pnl_button.Controls)
                {
                    if (item is Button)
                    {
                        if ((item as Button).Name == "btn_save")
                        {
                            IsUpdate = (item as Button).Text == "Update";
                            IsUpdate = false;
                            break;
                        }
                    }
                }
            }

            if (IsGoing)
                return IsFormClose;

            IsFormClose = false;
            // Temporary arrangement rows are deleted only when CheckArrngScrTrans returns false.
            // If IsArrngChk is set, the user is asked first, and answering No puts focus on the
            // route combo and returns before anything is deleted.
            if (!CheckArrngScrTrans())
            {
                if (IsArrngChk)
                {
                    String msg = "Transfer City have been changed.\nDo You Want to Transfer it  to " + cmb_cur_arrangement_id.Text + " ?";
                    if (ZalviRen.Show(msg, CommonData.ApplicationName, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.No)
                    {
                        GC.Collect();
                        cmb_route_name.Focus();
                        return IsFormClose;
                    }
                }
                Int32 CurRouteID = AppShared.ConvertToInt32(cmb_route_name.SelectedValue);
                DateTime dat = dtp_journey_start_date.Value;
                String strJourneyStartDate = dat.ToString("yyyy/MM/dd");
                Int32 CurFromCityID = AppShared.ConvertToInt32(cmb_from_city.SelectedValue);
                // The delete uses the current route, from-city and start date together with the
                // same INT_ fields and target arrangement ID that Save passes.
                Boolean bret = ITSDatabase.DeleteTempArrangementMaster(AppShared.Company_Id_Session,
                                                                       strJourneyStartDate, INT_ForCompanyID, CurFromCityID,
                                                                       CurRouteID, INT_JourneyTimeID, arrng_id_cur_transfer,
                                                                       INT_MainArrangementID);
            }
            return IsFormClose;
        }

        /// <summary>
        /// Refresh is refused while CheckArrngScrTrans returns true, so a pending transfer has to
        /// be saved or cancelled first.
        /// </summary>
        void CON_refresh_button_Click(object sender, EventArgs e)
        {
            try
            {
                if (CheckArrngScrTrans())
                {
                    String msg = "Save or Cancel the current Arrangement Transfer first.";
                    ZalviRen.Show(msg, CommonData.ApplicationName, ZalviRen.MessageIcon.Information);
                    return;
                }
                #region VALIDATION
                Int32 CurFromCityID = 0;
                Int32 CurToCityID = 0;
                Int32 CurRouteID = 0;
                CurFromCityID = AppShared.ConvertToInt32(cmb_from_city.SelectedValue);
                CurToCityID = AppShared.ConvertToInt32(cmb_to_city.SelectedValue);
                CurRouteID = AppShared.ConvertToInt32(cmb_route_name.SelectedValue);
                Int32 CurJOurneyTimeID = AppShared.ConvertToInt32(cmb_journey_city_and_time.SelectedValue);
                // The journey time is stored before validation, so even a refresh that fails the
                // check below updates what the to-city handler will reselect.
                INT_RouteTimeID = CurJOurneyTimeID;
                if (CurFromCityID <= 0 || CurToCityID <= 0 || CurRouteID <= 0 || CurJOurneyTimeID <= 0)
                {
                    return;
                }
                #endregion VALIDATION

                Load_Combo_Details(CurFromCityID, CurToCityID, CurRouteID, CurJOurneyTimeID);
                // The arrangement details are loaded for the main arrangement and the chosen time
                // on the from-city screen.
                Load_Arrangement_Details(INT_MainArrangementID, CurJOurneyTimeID, AppScreenList.ScreenList_FromCity);
                txt_from_city.Text = cmb_from_city.Text;
                txt_to_city.Text = cmb_to_city.Text;
                pnl_transfer.Visible = true;
                // A new CurBookingVars is built on each refresh, holding a snapshot of the
                // company, cities, route, time, main arrangement and start date.
                CurBookingVars = new PROP_CurBookingVars();
                CurBookingVars.CM_CompanyID = AppShared.Company_Id_Session;
                CurBookingVars.RTM_FromCityID = CurFromCityID;
                CurBookingVars.RTM_ToCityID = CurToCityID;
                CurBookingVars.RM_RouteID = CurRouteID;
                CurBookingVars.RT_RouteTimeID = CurJOurneyTimeID;
                CurBookingVars.MainArragementID = INT_MainArrangementID;
                CurBookingVars.JM_JourneyStartDate = dtp_journey_start_date.Value;
                String strJourneyCityTime = "";
                // The journey city-time string is taken from the combo's display text.
                strJourneyCityTime = Get_Journey_City_Time(cmb_journey_city_and_time.Text);
                CurBookingVars.JM_JourneyCityTime = strJourneyCityTime;
                // The for-date handler is called directly so that its loads run against the new
                // CurBookingVars.
                CON_cmb_for_date_SelectionChangeCommitted(cmb_for_date, new EventArgs());
                Set_Context();
                Boolean bret = cmb_cur_arrangement_id.Focus();
                // Lets pending window messages be processed before the handler returns.
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(" Refresh_Button_Click :: " + ex.ToString());
            }
        }

        #endregion "Button Event"

        /// <summary>
        /// Enter moves from the team combo to the journey city-and-time combo.
        /// </summary>
        void CON_cmb_team_name_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                cmb_journey_city_and_time.Focus();
            }
        }

        #endregion
    }
}
