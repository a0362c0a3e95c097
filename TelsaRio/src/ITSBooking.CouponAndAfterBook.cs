/*
 * Handles the booking form's city reset when the travel date changes, a few link and label clicks,
 * a background remote-payment SMS send, and per-passenger coupon discounts. The city-reset handler
 * reads the current from, to and route selections, compares the travel-date string with the value
 * held in cf26e84107df2f4860f1ee513f27cd9f8, and may rebind the combos, reload the booking grid
 * and clear seat data. sendmobile passes a PROP_SMS to a BackgroundWorker whose DoWork handler
 * fetches the message body and sends it off the UI thread. GetCouponCodeDiscount turns a table of
 * coupon rules into one discount per price and keeps a running total in the totalCardCharges
 * field.
 */
#region System References
using System;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Linq;
#endregion

#region CrystalReports
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
#endregion

#region User References
using TelsaRio.Class;
using TelsaRio.Class.Properties;
using Newtonsoft.Json;
#endregion

namespace TelsaRio
{
    #region Public Class
    /// <summary>
    /// Class Booking
    /// </summary>
    public partial class ITSBooking : Form
    {
        #region "Events"

            #region "Event: cmbCityName_Leave"
            /// <summary>
            /// Restores the city and route selection when the travel date has changed.
            /// </summary>
            /// <param name="cityName">Takes the city name as parameter</param>
            private void cmbCityName_Leave(string cityName)
            {
                // Any exception is logged under the FormLoad error type, so a half-finished rebind
                // is left as it stands with no message to the user.
                try
                {
                    // The route combo's selected value is read and written back before any city
                    // combo is touched.
                    int RouteID = AppShared.ConvertToInt32(cmb_RouteTimeCount.SelectedValue);
                    cmb_RouteTimeCount.SelectedValue = RouteID;

                    // The last from and to ids are taken from the combos only when their source
                    // tables have rows; otherwise they keep whatever values they held before.
                    if (dtFromCity.Rows.Count > 0)
                    {
                        LastFromId = AppShared.ConvertToInt32(cmbFromCity.SelectedValue);
                    }
                    if (dtToCity.Rows.Count > 0)
                    {
                        LastToId = AppShared.ConvertToInt32(cmbToCity.SelectedValue);
                    }

                    // Only the first ten characters of each value's string form are compared.
                    // Whether that covers the whole date depends on the current culture's date
                    // format.
                    string currentDate = DtpDateTime.Value.ToString().Substring(0, 10);
                    string lastDate = cf26e84107df2f4860f1ee513f27cd9f8.ToString().Substring(0, 10);

                    // In the Current mode the combos are rebuilt only on a change of day. In any
                    // other mode they are rebuilt whenever the from city isn't the branch city,
                    // and the grid is always reloaded.
                    if (SyteVel.DateSet == AppShared.BookingDate.Current)
                    {
                        #region : Do updation : 
                        if (currentDate != lastDate)
                        {
                            // The grid is reloaded for cf26e84107df2f4860f1ee513f27cd9f8 before
                            // the combos are rebound.
                            FillBookingGrid(cf26e84107df2f4860f1ee513f27cd9f8);


                            // When the user was already starting from the branch city, the
                            // previous from and to picks are restored. Otherwise the from city is
                            // moved back to the branch city, or to the first available city.
                            if (LastFromId == AppShared.Branch_CityId)
                            {

                                // Is_Binding is set around each
                                // SelectedValue write and cleared straight after. The from-city
                                // handler is then called explicitly so the to-city list is rebuilt
                                // once, under control.
                                FilterCity(cd7b96b28236fb15d452b906a0159003e);
                                Is_Binding = true;
                                cmbFromCity.SelectedValue = LastFromId;
                                Is_Binding = false;
                                cmbFromCity_SelectedIndexChanged(cmbFromCity, new EventArgs());
                                Is_Binding = true;
                                cmbToCity.SelectedValue = LastToId;
                                Is_Binding = false;

                                // Only the first row of dtRouteTimeCount is used to pick the
                                // route. The table returned into dtRouteTimeCount_mod2 is not read
                                // after this call.
                                DataTable dtRouteTimeCount_mod2 = FillCmbRouteTimeCount(LastFromId, LastToId);
                                int RouteTimeCount_ID_mod = 0;
                                if (dtRouteTimeCount.Rows.Count > 0) { RouteTimeCount_ID_mod = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[0]["RouteTimeCount_ID"]); }

                                if (RouteTimeCount_ID_mod != 0)
                                {
                                    // A copy is filtered so the view on dtRouteTimeCount keeps its
                                    // own RowFilter. A zero id skips the route step entirely.
                                    var RouteTable_mod = dtRouteTimeCount.Copy();
                                    if (RouteTable_mod.Rows.Count > 0)
                                    {
                                        RouteTable_mod.DefaultView.RowFilter = "routetimecount_id = " + RouteTimeCount_ID_mod + "";
                                    }
                                    RouteTable_mod = RouteTable_mod.DefaultView.ToTable();
                                    if (RouteTable_mod.Rows.Count > 0)
                                    {
                                        // fillRouteTime gets the single row whose
                                        // routetimecount_id matched. If the filter leaves no rows,
                                        // the route panel is not refilled.
                                        fillRouteTime(RouteTable_mod.Rows[0]);
                                    }

                                }

                            }
                            else
                            {
                                // cd7b96b28236fb15d452b906a0159003e is checked for a row whose
                                // cityid equals AppShared.Branch_CityId, and the branch city is
                                // selected only when such a row exists.
                                FilterCity(cd7b96b28236fb15d452b906a0159003e);
                                DataTable dt = cd7b96b28236fb15d452b906a0159003e.Copy();
                                if (dt.Rows.Count > 0)
                                {
                                    dt.DefaultView.RowFilter = "cityid = " + AppShared.Branch_CityId + "";
                                }
                                dt = dt.DefaultView.ToTable();

                                if (dt.Rows.Count > 0)
                                {
                                    Is_Binding = true;
                                    cmbFromCity.SelectedValue = AppShared.Branch_CityId;
                                    Is_Binding = false;
                                }
                                else
                                {
                                    // Fallback: with no branch-city row, the first row of
                                    // dtFromCity is selected. If dtFromCity is empty as well, the
                                    // from combo is left unchanged.
                                    if (dtFromCity.Rows.Count > 0)
                                    {
                                        Is_Binding = true;
                                        cmbFromCity.SelectedValue = AppShared.ConvertToInt32(dtFromCity.Rows[0]["CityId"]);
                                        Is_Binding = false;
                                    }
                                }
                                // The from-city handler runs directly after the flag is cleared,
                                // and here the form is passed as sender. The first row of
                                // dtToCity, as it stands after that call, then becomes LastToId.
                                cmbFromCity_SelectedIndexChanged(this, new EventArgs());

                                if (dtToCity.Rows.Count > 0)
                                {
                                    LastToId = AppShared.ConvertToInt32(dtToCity.Rows[0]["CityId"]);
                                }

                                Is_Binding = true;
                                cmbToCity.SelectedValue = LastToId;
                                Is_Binding = false;

                                // LastFromId still holds the value captured at the top of the
                                // method, not the from city selected just above.
                                DataTable dtRouteTimeCount_mod2 = FillCmbRouteTimeCount(LastFromId, LastToId);

                            }


                            // After the rebind, both fare panels and
                            // c801eafa3c61961d37d2baa199745ff51 are hidden, activeFarePanel is
                            // reset, and the seat rows are cleared. This keeps seats picked for
                            // the old date from carrying over. Clearing the rows keeps the table's
                            // columns.
                            c81c4ed73547a08f9719833ebc84d5f47.Visible = false;
                            ccb637d27e3704a558a6a01442afab287.Visible = false;
                            activeFarePanel = c81c4ed73547a08f9719833ebc84d5f47;

                            c801eafa3c61961d37d2baa199745ff51.Visible = false;


                            dtSeatBookingData.Rows.Clear();


                        }
                        #endregion

                    }
                    else
                    {
                        // This branch runs on every leave outside the Current mode, not only on a
                        // date change, but only while the from city is not the branch city.
                        if (LastFromId != AppShared.Branch_CityId)
                        {
                            FilterCity(cd7b96b28236fb15d452b906a0159003e);


                            DataTable dt = cd7b96b28236fb15d452b906a0159003e.Copy();
                            if (dt.Rows.Count > 0)
                            {
                                dt.DefaultView.RowFilter = "cityid = " + AppShared.Branch_CityId + "";
                            }
                            dt = dt.DefaultView.ToTable();

                            if (dt.Rows.Count > 0)
                            {
                                Is_Binding = true;
                                cmbFromCity.SelectedValue = AppShared.Branch_CityId;
                                Is_Binding = false;
                            }
                            else
                            {
                                if (dtFromCity.Rows.Count > 0)
                                {
                                    Is_Binding = true;
                                    cmbFromCity.SelectedValue = AppShared.ConvertToInt32(dtFromCity.Rows[0]["CityId"]);
                                    Is_Binding = false;
                                }
                            }
                            cmbFromCity_SelectedIndexChanged(this, new EventArgs());

                            if (dtToCity.Rows.Count > 0)
                            {
                                LastToId = AppShared.ConvertToInt32(dtToCity.Rows[0]["CityId"]);
                            }

                            Is_Binding = true;
                            cmbToCity.SelectedValue = LastToId;
                            Is_Binding = false;
                            // Only this branch zeroes selectedRouteTimeId. The
                            // day-change branch above leaves it unchanged.
                            selectedRouteTimeId = 0;

                            // The fare panels and seat data are reset only when the combos were
                            // rebuilt. FillBookingGrid below runs in either case.
                            DataTable dtRouteTimeCount_mod2 = FillCmbRouteTimeCount(LastFromId, LastToId);

                            c81c4ed73547a08f9719833ebc84d5f47.Visible = false;
                            ccb637d27e3704a558a6a01442afab287.Visible = false;
                            activeFarePanel = c81c4ed73547a08f9719833ebc84d5f47;

                            c801eafa3c61961d37d2baa199745ff51.Visible = false;
                            dtSeatBookingData.Rows.Clear();
                        }

                        FillBookingGrid(cf26e84107df2f4860f1ee513f27cd9f8);
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog(AppShared.ErrorType.FormLoad + ex.ToString());
                }
            }
            #endregion

