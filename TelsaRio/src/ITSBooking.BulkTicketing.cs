#region

using CrystalDecisions.Windows.Forms;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        #region Declaration

        private double PTotalSeatDiscountAmt;
        private string Msg = "";
        private Panel TopPanel;
        private Panel MiddlePanel;
        private Panel BottomPanel;
        public RouteTimeComboBox cmb_RouteTimeCount;

        public ToolTip btn_ToolTip;
        private Label btn_FindDestination;
        private Panel pnl_ErrorOrQuerySummary;
        private DataGridView dgv_ErrorOrQuerySummary;
        private SplitContainer SplitTopButtomPanel;
        private LinkLabel btn_CloseQueryPanel;

        #endregion

        #region Support functions

        /// <summary>
        /// Colours a row by its result_status text: "Fail" red, "Pass" green, anything else keeps
        /// the default. The cell value must not be null, since ToString is called on it.
        /// </summary>
        private void RowPrePaintHandler(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (dgv_ErrorOrQuerySummary.Rows[e.RowIndex].Cells["result_status"].Value.ToString() == "Fail")
            {
                dgv_ErrorOrQuerySummary.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
            }
            else if (dgv_ErrorOrQuerySummary.Rows[e.RowIndex].Cells["result_status"].Value.ToString() == "Pass")
            {
                dgv_ErrorOrQuerySummary.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Green;
            }
        }

        /// <summary>
        /// e.Result is expected to be the per-ticket result table. An empty table shows Msg instead
        /// of the grid.
        /// </summary>
        private void BulkTicketing_Complete(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            var myQuery_Result_DataSet = e.Result as DataTable;

            dgv_ErrorOrQuerySummary.AutoGenerateColumns = false;
            if (myQuery_Result_DataSet.Rows.Count > 0)
            {
                try
                {
                    pnl_ErrorOrQuerySummary.BackColor = Color.Black;
                    pnl_ErrorOrQuerySummary.Location = new Point(685, 50);
                    pnl_ErrorOrQuerySummary.Width = 125;
                    dgv_ErrorOrQuerySummary.Width = 800;
                    SplitTopButtomPanel.Panel1.BackColor = TopPanel.BackColor;
                    SplitTopButtomPanel.Panel2.BackColor = TopPanel.BackColor;
                    btn_CloseQueryPanel.BackColor = TopPanel.BackColor;
                    btn_CloseQueryPanel.ForeColor = Color.LightGreen;

                    // The panel is filled while hidden; this handler never makes it visible.
                    pnl_ErrorOrQuerySummary.Visible = false;
                    dgv_ErrorOrQuerySummary.DataSource = myQuery_Result_DataSet;

                    dgv_ErrorOrQuerySummary.AutoGenerateColumns = true;
                    dgv_ErrorOrQuerySummary.ReadOnly = true;
                    dgv_ErrorOrQuerySummary.AllowUserToAddRows = false;
                    dgv_ErrorOrQuerySummary.AllowUserToDeleteRows = false;
                    dgv_ErrorOrQuerySummary.AllowUserToOrderColumns = false;
                    dgv_ErrorOrQuerySummary.AllowUserToResizeColumns = true;
                    dgv_ErrorOrQuerySummary.AllowUserToResizeRows = true;

                    dgv_ErrorOrQuerySummary.DefaultCellStyle.Font = new Font(myFont.StrFangsong, SyteVel.theFontSize * 0.9f, (FontStyle)SyteVel.theFontStyle);
                    dgv_ErrorOrQuerySummary.ColumnHeadersDefaultCellStyle.Font = new Font(myFont.StrFangsong, SyteVel.theFontSize * 0.9f, (FontStyle)SyteVel.theFontStyle);


                    dgv_ErrorOrQuerySummary.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                    dgv_ErrorOrQuerySummary.ColumnHeadersDefaultCellStyle.BackColor = TopPanel.BackColor;
                    dgv_ErrorOrQuerySummary.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;


                    // Themes 1 and 2 use the middle panel colour for selection; every other theme
                    // uses WhiteSmoke.
                    if ((int)SyteVel.ThemeID == 1 || (int)SyteVel.ThemeID == 2)
                    {
                        dgv_ErrorOrQuerySummary.DefaultCellStyle.SelectionBackColor = MiddlePanel.BackColor;
                        dgv_ErrorOrQuerySummary.DefaultCellStyle.SelectionForeColor = Color.Black;
                    }
                    else
                    {
                        dgv_ErrorOrQuerySummary.DefaultCellStyle.SelectionBackColor = Color.WhiteSmoke;
                        dgv_ErrorOrQuerySummary.DefaultCellStyle.SelectionForeColor = Color.Black;
                    }

                    dgv_ErrorOrQuerySummary.BackgroundColor = this.BackColor;
                    dgv_ErrorOrQuerySummary.DefaultCellStyle.BackColor = this.BackColor;

                    // Themes 3 and 5 get black text and theme 4 WhiteSmoke. Other theme IDs keep
                    // the grid's current text colour.
                    if ((int)SyteVel.ThemeID == 3)
                    {
                        dgv_ErrorOrQuerySummary.DefaultCellStyle.ForeColor = Color.Black;
                    }
                    else if ((int)SyteVel.ThemeID == 4)
                    {
                        dgv_ErrorOrQuerySummary.DefaultCellStyle.ForeColor = Color.WhiteSmoke;
                    }
                    else if ((int)SyteVel.ThemeID == 5)
                    {
                        dgv_ErrorOrQuerySummary.DefaultCellStyle.ForeColor = Color.Black;
                    }



                    pnl_ErrorOrQuerySummary.Height = 30;
                    dgv_ErrorOrQuerySummary.Height = 350;

                    pnl_ErrorOrQuerySummary.BringToFront();
                    dgv_ErrorOrQuerySummary.Focus();
                    pnl_ErrorOrQuerySummary.Refresh();
                    dgv_ErrorOrQuerySummary.Refresh();
                    Application.DoEvents();

                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("MyApplication_Complete: " + ex.ToString());
                }
            }
            else
            {
                ZalviRen.Show(Msg, ZalviRen.MessageTitle.Error, ZalviRen.MessageIcon.Warning);
            }

            // Hidden in both branches, whether or not results came back.
            BottomPanel.Visible = false;
        }

        private void myPnl_ForecolseToLostFocus_Click(object sender, System.EventArgs e)
        {
            // The binding is released only while the panel is hidden and the grid holds rows.
            if (!pnl_ErrorOrQuerySummary.Visible)
            {
                if (dgv_ErrorOrQuerySummary.Rows.Count > 0)
                {
                    dgv_ErrorOrQuerySummary.DataSource = null;
                }
            }
        }

        private void btn_CloseQueryPanel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            pnl_ErrorOrQuerySummary.Visible = false;
        }

        private void btn_FindDestination_MouseEnter(object sender, System.EventArgs e)
        {
            btn_ToolTip.ToolTipTitle = "";
            btn_ToolTip.SetToolTip(btn_FindDestination, "關閉報告");
        }

        private void btn_FindDestination_Click(object sender, System.EventArgs e)
        {
            // The report gets whatever table is bound to the grid, which is null once the handler
            // above has cleared it.
            var myQuery_Result_DataSet = dgv_ErrorOrQuerySummary.DataSource as DataTable;

            var rpt = new ITS_SingleReport("BulkTicketingSummary", myQuery_Result_DataSet, "");
            DialogResult result = rpt.ShowDialog();

            pnl_ErrorOrQuerySummary.Visible = false;
            bool tmpfoc = cmb_RouteTimeCount.Focus();
        }

        /// <summary>
        /// Type 3 is a percentage: price 200 at 10 gives 20. Any other type returns dis_Amt_Per as
        /// a flat amount.
        /// </summary>
        public double GetConfirmBulkDiscount(double price, int CC_DiscountType, double dis_Amt_Per)
        {
            double getDiscount = 0;
            if (CC_DiscountType == 3)
            {
                getDiscount = (price * dis_Amt_Per) / 100;
            }
            else
            {
                getDiscount = dis_Amt_Per;
            }
            return getDiscount;
        }
        /// <summary>
        /// Returns one discount per seat price, with PTotalSeatDiscountAmt holding their sum. If
        /// the sum exceeds MaxDiscountAmt, the cap is spread in proportion to seat price. For
        /// example, prices 300 and 100 at 10% give 30 + 10 = 40; with a maximum of 20 they become
        /// 15 and 5.
        /// </summary>
        public double[] GetConfirmBulkDiscount(string[] price, int CC_DiscountType, double dis_Amt_Per, double MaxDiscountAmt) {
            var getDiscount = new double[price.Length];
            // Reset so the total reflects only this call's seats.
            this.PTotalSeatDiscountAmt = 0;
            var tmpPrice = 0d;
            for(var i = 0; i < price.Length; i += 1)
            {
                tmpPrice = tmpPrice + AppShared.ConvertToDouble(price[i]);
                if(CC_DiscountType == 3) {
                    getDiscount[i] = Math.Round((AppShared.ConvertToDouble(price[i]) * dis_Amt_Per ) / 100,2);
                } else {
                    getDiscount[i] = dis_Amt_Per;
                }
                this.PTotalSeatDiscountAmt = PTotalSeatDiscountAmt + getDiscount[i];
            }
            if(this.PTotalSeatDiscountAmt > MaxDiscountAmt) {
                this.PTotalSeatDiscountAmt = 0;
                var calcDis = 0d;
                for(var i = 0; i < price.Length; i += 1)
                {
                    // The seat's share of the total price in percent; 300 of 400 is 75. Each share
                    // is rounded to two places, so the capped sum can differ from MaxDiscountAmt
                    // by a cent.
                    calcDis = 100 * AppShared.ConvertToDouble(price[i]) / tmpPrice;
                    if (CC_DiscountType == 3)
                    {
                        getDiscount[i] = Math.Round(MaxDiscountAmt * calcDis / 100, 2);
                    }
                    else
                    {
                        getDiscount[i] = Math.Round(MaxDiscountAmt * calcDis / 100, 2);
                    }
                    this.PTotalSeatDiscountAmt = PTotalSeatDiscountAmt + getDiscount[i];
                }
            }
            return getDiscount;
        }
        #endregion

        /// <summary>
        /// Errors are only logged, not shown to the user.
        /// </summary>
        private void lblquickmode_PT_Click_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                FindDestination();
            }
            catch (System.Exception ex)
            {
                AppShared.SetErrorLog("lblquickmode_PT_Click_1: " + ex.ToString());
            }
        }

    }
}
