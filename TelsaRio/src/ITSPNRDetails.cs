/*
 * Shows error details for one PNR number in a fixed-size dialog. The constructor builds the
 * controls and applies the colour scheme. It starts the server list, refresh button and
 * auto-refresh timer disabled, then passes the PNR number to DisplayReservationDetail. That method
 * reads the lookup row and exposes the flight and bus booking ids through the Tag and Text of two
 * buttons. It then switches between a compact layout and a taller one that shows the error fields.
 * The colour pass hides every child of each top-level panel, so it must run before the lookup,
 * which sets its error labels visible afterwards.
 */
#region USING DIRECTIVES
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

#endregion

namespace TelsaRio
{ // ALERT : THIS IS RESPONSIBLE FOR PNR DETAILS WINDOW

    public partial class ITSPNRDetails : System.Windows.Forms.Form
    {
        #region VARIABLE DECLARATION
        /// <summary>
        /// Set from the row's intPNRNo column by DisplayReservationDetail, or 0 when the lookup
        /// returns no rows.
        /// </summary>
        private int intCurrentPNRNo;
        /// <summary>
        /// The PNR number given to the constructor and the value DisplayReservationDetail is called
        /// with.
        /// </summary>
        private int intPNRNo;
        /// <summary>
        /// Created empty in the constructor before InitializeComponent, then replaced by each
        /// DisplayReservationDetail call with the lookup result.
        /// </summary>
        private DataTable dtbReservation;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button btnHotel;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label lblHeading;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Timer tmrAutoRefresh;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnRepPNR;
        private System.Windows.Forms.ComboBox cboServer;
        private System.Windows.Forms.CheckBox chkAutoRefresh;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.DataGridView dgvDetails;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Label lblEticket;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Panel grpRelated;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label lblErrorDate;
        private System.Windows.Forms.Label lblErrorTitle;
        private System.Windows.Forms.Label lblETicketNo;
        private System.Windows.Forms.Label lblPNRNo;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Button btnBus;
        private System.Windows.Forms.Button btnFlight;
        private System.Windows.Forms.TextBox textBox2;
        #endregion

        /// <summary>
        /// Only the first row of the lookup is read, and any further rows are ignored. An empty
        /// csErrorMessage selects the compact layout, and any other text selects the taller error
        /// layout.
        /// </summary>
        private void DisplayReservationDetail(int paraPNRNo)
        {
            dtbReservation = ITSDatabase.FetchPNRStatistics(paraPNRNo);
            // Cleared before the row check so a PNR with no rows leaves 0 rather than the previous
            // lookup's value.
            intCurrentPNRNo = 0;

            if (dtbReservation.Rows.Count > 0)
            {
                DataRow drwReservation = dtbReservation.Rows[0];

                lblEticket.Text = "";
                intCurrentPNRNo = AppShared.ConvertToInt32(drwReservation["intPNRNo"]);

                // A nonzero flight booking id is stored as an int in the button's Tag and appended
                // after the "Flight (" prefix in its text. An id of 0 hides the button and sets
                // Tag to 0.
                if (AppShared.ConvertToInt32(drwReservation["intFlightBookingId"]) != 0)
                {
                    btnFlight.Tag = AppShared.ConvertToInt32(drwReservation["intFlightBookingId"]);

                    btnFlight.Text = "Flight (" +
                        AppShared.ConvertToInt32(drwReservation["intFlightBookingId"]).ToString();
                    btnFlight.Visible = true;
                }
                else
                {
                    btnFlight.Tag = 0;
                    btnFlight.Visible = false;
                }

                // Same rule for the bus booking: the id goes into Tag and the text, or Tag 0 and
                // the button is hidden.
                if (AppShared.ConvertToInt32(drwReservation["intBusBookingId"]) != 0)
                {
                    btnBus.Tag = AppShared.ConvertToInt32(drwReservation["intBusBookingId"]);

                    btnBus.Text = "Bus (" +
                        AppShared.ConvertToInt32(drwReservation["intBusBookingId"]).ToString();
                    btnBus.Visible = true;
                }
                else
                {
                    btnBus.Tag = 0;
                    btnBus.Visible = false;
                }

                // Compact layout: the form is 533 by 344, btnInfo is 113 high, and the three side
                // buttons sit 36 pixels apart at y 24, 60 and 96 with the related-details panel
                // hidden.
                if (AppShared.SafeString(drwReservation["csErrorMessage"]) == "")
                {
                    Size = new Size(533, 344);
                    btnInfo.Size = new Size(461, 113);

                    btnRefresh.Location = new Point(13, 24);
                    btnRepPNR.Location = new Point(13, 60);


                    btnHotel.Location = new Point(13, 96);
                    grpRelated.Visible = false;
                }
                else
                {
                    // The error layout makes the form 115 pixels taller (344 to 459) and btnInfo
                    // 114 pixels taller (113 to 227). The side buttons keep their 36 pixel spacing
                    // but move down by 320, from y 24, 60, 96 to 344, 380, 416.
                    Size = new Size(533, 459);
                    btnInfo.Size = new Size(461, 227);

                    btnRefresh.Location = new Point(13, 344);
                    btnRepPNR.Location = new Point(13, 380);

                    btnHotel.Location = new Point(13, 416);

                    lblPNRNo.Text = AppShared.SafeString(drwReservation["csPNRNo"]);
                    lblETicketNo.Text = AppShared.SafeString(drwReservation["csETicketNo"]);
                    lblErrorTitle.Text = AppShared.SafeString(drwReservation["csErrorMessage"]);
                    lblErrorDate.Text = AppShared.SafeString(drwReservation["dtmCreatedOn"]);
                    // Visibility is set here rather than relied on, since the constructor hides
                    // every control that sits inside a top-level panel.
                    lblPNRNo.Visible = true;
                    lblETicketNo.Visible = true;
                    lblErrorTitle.Visible = true;
                    lblErrorDate.Visible = true;
                    grpRelated.Visible = true;


                }


            }
            else
            {
                // With no rows the form's Size is left unchanged, so a first lookup keeps the 536
                // by 223 size from the constructor. Only btnInfo and the side buttons return to
                // their compact sizes and positions.
                btnInfo.Size = new Size(461, 113);
                btnRefresh.Location = new Point(13, 24);
                btnRepPNR.Location = new Point(13, 60);

                btnHotel.Location = new Point(13, 96);

                grpRelated.Visible = false;
                ZalviRen.Show("This PNR does not Exist !", "Ticket Desk", ZalviRen.MessageIcon.Information);
            }

        }