            /// <summary>
            /// DoEvents is called before and after the call so pending UI messages are processed
            /// around the SMS log lookup.
            /// </summary>
            private void lnkLogs_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
            {
                Application.DoEvents();

                try
                {
                    // The label text is turned into an int by AppShared.ConvertToInt32 and passed
                    // to SMSLogs together with the SMS channel flag. A failure is logged with an
                    // "ok" prefix.
                    SMSLogs(AppShared.ConvertToInt32(c10b3a9e37107045aea62ec189d11b82e.Text), AppShared.EmailSms.SMS);

                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("ok" + ex.ToString());
                }

                Application.DoEvents();
            }

            /// <summary>
            /// The PROP_SMS is handed to RunWorkerAsync and becomes e.Argument for the worker's
            /// DoWork handler. Calling it while the worker is still busy throws
            /// InvalidOperationException, which is caught and logged with a "sendemail" prefix.
            /// </summary>
            private void sendmobile(TelsaRio.Class.Properties.PROP_SMS prop)
            {
                Application.DoEvents();

                try
                {
                    cee87126a7f40c9082c7a927c2d840001.RunWorkerAsync(prop);

                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("sendemail" + ex.ToString());
                }

                Application.DoEvents();
            }

            /// <summary>
            /// "AfterBook_BackgroundWorker_DoWork" sends the remote payment SMS in the background.
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void AfterBook_BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
            {
                try
                {
                    // The argument object supplies only the PNR, mobile number and booking type.
                    // The rest of the message comes from the database.
                    TelsaRio.Class.Properties.PROP_SMS propPnrSMS = (TelsaRio.Class.Properties.PROP_SMS)e.Argument;
                    TelsaRio.Class.Properties.PROP_SMS prop = new TelsaRio.Class.Properties.PROP_SMS();

                    // The message template is fetched into a fresh PROP_SMS for the current
                    // company, branch and user, keyed by the PNR.
                    ITSDatabase.FetchRemotepaymentSMS(AppShared.Company_Id_Session, AppShared.Branch_Id, AppShared.Branch_User_Id, AppShared.ITSSMSTType.RemotepaySMS, propPnrSMS.PNRNO, out prop);
                    // These three assignments run after the fetch so the caller's mobile number,
                    // booking type and PNR override anything the fetch filled in.
                    prop.MobileNo = propPnrSMS.MobileNo;
                    prop.BookingTypeID_Cur = propPnrSMS.BookingTypeID_Cur;
                    prop.PNRNO = propPnrSMS.PNRNO;

                    // This runs on the worker thread, so it must not touch form controls. The send
                    // result is not used, and the empty catch drops every failure without logging
                    // it.
                    bool IsSucess = PRIRITOR.SendRemotePaymentMessage(prop);
                }
                catch { }

            }

