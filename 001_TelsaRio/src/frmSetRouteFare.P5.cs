// frmSetRouteFare (route fare window opened from the booking window and the chart slider; its
// constructor is in frmSetRouteFaref6.cs): the window's designer code and controls, which no file
// held, and the methods the constructor calls that no file holds.
using System;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class frmSetRouteFare
    {
        private System.ComponentModel.IContainer components = null;
        private DataTable dtBusArragement = new DataTable();
        private Label lblCaption1;
        private Label lblCaption2;
        private Label lblPairCaption1;
        private Label lblPairCaption2;
        private Label lblSeatCaption1;
        private Label lblSeatCaption2;
        private Label lblCaptionAV1;
        private Label lblPairCaptionAV1;
        private DataGridViewTextBoxColumn DGC_Caption1;
        private DataGridViewTextBoxColumn DGC_PairCaption1;
        private DataGridViewTextBoxColumn DGC_SeatCaption1;
        private DataGridViewTextBoxColumn DGC_CaptionAV1;
        private DataGridViewTextBoxColumn DGC_PairCaptionAV1;
        private DataGridViewTextBoxColumn DGC_SeatCaptionAV1;
        private DataGridViewTextBoxColumn DGC_Caption2;
        private DataGridViewTextBoxColumn DGC_PairCaption2;
        private DataGridViewTextBoxColumn DGC_SeatCaption2;
        private DataGridViewTextBoxColumn DGC_CaptionAV2;
        private DataGridViewTextBoxColumn DGC_PairCaptionAV2;
        private DataGridViewTextBoxColumn DGC_SeatCaptionAV2;
        private DataGridViewTextBoxColumn DGC_Caption3;
        private DataGridViewTextBoxColumn DGC_PairCaption3;
        private DataGridViewTextBoxColumn DGC_SeatCaption3;
        private DataGridViewTextBoxColumn DGC_CaptionAV3;
        private DataGridViewTextBoxColumn DGC_PairCaptionAV3;
        private DataGridViewTextBoxColumn DGC_SeatCaptionAV3;
        private DataGridViewTextBoxColumn DGC_Caption4;
        private DataGridViewTextBoxColumn DGC_PairCaption4;
        private DataGridViewTextBoxColumn DGC_SeatCaption4;
        private DataGridViewTextBoxColumn DGC_CaptionAV4;
        private DataGridViewTextBoxColumn DGC_PairCaptionAV4;
        private DataGridViewTextBoxColumn DGC_SeatCaptionAV4;
        private Label lblCategory1;
        private Label lblCategory2;
        private Label lblCategory3;
        private Label lblCategory4;
        private Label lblCategory5;
        private Label lblCategory6;
        private Label lblCategory7;
        private Label lblCategory8;
        private Label lblCategory9;
        private Label lblCategory10;
        private Label lblCategory11;
        private Label lblCategory12;
        private Label lblCategory13;
        private Label lblCategory14;
        private Label lblCategory15;
        private Label lblCategory16;
        private Label lblCategory17;
        private Label lblCategory18;
        private Control DGC_Category1;
        private Control DGC_Category2;
        private Control DGC_Category3;
        private Control DGC_Category5;
        private Control DGC_Category6;
        private Control DGC_Category7;
        private TextBox txtCategory1;
        private TextBox txtCategory2;
        private TextBox txtCategory3;
        private TextBox txtCategory4;
        private TextBox txtCategory5;
        private TextBox txtCategory6;
        private TextBox txtCategory7;
        private TextBox txtCategory8;
        private TextBox txtCategory9;
        private TextBox txtCategory10;
        private TextBox txtCategory11;
        private TextBox txtCategory12;
        private TextBox txtCategory13;
        private TextBox txtCategory14;
        private TextBox txtCategory15;
        private TextBox txtCategory16;
        private TextBox txtCategory17;
        private TextBox txtCategory18;
        private DateTimePicker dtpCloseTime;
        private DateTimePicker dtpOpenTime;
        private DateTimePicker dtpFromJournyDate;
        private DateTimePicker dtpArrivalTime;
        private DateTimePicker dtpFromSkycellDate;
        private DateTimePicker dtpAllFromDate;
        private DateTimePicker dtpAllToDate;
        private ComboBox cmbKnownFrom;
        private ComboBox cmbShowcaseFrom;
        private ComboBox cmbRBTalvarelFrom;
        private ComboBox cmbRBClassicFrom;
        private ComboBox cmbSuperFrom;
        private Label lblHead;
        private DataGridView dgvraFare;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            FlowLayoutPanel flow = new FlowLayoutPanel();
            lblCaption1 = new Label();
            lblCaption2 = new Label();
            lblPairCaption1 = new Label();
            lblPairCaption2 = new Label();
            lblSeatCaption1 = new Label();
            lblSeatCaption2 = new Label();
            lblCaptionAV1 = new Label();
            lblPairCaptionAV1 = new Label();
            DGC_Caption1 = new DataGridViewTextBoxColumn();
            DGC_PairCaption1 = new DataGridViewTextBoxColumn();
            DGC_SeatCaption1 = new DataGridViewTextBoxColumn();
            DGC_CaptionAV1 = new DataGridViewTextBoxColumn();
            DGC_PairCaptionAV1 = new DataGridViewTextBoxColumn();
            DGC_SeatCaptionAV1 = new DataGridViewTextBoxColumn();
            DGC_Caption2 = new DataGridViewTextBoxColumn();
            DGC_PairCaption2 = new DataGridViewTextBoxColumn();
            DGC_SeatCaption2 = new DataGridViewTextBoxColumn();
            DGC_CaptionAV2 = new DataGridViewTextBoxColumn();
            DGC_PairCaptionAV2 = new DataGridViewTextBoxColumn();
            DGC_SeatCaptionAV2 = new DataGridViewTextBoxColumn();
            DGC_Caption3 = new DataGridViewTextBoxColumn();
            DGC_PairCaption3 = new DataGridViewTextBoxColumn();
            DGC_SeatCaption3 = new DataGridViewTextBoxColumn();
            DGC_CaptionAV3 = new DataGridViewTextBoxColumn();
            DGC_PairCaptionAV3 = new DataGridViewTextBoxColumn();
            DGC_SeatCaptionAV3 = new DataGridViewTextBoxColumn();
            DGC_Caption4 = new DataGridViewTextBoxColumn();
            DGC_PairCaption4 = new DataGridViewTextBoxColumn();
            DGC_SeatCaption4 = new DataGridViewTextBoxColumn();
            DGC_CaptionAV4 = new DataGridViewTextBoxColumn();
            DGC_PairCaptionAV4 = new DataGridViewTextBoxColumn();
            DGC_SeatCaptionAV4 = new DataGridViewTextBoxColumn();
            lblCategory1 = new Label();
            lblCategory2 = new Label();
            lblCategory3 = new Label();
            lblCategory4 = new Label();
            lblCategory5 = new Label();
            lblCategory6 = new Label();
            lblCategory7 = new Label();
            lblCategory8 = new Label();
            lblCategory9 = new Label();
            lblCategory10 = new Label();
            lblCategory11 = new Label();
            lblCategory12 = new Label();
            lblCategory13 = new Label();
            lblCategory14 = new Label();
            lblCategory15 = new Label();
            lblCategory16 = new Label();
            lblCategory17 = new Label();
            lblCategory18 = new Label();
            DGC_Category1 = new Control();
            DGC_Category2 = new Control();
            DGC_Category3 = new Control();
            DGC_Category5 = new Control();
            DGC_Category6 = new Control();
            DGC_Category7 = new Control();
            txtCategory1 = new TextBox();
            txtCategory2 = new TextBox();
            txtCategory3 = new TextBox();
            txtCategory4 = new TextBox();
            txtCategory5 = new TextBox();
            txtCategory6 = new TextBox();
            txtCategory7 = new TextBox();
            txtCategory8 = new TextBox();
            txtCategory9 = new TextBox();
            txtCategory10 = new TextBox();
            txtCategory11 = new TextBox();
            txtCategory12 = new TextBox();
            txtCategory13 = new TextBox();
            txtCategory14 = new TextBox();
            txtCategory15 = new TextBox();
            txtCategory16 = new TextBox();
            txtCategory17 = new TextBox();
            txtCategory18 = new TextBox();
            dtpCloseTime = new DateTimePicker();
            dtpOpenTime = new DateTimePicker();
            dtpFromJournyDate = new DateTimePicker();
            dtpArrivalTime = new DateTimePicker();
            dtpFromSkycellDate = new DateTimePicker();
            dtpAllFromDate = new DateTimePicker();
            dtpAllToDate = new DateTimePicker();
            cmbKnownFrom = new ComboBox();
            cmbShowcaseFrom = new ComboBox();
            cmbRBTalvarelFrom = new ComboBox();
            cmbRBClassicFrom = new ComboBox();
            cmbSuperFrom = new ComboBox();
            lblHead = new Label();
            dgvraFare = new DataGridView();
            lblCaption1.Name = "lblCaption1";
            lblCaption1.AutoSize = true;
            flow.Controls.Add(lblCaption1);
            lblCaption2.Name = "lblCaption2";
            lblCaption2.AutoSize = true;
            flow.Controls.Add(lblCaption2);
            lblPairCaption1.Name = "lblPairCaption1";
            lblPairCaption1.AutoSize = true;
            flow.Controls.Add(lblPairCaption1);
            lblPairCaption2.Name = "lblPairCaption2";
            lblPairCaption2.AutoSize = true;
            flow.Controls.Add(lblPairCaption2);
            lblSeatCaption1.Name = "lblSeatCaption1";
            lblSeatCaption1.AutoSize = true;
            flow.Controls.Add(lblSeatCaption1);
            lblSeatCaption2.Name = "lblSeatCaption2";
            lblSeatCaption2.AutoSize = true;
            flow.Controls.Add(lblSeatCaption2);
            lblCaptionAV1.Name = "lblCaptionAV1";
            lblCaptionAV1.AutoSize = true;
            flow.Controls.Add(lblCaptionAV1);
            lblPairCaptionAV1.Name = "lblPairCaptionAV1";
            lblPairCaptionAV1.AutoSize = true;
            flow.Controls.Add(lblPairCaptionAV1);
            dgvraFare.Columns.Add(DGC_Caption1);
            dgvraFare.Columns.Add(DGC_PairCaption1);
            dgvraFare.Columns.Add(DGC_SeatCaption1);
            dgvraFare.Columns.Add(DGC_CaptionAV1);
            dgvraFare.Columns.Add(DGC_PairCaptionAV1);
            dgvraFare.Columns.Add(DGC_SeatCaptionAV1);
            lblCategory1.Name = "lblCategory1";
            lblCategory1.AutoSize = true;
            flow.Controls.Add(lblCategory1);
            lblCategory2.Name = "lblCategory2";
            lblCategory2.AutoSize = true;
            flow.Controls.Add(lblCategory2);
            lblCategory3.Name = "lblCategory3";
            lblCategory3.AutoSize = true;
            flow.Controls.Add(lblCategory3);
            lblCategory4.Name = "lblCategory4";
            lblCategory4.AutoSize = true;
            flow.Controls.Add(lblCategory4);
            lblCategory5.Name = "lblCategory5";
            lblCategory5.AutoSize = true;
            flow.Controls.Add(lblCategory5);
            lblCategory6.Name = "lblCategory6";
            lblCategory6.AutoSize = true;
            flow.Controls.Add(lblCategory6);
            lblCategory7.Name = "lblCategory7";
            lblCategory7.AutoSize = true;
            flow.Controls.Add(lblCategory7);
            lblCategory8.Name = "lblCategory8";
            lblCategory8.AutoSize = true;
            flow.Controls.Add(lblCategory8);
            lblCategory9.Name = "lblCategory9";
            lblCategory9.AutoSize = true;
            flow.Controls.Add(lblCategory9);
            lblCategory10.Name = "lblCategory10";
            lblCategory10.AutoSize = true;
            flow.Controls.Add(lblCategory10);
            lblCategory11.Name = "lblCategory11";
            lblCategory11.AutoSize = true;
            flow.Controls.Add(lblCategory11);
            lblCategory12.Name = "lblCategory12";
            lblCategory12.AutoSize = true;
            flow.Controls.Add(lblCategory12);
            lblCategory13.Name = "lblCategory13";
            lblCategory13.AutoSize = true;
            flow.Controls.Add(lblCategory13);
            lblCategory14.Name = "lblCategory14";
            lblCategory14.AutoSize = true;
            flow.Controls.Add(lblCategory14);
            lblCategory15.Name = "lblCategory15";
            lblCategory15.AutoSize = true;
            flow.Controls.Add(lblCategory15);
            lblCategory16.Name = "lblCategory16";
            lblCategory16.AutoSize = true;
            flow.Controls.Add(lblCategory16);
            lblCategory17.Name = "lblCategory17";
            lblCategory17.AutoSize = true;
            flow.Controls.Add(lblCategory17);
            lblCategory18.Name = "lblCategory18";
            lblCategory18.AutoSize = true;
            flow.Controls.Add(lblCategory18);
            txtCategory1.Name = "txtCategory1";
            flow.Controls.Add(txtCategory1);
            txtCategory2.Name = "txtCategory2";
            flow.Controls.Add(txtCategory2);
            txtCategory3.Name = "txtCategory3";
            flow.Controls.Add(txtCategory3);
            txtCategory4.Name = "txtCategory4";
            flow.Controls.Add(txtCategory4);
            txtCategory5.Name = "txtCategory5";
            flow.Controls.Add(txtCategory5);
            txtCategory6.Name = "txtCategory6";
            flow.Controls.Add(txtCategory6);
            txtCategory7.Name = "txtCategory7";
            flow.Controls.Add(txtCategory7);
            txtCategory8.Name = "txtCategory8";
            flow.Controls.Add(txtCategory8);
            txtCategory9.Name = "txtCategory9";
            flow.Controls.Add(txtCategory9);
            txtCategory10.Name = "txtCategory10";
            flow.Controls.Add(txtCategory10);
            txtCategory11.Name = "txtCategory11";
            flow.Controls.Add(txtCategory11);
            txtCategory12.Name = "txtCategory12";
            flow.Controls.Add(txtCategory12);
            txtCategory13.Name = "txtCategory13";
            flow.Controls.Add(txtCategory13);
            txtCategory14.Name = "txtCategory14";
            flow.Controls.Add(txtCategory14);
            txtCategory15.Name = "txtCategory15";
            flow.Controls.Add(txtCategory15);
            txtCategory16.Name = "txtCategory16";
            flow.Controls.Add(txtCategory16);
            txtCategory17.Name = "txtCategory17";
            flow.Controls.Add(txtCategory17);
            txtCategory18.Name = "txtCategory18";
            flow.Controls.Add(txtCategory18);
            dtpCloseTime.Name = "dtpCloseTime";
            flow.Controls.Add(dtpCloseTime);
            dtpOpenTime.Name = "dtpOpenTime";
            flow.Controls.Add(dtpOpenTime);
            dtpFromJournyDate.Name = "dtpFromJournyDate";
            flow.Controls.Add(dtpFromJournyDate);
            dtpArrivalTime.Name = "dtpArrivalTime";
            flow.Controls.Add(dtpArrivalTime);
            dtpFromSkycellDate.Name = "dtpFromSkycellDate";
            flow.Controls.Add(dtpFromSkycellDate);
            dtpAllFromDate.Name = "dtpAllFromDate";
            flow.Controls.Add(dtpAllFromDate);
            dtpAllToDate.Name = "dtpAllToDate";
            flow.Controls.Add(dtpAllToDate);
            cmbKnownFrom.Name = "cmbKnownFrom";
            flow.Controls.Add(cmbKnownFrom);
            cmbShowcaseFrom.Name = "cmbShowcaseFrom";
            flow.Controls.Add(cmbShowcaseFrom);
            cmbRBTalvarelFrom.Name = "cmbRBTalvarelFrom";
            flow.Controls.Add(cmbRBTalvarelFrom);
            cmbRBClassicFrom.Name = "cmbRBClassicFrom";
            flow.Controls.Add(cmbRBClassicFrom);
            cmbSuperFrom.Name = "cmbSuperFrom";
            flow.Controls.Add(cmbSuperFrom);
            lblHead.Name = "lblHead";
            lblHead.AutoSize = true;
            flow.Controls.Add(lblHead);
            SuspendLayout();
            flow.Dock = DockStyle.Top;
            flow.Height = 330;
            flow.AutoScroll = true;
            lblHead.Dock = DockStyle.Top;
            dgvraFare.Dock = DockStyle.Fill;
            dgvraFare.Name = "dgvraFare";
            Controls.Add(dgvraFare);
            Controls.Add(flow);
            Controls.Add(lblHead);
            Name = "frmSetRouteFare";
            Text = "Set Route Fare";
            ClientSize = new System.Drawing.Size(1000, 700);
            ResumeLayout(false);
        }

        /// <summary>Journey-date pickers show the date, the open and close pickers the date and time.</summary>
        private void DatePickerSetting()
        {
            foreach (DateTimePicker dtp in new[] { dtpFromJournyDate, dtpArrivalTime, dtpFromSkycellDate, dtpAllFromDate, dtpAllToDate })
            {
                dtp.Format = DateTimePickerFormat.Custom;
                dtp.CustomFormat = "dd-MMM-yyyy";
            }
            foreach (DateTimePicker dtp in new[] { dtpOpenTime, dtpCloseTime })
            {
                dtp.Format = DateTimePickerFormat.Custom;
                dtp.CustomFormat = "dd-MMM-yyyy hh:mm tt";
            }
        }

        /// <summary>Reads the route's cities for this timing: the from-cities the copy-time lists offer.</summary>
        private void LoadInit(int RM_RouteID)
        {
            dtMainFromCity = ITSDatabase.GetRouteMiddlecity(RM_RouteID, objBookingVars.RT_RouteTimeID, objBookingVars.JM_JourneyStartTime);
        }

        /// <summary>The copy-time from-lists take the route's cities.</summary>
        private void BindFromCombo()
        {
            foreach (ComboBox cmb in new[] { cmbKnownFrom, cmbShowcaseFrom, cmbRBTalvarelFrom, cmbRBClassicFrom, cmbSuperFrom })
            {
                BindCityCombo(cmb, dtMainFromCity);
            }
        }

        /// <summary>The to-city table follows the main from-city of the booking window.</summary>
        private void BindToCombo()
        {
            dtToCity = ITSDatabase.GetToCityByMainFromCity(objBookingVars);
        }

        /// <summary>The side (from) table is the route's city list.</summary>
        private void BindSideCombo()
        {
            dtFromCity = dtMainFromCity.Copy();
        }

        private static void BindCityCombo(ComboBox cmb, DataTable dt)
        {
            if (dt.Columns.Count < 2)
            {
                return;
            }
            cmb.DataSource = dt.Copy();
            cmb.ValueMember = dt.Columns[0].ColumnName;
            cmb.DisplayMember = dt.Columns[1].ColumnName;
        }

        /// <summary>Shows the trip the fares are set for and the date range they start from.</summary>
        private void SetRouteDetails(Class.Properties.PROP_CurBookingVars obj)
        {
            dtpAllFromDate.Value = obj.JM_JourneyStartDate < dtpAllFromDate.MinDate ? dtpAllFromDate.MinDate : obj.JM_JourneyStartDate;
            dtpAllToDate.Value = dtpAllFromDate.Value;
        }

        /// <summary>Skycell dates start from the shifted journey date, no earlier than their minimum.</summary>
        private void GetSkycellAssignmentFromRouteCode()
        {
            if (dtpFromSkycellDate.Value < dtpFromSkycellDate.MinDate)
            {
                dtpFromSkycellDate.Value = dtpFromSkycellDate.MinDate;
            }
        }
    }
}