        /// <summary>
        /// The order matters: InitializeComponent creates the controls, the colour pass then styles
        /// and hides panel contents, and only then does the lookup fill and resize the form.
        /// </summary>
        public ITSPNRDetails(int paraPNRNO)
        {
            dtbReservation = new DataTable();

            //This call is required by the Windows Form Designer.
            InitializeComponent();
            CodeControlLayout.Place(this);

            // Starting size; DisplayReservationDetail replaces it only when the lookup returns a
            // row.
            this.Size = new Size(536, 223);
            // The server list is a drop-down list with no free typing, and it is disabled along
            // with the refresh button and the timer.
            cboServer.DropDownStyle = ComboBoxStyle.DropDownList;
            cboServer.Enabled = false;
            btnRefresh.Enabled = false;
            tmrAutoRefresh.Enabled = false;

            this.BackColor = AppShared.FormBackColor;
            btnClose.ForeColor = System.Drawing.Color.Yellow;
            btnInfo.BackColor = AppShared.SearchBackColor;
            btnClose.BackColor = AppShared.SearchBackColor;
            btnHotel.BackColor = AppShared.SearchBackColor;
            btnRefresh.BackColor = AppShared.SearchBackColor;
            btnRepPNR.BackColor = AppShared.SearchBackColor;
            btnBus.BackColor = AppShared.SearchBackColor;
            btnFlight.BackColor = AppShared.SearchBackColor;
            btnHotel.ForeColor = System.Drawing.Color.Yellow;
            btnRefresh.ForeColor = System.Drawing.Color.Yellow;
            btnRepPNR.ForeColor = System.Drawing.Color.Yellow;
            btnFlight.ForeColor = System.Drawing.Color.Yellow;
            btnBus.ForeColor = System.Drawing.Color.Yellow;
            lblHeading.BackColor = AppShared.SearchBackColor;
            lblHeading.ForeColor = System.Drawing.Color.Yellow;
            pnlTitle.BackColor = System.Drawing.Color.Purple;
            lblCaption.ForeColor = System.Drawing.Color.Yellow;

            // Only the form's direct children are visited here. Controls one level inside a panel
            // are handled by the inner loop, and deeper ones are not visited.
            foreach (Control Ctl in this.Controls)
            {
                if (Ctl is System.Windows.Forms.Label)
                {
                    // A label tagged COLORED is drawn purple on light yellow; every other
                    // top-level label gets the search background.
                    if (AppShared.SafeString(Ctl.Tag) == "COLORED")
                    {
                        Ctl.BackColor = System.Drawing.Color.LightYellow;
                        Ctl.ForeColor = System.Drawing.Color.Purple;
                    }
                    else
                    {
                        Ctl.BackColor = AppShared.SearchBackColor;
                    }
                }

                if (Ctl is System.Windows.Forms.CheckBox)
                {
                    // The switch has only a default branch, so every top-level checkbox gets the
                    // search background whatever its tag.
                    switch (AppShared.SafeString(Ctl.Tag))
                    {
                        default:
                            Ctl.BackColor = AppShared.SearchBackColor;
                            break;

                    }
                }

                if (Ctl is System.Windows.Forms.Panel)
                {
                    Ctl.BackColor = AppShared.SearchBackColor;
                    // Panel children get the same COLORED rule as top-level labels, but it applies
                    // to any control type here, not just labels.
                    foreach (Control Ctl2 in Ctl.Controls)
                    {
                        if (AppShared.SafeString(Ctl2.Tag) == "COLORED")
                        {
                            Ctl2.ForeColor = System.Drawing.Color.Purple;
                            Ctl2.BackColor = System.Drawing.Color.LightYellow;
                        }
                        else
                        {
                            Ctl2.BackColor = AppShared.SearchBackColor;
                        }

                        // Every panel child is hidden regardless of its tag, so it stays hidden
                        // until other code sets it visible.
                        Ctl2.Visible = false;
                    }
                }
            }

            // Set after the loop, which only changes checkbox backgrounds, so this foreground
            // colour is not overwritten.
            chkAutoRefresh.ForeColor = System.Drawing.Color.YellowGreen;

            lblHeading.Text = "ERROR DETAILS";
            // Stored before the lookup so the field holds the number whose details are shown.
            intPNRNo = paraPNRNO;

            DisplayReservationDetail(intPNRNo);
        }


    }
}
