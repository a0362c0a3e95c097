using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace TelsaRio
{
    public partial class ITSPetrolPump : Form
    {
        private void PetrolPumpFilter_Changed(object sender, EventArgs e)
        {
            // The flag is only set at the end of form load from the installer-mode setting; while
            // it is true the pump list is left as it is.
            if (c85d160697eb0f0b87f820a1b8eb3037a) return;

            if (cf35a6e802376bd64b2128941ebe08be9.SelectedValue != null)
            {
                if (cf35a6e802376bd64b2128941ebe08be9.SelectedValue.ToString() != "0")
                {
                    // A copy of the shared pump table is passed so that filtering for this combo
                    // works on a separate table and leaves AppShared.dtPetrolPump unchanged for
                    // other users.
                    globalfunctionComboBind(cf1197c2cc7f8e80bacf19fde99aea91d, AppShared.dtPetrolPump.Copy(), "Value", "ID", "RouteID=" + AppShared.ConvertToInt32(ce86cd07bab4cd690dca668fb2a9abb97.SelectedValue));
                    // The pump combo stays disabled only when HideSettings is exactly 1. Any other
                    // value, or one that does not parse, leaves it enabled.
                    cf1197c2cc7f8e80bacf19fde99aea91d.Enabled = AppShared.ConvertToInt32(Global.HideSettings) != 1;
                    return;
                }
            }
            // This path covers no selection and a selected value of "0". In both cases the full,
            // unfiltered pump list is shown.
            globalfunctionComboBind(cf1197c2cc7f8e80bacf19fde99aea91d, AppShared.dtPetrolPump.Copy(), "Value", "ID", "");
            cf1197c2cc7f8e80bacf19fde99aea91d.Enabled = AppShared.ConvertToInt32(Global.HideSettings) != 1;
        }

        void TextBox_VisibleChanged(object sender, EventArgs e)
        {
            ca8bde984cd0fc2052d2fac10e9f43b3f.Visible = cf3939b88ef136a8e153d9aedc3aca82b.Visible;
        }

        private void ITSPetrolPump_Load(object sender, EventArgs e)
        {
            // HideSettings is used directly as a DockStyle, so 0 means None, 1 Top and 5 Fill.
            c8cf790fda6668bee4256f82e680654d4.Dock = (DockStyle)AppShared.ConvertToInt32(Global.HideSettings);
            ITSDatabase.GetlastFuelRate();
            ErrorBinder();
            c85d160697eb0f0b87f820a1b8eb3037a = (AppShared.ConvertToInt32(Global.IsInstallerMode) == 1);
        }

        private void btnReport_Click(object sender, EventArgs e)
        {
            frmFuelReport fe = new frmFuelReport();
            fe.ShowDialog();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Two workers share the load. A refresh is refused only when both are busy. If the
            // first is busy the second runs, otherwise the first does, so at most two loads run at
            // once.
            if (c2cc0091c5d255e5122e4dc5389d0d15d.IsBusy)
            {
                if (ceafc81d9fcf04e2e2dc4da3d1e0ca0ca.IsBusy)
                {
                    ZalviRen.Show(ITSGlobalization.GetMessageString(Resource_it.DataStillLoading), ITSGlobalization.GetString(Resource_it.Message), ZalviRen.MessageIcon.Information);
                    return;
                }
            }

            if (c2cc0091c5d255e5122e4dc5389d0d15d.IsBusy)
            {
                ceafc81d9fcf04e2e2dc4da3d1e0ca0ca.RunWorkerAsync();
            }
            else
            {
                c2cc0091c5d255e5122e4dc5389d0d15d.RunWorkerAsync();
            }
        }

        private void ComboBox_DropDown(object sender, EventArgs e)
        {
            ComboBox combo = (ComboBox)sender;
            int width = combo.DropDownWidth;
            Graphics g = combo.CreateGraphics();
            Font font = combo.Font;
            // Room for the scroll bar is added only when the list holds more items than
            // MaxDropDownItems, because only then does the drop-down show a scroll bar.
            int vertScrollBarWidth = (combo.Items.Count > combo.MaxDropDownItems) ? SystemInformation.VerticalScrollBarWidth : 0;

            var items = combo.Items.Cast<object>().Select(item => item.ToString());

            foreach (string s in items)
            {
                int newWidth = (int)g.MeasureString(s, font).Width + vertScrollBarWidth;
                // The width only grows. It never drops below the current DropDownWidth, even after
                // shorter items replace longer ones.
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }

            combo.DropDownWidth = width;
        }

        /// <summary>
        /// True enables and false disables every input on the screen, despite the method's name.
        /// </summary>
        void Disablecontrols(bool Flag)
        {
            cce88919ed4f00885a1d13d24760b6b9e.Enabled = Flag;
            cf9e5687aac37a587abed879216a3a974.Enabled = Flag;
            c358511ed7d67375bfbba6fe180ce101c.Enabled = Flag;
            cf35a6e802376bd64b2128941ebe08be9.Enabled = Flag;
            c1fc5c75ee670122000860211f4e9f645.Enabled = Flag;
            cf3939b88ef136a8e153d9aedc3aca82b.Enabled = Flag;
            c160d81eb10d5740efe1b647718dd9917.Enabled = Flag;
            cac9f058c7530e298c71830c21bb80d3d.Enabled = Flag;
            ce86cd07bab4cd690dca668fb2a9abb97.Enabled = Flag;
            cf1197c2cc7f8e80bacf19fde99aea91d.Enabled = Flag;
            c20489d08181bde7ea13ab2d240cdf2c7.Enabled = Flag;
            c09f37c6e62ada3f1fdf73cbbdbb3308c.Enabled = Flag;
            c89f10f1b841f30dc1210766aa9d55f8a.Enabled = Flag;
        }

        private void DataGridViewForStatus_RowEvent(object sender, EventArgs e)
        {
        }

        private void DataGridViewForStatus_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            int i = 0;
            while (i < c284bdb63f51de879cd3f8fafc1c2d1f2.RowCount)
            {
                // Serial numbers are rewritten after every bind, so rows read 1..RowCount in grid
                // order after any reload or hide.
                c284bdb63f51de879cd3f8fafc1c2d1f2.Rows[i].Cells[c358de141640ead38123f360be4953b71.Index].Value = (i + 1);
                i = i + 1;
            }
        }

        private void WorkerDrivers_DoWork(object sender, DoWorkEventArgs e)
        {
            // The argument's text is passed on as the list of entry IDs, in the same
            // comma-separated form that the hide button builds.
            cee91cb9555b0fe34a54c2ce10e93dc21 = ITSDatabase.HideFuelDetail(0, cce88919ed4f00885a1d13d24760b6b9e.Value, AppShared.SafeString(e.Argument.ToString()));
        }

        private void WorkerDrivers_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The grid is rebound with whatever the worker stored, even when the work ended in an
            // error.
            c284bdb63f51de879cd3f8fafc1c2d1f2.DataSource = cee91cb9555b0fe34a54c2ce10e93dc21;
        }

        private void NumericTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            AppShared.OnlyNumeric(sender, e);
        }

        private void bDelete_Click(object sender, EventArgs e)
        {
            try
            {
                string Vehicle_ID = "";

                for (int r = 0; r < c284bdb63f51de879cd3f8fafc1c2d1f2.Rows.Count; r++)
                {
                    // A row counts as ticked only when its tick cell converts to 1. This matches
                    // the 1/0 that select-all writes.
                    if (AppShared.ConvertToInt32(c284bdb63f51de879cd3f8fafc1c2d1f2.Rows[r].Cells[ce25940008d6d4790ab35779dae0a9e67.Index].Value) == 1)
                    {
                        int TIF_ID = AppShared.ConvertToInt32(c284bdb63f51de879cd3f8fafc1c2d1f2.Rows[r].Cells[c4f8bb8d23fe024eb8d5ff7696a92c2fa.Index].Value);
                        // Ticked IDs 4 and 9 give "4,9," and the trailing comma is then trimmed to
                        // "4,9". With nothing ticked the list is empty, and the call is still
                        // made.
                        Vehicle_ID += TIF_ID + ",";
                    }
                }
                if (Vehicle_ID.EndsWith(","))
                {
                    Vehicle_ID = Vehicle_ID.Remove(Vehicle_ID.Length - 1);
                }

                cee91cb9555b0fe34a54c2ce10e93dc21 = ITSDatabase.HideFuelDetail(0, cce88919ed4f00885a1d13d24760b6b9e.Value, Vehicle_ID);
                c284bdb63f51de879cd3f8fafc1c2d1f2.DataSource = cee91cb9555b0fe34a54c2ce10e93dc21;

            }
            catch (Exception ex)
            {
                DialogResult result;
                result = MessageBox.Show(ex.Message);
            }
        }

        private void cbxSelectAllStatus_CheckedChanged(object sender, EventArgs e)
        {
            int j = 0;
            while (j < c284bdb63f51de879cd3f8fafc1c2d1f2.Rows.Count)
            {
                // Writes 1 or 0 rather than true/false so the hide button's integer check reads
                // the ticks.
                c284bdb63f51de879cd3f8fafc1c2d1f2.Rows[j].Cells[ce25940008d6d4790ab35779dae0a9e67.Index].Value = (c7f8f3429e4654b651589363829996e83.Checked ? 1 : 0);
                j = j + 1;
            }
        }

        private void Control_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Hand;
        }

        private void Control_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void CmbRoute_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (c85d160697eb0f0b87f820a1b8eb3037a)
                {
                    return;
                }

                int RouteID = Convert.ToInt32(cf9e5687aac37a587abed879216a3a974.SelectedValue);

                // The filter runs only when the source holds rows. Otherwise the previously
                // filtered table is reused as it stands.
                if (c93e34ca58de7b1d99fc90717825715a7.Rows.Count > 0)
                {
                    // A RowFilter on the DefaultView changes what every user of this table's
                    // default view sees until it is reset.
                    c93e34ca58de7b1d99fc90717825715a7.DefaultView.RowFilter = "RouteID=" + RouteID;
                    c3981f61a6094300d699189b90822a8ce = c93e34ca58de7b1d99fc90717825715a7.DefaultView.ToTable();
                }

                if (c3981f61a6094300d699189b90822a8ce.Rows.Count > 0)
                {
                    string name = AppShared.SafeString(c3981f61a6094300d699189b90822a8ce.Rows[0]["Name"]);
                    // The data source is cleared first because a combo box bound to a data source
                    // cannot have items added directly.
                    cf35a6e802376bd64b2128941ebe08be9.DataSource = null;
                    int AddedIndex = cf35a6e802376bd64b2128941ebe08be9.Items.Add(name);
                    cf35a6e802376bd64b2128941ebe08be9.Text = name;
                    c160d81eb10d5740efe1b647718dd9917.Text = AppShared.SafeString(c3981f61a6094300d699189b90822a8ce.Rows[0]["RouteNo"]);
                    // Route text is shown as "number,name", for example "12,Central".
                    c160d81eb10d5740efe1b647718dd9917.Text += "," + AppShared.SafeString(c3981f61a6094300d699189b90822a8ce.Rows[0]["RouteName"]);
                    Driver1ID = AppShared.ConvertToInt32(c3981f61a6094300d699189b90822a8ce.Rows[0]["Driver1_ID"]);
                    Driver2ID = AppShared.ConvertToInt32(c3981f61a6094300d699189b90822a8ce.Rows[0]["Driver2_ID"]);
                    RM_RouteID = AppShared.ConvertToInt32(c3981f61a6094300d699189b90822a8ce.Rows[0]["RM_RouteID"]);
                    RT_RouteTimeID = AppShared.ConvertToInt32(c3981f61a6094300d699189b90822a8ce.Rows[0]["RT_RouteTimeID"]);
                    // The schedule ID field is filled from the ScheduleNo column.
                    BS_ScheduleID = AppShared.ConvertToInt32(c3981f61a6094300d699189b90822a8ce.Rows[0]["ScheduleNo"]);
                    ScheduleDate = AppShared.ConvertToDateTime(c3981f61a6094300d699189b90822a8ce.Rows[0]["ScheduleDate"]);
                }
                else
                {
                    c160d81eb10d5740efe1b647718dd9917.Text = "";
                    Driver1ID = 0;
                    Driver2ID = 0;
                    RM_RouteID = 0;
                    RT_RouteTimeID = 0;
                    BS_ScheduleID = 0;
                    globalfunctionComboBind(cf35a6e802376bd64b2128941ebe08be9, AppShared.dtPetrolPumpRoute.Copy(), "Name", "", "");
                    // With no matching schedule row, the date falls back to the date part of the
                    // date picker.
                    ScheduleDate = cce88919ed4f00885a1d13d24760b6b9e.Value.Date;
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ManualEntry/CmbRoute_SelectedIndexChanged" + ex.ToString());
            }
        }

        private void ParentComboBox_DropDown(object sender, EventArgs e)
        {
            try
            {
                ComboBox MyCombo = (ComboBox)sender;
                int width = 486;
                Graphics parent_graphics = MyCombo.CreateGraphics();
                Font font = MyCombo.Font;
                // The changed font and colours stay on the combo after it closes, because nothing
                // here restores them.
                MyCombo.Font = new Font("Seguoe UI", 12, FontStyle.Italic);
                MyCombo.BackColor = Color.WhiteSmoke;
                MyCombo.ForeColor = Color.Black;
                // Only combos tagged "ROUTE" (in any case) get the wider 550-pixel list of up to
                // 18 items. Others keep their own width.
                if (AppShared.SafeString(MyCombo.Tag).ToUpper() == "ROUTE")
                {
                    width = 550;
                    MyCombo.MaxDropDownItems = 18;
                    MyCombo.DropDownWidth = width;
                }
            }
            catch
            { }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // This field is disposed here along with the form's components when the form is
                // disposed.
                if (c07526ae4f4ed817167a84f1216e2b29c != null)
                {
                    c07526ae4f4ed817167a84f1216e2b29c.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