            /// <summary>
            /// No work is done on completion, so send results and errors never reach the UI.
            /// </summary>
            private void AfterBook_BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
            {
            }

            private void lblLastBill_Click(object sender, EventArgs e)
            {
                try
                {
                    // The popup is built from c553578cf33bb29cff9da21b4532c17ac's text, with
                    // colors taken from two other controls. ShowDialog blocks the form until it
                    // closes, and the DialogResult is not used.
                    frmPopScreen objfrmPopScreen = new frmPopScreen("", c553578cf33bb29cff9da21b4532c17ac.Text, cf0cbb426dc5e3a7acab381e33afa275a.BackColor, c50a6dbe525eb24825892fe9ac195813e.ForeColor);

                    DialogResult dr = objfrmPopScreen.ShowDialog();
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog(AppShared.ErrorType.fillCRDetail + ex.ToString());
                }

            }

            private void lblLastBill_MouseEnter(object sender, EventArgs e)
            {
                try
                {
                    // The cursor is changed on the whole form, not on the label, so it takes
                    // effect everywhere until MouseLeave resets it.
                    this.Cursor = Cursors.Hand;
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog(AppShared.ErrorType.fillCRDetail + ex.ToString());
                }

            }

            private void lblLastBill_MouseLeave(object sender, EventArgs e)
            {
                try
                {
                    this.Cursor = Cursors.Default;
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog(AppShared.ErrorType.fillCRDetail + ex.ToString());
                }

            }

