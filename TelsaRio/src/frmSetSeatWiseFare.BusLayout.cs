/*
 * Builds the seat chart for the seat-wise fare form. It styles the dgvInfo grid and binds it to a
 * copy of the form's dt table, then loads the bus arrangement either from the encrypted
 * master-data XML or from the in-memory copy held by AppShared. Rows for the current arrangement
 * ID are narrowed to ObjectType 1, and the first row's Rotation sets the starting vertical offset
 * pos_y. One Button per row is then sized, placed and styled on plBus, with a label and arrow
 * added for type-14 rows, and dt is replaced by the filtered seat table.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class frmSetSeatWiseFare : Form
    {
        /// <summary>
        /// Clears plBus before drawing, so each call rebuilds the whole chart instead of adding to
        /// the buttons already there.
        /// </summary>
        private void BusLayout()
        {
            dgvInfo.AutoGenerateColumns = false;
            // Binds a copy of dt as it stands on entry; dt is reassigned to the seat table further
            // down, so the grid shows what dt held before this call.
            dgvInfo.DataSource = dt.Copy();
            dgvInfo.BorderStyle = BorderStyle.None;
            dgvInfo.ColumnHeadersDefaultCellStyle.BackColor = AppShared.SearchBackColor;
            dgvInfo.ColumnHeadersDefaultCellStyle.ForeColor = AppShared.PanelFromBackColor;
            dgvInfo.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dgvInfo.RowsDefaultCellStyle.BackColor = AppShared.PanelFromBackColor;
            dgvInfo.RowsDefaultCellStyle.ForeColor = AppShared.SearchBackColor;
            dgvInfo.BackgroundColor = dgvInfo.RowsDefaultCellStyle.BackColor;

            // Selection colours equal the normal row colours, so a selected cell looks the same as
            // an unselected one.
            dgvInfo.DefaultCellStyle.SelectionBackColor = dgvInfo.BackgroundColor;
            dgvInfo.DefaultCellStyle.SelectionForeColor = dgvInfo.RowsDefaultCellStyle.ForeColor;

            dgvInfo.RowHeadersVisible = false;
            dgvInfo.AllowUserToAddRows = false;

            Panel Chart = plBus;
            Chart.Controls.Clear();
            AppShared.ChartType ChartType = seatWiseFareType;

            int pos_x = 0;
            int pos_y = 0;
            string seatDirection = string.Empty;
            string seatNo = string.Empty;
            string SeatStatus = string.Empty;
            string Orientation = string.Empty;
            string FloorNo = string.Empty;
            string OY = string.Empty;
            string ObjectType = string.Empty;
            string ObjectText = string.Empty;
            string Rotation = string.Empty;

            DataSet ds_BA = new DataSet();
            // With XmlSourceMemory false the file is decrypted and read on every call; otherwise a
            // copy of the cached dataset is used, so the filters below never touch the cached
            // table.
            if (AppShared.XmlSourceMemory == false)
            {
                ds_BA = AppShared.Decrypt_ReadXml((AppShared.Path_MasterData + "BusArrangement.xml"));
            }
            else
            {
                ds_BA = AppShared.ds_BusArrangement.Copy();
            }

            DataTable dtBus = new DataTable();
            if (ds_BA.Tables.Count > 0)
            {
                if (ds_BA.Tables["BusArrangement"].Rows.Count >0)
                {
                    // The filter is set only when rows exist; an empty table is turned into an
                    // empty dtBus anyway. The filter is cleared straight after ToTable so the view
                    // on ds_BA is left unfiltered.
                    ds_BA.Tables["BusArrangement"].DefaultView.RowFilter = "ArrID = " + CurrentBusInfo.MainArragementID + "";
                }
                dtBus = ds_BA.Tables["BusArrangement"].DefaultView.ToTable();
                ds_BA.Tables["BusArrangement"].DefaultView.RowFilter = "";
            }

            // Each row gets defaults for the four added columns: 0 for the numeric ones and an
            // empty ObjectText, except that ObjectType 7 rows get FloorNO 1.
            dtBus.Columns.Add("SortOrder", typeof(int));
            dtBus.Columns.Add("FloorNO", typeof(int));
            dtBus.Columns.Add("ObjectText", typeof(string));
            dtBus.Columns.Add("IsSleeper", typeof(int));
           
            for (int i = 0; i < dtBus.Rows.Count; i++)
            {
                dtBus.Rows[i]["IsSleeper"] = 0;
                dtBus.Rows[i]["SortOrder"] = 0;
                dtBus.Rows[i]["ObjectText"] = "";
                dtBus.Rows[i]["FloorNO"] = 0;
                if (AppShared.ConvertToInt32(dtBus.Rows[i]["ObjectType"]) == 7)
                {
                   dtBus.Rows[i]["FloorNO"] = 1;
                }
            }

            if (dtBus.Rows.Count > 0)
            {
                // From here on dtBus holds only ObjectType 1 rows, and BusInDt, dtObjectValue and
                // dtSeat are all copied from this narrowed table.
                dtBus.DefaultView.RowFilter = "ObjectType = 1";
            }
            dtBus = dtBus.DefaultView.ToTable();

            if (dtBus.Rows.Count > 0)
            {
                // The first row's Rotation string is also kept as seatDirection and compared below
                // against layout names such as "Normal Bus - Upper - 2 x 2".
                seatDirection = AppShared.SafeString(dtBus.Rows[0]["Rotation"]);
            }

            bool IsSeturn = false;
            bool isSleeper = false;

            DataTable BusInDt = dtBus.Copy();
            if (BusInDt.Rows.Count > 0)
            {
                BusInDt.DefaultView.RowFilter = "IsSeater ='1'";
            }
            BusInDt = BusInDt.DefaultView.ToTable();
            // IsSeturn is true when at least one row has IsSeater '1'; it decides which size
            // branch each seat takes in the loop.
            IsSeturn = (BusInDt.Rows.Count > 0 ? true : false);

            BusInDt = dtBus.Copy();
            if (BusInDt.Rows.Count > 0)
            {
                BusInDt.DefaultView.RowFilter = "IsSleeper ='1'";
            }
            BusInDt = BusInDt.DefaultView.ToTable();
            isSleeper = (BusInDt.Rows.Count > 0 ? true : false);


            // With no rows RotationValue is 0, so the rotation-0 branches apply. Both arms of each
            // ChartType ternary are equal, so pos_y here depends only on rotation: 270, 90 and 360
            // give 180, and 180 gives 130.
            int RotationValue = (dtBus.Rows.Count > 0 ? AppShared.ConvertToInt32(dtBus.Rows[0]["Rotation"]) : 0);

            if (RotationValue == 270)
            {
                pos_y = (ChartType == AppShared.ChartType.Chart ? 180 : 180);
            }
            if (RotationValue == 90)
            {
                pos_y = (ChartType == AppShared.ChartType.Chart ? 180 : 180);
            }
            if (RotationValue == 180)
            {
                pos_y = (ChartType == AppShared.ChartType.Chart ? 130 : 130);
            }
            if (RotationValue == 360)
            {
                pos_y = (ChartType == AppShared.ChartType.Chart ? 180 : 180);
            }
            if (RotationValue == 0)
            {
                // OY is still the empty string at this point, so this test does not match and
                // rotation 0 yields 180 here.
                if (OY == "0")
                {
                    pos_y = 80;
                }
                else
                {
                    pos_y = (ChartType == AppShared.ChartType.Chart ? 180 : 180);
                }
            }


            DataTable dtObjectValue = dtBus.Copy();
            if (dtObjectValue.Rows.Count > 0)
            {
                dtObjectValue.DefaultView.RowFilter = "  ObjectType =14 ";
            }
            dtObjectValue = dtObjectValue.DefaultView.ToTable();

            // Rotation 180 is narrowed again, so its final value before the floor checks is 50
            // rather than 130.
            if (RotationValue == 180)
            {
                pos_y = (ChartType == AppShared.ChartType.Chart ? 50 : 50);
            }

            // OY is still empty here as well, so both the BOOK and non-BOOK branches set pos_y to
            // 180.
            if (RotationValue == 0)
            {
                if (ChartType == AppShared.ChartType.BOOK)
                {
                    if (seatDirection == "Normal Bus - Upper - 2 x 2")
                    {
                        pos_y = (OY == "0" ? 25 : 180);
                    }
                    else
                    {
                        pos_y = (OY == "0" ? 25 : 180);
                    }
                }
                else
                {
                        if (OY == "0")
                        {
                            pos_y = 25;
                        }
                        else
                        {
                            pos_y = 180;
                        }
                }
            }

            int MaxYPosSeat = 0;

            // MaxYPosSeat starts at 0, so an empty table or rows with negative OY leave it at 0;
            // only a largest OY of exactly 1 changes pos_y below.
            for (int i = 0; i < dtObjectValue.Rows.Count; i++)
            {
                if (AppShared.ConvertToInt32(dtObjectValue.Rows[i]["OY"]) >= MaxYPosSeat)
                {
                    MaxYPosSeat = AppShared.ConvertToInt32(dtObjectValue.Rows[i]["OY"]);
                }
            }

            if (RotationValue == 0 && MaxYPosSeat == 1)
            {
                pos_y = (ChartType == AppShared.ChartType.Chart ? 25 : 25);
            }



            DataTable dtSeat = dtBus.Copy();
            if (dtSeat.Rows.Count > 0)
            {
                dtSeat.DefaultView.RowFilter = "ObjectType=1";
            }
            // dt and dtSeat refer to the same new table after this line.
            dt = dtSeat = dtSeat.DefaultView.ToTable();

            int highestFloor = 0;

            // Floor numbers at or below 0 leave highestFloor at 0.
            for (int i2 = 0; i2 < dtSeat.Rows.Count; i2++)
            {
                if (AppShared.ConvertToInt32(dtSeat.Rows[i2]["FloorNo"]) > highestFloor)
                {
                    highestFloor = AppShared.ConvertToInt32(dtSeat.Rows[i2]["FloorNo"]);
                }
            }

            if ((RotationValue == 0))
            {
                if ((highestFloor == 0))
                {
                    pos_y = (ChartType == AppShared.ChartType.Chart ? 25 : 25);
                }

                if ((highestFloor == 1))
                {
                    // The second assignment overwrites the first, so under rotation 0 floors 1 and
                    // 2 both end with pos_y 180.
                    pos_y = ((seatDirection != "2 x 2 Lower") ? 180 : 25);
                    pos_y = ((ChartType == AppShared.ChartType.Chart) ? 180 : 180);
                }

                if ((highestFloor == 2))
                {
                    pos_y = ((seatDirection != "2 x 2 Lower") ? 180 : 25);
                    pos_y = ((ChartType == AppShared.ChartType.Chart) ? 180 : 180);
                }
            }
            else
            {
                if ((highestFloor == 0))
                {
                    // Orientation set here is overwritten per row at the start of the loop before
                    // it is read.
                    Orientation = "H";
                    pos_y = ((ChartType == AppShared.ChartType.Chart) ? 25 : 25);
                }

                if ((highestFloor == 1))
                {
                    Orientation = "V";
                    pos_y = ((ChartType == AppShared.ChartType.Chart) ? 50 : 50);
                }

                if ((highestFloor == 2))
                {
                    Orientation = "H";
                    pos_y = ((seatDirection != "2 x 2 Lower") ? 180 : 25);
                    pos_y = ((ChartType == AppShared.ChartType.Chart) ? 180 : 180);
                }
            }

            for (int j = 0; j < dtSeat.Rows.Count; j++)
            {
                // Reading OX from dtBus by the same index is consistent because dtSeat was
                // filtered from dtBus on ObjectType 1, which every dtBus row already matches, so
                // both hold the same rows in the same order.
                SeatStatus = AppShared.SafeString(dtBus.Rows[j]["OX"]);
                seatNo = AppShared.SafeString(dtSeat.Rows[j]["ObjectText"]);
                FloorNo = AppShared.SafeString(dtSeat.Rows[j]["FloorNo"]);
                Orientation = AppShared.SafeString(dtSeat.Rows[j]["Orientation"]);
                OY = AppShared.SafeString(dtSeat.Rows[j]["OY"]);
                ObjectText = AppShared.SafeString(dtSeat.Rows[j]["ObjectText"]);
                ObjectType = AppShared.SafeString(dtSeat.Rows[j]["ObjectType"]);
                string IsSleeperValue = AppShared.SafeString(dtSeat.Rows[j]["IsSleeper"]);
                Rotation = AppShared.SafeString(dtSeat.Rows[j]["Rotation"]);


                Button cmdSeat = new Button();
                cmdSeat.TextAlign = ContentAlignment.MiddleCenter;
                cmdSeat.AccessibleName = (SeatStatus + (Orientation + ObjectText));
                // With seat-wise fare on, the name is ObjectText twice; otherwise it matches
                // AccessibleName, status plus orientation plus text.
                if (AppShared.ConvertToBoolean(SyteVel.OS_IsSeatWiseFare))
                {
                    cmdSeat.Name = (AppShared.SafeString(dtSeat.Rows[j]["ObjectText"]) + ObjectText);
                }
                else
                {
                    cmdSeat.Name = (SeatStatus + (Orientation + ObjectText));
                }

                FlatStyle fs = FlatStyle.Standard;

                // A status of "0" gets the flat disabled look with the disabled background image;
                // the Enabled flag itself is set further down.
                if (SeatStatus == "0")
                {
                    (cmdSeat as Button).FlatAppearance.BorderColor = AppShared.ChartSeatDisableColor;
                    fs = FlatStyle.Flat;
                    (cmdSeat as Button).FlatStyle = fs;
                    (cmdSeat as Button).FlatAppearance.BorderSize = 1;
                    (cmdSeat as Button).BackgroundImage = global::TelsaRio.Properties.Resources.SBB_disabled1;
                }

                // Any value that converts to 0 is rewritten as the string "0" so the later font
                // test, which compares strings, treats it as not a sleeper.
                if (AppShared.ConvertToInt32(IsSleeperValue) == 0)
                {
                    IsSleeperValue = "0";
                }

                // Normalised for the same reason: the size and position checks below compare OY
                // with the string "0".
                if (AppShared.ConvertToInt32(OY) == 0)
                {
                    OY = "0";
                }

                int SetHeigth = 0;
                int SetWidth = 0;
                int XSetHeigth = 0;
                int YSetWidth = 0;

                // True when the orientation agrees with the seater flag (H with seaters, or not H
                // without). When Orientation is H and no row is a seater, neither branch runs and
                // all four sizes stay 0.
                if (((Orientation == "H") && (IsSeturn == true)) || ((Orientation != "H") && !IsSeturn))
                {
                    if (seatDirection == "Normal Bus - Upper - 2 x 2")
                    {
                        SetHeigth = 54;
                        SetWidth = 42;
                    }
                    else
                    {
                        SetHeigth = 42;
                        SetWidth = 45;
                    }
                }
                else if (IsSeturn)
                {
                    if (seatDirection == "Normal Bus - Upper - 2 x 2")
                    {
                        SetWidth = 42;
                        SetHeigth = 54;
                        YSetWidth = 54;
                        XSetHeigth = 42;
                    }
                    else
                    {
                        SetWidth = 45;
                        SetHeigth = 42;
                        YSetWidth = 54;
                        XSetHeigth = 42;
                    }
                }



                // This second pass fills the remaining size terms; the else branch overwrites the
                // base width and height chosen above.
                if (((Orientation == "H") && (IsSeturn == true)) || ((Orientation != "H") && !IsSeturn))
                {
                    if (seatDirection == "Normal Bus - Upper - 2 x 2")
                    {
                        XSetHeigth = 42;
                        YSetWidth = (OY == "0" ? 45 : 50);
                    }
                    else
                    {
                        YSetWidth = 42;
                        XSetHeigth = (OY == "0" ? 42 : 54);
                    }
                }
                else if (IsSeturn)
                {
                    if (seatDirection == "Normal Bus - Upper - 2 x 2")
                    {
                        SetHeigth = (OY == "0" ? 45 : 50);
                        SetWidth = 42;
                    }
                    else
                    {
                        SetWidth = (OY == "0" ? 42 : 54);
                        SetHeigth = 40;
                    }
                }
                
                // Width grows with FloorNo and height with OY. Example, not the upper 2 x 2
                // layout, Orientation H, seaters present, FloorNo 1, OY 1: width 45*1+42 = 87,
                // height 42*1+54 = 96.
                cmdSeat.Size = new Size((SetWidth * (AppShared.ConvertToInt32(FloorNo)) + YSetWidth), (SetHeigth * (AppShared.ConvertToInt32(OY)) + XSetHeigth));

                if (ObjectText == "0")
                {
                    if (FloorNo != "0")
                    {
                        cmdSeat.Size = new Size(cmdSeat.Width, (cmdSeat.Height + 25));
                    }
                }

                // Offsets scale with how far the button exceeds 45x42. With the 87x96 button
                // above, each step of Orientation adds 42 px to X and each step of ObjectText adds
                // 54 px to Y; a 45x42 button gets no offset.
                cmdSeat.Location = new Point((pos_x + ((AppShared.ConvertToInt32(cmdSeat.Width) - 45) * (AppShared.ConvertToInt32(Orientation) - 1))), (pos_y + ((AppShared.ConvertToInt32(cmdSeat.Height) - 42) * (AppShared.ConvertToInt32(ObjectText) - 1))));

                // For OY 0 and floor 0 the button moves up 25 px and becomes 25 wider and 25
                // shorter: a 42x42 button at y 25 becomes 67x17 at y 0.
                if (OY == "0")
                {
                    if (FloorNo == "0")
                    {
                        cmdSeat.Location = new Point(cmdSeat.Location.X, (cmdSeat.Location.Y - 25));
                        cmdSeat.Size = new Size((cmdSeat.Width + 25), (cmdSeat.Height - 25));
                    }
                }

                // The upper 2 x 2 layout removes another 25 px of height on floor 0, on top of the
                // cut above when OY is 0 too.
                if (seatDirection == "Normal Bus - Upper - 2 x 2")
                {
                    if (FloorNo == "0")
                    {
                        cmdSeat.Size = new Size(cmdSeat.Width, (cmdSeat.Height - 25));
                    }
                }



                // Sleeper seats get a 12 pt bold font, all others 11 pt.
                if (IsSleeperValue == "0")
                {
                    cmdSeat.Font = new Font(cmdSeat.Font.FontFamily, 11, FontStyle.Bold);
                }
                else
                {
                    cmdSeat.Font = new Font(cmdSeat.Font.FontFamily, 12, FontStyle.Bold);
                }
                cmdSeat.Text = ObjectText;


                // Type-14 rows get a caption 23 px above the button, "Driver" for text "0" and
                // "Steering" otherwise, plus a down or up arrow 25 px to the right and 25 px up.
                if (ObjectType=="14")
                {

                    Label lbl = new Label();
                    lbl.Name = ("lblChartObjText" + (j + 1));
                    lbl.Location = new Point(cmdSeat.Location.X, (cmdSeat.Location.Y - 23));
                    lbl.Text = (ObjectText == "0" ? "Driver" : "Steering");
                    lbl.Height = 18;
                    lbl.AutoSize = false;
                    lbl.TextAlign = ContentAlignment.MiddleCenter;
                    lbl.Font = new Font((lbl as Label).Font.FontFamily, 11F, FontStyle.Bold);
                    lbl.BringToFront();
                    lbl.ForeColor = Color.Black;
                    plBus.Controls.Add((Control)lbl);

                    PictureBox arrow = new PictureBox();
                    arrow.Size = new Size(25, (ObjectText == "0" ? 20 : 25));
                    arrow.Image =(ObjectText == "0" ? global::TelsaRio.Properties.Resources.down : global::TelsaRio.Properties.Resources.up);
                    arrow.SizeMode = PictureBoxSizeMode.StretchImage;
                    arrow.Location = new Point(cmdSeat.Location.X + 25, cmdSeat.Location.Y - 25);
                    plBus.Controls.Add((Control)arrow);
                }
                // Only the Chart type wires clicks, so in other chart types the buttons do not
                // respond to clicks.
                if (ChartType == AppShared.ChartType.Chart)
                {
               cmdSeat.Click += new System.EventHandler(btnSeatNo_Click);
                }
                // Seat texts "0", "1" and "Seat" are shown with no caption on white, disabled when
                // the status is "0"; only text "1" gets the Tag "1".
                if (((ObjectText == "0") || ((ObjectText == "1") || (ObjectText == "Seat"))))
                {
                    cmdSeat.Enabled = (SeatStatus == "0" ? false : true);
                    cmdSeat.Visible = true;
                    cmdSeat.Tag = (ObjectText == "1" ? "1" : "");
                    cmdSeat.BackColor = Color.White;
                    cmdSeat.Text = "";
                }

                // Text "0" overrides the white background with the chart seat colour and adds one
                // to the running count in lblCount.
                if (ObjectText == "0")
                {
                    cmdSeat.BackColor = AppShared.ChartSeatBackColor;
                    cmdSeat.ForeColor = Color.Black;
                    lblCount.Text = (AppShared.ConvertToInt32(lblCount.Text) + 1).ToString();
                }

                // The button is added after its label and arrow, so for type-14 rows the panel
                // holds those two controls before the button itself.
                plBus.Controls.Add(cmdSeat);
            }
        }
    }
}
