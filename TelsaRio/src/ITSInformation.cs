/*
 * Builds a read-only release-notes grid inside the panel c7e3800bbb784a536a3a7780a8f1e4275 and
 * lets the user show or dismiss it over the form. InitializeVersionHistory sizes the panel, fills
 * it with one row per line of SyteVel.VersionRemarks and copies styling from dgvInformation. The
 * link handler only makes that panel visible, so its contents come from InitializeVersionHistory
 * having run first. Escape hides the panel when it is showing and otherwise closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSInformation : Form
    {
        /// <summary>
        /// 顯示版本歷史
        /// </summary>
        private void lkVersionHistory_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            c7e3800bbb784a536a3a7780a8f1e4275.Visible = true;
            // BringToFront puts the panel above its sibling controls so it is not hidden behind
            // them.
            c7e3800bbb784a536a3a7780a8f1e4275.BringToFront();
        }

        private void InitializeVersionHistory()
        {
            // 增加DataGridView
            c7e3800bbb784a536a3a7780a8f1e4275.Text = "";
            // Clearing first means a repeated call replaces the grid rather than adding a second
            // one.
            c7e3800bbb784a536a3a7780a8f1e4275.Controls.Clear();
            c7e3800bbb784a536a3a7780a8f1e4275.Location = new Point(12, 12);
            // The height is set to that control's top Y, so the panel covers the form area above
            // it; for example, Y = 400 gives a 400-pixel-tall panel.
            c7e3800bbb784a536a3a7780a8f1e4275.Height = caba6d854a914f962709ff0113d21b89d.Location.Y;
            c7e3800bbb784a536a3a7780a8f1e4275.Width = caba6d854a914f962709ff0113d21b89d.Width;
            c7e3800bbb784a536a3a7780a8f1e4275.BackColor = AppShared.FormBackColor;
            DataGridView dgv = new DataGridView();
            c7e3800bbb784a536a3a7780a8f1e4275.Controls.Add(dgv);

            dgv.Dock = DockStyle.Fill;
            dgv.RowHeadersVisible = false;
            dgv.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dgv.BackgroundColor = dgvInformation.BackgroundColor;
            // These style objects are assigned from dgvInformation, so the release-notes grid
            // takes on its look.
            dgv.DefaultCellStyle = dgvInformation.DefaultCellStyle;
            dgv.ColumnHeadersDefaultCellStyle = dgvInformation.ColumnHeadersDefaultCellStyle;
            dgv.ReadOnly = true;
            dgv.AllowUserToResizeRows = false;

            // 增加欄位
            DataGridViewTextBoxColumn DevRemarks = new DataGridViewTextBoxColumn()
            {
                DataPropertyName = nameof(DevRemarks),
                HeaderText = "更版紀錄 (Release Notes)",
                Width = 630
            };
            int numDevRemarks = dgv.Columns.Add(DevRemarks);

            // 增加資料
            System.Data.DataTable dtValue = new System.Data.DataTable();
            // This column name equals the grid column's DataPropertyName, which is how binding
            // routes each remark into that column.
            dtValue.Columns.Add(nameof(DevRemarks), typeof(string));

            // Splitting on '\n' alone gives one row per line, and a trailing newline adds an empty
            // last row: "a\nb\n" gives "a", "b", "".
            string[] versionRemarks = SyteVel.VersionRemarks.Split('\n');
            foreach (string remark in versionRemarks)
            {
                System.Data.DataRow dr = dtValue.NewRow();
                dr[nameof(DevRemarks)] = remark;
                dtValue.Rows.Add(dr);
            }

            dgv.DataSource = dtValue;
        }

        private void ITSInformation_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Returning here means one Escape only hides the panel, and a second Escape closes
                // the form.
                if (c7e3800bbb784a536a3a7780a8f1e4275.Visible)
                {
                    c7e3800bbb784a536a3a7780a8f1e4275.Visible = false;
                    return;
                }
                btnClose_Click(btnClose, new EventArgs());
            }
        }

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // componentContainer is disposed only on an explicit dispose, before the base form
                // cleans up.
                if (componentContainer != null)
                {
                    componentContainer.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
