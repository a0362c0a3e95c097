/*
 * Event handlers for the login form: keyboard and mouse navigation between its text boxes and the
 * two branch combos, a window-grow animation, and the hand-off to the booking form. GrowTimer
 * raises the form one pixel per tick up to 455, then starts RevealTimer, which lays out the pop-up
 * and advertisement panels and starts the background workers. OpenBooking hides this form, builds
 * two empty shared tables in AppShared and shows ITSBooking modally. Closing that form runs
 * ITSLogin_FormClosed, which ends the process. Branch combo changes copy the chosen branch's id,
 * city and name into AppShared.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
namespace TelsaRio
{
    public partial class ITSLogin : Form
    {
        #region Common Function

        /// <summary>
        /// Also wired to the booking form's FormClosed in OpenBooking, so closing either form ends
        /// the application; Kill follows Exit so the process stops even if other windows or threads
        /// remain.
        /// </summary>
        private void ITSLogin_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.Exit();
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// Enter submits the login exactly as the login button would, and Left arrow moves focus
        /// back to c6613200199d99ba0c8a165d7be4da851.
        /// </summary>
        private void Login_KeyDown(object sender, KeyEventArgs e)
        {
            if (Convert.ToInt32(e.KeyCode) == (int)Keys.Enter)
            {
                cmdLogin_Click(sender, e);
            }
            if (Convert.ToInt32(e.KeyCode) == (int)Keys.Left)
            {
                c6613200199d99ba0c8a165d7be4da851.Focus();
            }
        }
         
        private void Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion Common Function

        #region Designer Function

        /// <summary>
        /// Up moves to c3e3bc090cffd0cbf6e956bde2b6657fe; Down prefers the login-branch combo and
        /// falls back to the registered-branch combo when it is disabled.
        /// </summary>
        private void Navigation_KeyDown(object sender, KeyEventArgs e)
        {
            if (Convert.ToInt32(e.KeyCode) == (int)Keys.Up)
            {
                c3e3bc090cffd0cbf6e956bde2b6657fe.Focus();
            }
            if (Convert.ToInt32(e.KeyCode) == (int)Keys.Down)
            {
                if (cmbLoginBranch.Enabled == true)
                {
                    cmbLoginBranch.Focus();
                }
                else
                {
                    cmbRegisteredBranch.Focus();
                }
            }
            // Lets queued window messages, including the focus change, be processed before the
            // handler returns.
            Application.DoEvents();
        }

        private void EnterNavigation_KeyDown(object sender, KeyEventArgs e)
        {
            if (Convert.ToInt32(e.KeyCode) == (int)Keys.Enter)
            {
                // When Is_Company_Change is set, the registered-branch selection handler is called
                // by hand before focus moves on.
                if (Is_Company_Change)
                {
                    cmbRegisteredBranch_SelectedIndexChanged(cmbRegisteredBranch, new EventArgs());
                }
                if (cmbLoginBranch.Enabled == true)
                {
                    cmbLoginBranch.Focus();
                }
                else
                {
                    c6613200199d99ba0c8a165d7be4da851.Focus();
                }
            }
        }

        //[--- Begning Of Hide Application : Panel Visible false ---]
        private void RevealTimer_Tick(object sender, EventArgs e)
        {
            // Stopped first so each Start produces exactly one run of this layout code.
            RevealTimer.Stop();
            // GrowTimer sets Height to exactly 455 before starting this timer, so on that path
            // only the advertisement is shown; any other height takes the full layout branch.
            if (Height != 455)
            {
                pnlPopUp.Visible = false;
                // The pop-up takes the size and position of the pnlPopUpPlace placeholder.
                pnlPopUp.Size = pnlPopUpPlace.Size;
                pnlPopUp.Location = new Point(pnlPopUpPlace.Location.X, pnlPopUpPlace.Location.Y);
                Application.DoEvents();
                pnlAdvertisement.Visible = false;
                // Puts the advertisement's top 21 pixels above the pop-up's bottom edge; a pop-up
                // at Y=100 with height 200 gives Y=279.
                pnlAdvertisement.Location = new Point(pnlPopUp.Location.X, pnlPopUp.Location.Y + pnlPopUp.Height - 21);
                pnlAdvertisement.BringToFront();
                if (pb_Home.Visible)
                {
                    // The second worker is started only while pb_Home is visible.
                    c7e380900ce2a9597b4e3f680d9aeb956.RunWorkerAsync();
                }
            }
            else
            {
                pnlAdvertisement.Visible = true;
            }
            // RouteWorker starts on both branches; BackgroundWorker.RunWorkerAsync throws
            // InvalidOperationException if that worker is still busy.
            RouteWorker.RunWorkerAsync();
            Application.DoEvents();
        }
        //[--- Ending Of Hide Application : Panel Visible false ---]

        //[--- Load Company Branch : Subs ---]
        private void OpenBooking()
        {
            Hide();
            Application.DoEvents();
            // Both timers are stopped so no tick resizes or relays the hidden form while the
            // booking form is open.
            RevealTimer.Stop();
            GrowTimer.Stop();
            ITSBooking objBooking = new ITSBooking();
            // Closing the booking form therefore exits the whole application.
            objBooking.FormClosed += new FormClosedEventHandler(ITSLogin_FormClosed);
            // Each call replaces the shared table with a new empty one; ArrangementId and
            // IsServiceLoading are int, all other columns string.
            AppShared.DtArrangementXfer = new DataTable();
            AppShared.DtArrangementXfer.Columns.Add("ArrangementId", typeof(int));
            AppShared.DtArrangementXfer.Columns.Add("IsServiceLoading", typeof(int));
            AppShared.DtArrangementXfer.Columns.Add("VehicleType", typeof(System.String));
            AppShared.DtArrangementXfer.Columns.Add("FromDate", typeof(System.String));
            AppShared.DtArrangementXfer.Columns.Add("VehicleNo", typeof(System.String));
            AppShared.DtArrangementXfer.Columns.Add("DriverNo", typeof(System.String));
            AppShared.DtArrangementXfer.Columns.Add("Description", typeof(System.String));
            AppShared.DtArrangementXfer.Columns.Add("Route", typeof(System.String));
            AppShared.DtArrangementXfer.Columns.Add("IsLocked", typeof(System.String));
            AppShared.DtArrangementXfer.Columns.Add("IsReportWorking", typeof(System.String));
            AppShared.DtArrangementXfer.Columns.Add("BusArrModeId", typeof(System.String));
            // Shares the first six columns and BusArrModeId with the arrangement table, but
            // carries reporting and route fields instead of Description, Route, IsLocked and
            // IsReportWorking.
            AppShared.DtRouteXFer = new DataTable();
            AppShared.DtRouteXFer.Columns.Add("ArrangementId", typeof(int));
            AppShared.DtRouteXFer.Columns.Add("IsServiceLoading", typeof(int));
            AppShared.DtRouteXFer.Columns.Add("VehicleType", typeof(System.String));
            AppShared.DtRouteXFer.Columns.Add("FromDate", typeof(System.String));
            AppShared.DtRouteXFer.Columns.Add("VehicleNo", typeof(System.String));
            AppShared.DtRouteXFer.Columns.Add("DriverNo", typeof(System.String));
            AppShared.DtRouteXFer.Columns.Add("ReportingStr", typeof(System.String));
            AppShared.DtRouteXFer.Columns.Add("From", typeof(System.String));
            AppShared.DtRouteXFer.Columns.Add("Via", typeof(System.String));
            AppShared.DtRouteXFer.Columns.Add("To", typeof(System.String));
            AppShared.DtRouteXFer.Columns.Add("RouteId", typeof(System.String));
            AppShared.DtRouteXFer.Columns.Add("RouteScheduleCode", typeof(System.String));
            AppShared.DtRouteXFer.Columns.Add("BusArrModeId", typeof(System.String));

            // Blocks here until the booking form closes.
            DialogResult objResultAlt = objBooking.ShowDialog();
        }
        //[--- Ending Of Load Company Branch : Subs ---]

        private void GrowTimer_Tick(object sender, EventArgs e)
        {
            // Each tick adds one pixel of height and moves the form up one pixel, so the bottom
            // edge stays put; from a height of 400 it takes 55 ticks.
            if (this.Height < 455)
            {
                this.Height = this.Height + 1;
                Location = new Point(Location.X, Location.Y - 1);
            }
            else
            {
                GrowTimer.Stop();
                // Pins the height at exactly 455, the value RevealTimer_Tick tests for.
                this.Height = 455;
                RevealTimer.Enabled = true;
                RevealTimer.Start();
            }
        }

        private void FirstTextBox_Enter(object sender, EventArgs e)
        {
            // Selects the whole text on entry so typing replaces it.
            c6613200199d99ba0c8a165d7be4da851.SelectionStart = 0;
            c6613200199d99ba0c8a165d7be4da851.SelectionLength = c6613200199d99ba0c8a165d7be4da851.Text.Length;
        }

        private void SecondTextBox_Enter(object sender, EventArgs e)
        {
            c3e3bc090cffd0cbf6e956bde2b6657fe.SelectionStart = 0;
            c3e3bc090cffd0cbf6e956bde2b6657fe.SelectionLength = c3e3bc090cffd0cbf6e956bde2b6657fe.Text.Length;
        }

        private void Website_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.company.example/");
        }

        private void Diagnostics_KeyDown(object sender, KeyEventArgs e)
        {
            //Ctrl + Alt + X
            if (e.Control == true)
            {
                if (e.Alt == true)
                {
                    if (Convert.ToInt32(e.KeyCode) == (int)Keys.X)
                    {
                        string strEdtionInfo = "";
                        try
                        {
                            // Any failure of the MAX over the Edtion column is swallowed, leaving
                            // the edition line empty in the message.
                            strEdtionInfo = "New Edition :" + dt_RegisteredBranch.Compute("MAX(Edtion)", string.Empty).ToString();
                        }
                        catch { }
                        DialogResult dgResult = MessageBox.Show("Branch_Id :" + AppShared.Branch_Id + "\nBranch_CityId :" + AppShared.Branch_CityId
                            + "\nserviceLoadingSource :" + AppShared.serviceLoadingSource + "\nTestServer 1 :" + AppShared.TestServer1.ToString() + " -123\n"
                            + AppShared.TestServer2.ToString() + " -123\n" + AppShared.TestServer3.ToString() + " -123\n"
                            + AppShared.TestServer4.ToString() + " -123\n" + strEdtionInfo);
                    }
                }
            }
        }
        
        private void Login_Click(object sender, EventArgs e)
        {
            // Clicking the login control runs the same login handler, with
            // cac758a4e697789c3b9e97128465d4ae4 passed as the sender.
            cmdLogin_Click(cac758a4e697789c3b9e97128465d4ae4, new EventArgs());
        }

        private void Login_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void Login_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void Login_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void Login_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void Exit_Click(object sender, EventArgs e)
        {
            Application.Exit();
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }

        private void Exit_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void Exit_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void Exit_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void Exit_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void ApplyHomeImage(object sender, EventArgs e)
        {
            // The picture changes only when a home image has been loaded; otherwise pb_Home keeps
            // its current image.
            if (AppShared.HomeIMG != null)
            {
                pb_Home.Image = AppShared.HomeIMG;
            }
        }

        private void CompanyCombo_Changed(object sender, EventArgs e)
        {

            // With more than one login branch to choose from, focus moves on to
            // c6613200199d99ba0c8a165d7be4da851; otherwise it returns to the registered-branch
            // combo.
            if (cmbLoginBranch.Items.Count > 1)
            {
                c6613200199d99ba0c8a165d7be4da851.Focus();
            }
            else
            {
                cmbRegisteredBranch.Focus();
            }
            c29813e6aa6dd9505522500c606cb3336.Text = "";
            lblCompanySearch.Text = "";
            if (AppShared.ISCompanyAutoSugest)
            {
                // The selected value is saved before the combo is rebound to dt_RegisteredBranch
                // and restored afterwards, since resetting the data source moves the selection.
                string SelectedComp = cmbRegisteredBranch.SelectedValue.ToString();
                cmbRegisteredBranch.DataSource = dt_RegisteredBranch;
                cmbRegisteredBranch.DisplayMember = "Fleet_Title";
                cmbRegisteredBranch.ValueMember = "Fleet_Id";
                cmbRegisteredBranch.SelectedValue = SelectedComp;
            }
        }


        private void AltId_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the update while Is_Binding is set, so repopulating the combos does not
            // overwrite the shared branch fields.
            if (Is_Binding)
                return;

            try
            {
                AppShared.Company_Id_Session = AppShared.ConvertToInt32(cmbRegisteredBranch.SelectedValue);
                // Filtering a copy leaves dt_BranchList's own default view unfiltered.
                DataTable dtTemp = dt_BranchList.Copy();
                dtTemp.DefaultView.RowFilter = "Fleet_Id=" + AppShared.ConvertToInt32(cmbLoginBranch.SelectedValue);
                dtTemp = dtTemp.DefaultView.ToTable();

                // When no branch matches the selected Fleet_Id, the previous branch fields and
                // label are kept.
                if (dtTemp.Rows.Count > 0)
                {
                    AppShared.Branch_CityId = AppShared.ConvertToInt32(dtTemp.Rows[0]["City_Id"]);
                    AppShared.Branch_Id = AppShared.ConvertToInt32(dtTemp.Rows[0]["Branch_Id"]);
                    AppShared.Branch_Name = AppShared.SafeString(dtTemp.Rows[0]["Branch_Name"]);
                    lblSelectedBranch.Text = AppShared.Branch_Name;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged rather than shown, so the form stays usable.
                AppShared.SetErrorLog("Agent Alt. ID Changed :- " + ex.ToString());
            }
        }

        private void Combo_DropDown(object sender, EventArgs e)
        {
            try
            {
                ComboBox comboBox = (ComboBox)sender;
                // The width starts at a 150-pixel minimum and grows to the widest Branch_Name
                // measured in the combo's font; names 120 and 210 pixels wide give 210.
                int width = 150;

                Graphics g = comboBox.CreateGraphics();
                Font font = comboBox.Font;

                int newWidth;
                // Each item must be a DataRowView with a Branch_Name column; any other item makes
                // the loop throw, and the error is logged.
                foreach (DataRowView s in ((ComboBox)sender).Items)
                {
                    newWidth = (int)g.MeasureString(AppShared.SafeString(s["Branch_Name"]), font).Width;
                    if (width < newWidth)
                    {
                        width = newWidth;
                    }
                }

                comboBox.DropDownWidth = width;
                comboBox.MaxDropDownItems = 10;
                comboBox.ForeColor = Color.Black;

            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Company Dropdown Opend :- " + ex.ToString());
            }
        }

        private void Combo_DropDownClosed(object sender, EventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            // Resets the text colour once the list closes, as the open handler also does.
            comboBox.ForeColor = Color.Black;
        }

        #endregion Designer Function
    }
}
