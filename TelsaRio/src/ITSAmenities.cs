/*
 * A dialog that lists a route's extras in a grid, lets the clerk edit only the quantity column,
 * and keeps a running total on screen. The constructor picks one of two modes: a fresh list built
 * from the offered extras, or the caller's existing selection edited in place with a snapshot kept
 * in dtChange. Grid events call displayAmenityAmount, which rewrites AppShared.AmenitiesAmount
 * each time. Confirming by F1 goes through ClickQty, which encodes the positive-quantity rows into
 * AppShared.localAmenities and closes. Clicking Esc instead puts back the amount from opening, and
 * in modify mode re-encodes the snapshot.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    /// <summary>
    /// Dialog for choosing route extras. The choice is returned in AppShared.localAmenities as
    /// "name^seats^qty" items joined by "|", e.g. "Water^2^3|Snack^2^1", and the total is returned
    /// in AppShared.AmenitiesAmount.
    /// </summary>
    public class ITSAmenities : Form
    {
        /// <summary>
        /// Set to 1 only when the dialog opens with an existing selection. Cancel then restores
        /// that selection from dtChange.
        /// </summary>
        int localChange;
        bool IsAllowToEdit;
        /// <summary>
        /// Snapshot of the modify-mode table taken at open. In fresh mode it stays the empty table
        /// created in the constructor.
        /// </summary>
        DataTable dtChange;
        /// <summary>
        /// Total handed back when Esc is clicked. In fresh mode it is the shared amount read at
        /// open; in modify mode it is the snapshot's sum.
        /// </summary>
        double amenitiesAmountOnOpen;

        // Designer-time wiring.
        private global::System.ComponentModel.IContainer components;
        /// <summary>
        /// Columns bind by DataPropertyName to AmenityName, UnitPrice, AmenitySeatsToAllot, Qty and
        /// Amount, so every table bound here needs those column names.
        /// </summary>
        private global::System.Windows.Forms.DataGridView dgvAmenity;
        private global::System.Windows.Forms.Label labelF1;
        private global::System.Windows.Forms.Button buttonF1;
        private global::System.Windows.Forms.Button buttonEsc;
        private global::System.Windows.Forms.Label AmnAmtL;
        private global::System.Windows.Forms.Label AmnAmtV;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Amenity;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn UnitPrice;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Qty;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Amount;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Seats;

        /// <summary>
        /// If dtModifyAmenity has rows, it is edited in place. Otherwise a fresh list is built from
        /// dt, with every quantity preset to Seats.
        /// </summary>
        public ITSAmenities(System.Data.DataTable dt, string RouteNameDisplay, System.Data.DataTable dtModifyAmenity, int Seats)
        {
            // Created before the try so dtChange is never null, even in fresh mode or when the try
            // below fails early.
            dtChange = new DataTable();
            // Read before any grid event can run displayAmenityAmount and overwrite the shared
            // amount.
            amenitiesAmountOnOpen = AppShared.ConvertToDouble(AppShared.AmenitiesAmount);
            // Must run before the styling below, because the controls are only created inside it.
            InitializeComponent();

            this.BackColor = AppShared.SearchBackColor;
            buttonEsc.BackColor = AppShared.FormBackColor;
            buttonF1.BackColor = AppShared.FormBackColor;
            labelF1.ForeColor = System.Drawing.Color.White;
            labelF1.Text = RouteNameDisplay;

            AmnAmtL.ForeColor = System.Drawing.Color.White;
            AmnAmtV.ForeColor = System.Drawing.Color.White;

            try
            {
                // A null or empty modify table selects fresh mode; any row at all selects modify
                // mode.
                if (dtModifyAmenity == null || dtModifyAmenity.Rows.Count == 0)
                {
                    // Keeps one row per distinct name, price and seats combination, so repeated
                    // offers of the same extra show only once.
                    dt = dt.DefaultView.ToTable(true,
            new string[] { "AmenityName", "UnitPrice", "AmenitySeatsToAllot" });

                    //take only distinct from it

                    dt.Columns.Add("Qty", typeof(int), "");
                    // Computed column, e.g. UnitPrice 25 and Qty 3 give Amount 75. It updates on
                    // its own as Qty is edited.
                    dt.Columns.Add("Amount", typeof(float), "UnitPrice*Qty");
                    // Example: Seats 2 presets every row's Qty to 2. The string is stored in the
                    // int column and converted by the DataTable.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        dt.Rows[i]["Qty"] = Seats.ToString();
                    }
                    dgvAmenity.DataSource = dt;
                }
                else
                {
                    // Marks modify mode, which buttonEsc_Click checks.
                    localChange = 1;
                    // Amount is added before the copy so the snapshot has the same columns as the
                    // grid's table.
                    DataColumn dc = dtModifyAmenity.Columns.Add("Amount", typeof(float), "UnitPrice*Qty");
                    // The snapshot is taken before any edit. The grid is bound to the original, so
                    // edits never reach dtChange.
                    dtChange = dtModifyAmenity.Copy();
                    // Example: rows with Qty 2 at 25 and Qty 0 at 40 sum to 50, because the zero
                    // row is filtered out.
                    amenitiesAmountOnOpen = AppShared.ConvertToDouble(dtChange.Compute("SUM(Amount)", "Qty>0"));
                    // The grid edits the caller's own table object, so quantity changes land in
                    // that table.
                    dgvAmenity.DataSource = dtModifyAmenity;
                }
            }
            catch (Exception ex)
            {
                // Any failure is only logged. The form is still built, and the grid may be left
                // unbound.
                bool b = ITSDatabase.SetErrorLog("ITSAmenities " + ex.ToString());
            }
        }

        /// <summary>
        /// Puts the cursor on the first row's Qty cell so typing goes straight to a quantity.
        /// </summary>
        private void ITSAmenities_Load(object sender, EventArgs e)
        {
            // Needs at least one row in the bound table, or Rows[0] throws.
            dgvAmenity.CurrentCell = dgvAmenity.Rows[0].Cells["Qty"];
        }

        /// <summary>
        /// With KeyPreview set, the form sees keys before the focused control, so F1 works from the
        /// grid and from either button.
        /// </summary>
        private void ITSAmenities_KeyDown(object sender, KeyEventArgs e)
        {
            string s = ((Control)sender).Name;
            if (e.KeyCode == Keys.F1)
            {
                //	F1 key pressed...
                ClickQty();
            }
        }

        /// <summary>
        /// Handles KeyDown for both buttons, told apart by control name.
        /// </summary>
        private void AllButtons_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape on the confirm button returns the clerk to the last row's quantity
                // instead of closing.
                if (((Button)sender).Name.ToString() == "buttonF1")
                {
                    dgvAmenity.Focus();
                    dgvAmenity.CurrentCell =
                        dgvAmenity.Rows[dgvAmenity.Rows.Count - 1].Cells["Qty"];
                    return;
                }
                if (((Button)sender).Name.ToString() == "buttonEsc")
                {
                    // Escape on the cancel button commits the current grid through ClickQty. This
                    // differs from clicking it, which restores the snapshot in modify mode.
                    ClickQty();
                    // ClickQty closes only when its encoding succeeds, so this call still closes
                    // the form after a logged failure.
                    Close();
                }
            }
        }

        /// <summary>
        /// The mouse path to the same confirm step as the F1 key.
        /// </summary>
        private void buttonF1_Click(object sender, EventArgs e)
        {
            try
            {
                ClickQty();
            }
            catch (Exception Ex)
            {
                bool b = ITSDatabase.SetErrorLog("  buttonF1_Click " + Ex.ToString());
            }
        }

        /// <summary>
        /// Cancel by click. In modify mode the returned string is rebuilt from the snapshot taken
        /// at open, not from the grid.
        /// </summary>
        private void buttonEsc_Click(object sender, EventArgs e)
        {
            // In fresh mode nothing is written here, so localAmenities keeps whatever value it had
            // before.
            if (localChange == 1)
            {
                try
                {
                    // Rows with zero quantity are not passed back.
                    dtChange.DefaultView.RowFilter = "Qty>0";
                    // Replaces dtChange with a filtered copy, so only the positive rows remain for
                    // the loop.
                    dtChange = dtChange.DefaultView.ToTable();

                    // Cleared first, so a snapshot with no positive rows returns an empty string.
                    AppShared.localAmenities = "";
                    for (int n = 0; n < dtChange.Rows.Count; n++)
                    {
                        AppShared.localAmenities = AppShared.localAmenities + (n == 0 ? "" : "|")
                            + AppShared.SafeString(dtChange.Rows[n]["AmenityName"].ToString());
                        AppShared.localAmenities = AppShared.localAmenities + "^" +
                            AppShared.SafeString(dtChange.Rows[n]["AmenitySeatsToAllot"].ToString());
                        AppShared.localAmenities = AppShared.localAmenities + "^" +
                            AppShared.SafeString(dtChange.Rows[n]["Qty"].ToString());
                    }
                }
                catch (Exception eX)
                {
                    bool b = ITSDatabase.SetErrorLog("  buttonEsc_Click " + eX.ToString());
                }
            }
            // Undoes the amounts that displayAmenityAmount wrote while the dialog was open.
            AppShared.AmenitiesAmount = amenitiesAmountOnOpen;
            Close();
        }

        /// <summary>
        /// Sums Amount over the bound table, shows it, and writes it to the shared total. Grid
        /// events and ClickQty call it.
        /// </summary>
        void displayAmenityAmount()
        {
            try
            {
                // Only rows with a positive quantity count toward the total. If no row qualifies,
                // Compute returns DBNull and the label shows no number.
                object got = (dgvAmenity.DataSource as DataTable).Compute("SUM(Amount)", "Qty>0");
                // Example: a sum of 75 shows as "₹  75".
                AmnAmtV.Text = @"₹  " + got.ToString();
                AppShared.AmenitiesAmount = AppShared.ConvertToDouble(got);
            }
            catch (Exception Ey)
            {
                // Unlike the other handlers, errors here are shown in a message box and not
                // logged.
                MessageBox.Show(Ey.ToString());
            }
        }

        private void dgvAmenity_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // The editing TextBox is reused across cells. Removing the handler first keeps it
                // from being attached twice, and keeps it off non-Qty columns.
                e.Control.KeyPress -= new KeyPressEventHandler(txtCount_KeyPress);

                // Finds the Qty column's index through the first row's cell and compares it with
                // the current cell's column.
                if (dgvAmenity.CurrentCell.ColumnIndex == dgvAmenity.Rows[0].Cells["Qty"].ColumnIndex) //Desired Column
                {
                    TextBox tb = e.Control as TextBox;
                    tb.KeyPress += new KeyPressEventHandler(txtCount_KeyPress);
                }
            }
            catch (Exception eC)
            {
                bool b = ITSDatabase.SetErrorLog("  dgvAmenity_EditingControlShowing " + eC.ToString());
            }

        }

        private void txtCount_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows only digits and control keys such as Backspace. Together with MaxInputLength
            // 3, a quantity stays within 0 to 999.
            if (!char.IsControl(e.KeyChar))
            {
                if (!char.IsDigit(e.KeyChar))
                {
                    // Marking the key handled drops the character before it reaches the cell.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Confirm step shared by F1 key, F1 button and Escape on the Esc button.
        /// </summary>
        void ClickQty()
        {
            try
            {
                // The total is refreshed first, so AmenitiesAmount matches the encoded line before
                // the form closes.
                displayAmenityAmount();

                // Filters a copy so the grid's own view keeps showing the zero-quantity rows.
                System.Data.DataTable dtlocal = (dgvAmenity.DataSource as DataTable).Copy();
                // The filter applies to the copy's view, so the grid's own rows are left
                // unfiltered.
                dtlocal.DefaultView.RowFilter = "Qty>0";
                dtlocal = dtlocal.DefaultView.ToTable();

                // Cleared first, so a selection with no positive quantities returns an empty
                // string.
                AppShared.localAmenities = "";
                for (int n = 0; n < dtlocal.Rows.Count; n++)
                {
                    AppShared.localAmenities = AppShared.localAmenities + (n == 0 ? "" : "|")
                        + AppShared.SafeString(dtlocal.Rows[n]["AmenityName"].ToString());
                    AppShared.localAmenities = AppShared.localAmenities + "^" +
                        AppShared.SafeString(dtlocal.Rows[n]["AmenitySeatsToAllot"].ToString());
                    AppShared.localAmenities = AppShared.localAmenities + "^" +
                        AppShared.SafeString(dtlocal.Rows[n]["Qty"].ToString());
                }

                // Reached only when encoding succeeds; after an exception the form stays open.
                Close();
            }
            catch (Exception E)
            {
                ITSDatabase.SetErrorLog("  ITSAmenities ClickQty " + E.ToString());
            }
        }

        /// <summary>
        /// Keeps the total current as the cursor moves between cells.
        /// </summary>
        private void dgvAmenity_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            displayAmenityAmount();
        }

        /// <summary>
        /// Refreshes the total when focus leaves the grid, for example toward a button.
        /// </summary>
        private void dgvAmenity_Leave(object sender, EventArgs e)
        {
            displayAmenityAmount();
        }

        private void dgvAmenity_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            DataTable dt = (dgvAmenity.DataSource as DataTable);
            // Commits the pending edit so the Amount expression and the Compute total see the new
            // quantity.
            dt.AcceptChanges();
            dgvAmenity.DataSource = dt;
            displayAmenityAmount();
        }

        /// <summary>
        /// Drives keyboard movement between the grid and the two buttons.
        /// </summary>
        private void dgvAmenity_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                IsAllowToEdit = true;
                // Enter on the last row moves focus on to the confirm button.
                if (dgvAmenity.CurrentRow.Index == dgvAmenity.Rows.Count - 1)
                {
                    buttonF1.Focus();
                }
            }
            else if (e.KeyCode == Keys.Up)
            {
                // Up on the first row leaves the grid for the cancel button. On other rows it
                // moves to the Qty cell above.
                if (dgvAmenity.CurrentRow.Index == 0)
                {
                    buttonEsc.Focus();
                }
                else
                {
                    IsAllowToEdit = true;
                    dgvAmenity.CurrentCell =
                        dgvAmenity.Rows[dgvAmenity.CurrentRow.Index - 1].Cells["Qty"];
                    // Stops the grid's own Up handling, so the row does not move a second time.
                    e.Handled = true;
                }
            }
            // Runs after every key in the grid, so the label follows each edit.
            displayAmenityAmount();
        }

        private void dgvAmenity_CellValidated(object sender, DataGridViewCellEventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout of the dialog. Only the Qty column is editable, the name column is hidden, and
        /// ControlBox off removes the title-bar close, so the two buttons and their keys are the
        /// ways out.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ITSAmenities));
            this.buttonEsc = new System.Windows.Forms.Button();
            this.labelF1 = new System.Windows.Forms.Label();
            this.dgvAmenity = new System.Windows.Forms.DataGridView();
            this.AmnAmtV = new System.Windows.Forms.Label();
            this.AmnAmtL = new System.Windows.Forms.Label();
            this.buttonF1 = new System.Windows.Forms.Button();
            this.Amenity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UnitPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Seats = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAmenity)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonEsc
            // 
            this.buttonEsc.Location = new System.Drawing.Point(397, 285);
            this.buttonEsc.Name = "buttonEsc";
            this.buttonEsc.Size = new System.Drawing.Size(75, 28);
            this.buttonEsc.TabIndex = 3;
            this.buttonEsc.Text = "Esc";
            this.buttonEsc.UseVisualStyleBackColor = true;
            this.buttonEsc.Click += new System.EventHandler(this.buttonEsc_Click);
            this.buttonEsc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AllButtons_KeyDown);
            // 
            // labelF1
            // 
            this.labelF1.AutoEllipsis = true;
            this.labelF1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelF1.Location = new System.Drawing.Point(12, 9);
            this.labelF1.Name = "labelF1";
            this.labelF1.Size = new System.Drawing.Size(460, 30);
            this.labelF1.TabIndex = 0;
            this.labelF1.Text = "AmnAmtL";
            this.labelF1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgvAmenity
            // 
            this.dgvAmenity.AllowUserToAddRows = false;
            this.dgvAmenity.AllowUserToDeleteRows = false;
            this.dgvAmenity.AllowUserToResizeColumns = false;
            this.dgvAmenity.AllowUserToResizeRows = false;
            this.dgvAmenity.ColumnHeadersHeight = 30;
            this.dgvAmenity.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvAmenity.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Amenity,
            this.UnitPrice,
            this.Seats,
            this.Qty,
            this.Amount});
            this.dgvAmenity.Location = new System.Drawing.Point(12, 45);
            this.dgvAmenity.Name = "dgvAmenity";
            this.dgvAmenity.RowHeadersVisible = false;
            this.dgvAmenity.Size = new System.Drawing.Size(460, 200);
            this.dgvAmenity.TabIndex = 1;
            this.dgvAmenity.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAmenity_CellLeave);
            this.dgvAmenity.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAmenity_CellValidated);
            this.dgvAmenity.Leave += new System.EventHandler(this.dgvAmenity_Leave);
            this.dgvAmenity.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvAmenity_CellValuePushed);
            this.dgvAmenity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvAmenity_KeyDown);
            this.dgvAmenity.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvAmenity_EditingControlShowing);
            // 
            // AmnAmtV
            // 
            this.AmnAmtV.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AmnAmtV.Location = new System.Drawing.Point(300, 252);
            this.AmnAmtV.Name = "AmnAmtV";
            this.AmnAmtV.Size = new System.Drawing.Size(172, 23);
            this.AmnAmtV.TabIndex = 5;
            this.AmnAmtV.Text = "Amount";
            this.AmnAmtV.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AmnAmtL
            // 
            this.AmnAmtL.AutoSize = true;
            this.AmnAmtL.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AmnAmtL.Location = new System.Drawing.Point(12, 256);
            this.AmnAmtL.Name = "AmnAmtL";
            this.AmnAmtL.Size = new System.Drawing.Size(140, 16);
            this.AmnAmtL.TabIndex = 4;
            this.AmnAmtL.Text = "Amenities Amount :";
            // 
            // buttonF1
            // 
            this.buttonF1.Location = new System.Drawing.Point(316, 285);
            this.buttonF1.Name = "buttonF1";
            this.buttonF1.Size = new System.Drawing.Size(75, 28);
            this.buttonF1.TabIndex = 2;
            this.buttonF1.Text = "F1";
            this.buttonF1.UseVisualStyleBackColor = true;
            this.buttonF1.Click += new System.EventHandler(this.buttonF1_Click);
            this.buttonF1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AllButtons_KeyDown);
            // 
            // Amenity
            // 
            this.Amenity.DataPropertyName = "AmenityName";
            this.Amenity.HeaderText = "AmenityName";
            this.Amenity.Name = "Amenity";
            this.Amenity.ReadOnly = true;
            this.Amenity.Visible = false;
            // 
            // UnitPrice
            // 
            this.UnitPrice.DataPropertyName = "UnitPrice";
            this.UnitPrice.HeaderText = "Unit Price";
            this.UnitPrice.Name = "UnitPrice";
            this.UnitPrice.ReadOnly = true;
            this.UnitPrice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.UnitPrice.Width = 120;
            // 
            // Seats
            // 
            this.Seats.DataPropertyName = "AmenitySeatsToAllot";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Seats.DefaultCellStyle = dataGridViewCellStyle1;
            this.Seats.HeaderText = "Seats";
            this.Seats.Name = "Seats";
            this.Seats.ReadOnly = true;
            this.Seats.Width = 90;
            // 
            // Qty
            // 
            this.Qty.DataPropertyName = "Qty";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "N0";
            dataGridViewCellStyle2.NullValue = "0";
            this.Qty.DefaultCellStyle = dataGridViewCellStyle2;
            this.Qty.HeaderText = "Quantity";
            this.Qty.MaxInputLength = 3;
            this.Qty.Name = "Qty";
            this.Qty.Width = 90;
            // 
            // Amount
            // 
            this.Amount.DataPropertyName = "Amount";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Amount.DefaultCellStyle = dataGridViewCellStyle3;
            this.Amount.HeaderText = "Amount";
            this.Amount.Name = "Amount";
            this.Amount.ReadOnly = true;
            this.Amount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Amount.Width = 140;
            // 
            // ITSAmenities
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 325);
            this.ControlBox = false;
            this.Controls.Add(this.buttonEsc);
            this.Controls.Add(this.labelF1);
            this.Controls.Add(this.dgvAmenity);
            this.Controls.Add(this.AmnAmtV);
            this.Controls.Add(this.AmnAmtL);
            this.Controls.Add(this.buttonF1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ITSAmenities";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.ITSAmenities_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ITSAmenities_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAmenity)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
