using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TelsaRio;
using TelsaRio.Class;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    public partial class ITSPetrolPump : Form
    {
        /// <summary>
        /// Runs when the background load finishes. RunWorkerCompleted is raised on the UI thread,
        /// so the combo boxes can be bound here directly.
        /// </summary>
        void cb91a75c2490ba85ea805982a6cf55549(object sender, RunWorkerCompletedEventArgs e)
        {            
            try
            {
                string[] cols = new string[] { "P_PumpID", "P_PumpName" };
                // ToTable(true, cols) keeps only distinct P_PumpID/P_PumpName pairs, so each pump
                // appears once however many rows dtPetrolPump has for it.
                AppShared.dtDistinctPumpCity = AppShared.dtPetrolPump.DefaultView.ToTable(true, cols);

                // Each combo gets its own Copy(). Binding one DataTable to several combos in the
                // same BindingContext would tie their selections together.
                globalfunctionDataTableBind(ce40653b81e9e7285b93b789b807d8891, AppShared.dtPetrolPump.Copy(), "P_PumpID", "P_PumpName", "");
                globalfunctionDataTableBind(c3cfc65247b2571b31662dcd593212118, AppShared.dtDistinctPumpCity.Copy(), "P_PumpID", "P_PumpName", "");

                globalfunctionComboBind(cf1197c2cc7f8e80bacf19fde99aea91d, AppShared.dtPetrolPump.Copy(), "P_PumpID", "P_PumpName", "");
                globalfunctionComboBind(ce86cd07bab4cd690dca668fb2a9abb97, AppShared.dtDistinctPumpCity.Copy(), "P_PumpID", "P_PumpName", "");
            }
            catch (Exception ex)
            {
                // A failure here is only logged, so the combos can stay empty without the user
                // being told.
                AppShared.SetErrorLog("ITSPetrolPump--LoadDestination--" + ex.ToString());
            }

        }

      
        private void ca9015b7e12931fdb244a0786da56572d(object sender, KeyPressEventArgs e)
        {
            AutoSearchDim((ComboBox)sender, e);
        }
        private void c37fd1582e6b9c57fbcd2db8976577c65(object sender, EventArgs e)
        {

            ca316e3f1684328f2c9919e0a52dba92a.Text = "";
            DataTable dt = new DataTable();

            // A selected value of "0" means no bus is chosen. The bus list is rebound and the grid
            // shows the whole unfiltered table.
            if (cf9e5687aac37a587abed879216a3a974.SelectedValue.ToString() == "0")
            {
                globalfunctionComboBind(cf9e5687aac37a587abed879216a3a974, AppShared.dttxtBusNumber.Copy(), "BM_BusID", "BM_BusNo", "");
                dt = cee91cb9555b0fe34a54c2ce10e93dc21.Copy();
            }
            else if (c5e88dd4009c1a42974db845c68cc3b20.Tag.ToString() == "E")
            {
                cff120ce10bcaa44da29532f1aa4fd1cc.Visible = true;
                PicCalenderClick(AppShared.ConvertToInt32(cf9e5687aac37a587abed879216a3a974.SelectedValue.ToString()));
                // This filter stays on the table's DefaultView, so later reads of that view see
                // only this bus's rows until the filter is replaced.
                cee91cb9555b0fe34a54c2ce10e93dc21.DefaultView.RowFilter = "P_CityID=" + cf9e5687aac37a587abed879216a3a974.SelectedValue.ToString();
                dt = cee91cb9555b0fe34a54c2ce10e93dc21.DefaultView.ToTable();
            }
            c284bdb63f51de879cd3f8fafc1c2d1f2.DataSource = dt;

        }
        private void ca517c0169b9c8b8dbf414cbf0ea3cae3(object sender, EventArgs e)
        {
            // A blank reading becomes "0" before the trip difference is worked out, because
            // double.Parse throws on an empty string.
            c358511ed7d67375bfbba6fe180ce101c.Text = c358511ed7d67375bfbba6fe180ce101c.Text.ToString().Trim() == "" ? "0" : c358511ed7d67375bfbba6fe180ce101c.Text.ToString().Trim();
            cfc649766d14bd07f682a21bfef3a8a56();
            // Runs only after cfc649766d14bd07f682a21bfef3a8a56 has refreshed the difference
            // field.
            cc01ffa9d9179eef72590b9084daec225(sender, e);
        }
        private void c9484ff09c878a5bb98112868c62e2c7c(object sender, KeyPressEventArgs e)
        {
            AppShared.Numeric_KeyPress(sender, e);
        }
        private void c10630e7f2528e8261c4ee683a9292c90(object sender, KeyEventArgs e)
        {
            // F1 moves focus back one field and F2 moves it forward one field.
            if (e.KeyCode.Equals(Keys.F1))
            {
                e.Handled = false;
                // Substring(0, 3) needs a control name of at least three characters. Controls
                // whose names start with "dtp" or "dgv" keep their colour.
                if (((Control)sender).Name.ToString().Substring(0, 3) != "dtp")
                {
                    if (((Control)sender).Name.ToString().Substring(0, 3) != "dgv")
                    {
                        ((Control)sender).BackColor = System.Drawing.Color.White;
                    }
                }
                // Lets pending paint and focus messages run before the keystroke is sent.
                System.Windows.Forms.Application.DoEvents();

                if (cc165b0b414c2e9d0f448bece2e478dd7.Checked)
                {
                    if (((Control)sender).Name.ToString() == "c358511ed7d67375bfbba6fe180ce101c")
                        c00213bccb1fbff12609035e9ee9f24d4();
                }
                // Shift+Tab moves focus to the previous control.
                SendKeys.Send("+{TAB}");
                // The current-KM field is checked on both sides of the focus change only while
                // this checkbox is ticked.
                if (cc165b0b414c2e9d0f448bece2e478dd7.Checked)
                {
                    if (((Control)sender).Name.ToString() == "c358511ed7d67375bfbba6fe180ce101c")
                        cfc649766d14bd07f682a21bfef3a8a56();
                }
            }
            if (e.KeyCode.Equals(Keys.F2))
            {
                // From this field F2 jumps straight to the bill date and skips the normal Tab.
                if (((Control)sender).Name.ToString() == "cff042861e68966b22a31f035e512c37b")
                {
                    cce88919ed4f00885a1d13d24760b6b9e.Focus();
                    return;
                }
                e.Handled = false;
                if (((Control)sender).Name.ToString().Substring(0, 3) != "dtp")
                {
                    if (((Control)sender).Name.ToString().Substring(0, 3) != "dgv")
                    {
                        ((Control)sender).BackColor = System.Drawing.Color.White;
                    }
                }
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            System.Windows.Forms.Application.DoEvents();
        }
        private void c00213bccb1fbff12609035e9ee9f24d4()
        {
            c358511ed7d67375bfbba6fe180ce101c.Text = c358511ed7d67375bfbba6fe180ce101c.Text.ToString() == "" ? "0" : c358511ed7d67375bfbba6fe180ce101c.Text;
            // The difference is written only when the current reading is at least the last one.
            // Otherwise the field keeps its old value. For example, 45320 - 45100 gives 220.
            if (double.Parse(c358511ed7d67375bfbba6fe180ce101c.Text.ToString()) >= double.Parse(cff042861e68966b22a31f035e512c37b.Text.ToString()))
            {
                c2c69e6f4229a6615e36a53be03e5665c.Text = (double.Parse(c358511ed7d67375bfbba6fe180ce101c.Text.ToString().Trim()) - double.Parse(cff042861e68966b22a31f035e512c37b.Text.ToString())).ToString();

                // The warning is shown only when that difference is over 214.
                if (double.Parse(c2c69e6f4229a6615e36a53be03e5665c.Text.ToString()) > 214)
                {
                    ZalviRen.Show("Check Trip Diff Should be less than 214.", AppShared.AppCaption, ZalviRen.MessageIcon.Warning);
                }
            }
        }
        private void cfc649766d14bd07f682a21bfef3a8a56()
        {
            c358511ed7d67375bfbba6fe180ce101c.Text = c358511ed7d67375bfbba6fe180ce101c.Text.ToString() == "" ? "0" : c358511ed7d67375bfbba6fe180ce101c.Text;
            // Unlike the check above, this always writes the difference, so it can be negative
            // when the current reading is lower than the last one.
            c2c69e6f4229a6615e36a53be03e5665c.Text = (double.Parse(c358511ed7d67375bfbba6fe180ce101c.Text.ToString().Trim()) - double.Parse(cff042861e68966b22a31f035e512c37b.Text.ToString())).ToString();

            // A difference above 214, for example 45400 - 45100 = 300, warns the user and sends
            // focus to the difference field.
            if (double.Parse(c2c69e6f4229a6615e36a53be03e5665c.Text.ToString()) > 214)
            {
                ZalviRen.Show("Please check trip difference.", AppShared.AppCaption, ZalviRen.MessageIcon.Warning);
                c2c69e6f4229a6615e36a53be03e5665c.Focus();
            }
        }

        private void c09236eab99825a71a39e49a7fe86d6ad(object sender, EventArgs e)
        {

            // An empty string means every mandatory field passed. Anything else is the list of
            // missing field names.
            string validationMessage = FuelEntryValidation();
            System.Windows.Forms.Application.DoEvents();
            if (validationMessage == "")
            {
                Prop_FuelDetail Property = new Prop_FuelDetail();

                // The button's Tag holds the transaction type and is saved as-is. An "E" Tag is
                // also what the bus handler checks for.
                Property.TransactionType = c5e88dd4009c1a42974db845c68cc3b20.Tag.ToString();
                // The bus combo's Tag carries the record id.
                Property.BFM_ID = AppShared.ConvertToInt32(cf9e5687aac37a587abed879216a3a974.Tag.ToString());
                Property.BM_BusID = AppShared.ConvertToInt32(cf9e5687aac37a587abed879216a3a974.SelectedValue.ToString());
                Property.BFM_DriverName = c160d81eb10d5740efe1b647718dd9917.Text.Trim().ToString();
                #region Pump

                Property.PM_PumpID = AppShared.ConvertToInt32(cf1197c2cc7f8e80bacf19fde99aea91d.SelectedValue.ToString());
                #endregion

                #region Destination
                Property.CM_CityID = AppShared.ConvertToInt32(ce86cd07bab4cd690dca668fb2a9abb97.SelectedValue.ToString());
                Property.BFM_RouteName = cf35a6e802376bd64b2128941ebe08be9.Text.ToString();
                // Validation has already confirmed the rate parses, so Convert.ToSingle does not
                // throw here.
                Property.BFM_Rate = Convert.ToSingle(c61af56a6b8618f8760625f17e73ef910.Text.ToString());
                Property.BFM_RouteTime = "";
                Property.BFM_RouteRemarks = "";
                // Route remarks are kept only for "Other Route". Every other route saves empty
                // remarks and an empty time.
                if (Property.BFM_RouteName == "Other Route")
                {
                    Property.BFM_RouteRemarks = cf3939b88ef136a8e153d9aedc3aca82b.Text.ToString();
                }
                else
                {
                    Property.BFM_RouteTime = "";
                }
                #endregion


                Property.BFM_Average = Convert.ToSingle(c2f21d651b99c93cf58dbb31a131f12eb.Text.ToString());
                Property.BFM_Trip = cac9f058c7530e298c71830c21bb80d3d.Text.ToString();
                Property.BFM_CurrentKM = Convert.ToSingle(c358511ed7d67375bfbba6fe180ce101c.Text.ToString());
                Property.BFM_LastKM = Convert.ToSingle(cff042861e68966b22a31f035e512c37b.Text.ToString());
                Property.BFM_Diff = Convert.ToSingle(c2c69e6f4229a6615e36a53be03e5665c.Text.ToString());
                Property.BFM_BillNo = c20489d08181bde7ea13ab2d240cdf2c7.Text.ToString();
                Property.BFM_FuelLtr = Convert.ToSingle(c3db5319d9507908e6ab3e8bcbbf0d02c.Text.ToString());
                // A blank amount is saved as 0, although validation has already rejected 0.
                Property.BFM_Amount = Convert.ToSingle(c89f10f1b841f30dc1210766aa9d55f8a.Text.ToString().Trim() == "" ? "0" : c89f10f1b841f30dc1210766aa9d55f8a.Text.ToString().Trim());
                Property.BFM_BillDate = cce88919ed4f00885a1d13d24760b6b9e.Value;
                Property.BFM_Remarks = c09f37c6e62ada3f1fdf73cbbdbb3308c.Text.ToString();

                #region Journey Details
                Property.BFM_Driver1ID = Driver1ID;
                Property.BFM_Driver2ID = Driver2ID;
                Property.RM_RouteID = RM_RouteID;
                Property.RT_RouteTimeID = RT_RouteTimeID;
                Property.ScheduleID = BS_ScheduleID;
                Property.BFM_BS_ScheduleDate = ScheduleDate;
                #endregion
                // The property object is handed on only after every field and journey id has been
                // filled in.
                c8744816c5bd75f88aa00673343639057(Property);

                // The shared diesel rate follows the entered rate only on "Add New" and only when
                // it differs, so edits never change it.
                if (c5e88dd4009c1a42974db845c68cc3b20.Text == "Add New" && AppShared.Diesel_Rate != Property.BFM_Rate)
                {
                    AppShared.Diesel_Rate = Property.BFM_Rate;
                }

                // Runs only after a successful pass through the save path. The failure branch
                // skips it.
                Disablecontrols(true);
                AddNewRow();
            }
            else
            {
                ZalviRen.Show("Following Details are Mandatory, Please Fill Up.\n" + validationMessage + " .", AppShared.AppCaption, ZalviRen.MessageIcon.Warning);
                // After a validation failure, focus always goes to the route field, whichever
                // field was missing.
                cf35a6e802376bd64b2128941ebe08be9.Focus();
            }
        }

        private string FuelEntryValidation()
        {
            // Each missing field is added with a leading space, and with a comma before it after
            // the first, for example " Bus Number, Pump Name".
            string sMsg = "";
            // Combos use "0" as the "nothing selected" value.
            if (cf9e5687aac37a587abed879216a3a974.SelectedValue.ToString() == "0")
            {
                sMsg = sMsg + (sMsg == "" ? "" : ",") + " " + "Bus Number";
            }
            if (cf1197c2cc7f8e80bacf19fde99aea91d.SelectedValue.ToString() == "0")
            {
                sMsg = sMsg + (sMsg == "" ? "" : ",") + " " + "Pump Name";
            }
            if (ce86cd07bab4cd690dca668fb2a9abb97.SelectedValue.ToString() == "0")
            {
                sMsg = sMsg + (sMsg == "" ? "" : ",") + " " + "Pump City Name";
            }
            if (cac9f058c7530e298c71830c21bb80d3d.Text.ToString().Trim() == "")
            {
                sMsg = sMsg + (sMsg == "" ? "" : ",") + " " + "Trip Type";
            }

            // A blank reading always fails. A reading of 0 fails only while the checkbox is
            // ticked, so 0 is accepted when it is clear.
            if ((c358511ed7d67375bfbba6fe180ce101c.Text.ToString().Trim() == "") || ((AppShared.ConvertToInt32(c358511ed7d67375bfbba6fe180ce101c.Text.ToString().Trim()) == 0) && cc165b0b414c2e9d0f448bece2e478dd7.Checked))
            {
                sMsg = sMsg + (sMsg == "" ? "" : ",") + " " + "Current KMS";
            }
            if (c20489d08181bde7ea13ab2d240cdf2c7.Text.ToString().Trim() == "")
            {
                sMsg = sMsg + (sMsg == "" ? "" : ",") + " " + "Bill No";
            }
            // The blank case is mapped to "0" before ConvertToDouble, so both blank and zero
            // litres are reported as the same missing field.
            if ((c3db5319d9507908e6ab3e8bcbbf0d02c.Text.ToString().Trim() == "") || (AppShared.ConvertToDouble(c3db5319d9507908e6ab3e8bcbbf0d02c.Text.ToString().Trim() == "" ? "0" : c3db5319d9507908e6ab3e8bcbbf0d02c.Text.ToString().Trim()) == 0))
            {
                sMsg = sMsg + (sMsg == "" ? "" : ",") + " " + "Petrol Ltr";
            }
            if ((c89f10f1b841f30dc1210766aa9d55f8a.Text.ToString().Trim() == "") || (AppShared.ConvertToDouble(c89f10f1b841f30dc1210766aa9d55f8a.Text.ToString().Trim() == "" ? "0" : c89f10f1b841f30dc1210766aa9d55f8a.Text.ToString().Trim()) == 0))
            {
                sMsg = sMsg + (sMsg == "" ? "" : ",") + " " + "Amount";
            }
            float rate;
            if (!float.TryParse(c61af56a6b8618f8760625f17e73ef910.Text.ToString(), out rate))
            {
                sMsg = sMsg + (sMsg == "" ? "" : ",") + " " + "Rate";
            }
            // Remarks are required only while the remarks box is visible.
            if (cf3939b88ef136a8e153d9aedc3aca82b.Visible)
            {
                if (cf3939b88ef136a8e153d9aedc3aca82b.Text.Trim().ToString() == "")
                {
                    sMsg = sMsg + (sMsg == "" ? "" : ",") + " " + "Remarks, in case of Other route";
                }

            }
            return sMsg;
        }
    }
}
