using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Linq;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Each tick adds one panel to each of the two containers at the current index, then
        /// advances the index. The timer stops itself once the index reaches the limit, so both
        /// arrays must be at least that long.
        /// </summary>
        private void animationTimer_Tick(object sender, EventArgs e)
        {
            if (animationIndex >= A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(155293))
            {
                c92f6422387581ab15b3c31a0b21e4be8.Stop();
                return;
            }

            // The panels are created first and added to the containers afterwards. BringToFront on
            // a control that has no parent yet does not decide its z-order among its future
            // siblings.
            cfb76b9905ce81a59ecfccb47d9cbb0a6[animationIndex] = new A.c1bdc4b0e386cad7691bdc2284cdd0530();
            cfb76b9905ce81a59ecfccb47d9cbb0a6[animationIndex].BringToFront();

            c73ed3907f136c103320fa17e19c131ca[animationIndex] = new A.c1bdc4b0e386cad7691bdc2284cdd0530();
            c73ed3907f136c103320fa17e19c131ca[animationIndex].BringToFront();

            c81c4ed73547a08f9719833ebc84d5f47.Controls.Add(cfb76b9905ce81a59ecfccb47d9cbb0a6[animationIndex]);
            ccb637d27e3704a558a6a01442afab287.Controls.Add(c73ed3907f136c103320fa17e19c131ca[animationIndex]);

            animationIndex += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(155297);
        }

#if REPEAT // cmbFromCity_KeyDown stands fuller in ITSBooking.CityAndRouteComboEvents.cs
        private void cmbFromCity_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Tab))
            {
                c9d62383d71444dd7c87e4ab3c735fd75.Focus();
            }
        }
