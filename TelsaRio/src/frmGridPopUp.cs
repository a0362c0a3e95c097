/*
 * Shows a pop-up grid of seat types, available seats and fares for one route schedule. The
 * constructor builds the designer controls, recolours them, stores the booking values it was
 * given, sets the title and size, and then loads the fares. If the query returns rows, a grid is
 * built in code, bound to the result and docked over the form, and the message label is hidden.
 * Otherwise the label stays and shows a red notice. Because the recolouring runs before the grid
 * exists, the grid gets its look only from its own settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using TelsaRio.Class;
using System.ComponentModel;
using System.Windows.Forms;
using AppS=TelsaRio.AppShared;
using System.Diagnostics.CodeAnalysis;



namespace TelsaRio
{
    [SuppressMessage("ReSharper", "MethodTooLong")]
    [SuppressMessage("ReSharper", "DelegateSubtraction")]
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class frmGridPopUp : Form
    {



        /// <summary>
        /// The new instance is only a placeholder: the constructor replaces it with the caller's
        /// object, which readonly still allows inside a constructor.
        /// </summary>
        readonly Class.Properties.PROP_CurBookingVars curBookingVars = new Class.Properties.PROP_CurBookingVars();
        public frmGridPopUp(Class.Properties.PROP_CurBookingVars ObjProp)
        {
            InitializeComponent();
            // At this point the only control is lblMsg, so only the label and the form are
            // recoloured here.
            FormFormating();
            // Must come before GetSeatWiseLayOut, which reads every query argument from this
            // object.
            curBookingVars = ObjProp;

            Text = (@"R: " + curBookingVars.RT_RouteTimeID
                + @" Com ID: " + curBookingVars.RouteNameDisplay);

            // Replaces the 220x80 client size from InitializeComponent with a 350x180 outer size.
            Size = new System.Drawing.Size(350, 180);


            GetSeatWiseLayOut(); //Get Seatmap & Other info

        }
        /// <summary>
        /// Returns every control of exactly the given type anywhere under the control. For each
        /// child it recurses, then appends the direct children, then filters by exact type.
        /// Subclasses of the type are not matched. For a form holding Panel P (containing Label L)
        /// and Label M, asking for Label yields L, then M.
        /// </summary>
        public IEnumerable<Control> GetAll(Control control, Type type)
        {
            var allcontrol = control.Controls.Cast<Control>();
            return allcontrol.SelectMany(ctrl => GetAll(ctrl, type)).Concat(allcontrol).Where(c => c.GetType() == type);

        }
        public void FormFormating()
        {
            // Each loop below matches exact types only, so a control type not listed keeps its
            // designer colours.
            BackColor = AppS.SearchBackColor;
            //============ Label Compont============//
            foreach (var c in GetAll(this, typeof(Label)))
            {
                c.BackColor = AppS.SearchBackColor;
                c.ForeColor = System.Drawing.Color.Yellow;
            }
            //============ Button Compont============//
            foreach (var c in GetAll(this, typeof(Button)))
            {
                c.BackColor = AppS.SearchBackColor;
                c.ForeColor = System.Drawing.Color.Yellow;
            }
            //============ GroubBox Compont============//
            foreach (var c in GetAll(this, typeof(GroupBox)))
            {
                c.BackColor = AppS.SearchBackColor;
                // Group boxes and panels get black text, while labels, buttons, radio buttons and
                // check boxes get yellow.
                c.ForeColor = System.Drawing.Color.Black;
            }
            //============ Panel Compont============//
            foreach (var c in GetAll(this, typeof(Panel)))
            {
                c.BackColor = AppS.SearchBackColor;
                c.ForeColor = System.Drawing.Color.Black;
            }
            //============ RadioButton Compont============//
            foreach (var c in GetAll(this, typeof(RadioButton)))
            {
                c.BackColor = AppS.SearchBackColor;
                c.ForeColor = System.Drawing.Color.Yellow;
            }
            //============ CheckBox Compont============//
            foreach (var c in GetAll(this, typeof(CheckBox)))
            {
                c.BackColor = AppS.SearchBackColor;
                c.ForeColor = System.Drawing.Color.Yellow;
            }
            //============ DataGridView Compont============//
            foreach (var c in GetAll(this, typeof(DataGridView)))
            {
                // The cast cannot fail, because GetAll matched this control's exact type.
                var CurGrdView = (DataGridView)c;
                CurGrdView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                CurGrdView.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                CurGrdView.ColumnHeadersDefaultCellStyle.BackColor = AppS.SearchBackColor;
                CurGrdView.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.Yellow;
                CurGrdView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                CurGrdView.ColumnHeadersHeight = 28;
                CurGrdView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                CurGrdView.BackgroundColor = AppS.PanelFromBackColor;
                CurGrdView.DefaultCellStyle.BackColor = AppS.PanelFromBackColor;
                CurGrdView.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                CurGrdView.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.DarkGray;
                CurGrdView.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
                CurGrdView.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
                CurGrdView.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular);
            }
        }

        private DataGridView grdSeatFare;
        /// <summary>
        /// Queries seat fares for the stored booking values and shows either a bound grid or the
        /// not-available message. It is called once, from the constructor.
        /// </summary>
        private void GetSeatWiseLayOut()
        {
            // The six arguments are taken straight from curBookingVars. The result is used as a
            // table whose Rows count decides which branch runs.
            var dtSeatFare = ITSDatabase.GetSeatWiseFare(curBookingVars.RM_RouteID,
                                                           curBookingVars.RT_RouteTimeID,
                                                           curBookingVars.MainArragementID,
                                                           curBookingVars.PSI_IsSameDay,
                                                            curBookingVars.JM_JourneyStartDate,
                                                            curBookingVars.CM_CompanyID

                                                           );

            // A table with zero rows takes the else branch, and no grid is created.
            if (dtSeatFare.Rows.Count > 0)
            {
                // With AutoGenerateColumns off, only the eight columns added below appear. Each
                // column is filled from the result column named by its DataPropertyName.
                grdSeatFare = new DataGridView
                {
                    Dock = DockStyle.Fill,
                    AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells,
                    ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing,
                    ReadOnly = false,
                    AllowUserToAddRows = false,
                    BackgroundColor = AppS.PanelFromBackColor,
                    AutoGenerateColumns = false
                };

                grdSeatFare.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Bus Name: ", DataPropertyName = "Bus_Name" });
                grdSeatFare.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Departure: ", DataPropertyName = "Departure" });
                grdSeatFare.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Arrival: ", DataPropertyName = "Arrival" });
                grdSeatFare.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Seat Type: ", DataPropertyName = "SeatType" });
                grdSeatFare.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Available Seat: ", DataPropertyName = "AvailableSeat" });
                grdSeatFare.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Fare: ", DataPropertyName = "Amt" });
                grdSeatFare.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "RouteID: ", DataPropertyName = "RM_RouteID" });
                grdSeatFare.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Schedule: ", DataPropertyName = "RT_RouteTimeID" });

                grdSeatFare.AutoGenerateColumns = false;
                grdSeatFare.BorderStyle = BorderStyle.None;
                grdSeatFare.ColumnHeadersDefaultCellStyle.BackColor = AppS.SearchBackColor;
                // The header colours are the reverse of the row colours set below: headers use
                // SearchBackColor as the background, and rows use it as the text colour.
                grdSeatFare.ColumnHeadersDefaultCellStyle.ForeColor = AppS.PanelFromBackColor;
                grdSeatFare.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None; 
                grdSeatFare.RowsDefaultCellStyle.BackColor = AppS.PanelFromBackColor;
                grdSeatFare.RowsDefaultCellStyle.ForeColor = AppS.SearchBackColor;
                grdSeatFare.BackgroundColor = grdSeatFare.RowsDefaultCellStyle.BackColor;
                // Selection colours are set equal to the normal row colours, so a selected cell
                // looks the same as an unselected one.
                grdSeatFare.DefaultCellStyle.SelectionBackColor = grdSeatFare.BackgroundColor;
                grdSeatFare.DefaultCellStyle.SelectionForeColor = grdSeatFare.RowsDefaultCellStyle.ForeColor;
                grdSeatFare.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
                grdSeatFare.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular); 
                grdSeatFare.RowHeadersVisible = false;
                grdSeatFare.AllowUserToAddRows = false;
                grdSeatFare.BorderStyle = BorderStyle.None;
                // Binding happens after the columns exist, so the rows fill those fixed columns.
                grdSeatFare.DataSource = dtSeatFare;
                // Docked with Fill, the grid takes the whole client area next to lblMsg.
                Controls.Add(grdSeatFare);
   
                
                // The label would otherwise still show the designer's message next to the grid.
                lblMsg.Visible = false;
         
            }
            else
            {
                // Keeps the label visible but enlarges it to 14 point and replaces the designer's
                // text.
                lblMsg.Font = new System.Drawing.Font(lblMsg.Font.FontFamily, 14F, System.Drawing.FontStyle.Bold);
                lblMsg.ForeColor = System.Drawing.Color.Red;
                lblMsg.Text = @"Seat Information are not available";
            }


        }






        /// <summary>
        /// Disposes the designer component container when disposing is true, then lets the base
        /// class release the form and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        private Label lblMsg;

        /// <summary>
        /// Creates only lblMsg. The grid is added later by GetSeatWiseLayOut, and the size set here
        /// is overridden by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGridPopUp));
            lblMsg = new System.Windows.Forms.Label();
            SuspendLayout();
            lblMsg.AutoSize = true;
            lblMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblMsg.ForeColor = System.Drawing.Color.Red;
            lblMsg.Location = new System.Drawing.Point(170, 17);
            lblMsg.Name = "lblMsg";
            lblMsg.Size = new System.Drawing.Size(136, 16);
            lblMsg.TabIndex = 6;
            lblMsg.Text = @"Seat Information Not Available";
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(220, 80);
            Controls.Add(lblMsg);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Name = "frmPopup";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "frmPopup";

            ResumeLayout(false);
            PerformLayout();
        }
    }
}
