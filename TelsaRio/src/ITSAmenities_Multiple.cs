/*
 * A modal Windows Forms dialog that lets the user pick amenity quantities for each seat and turns
 * the choices into one encoded string. The constructor reduces the incoming table to distinct
 * amenity, remark and seat rows and adds a quantity column. It then builds one bordered panel per
 * seat, each with a label and a grid bound to its own copy of that table, and sizes the form to
 * fit. Arrow keys move focus between the seat grids, and the quantity editor accepts digits only.
 * SaveChanges walks every grid, writes rows with a quantity above zero into
 * AppShared.localAmenities and shows the summed rate, which the OK button confirms before closing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TelsaRio.Properties;

namespace TelsaRio
{
    public class ITSAmenities_Multiple : Form

    {
        private void ITSAmenities_Load(object sender, EventArgs e)
        {
            // Moves focus into the lower panel, then focuses the first seat grid and places the
            // cursor on its first row's quantity cell, which is the column named Resources.ID; the
            // return stops after that first grid.
            this.splitContainer1.Panel2.Focus();
            foreach (Control c in this.flowLayoutPanel1.Controls)
            {
                if (c is Panel)
                {
                    foreach (Control c1 in c.Controls)
                        if (c1 is DataGridView)
                        {
                            c1.Focus();
                            (c1 as DataGridView).CurrentCell = (c1 as DataGridView).Rows[0].Cells[Resources.ID];
                            return;

                        }
                }
            }
        }
        private void ITSAmenities_KeyDown(object sender, KeyEventArgs e)
        {
            string MasterName = (sender as Control).Name.ToString();
            if (e.KeyCode == Keys.Escape)
                return;
        }

        public ITSAmenities_Multiple(DataTable dt, string RouteNameDisplay, string[] Seats)
        {
            InitializeComponent();
            BackColor = AppShared.SearchBackColor;
            btnPassengers.BackColor = AppShared.FormBackColor;
            btnOk.BackColor = AppShared.FormBackColor;
            lblRouteDetail.ForeColor = Color.White;
            lblRouteDetail.Text = RouteNameDisplay;
            lblAmenity.ForeColor = Color.White;
            lblSeat.ForeColor = Color.White;
            int nH;
            try
            {
               nH = 0;
                string[] sColumns = { Resources.Amenity, Resources.Remark, Resources.Seat };
                // ToTable with distinct set to true keeps one row per unique Amenity, Remark and
                // Seat combination and drops every other column, so the two columns added below
                // are the only extras.
                dt = dt.DefaultView.ToTable(true, sColumns);


                // An empty expression makes this a plain stored column; it holds the quantity the
                // user types, even though its name is the ID resource.
                DataColumn dcID = dt.Columns.Add(Resources._ID, typeof(int), "");
                // A computed column whose value comes from the resource expression, so it updates
                // by itself whenever a row's quantity changes; SaveChanges sums it.
                DataColumn dcPercent = dt.Columns.Add(Resources.Rate, typeof(float), Resources.expression_Inv_Rate);
                // Starts every row at a quantity of zero before any grid copies the table, so each
                // seat begins with nothing selected.
                for (int i = 0; i < dt.Rows.Count; i++)
                    dt.Rows[i][Resources._ID] = Resources.zero_digit;


                // Kept so the Enter handler on the OK button can rebuild the name of the last
                // seat's grid.
                PlanningSeatsNoGroublCount = Seats.Length;
                for (int SeatNo = 0; SeatNo < Seats.Length; SeatNo++)
                {
                    #region Dynamic Grid Creation
                    //Dynamically Create Panel and Controls in it

                    Panel PanelControl = new Panel();
                    Label lblSeatNo = new Label
                    {
                        ForeColor = lblSeat.ForeColor,
                        Font = lblSeat.Font,
                        Text = Resources.Seat + ' ' + Seats[SeatNo].ToString(),
                        Name = Resources.Seat + Seats[SeatNo].ToString(),
                        Width = 150,
                        Height = 30,
                        TextAlign = ContentAlignment.MiddleCenter,
                        Dock = DockStyle.Top
                    };
                    // Docked to the top so the label sits above the grid, which is docked to the
                    // bottom further down.
                    PanelControl.Controls.Add(lblSeatNo);


                    // Each grid is named with the dataGridView resource plus its zero-based seat
                    // index, and the arrow-key handler finds neighbouring seats by that suffix.
                    DataGridView DG = new DataGridView
                    {
                        AllowUserToAddRows = false,
                        AllowUserToDeleteRows = false,
                        AllowUserToResizeColumns = false,
                        AllowUserToResizeRows = false,
                        ColumnHeadersHeight = 25,
                        ColumnHeadersHeightSizeMode =
                        DataGridViewColumnHeadersHeightSizeMode.DisableResizing,
                        Location = new Point(0, 0),
                        Name = Resources.dataGridView + SeatNo.ToString(),
                        RowHeadersVisible = false,
                        Size = new Size(338, 120)
                    };
                    DataGridViewTextBoxColumn AmenityT = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn RemarkT = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn QtyT = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn RateT = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxColumn IDT = new DataGridViewTextBoxColumn();
                    DataGridViewCellStyle AmentiesStyle = new DataGridViewCellStyle();
                    // Column order fixes the indexes: 0 Amenity, 1 Remark, 2 Seat, 3 Quantity, 4
                    // Rate. The digit-only filter in the editing handler checks index 3, so
                    // reordering this array breaks it.
                    DG.Columns.AddRange(new DataGridViewColumn[] { AmenityT, RemarkT, IDT, QtyT, RateT });
                    DG.TabIndex = SeatNo;

                    // All seat grids share the same three handlers and tell themselves apart
                    // through the sender.
                    DG.KeyDown += new KeyEventHandler(dataGridView1_KeyDown);
                    DG.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dataGridView1_EditingControlShowing);
                    DG.CellValidated += new DataGridViewCellEventHandler(dataGridView1_CellValidated);
                    // 
                    // AmenityT
                    // 
                    AmenityT.DataPropertyName = Resources.Amenity;
                    AmenityT.HeaderText = Resources.Amenity;
                    AmenityT.Name = Resources.Amenity;
                    AmenityT.ReadOnly = true;
                    AmenityT.Visible = false;
                    // 
                    // RemarkT
                    // 
                    RemarkT.DataPropertyName = Resources.Remark;
                    RemarkT.HeaderText = Resources.SpareOrNote;
                    RemarkT.Name = Resources.Remark;
                    RemarkT.ReadOnly = true;
                    RemarkT.Width = 210;
                    // 
                    //RateT
                    // 
                    RateT.DataPropertyName = Resources.Rate;
                    RateT.HeaderText = Resources.Rate;
                    RateT.Name = Resources.Rate;
                    RateT.ReadOnly = true;
                    RateT.Width = 50;
                    RateT.HeaderCell.Style.Alignment = DataGridViewContentAlignment.BottomRight;
                    RateT.SortMode = DataGridViewColumnSortMode.NotSortable;
                    RateT.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                    // 
                    // QtyT
                    // 
                    QtyT.DataPropertyName = Resources._ID;
                    AmentiesStyle.Format =
                     "N" + AppShared.AmountRoundControl;
                    AmentiesStyle.NullValue = Resources.Zero;
                    QtyT.DefaultCellStyle = AmentiesStyle;
                    QtyT.HeaderText = Resources.Qty;
                    // Together with the digit-only key filter, two characters limit a typed
                    // quantity to 0 through 99.
                    QtyT.MaxInputLength = 2;
                    QtyT.Name = Resources.ID;
                    QtyT.Width = 60;
                    QtyT.HeaderCell.Style.Alignment = DataGridViewContentAlignment.BottomRight;
                    QtyT.SortMode = DataGridViewColumnSortMode.NotSortable;
                    QtyT.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                    // 
                    // SeatT
                    // 
                    IDT.DataPropertyName = Resources.Seat;
                    IDT.HeaderText = Resources.Seat;
                    IDT.Name = Resources.Seat;
                    IDT.Width = 50;
                    IDT.ReadOnly = true;
                    IDT.HeaderCell.Style.Alignment = DataGridViewContentAlignment.BottomRight;
                    IDT.SortMode = DataGridViewColumnSortMode.NotSortable;
                    IDT.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;

                    // Sizes the grid to show every row without scrolling: header height plus one
                    // row height per row, e.g. 25 plus 4 rows of height h gives 25 + 4h.
                    DG.Height = DG.ColumnHeadersHeight + DG.RowTemplate.Height * dt.Rows.Count;
                    // Each seat gets its own copy, so quantities typed for one seat never appear
                    // in another seat's grid.
                    DG.DataSource = dt.Copy();
                    DG.Dock = DockStyle.Bottom;
                    PanelControl.Controls.Add(DG);
                    // The panel's height before resizing plus the grid height; only the value from
                    // the last seat survives the loop for the form sizing below.
                    nH = DG.Height + PanelControl.Height;
                    PanelControl.BorderStyle = BorderStyle.FixedSingle;

                    PanelControl.Size = new Size(350, nH);
                    //Dynamic Container add to Div and Form
                    flowLayoutPanel1.Controls.Add(PanelControl);
                    #endregion
                }
                #region Resizing of Form
                // Picks a multiple of one panel height by seat count. For example, 20 seats with
                // nH of 200 falls in the second range, giving 2 * 200 + 7 = 407 and a form height
                // of 90 + 407 = 497.
                if (Seats.Length <= 18)
                    nH = nH + 22;
                else if (Seats.Length <= 24)
                    nH = (2 * nH) + 7;
                else if (Seats.Length <= 24 + 18)
                    nH = ((2 * nH) + 10);
                else
                    nH = (3 * nH) + 20;
                Height = 90 + nH;
                #endregion
            }



            catch (Exception ex)
            {
                // Any failure while building the grids is only logged, so the form still opens
                // with whatever panels were added before the error.
                bool IsError = ITSDatabase.SetErrorLog("ITSAmenities-Constructor=" + ex.ToString());
            }
        }
        /// <summary>
        /// Set once in the constructor to the number of seats passed in.
        /// </summary>
        int PlanningSeatsNoGroublCount;

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Passing true makes SaveChanges ask for confirmation, and the form closes only on
                // Yes.
                SaveChanges(true);
            }
            catch (Exception ex)
            {
                bool IsError = ITSDatabase.SetErrorLog("ITSAmenities-buttonOK_Click=" + ex.ToString());
            }
        }

        private void btnPassengers_Click(object sender, EventArgs e)
        {
            // Empties the shared result before closing, so leaving through this button returns no
            // amenities.
            AppShared.localAmenities = "";
            Close();
        }
        #region dgBill
        /// <summary>
        /// Rebuilds AppShared.localAmenities from scratch on every call. Each grid contributes a
        /// splitter followed by its comma-separated entries, and each entry is Amenity, Seat and
        /// quantity joined by the dash resource. A seat with nothing selected still adds its
        /// splitter, so groups stay in seat order.
        /// </summary>
        private void SaveChanges(bool showConfirmation)
        {
            try
            {
                AppShared.localAmenities = "";
                double amntTotal = 0;
                foreach (Control c in flowLayoutPanel1.Controls)
                {
                    if (c is Panel)
                    {
                        foreach (Control a in c.Controls)
                            if (a is DataGridView)
                            {
                                #region bind all changed amenity

                                // Filtering a copy leaves the grid's own bound view unfiltered
                                // while the user is still editing.
                                DataTable Dt = (((a as DataGridView).DataSource as DataTable).Copy());
                                // Rows whose quantity is blank or zero are left out of both the
                                // result and the total (the quantity column is a number: compared
                                // with text, the filter failed and nothing was saved).
                                Dt.DefaultView.RowFilter = Resources.Qty + " > " + Resources.ZeroString;
                                // ToTable materialises only the rows that pass the filter, so the
                                // loop below sees just the selected amenities.
                                Dt = Dt.DefaultView.ToTable();
                                AppShared.localAmenities += Resources._splitter;
                                for (int i = 0; i < Dt.Rows.Count; i++)
                                {
                                    // The comma goes only between entries of the same seat; the
                                    // first entry follows the splitter directly.
                                    AppShared.localAmenities = AppShared.localAmenities + (i == 0 ? "" : Resources.Comma) + AppShared.SafeString(Dt.Rows[i][Resources.Amenity].ToString());
                                    AppShared.localAmenities = AppShared.localAmenities + Resources.Dash_string + AppShared.SafeString(Dt.Rows[i][Resources.Seat].ToString());
                                    AppShared.localAmenities = AppShared.localAmenities + Resources.Dash_string + AppShared.SafeString(Dt.Rows[i][Resources._ID].ToString());
                                    // Adds the row's computed rate to the running total shown in
                                    // the header label.
                                    amntTotal += AppShared.ConvertToDouble(Dt.Rows[i][Resources.Rate].ToString());
                                }
                                #endregion bind all changed amenity
                            }
                    }
                }

                // lblSeat, whose designer text is "Rate", is reused to display the total across
                // all seats.
                lblSeat.Text = amntTotal.ToString(Resources.money_zero_format);

                // Removing two characters drops the leading splitter only when that splitter is
                // exactly two characters long.
                if (AppShared.localAmenities.StartsWith(Resources._splitter)) AppShared.localAmenities = AppShared.localAmenities.Remove(0, 2);
                if (showConfirmation)
                {
                    // On Yes the form closes and keeps the string. On No the string is cleared and
                    // the form stays open for more edits.
                    var res = ZalviRen.Show("Do you want to save " + amntTotal.ToString(Resources.money_zero_format) + Resources.FormAmenities_SaveChanges_Suffix, Resources.FormAmenities_SaveChanges_Save_Confirmation, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question);
                    if (res == ZalviRen.DialogResult.Yes)
                        Close();
                    else
                        AppShared.localAmenities = "";
                }
            }
            catch (Exception ex)
            {
                ITSDatabase.SetErrorLog("ITSAmenities-SaveChanges=" + ex.ToString());
            }
        }
        #endregion dgBill

        /// <summary>
        /// Wired to the KeyDown of both buttons, so the sender is always one of them, identified by
        /// the resource names set in the designer code.
        /// </summary>
        private void ITSAmenities_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if ((sender as Button).Name.ToString() == Resources.buttonOK)
                {
                    // Finds the last seat's grid by rebuilding its name from the seat count, then
                    // places the cursor on its second row (index 1).
                    Control[] res = flowLayoutPanel1.Controls.Find(Resources.dataGridView + (PlanningSeatsNoGroublCount - 1).ToString(), true);
                    if (res.Length > 0)
                    {
                        foreach (Control item in res)
                        {

                            (item as DataGridView).Focus();
                            (item as DataGridView).CurrentCell = (item as DataGridView).Rows[1].Cells[Resources.ID];
                        }
                        return;
                    }
                }
                // Enter on the Passengers button behaves like clicking it.
                if ((sender as Button).Name.ToString() == Resources.Button2)
                    btnPassengers_Click(btnPassengers, new EventArgs());
            }
        }

        private void dataGridView1_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // After a cell on the last row is validated, a synthetic Down key moves to the next
            // seat. This only happens while flagDownKey is false, and nothing in this class sets
            // it back to false after the first Up or Down key.
            if ((sender as DataGridView).CurrentRow.Index == (sender as DataGridView).Rows.Count - 1 && !flagDownKey)
                dataGridView1_KeyDown(sender as DataGridView, new KeyEventArgs(Keys.Down));
        }
        #region Event Handler Section



        private void dataGridView1_EditingControlShowing(Object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // The grid reuses its editing TextBox across cells, so the handler is detached
                // first to avoid stacking and to stop the digit filter applying to other columns.
                e.Control.KeyPress -= new KeyPressEventHandler(EditingControl_KeyPress);

                // if we are working on quantity column only..

                if ((sender as DataGridView).CurrentCell.ColumnIndex == 3)
                {
                    // Column 3 is the quantity column given by the AddRange order in the
                    // constructor.
                    TextBox tb = e.Control as TextBox;
                    tb.KeyPress += new KeyPressEventHandler(EditingControl_KeyPress);
                }
            }
            catch (Exception ex)
            {
                var IsError = ITSDatabase.SetErrorLog(Resources.ITSAmenities_dataGridView1_EditingControlShowing + ex);
            }
        }
        #endregion Event Handler Section
        private void EditingControl_KeyPress(Object sender, KeyPressEventArgs e)
        {
            // Control characters such as Backspace pass through, so the user can still delete
            // digits.
            if (!char.IsControl(e.KeyChar))
            {
                // Only accept digits - i.e. no letters, and no punctuation.
                if (!char.IsDigit(e.KeyChar))
                {
                    // Cancel the character from being added.
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Turned on by any Up or Down key and used to suppress the automatic advance in
        /// CellValidated.
        /// </summary>
        bool flagDownKey = false;
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                flagDownKey = true;
                // Only the last row is handled here; on other rows the grid's default Down
                // movement applies.
                if ((sender as DataGridView).CurrentRow.Index == (sender as DataGridView).Rows.Count - 1)  // if last row move to next seat
                {
                    // Parses the seat index from the grid name and looks up the next one, e.g.
                    // "dataGridView3" gives 3, then "dataGridView4". The search includes child
                    // controls because the grids sit inside the seat panels.
                    var array = flowLayoutPanel1.Controls.Find(Resources.dataGridView + ((AppShared.ConvertToInt32((sender as DataGridView).Name.Replace(Resources.dataGridView, "")) + 1)).ToString(), true);
                    if (array.Length > 0)  // Check if next seat found or not
                        foreach (Control item in array)
                        {
                            item.Focus();
                            (item as DataGridView).CurrentCell = (item as DataGridView).Rows[0].Cells[Resources.ID];
                        }
                    else
                        btnOk.Focus(); // If no seat then focus on butoon
                    // Refreshes the total and the shared string without a prompt whenever the user
                    // leaves a seat downward.
                    SaveChanges(false);
                    return;
                }
            }
            else if (e.KeyCode == Keys.Up)
            {
                flagDownKey = true;
                // From the first row, the previous seat's grid is found by index minus one, and
                // the cursor goes to its first row. From the first seat the index becomes -1,
                // nothing matches, and focus goes to OK.
                if ((sender as DataGridView).CurrentRow.Index == 0)  // if first row move to previous seat
                {
                    var array = flowLayoutPanel1.Controls.Find(Resources.dataGridView + ((AppShared.ConvertToInt32((sender as DataGridView).Name.Replace(Resources.dataGridView, "")) - 1)).ToString(), true);
                    if (array.Length > 0)  // Check if previous seat found or not
                        foreach (Control item in array)
                        {
                            item.Focus();
                            (item as DataGridView).CurrentCell = (item as DataGridView).Rows[0].Cells[Resources.ID];
                        }
                    else
                        btnOk.Focus(); // If no seat then focus on butoon
                    return;
                }
                else
                {
                    (sender as DataGridView).CurrentCell = (sender as DataGridView).Rows[(sender as DataGridView).CurrentRow.Index - 1].Cells[Resources.ID];   // Go Upper Row in Gridview
                    e.Handled = true;
                }
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; the seat panels and grids are disposed
            // as children of the form's controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the fixed dialog: a split container with a 60-pixel top panel holding the route
        /// label, header labels and the two buttons, and a scrolling flow panel below that receives
        /// the seat panels. The button names come from resources so the Enter handler can match
        /// them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ITSAmenities_Multiple));
            this.btnPassengers = new Button();
            this.lblRouteDetail = new Label();
            this.lblSeat = new Label();
            this.lblAmenity = new Label();
            this.btnOk = new Button();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.splitContainer1 = new SplitContainer();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPassengers
            // 
            this.btnPassengers.Location = new Point(986, 31);
            this.btnPassengers.Name = Resources.Button2;
            this.btnPassengers.Size = new Size(96, 27);
            this.btnPassengers.TabIndex = 4;
            this.btnPassengers.Text = "Passengers";
            this.btnPassengers.UseVisualStyleBackColor = true;
            this.btnPassengers.Click += new EventHandler(this.btnPassengers_Click);
            this.btnPassengers.KeyDown += new KeyEventHandler(this.ITSAmenities_KeyUp);
            // 
            // lblRouteDetail
            // 
            this.lblRouteDetail.AutoEllipsis = true;
            this.lblRouteDetail.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblRouteDetail.Location = new Point(12, 5);
            this.lblRouteDetail.Name = "lblRouteDetail";
            this.lblRouteDetail.Size = new Size(700, 25);
            this.lblRouteDetail.TabIndex = 0;
            this.lblRouteDetail.Text = "Route";
            this.lblRouteDetail.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblSeat
            // 
            this.lblSeat.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblSeat.Location = new Point(760, 33);
            this.lblSeat.Name = "lblSeat";
            this.lblSeat.Size = new Size(110, 23);
            this.lblSeat.TabIndex = 2;
            this.lblSeat.Text = "Rate";
            this.lblSeat.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblAmenity
            // 
            this.lblAmenity.AutoSize = true;
            this.lblAmenity.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblAmenity.Location = new Point(12, 36);
            this.lblAmenity.Name = "lblAmenity";
            this.lblAmenity.Size = new Size(84, 18);
            this.lblAmenity.TabIndex = 1;
            this.lblAmenity.Text = "Amenities";
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(880, 31);
            this.btnOk.Name = Resources.buttonOK;
            this.btnOk.Size = new Size(96, 27);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.buttonOK_Click);
            this.btnOk.KeyDown += new KeyEventHandler(this.ITSAmenities_KeyUp);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.Location = new Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(1094, 386);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lblRouteDetail);
            this.splitContainer1.Panel1.Controls.Add(this.btnPassengers);
            this.splitContainer1.Panel1.Controls.Add(this.lblSeat);
            this.splitContainer1.Panel1.Controls.Add(this.btnOk);
            this.splitContainer1.Panel1.Controls.Add(this.lblAmenity);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.flowLayoutPanel1);
            this.splitContainer1.Size = new Size(1094, 450);
            this.splitContainer1.SplitterDistance = 60;
            this.splitContainer1.TabIndex = 0;
            // 
            // ITSAmenities_Multiple
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new Size(1094, 450);
            this.ControlBox = false;
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ITSAmenities_Multiple";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.ITSAmenities_Load);
            this.KeyDown += new KeyEventHandler(this.ITSAmenities_KeyDown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Label lblRouteDetail;
        private Button btnPassengers;
        private Button btnOk;
        private Label lblAmenity;
        private Label lblSeat;
        /// <summary>
        /// Parent of every seat panel; Load, SaveChanges and the arrow-key navigation all walk or
        /// search its controls.
        /// </summary>
        private FlowLayoutPanel flowLayoutPanel1;
        private SplitContainer splitContainer1;
    }
}