#endif

        private void reportsBkg_DoWork(object sender, DoWorkEventArgs e)
        {
            ITSDatabase.Reports_Inquiry();
            ITSDatabase.CompanyReport();
        }

        /// <summary>
        /// Returns an empty table when the user lacks the right or the fetch fails. Callers
        /// therefore see zero rows, never null, and show the plain caption.
        /// </summary>
        public DataTable GetPrePaidBranchBalance()
        {
            DataTable dtSummary = new DataTable();
            try
            {
                if (AppShared.UserRightsGA.ShowPrepaidBranchBalance)
                {
                    dtSummary = ITSDatabase.FetchPrepaidBranchBalance(AppShared.Branch_Id);
                }
            } catch (Exception ex)
            {
                AppShared.SetErrorLog("GetPrePaidBranchBalance - " + ex.ToString());
            }
            return dtSummary;
        }

        /// <summary>
        /// Splits the fields produced for one seat location into the arrays used for seat
        /// placement: seats are comma-separated, titles and the layout string are
        /// semicolon-separated. If no matching row exists, both strings stay empty and each split
        /// yields a single empty element rather than an empty array.
        /// </summary>
        private void systemSeatNoGeneration(string pBusLayout)
        {
            string strTitle = "";
            string strSeats = "";

            PrepareIntValuesForCalculation(pBusLayout, out strTitle, out strSeats);

            c59ad65836ce2d1b17e13140303d9ca0e = strSeats.Split(',');
            c6e1ba3ce430220fa2964e8d50e421e4b = strTitle.Split(';');

            c3a2ae31e4bdea3abc1ffca130cb2d6f2 = pBusLayout.Split(';');
        }

        private void PrepareIntValuesForCalculation(string pResvRecord, out string strTitle, out string strSeats)
        {
            strTitle = "";
            strSeats = "";

            DataTable dtSeat = c819b6d70f14a0e00c643e365363e63e9.Copy();

            // pResvRecord is placed into the filter expression as it stands, so it must be a bare
            // numeric id; any other text makes the RowFilter assignment throw.
            dtSeat.DefaultView.RowFilter = "SEAT_LOCATION_ID = " + pResvRecord + " ";
            dtSeat = dtSeat.DefaultView.ToTable();

            int floor = 0;
            int step = 0;
            int title = 0;

            if (dtSeat.Rows.Count > 0)
            {
                // Only the first matching row is read, so if several rows share a
                // SEAT_LOCATION_ID, the rest are ignored.
                step = AppShared.ConvertToInt32(dtSeat.Rows[0]["STEP Number"].ToString());
                floor = AppShared.ConvertToInt32(dtSeat.Rows[0]["FLOOR Number"].ToString());
                title = AppShared.ConvertToInt32(dtSeat.Rows[0]["SEAT TITLE Number"].ToString());

                // The filter is rebuilt on a fresh copy because dtSeat now holds only the single
                // row that matched the location id.
                dtSeat = c819b6d70f14a0e00c643e365363e63e9.Copy();

                string filter = "";
                filter += "[STEP Number] = " + step;
                filter += " And [FLOOR Number] = " + floor;
                // The search covers rows on the same step and floor at or after this title number,
                // leaving out the location itself. The first row in view order supplies the
                // output.
                filter += " And [SEAT TITLE Number] >= " + title;
                filter += " AND SEAT_LOCATION_ID <> " + pResvRecord + " ";

                dtSeat.DefaultView.RowFilter = filter;
                dtSeat = dtSeat.DefaultView.ToTable();

                if (dtSeat.Rows.Count > 0)
                {
                    // Column 0 is taken as the title string and column 1 as the seat list, so both
                    // depend on the column order of the source table.
                    strTitle = dtSeat.Rows[0][0].ToString();
                    strSeats = dtSeat.Rows[0][1].ToString();
                }
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                c5a8a5f2c4551b40cc2b0914ac77344cb.Text = "";
                // Clears the label and pumps messages so the blank text shows before the refresh
                // starts. RunWorkerAsync throws if the worker is still busy from an earlier click;
                // that exception ends up in the catch below.
                Application.DoEvents();

                c5ca4e1fd5cdd695e6501f8ff78d6566e.RunWorkerAsync();

                // These flags are reset after the background fetch has started. They can be set
                // before the worker reports back.
                suppressAutoTab = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(155385) != 0;

                c9d9d24613b1efb5e187dd041ba00e8ca = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(155389) != 0;
                cmbFromCity.Focus();
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("linkLabel1_LinkClicked - " + ex.ToString());
            }
        }

        private void fetchPreBranchCreditBkg_DoWork(object sender, DoWorkEventArgs e)
        {
            DataTable dtSummary = GetPrePaidBranchBalance();
            e.Result = dtSummary;
        }

        private void fetchPreBranchCreditBkg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // e.Result is read without checking e.Error. If DoWork threw, reading e.Result throws
            // here.
            DataTable dtSummary = (DataTable)e.Result;

            if (dtSummary.Rows.Count > 0)
            {
                double dblPrepaidBranchBalance = AppShared.ConvertToDouble(dtSummary.Rows[0]["Advance Amount"]);
                c5a8a5f2c4551b40cc2b0914ac77344cb.Text = "Prepaid Branch Balance: " + dblPrepaidBranchBalance.ToString(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(62));
            } else
            {
                c5a8a5f2c4551b40cc2b0914ac77344cb.Text = "Prepaid Branch Balance";
            }
        }

        private void agentCreditSummaryBkg_DoWork(object sender, DoWorkEventArgs e)
        {
            // The argument must be a table with at least one row holding "Step" and "SubStep"; an
            // empty table throws here.
            DataTable dtBreakPoints = (DataTable)e.Argument;
            dtBreakPoints = ITSDatabase.FetchAgentCredit(AppShared.ConvertToInt32(dtBreakPoints.Rows[0]["Step"]),
                AppShared.ConvertToInt32(dtBreakPoints.Rows[0]["SubStep"]));

            if (dtBreakPoints.Rows.Count > 0)
            {
                e.Result = dtBreakPoints.Rows[0]["Agent_Credit"].ToString();
            } else
            {
                // "Agent Credit" works as a sentinel for no data. The completed handler compares
                // against the same text, so both must change together.
                e.Result = "Agent Credit";
            }
        }

        private void agentCreditSummaryBkg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                AppShared.SetErrorLog("agentCreditSummaryBkg_RunWorkerCompleted - " + e.Error.ToString());
                c53001c690b23f399507c087313e8f2dd.Visible = false;
                return;
            }
            // The label is shown only when a credit value came back; otherwise it is hidden rather
            // than left showing an old figure.
            if (e.Result.ToString() != "Agent Credit")
            {
                c53001c690b23f399507c087313e8f2dd.Visible = true;
                double dblPrepaidTotalBalance = AppShared.ConvertToDouble(e.Result.ToString());
                c53001c690b23f399507c087313e8f2dd.Text = "Agent Credit: " + dblPrepaidTotalBalance.ToString(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(62));
            } else
            {
                c53001c690b23f399507c087313e8f2dd.Visible = false;
            }
        }

        private void btnSummary_MouseEnter(object sender, EventArgs e)
        {
            btn_ToolTip.Hide((Button)sender);
        }

        /// <summary>
        /// True while the idle time built up by the mouse timer is still below pTimeSpan. Any
        /// cursor movement resets that time to zero.
        /// </summary>
        private bool timeCondition(int pTimeSpan)
        {
            return (mouseIdleTime < pTimeSpan);
        }

        private void mouseMovementTimerHD_Tick(object sender, EventArgs e)
        {
            if (Cursor.Position != lastCursorPosition)
            {
                mouseIdleTime = 0;
            } else
            {
                mouseIdleTime += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(155433);
            }
            lastCursorPosition = Cursor.Position;
        }

        public void ShowToolTipPNL(string headerDetail, string toolTipDetail,
            int panelHeightBuffer)
        {
            c8fa1bedf36988a69c9b57f08d19ad05a.Text = headerDetail;
            ce22a8cfb21ce7a5ca61e2e3e9bc63da6.Text = toolTipDetail;

            ce22a8cfb21ce7a5ca61e2e3e9bc63da6.AutoSize = true;
            ce22a8cfb21ce7a5ca61e2e3e9bc63da6.MaximumSize = new Size(300, 500);
            ce22a8cfb21ce7a5ca61e2e3e9bc63da6.TextAlign = ContentAlignment.MiddleLeft;

            // Pumps messages so the labels lay out their new text before their preferred sizes are
            // read. The width adds 20 of padding to the wider of the two labels.
            Application.DoEvents();

            int panel_Width = Math.Max(ce22a8cfb21ce7a5ca61e2e3e9bc63da6.PreferredWidth, c8fa1bedf36988a69c9b57f08d19ad05a.PreferredWidth) + 20;
            int panel_Height = ce22a8cfb21ce7a5ca61e2e3e9bc63da6.PreferredHeight + panelHeightBuffer;

            ca90bcbe2812a660f28ef42a143e12452.Width = panel_Width;
            ca90bcbe2812a660f28ef42a143e12452.Height = panel_Height;
            ca90bcbe2812a660f28ef42a143e12452.BackColor = ce2c3f5fd65229d932e8a8fe63f535ac6.BackColor;
            ca90bcbe2812a660f28ef42a143e12452.ForeColor = Color.White;
            ca90bcbe2812a660f28ef42a143e12452.Margin = new Padding(0);
            ca90bcbe2812a660f28ef42a143e12452.Visible = true;

            ca90bcbe2812a660f28ef42a143e12452.BringToFront();

            Control underlyingControl = null;

            int xOffset = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(155465);

            if (headerDetail == "Onward Boarding Point")
            {
                underlyingControl = cmbPickUpPoint;
            } else if (headerDetail == "Onward Drop Point")
            {
                underlyingControl = CmbDropPoint;
            } else if (headerDetail == "Prepaid Branch Balance")
            {
                underlyingControl = c12a151e6b022e402db68d7cda1a17720;
            }

            if (underlyingControl != null)
            {
                // The control's location is relative to its parent, so it is converted to screen
                // coordinates and then into form coordinates. Nested containers are handled this
                // way.
                Point controlLocation =
                    underlyingControl.FindForm().PointToClient(underlyingControl.Parent.PointToScreen(underlyingControl.Location));

                if (headerDetail == "Onward Drop Point")
                {
                    // For the drop point, the panel's right edge lines up with the control's right
                    // edge when the panel is the wider of the two. For example, a panel 300 wide
                    // over a control 200 wide shifts left by 100.
                    if (panel_Width > underlyingControl.Width)
                    {
                        xOffset = panel_Width - underlyingControl.Width;
                    }
                }

                int x_Location = controlLocation.X - xOffset;
                // The panel goes above the control by default. If that would cross the top of the
                // working area, it moves below the control instead.
                int y_Location = controlLocation.Y - panel_Height;

                // The clamping uses primary-screen working-area bounds, while the location is in
                // form client coordinates. The two match only when the form's client area sits at
                // that screen's origin.
                Rectangle screenBoundary = Screen.PrimaryScreen.WorkingArea;

                if (x_Location + panel_Width > screenBoundary.Right)
                {
                    x_Location = screenBoundary.Right - panel_Width;
                }

                if (y_Location < screenBoundary.Top)
                {
                    y_Location = controlLocation.Y + underlyingControl.Height + A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(155469);
                }

                ca90bcbe2812a660f28ef42a143e12452.Location = new Point(
                    Math.Max(screenBoundary.Left, x_Location), y_Location);
            }
        }

        private void pnlToolTipContainer_VisibleChanged(object sender, EventArgs e)
        {
            if (!ca90bcbe2812a660f28ef42a143e12452.Visible)
            {
                c8fa1bedf36988a69c9b57f08d19ad05a.Text = "";
                ce22a8cfb21ce7a5ca61e2e3e9bc63da6.Text = "";
                ca90bcbe2812a660f28ef42a143e12452.Size = new Size(0, 0);

                // Hiding the tooltip clears its text, collapses the panel and resets the form to a
                // fixed 1285×534 size.
                this.Size = new System.Drawing.Size(1285, 534);
            }
        }

        private void txtRegdMobileNumber_TextChanged(object sender, EventArgs e)
        {
        }

        private void CreateTemporaryFile(string fileName, string tempOpenPath)
        {
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // Each call overwrites "<fileName>_tempData.txt" on the user's desktop. The finally
            // block closes the writer even if a write fails.
            StreamWriter sw = new StreamWriter(folderPath + '\\' + fileName + "_tempData.txt");
            try
            {
                string temp = tempOpenPath;
                sw.WriteLine("=========================");
                sw.WriteLine("Temporary file paths is : " + temp);
                sw.WriteLine("=========================");

                string tempFolder = temp.Replace('\\', '|');
                sw.WriteLine("All part of specific path is : " + tempFolder);
                sw.Flush();
            } finally
            {
                sw.Dispose();
            }
        }

        private void lnklblAgentRegistration_MouseClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            c7e3800bbb784a536a3a7780a8f1e4275.Visible = true;
            c7e3800bbb784a536a3a7780a8f1e4275.BringToFront();
            ce6cc06c20d588158c6840bee12cd26b4.BringToFront();

            cf0457035f6118d525de7f39455f65350.BringToFront();
        }
    }
}