            /// <summary>
            /// This Function returns the coupon discount for each input price
            /// </summary>
            /// <param name="price"></param>
            /// <param name="dtCCDiscount"></param>
            /// <returns></returns>
            public double[] GetCouponCodeDiscount(string[] price, DataTable dtCCDiscount)
            {
                // The result has one slot per price and starts at zero. A null or empty rule table
                // therefore returns all zeros, and totalCardCharges keeps its old value in that
                // case.
                double[] CCCharges = new double[price.Length];
                bool IsAppLifting = false;

                //Retrieve Total Discount Coupon Exists
                if (dtCCDiscount == null || dtCCDiscount.Rows.Count == 0)
                    return CCCharges;
                // CCM_AppliestoAll is read only from the first row and only if the column exists.
                // When the column is missing, the single-rule path is used.
                if (dtCCDiscount.Columns.Contains("CCM_AppliestoAll"))
                {
                    IsAppLifting = AppShared.ConvertToBoolean(dtCCDiscount.Rows[0]["CCM_AppliestoAll"]);
                }

                //Retrieve Total Fare
                double TotalFare = 0;
                //Discoutn Applied for Total Price once used in Loop 
                totalCardCharges = 0; //0
                int Status = 0;
                double Charges = 0;
                int type = 0;

                DataTable dtCheck = new DataTable();

                // Single-rule path: one CCM_DiscountValue and CCM_Discount pair from the first row
                // applies to every passenger.
                if (IsAppLifting == false)
                {
                    type = AppShared.ConvertToInt32(dtCCDiscount.Rows[0]["CCM_DiscountValue"].ToString());
                    Charges = AppShared.ConvertToDouble(dtCCDiscount.Rows[0]["CCM_Discount"].ToString());
                }
                else
                {
                    // dtCheck --> Discountcoupon 
                    string[] TempCol = { "CCM_Malestatus", "CCM_Femalestatus", "CCM_Childstatus", "CCM_Seniorstatus", "CC_MaleDiscount", "CC_FemaleDiscount", "CC_ChildDisountvalue", "CC_SeniorDiscount", "CC_CouponCode", "CC_CouponCodeDiscount", "CC_Charges", "CCM_DiscountType", "CCM_Discount", "CCM_DiscountValue", "SequenceNo" };
                    // The table must contain every listed column, or ToTable throws. Only UAPP
                    // rows are kept, sorted by CC_CouponCodeDiscount from highest to lowest.
                    dtCheck = dtCCDiscount.DefaultView.ToTable(false, TempCol);
                    dtCheck.DefaultView.RowFilter = "CC_CouponCode = 'UAPP'";
                    dtCheck = dtCheck.DefaultView.ToTable();
                    dtCheck.DefaultView.Sort = "CC_CouponCodeDiscount DESC";
                    dtCheck = dtCheck.DefaultView.ToTable();
                }

                for (int i = 0; i < price.Length; i++)
                {
                    if (IsAppLifting == true)
                    {
                        TotalFare = TotalFare + AppShared.ConvertToDouble(price[i]);

                        DataTable dtDiscount = new DataTable();
                        dtDiscount = dtCheck.Copy();
                        // Passenger i is matched to the row whose SequenceNo equals i + 1, so the
                        // first price uses SequenceNo 1. The column list used to build dtCheck
                        // includes SequenceNo so that this filter can be applied.
                        dtDiscount.DefaultView.RowFilter = "SequenceNo=" + (i + 1);
                        dtDiscount = dtDiscount.DefaultView.ToTable();
                        if (dtDiscount.Rows.Count > 0)
                        {
                            // The CCM_DiscountType (Status) and CCM_DiscountValue (type) pair
                            // picks the formula. With price 500 and discount 20: (1,1) gives 100,
                            // the percentage; (0,2) gives 20, a flat amount; (1,0) gives
                            // 500-100=400; (0,0) gives 500-20=480. Any other pair leaves the slot
                            // at 0.
                            Status = AppShared.ConvertToInt32(dtDiscount.Rows[0]["CCM_DiscountType"].ToString());
                            Charges = AppShared.ConvertToDouble(dtDiscount.Rows[0]["CCM_Discount"].ToString());
                            type = AppShared.ConvertToInt32(dtDiscount.Rows[0]["CCM_DiscountValue"].ToString());

                            if (Status == 1 && type == 1)
                            {
                                // Math.Round with zero decimals rounds halves to even by default,
                                // so a price of 125 at 10% gives 12.5, which rounds to 12.
                                CCCharges[i] = System.Math.Round(AppShared.ConvertToDouble(price[i]) * Charges / 100, 0);
                            }
                            else if (Status == 0 && type == 2)
                            {
                                CCCharges[i] = Charges;
                            }
                            else if (Status == 1 && type == 0)
                            {
                                CCCharges[i] = System.Math.Round(AppShared.ConvertToDouble(price[i]) * Charges / 100, 0);
                                CCCharges[i] = AppShared.ConvertToDouble(price[i]) - AppShared.ConvertToDouble(CCCharges[i]);
                            }
                            else if (Status == 0 && type == 0)
                            {
                                CCCharges[i] = Charges;
                                CCCharges[i] = AppShared.ConvertToDouble(price[i]) - AppShared.ConvertToDouble(CCCharges[i]);
                            }
                        }
                        else
                        {
                            // With no row for this SequenceNo, the first UAPP row of the full
                            // table is used. dtCheck is replaced here, so later passengers filter
                            // this unprojected and unsorted copy instead.
                            dtCheck = dtCCDiscount.Copy();
                            dtCheck.DefaultView.RowFilter = "CC_CouponCode = 'UAPP'";
                            dtCheck = dtCheck.DefaultView.ToTable();
                            Status = AppShared.ConvertToInt32(dtCheck.Rows[0]["CCM_DiscountType"].ToString());
                            Charges = AppShared.ConvertToDouble(dtCheck.Rows[0]["CCM_Discount"].ToString());
                            type = AppShared.ConvertToInt32(dtCheck.Rows[0]["CCM_DiscountValue"].ToString());

                            if (Status == 1 && type == 1)
                            {
                                CCCharges[i] = System.Math.Round(AppShared.ConvertToDouble(price[i]) * Charges / 100, 0);
                            }
                            else if (Status == 0 && type == 2)
                            {
                                CCCharges[i] = Charges;
                            }
                            else if (Status == 1 && type == 0)
                            {
                                CCCharges[i] = System.Math.Round(AppShared.ConvertToDouble(price[i]) * Charges / 100, 0);
                                CCCharges[i] = AppShared.ConvertToDouble(price[i]) - AppShared.ConvertToDouble(CCCharges[i]);
                            }
                            else if (Status == 0 && type == 0)
                            {
                                CCCharges[i] = Charges;
                                CCCharges[i] = AppShared.ConvertToDouble(price[i]) - AppShared.ConvertToDouble(CCCharges[i]);
                            }
                        }// dtCheck.Rows.Count

                        // totalCardCharges adds up whatever was stored for each passenger. For the
                        // (1,0) and (0,0) pairs that is the reduced price, not the discount.
                        totalCardCharges += CCCharges[i];

                    }
                    else
                    {
                        TotalFare = TotalFare + AppShared.ConvertToDouble(price[i]);

                        // Any type other than 1 is treated as a flat amount. With Charges 50,
                        // every passenger gets 50 regardless of price, whereas type 1 at 10% on
                        // 450 gives 45.
                        if (type == 1)
                        {
                            CCCharges[i] = System.Math.Round((AppShared.ConvertToDouble(price[i]) * Charges) / 100, 0);
                        }
                        else
                        {
                            CCCharges[i] = Charges;
                        }

                        totalCardCharges += CCCharges[i];
                    }
                }// end for 
                return CCCharges;
            }
        #endregion
    }
    #endregion
}
