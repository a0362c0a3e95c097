/*
 * Draws one side of the arrangement-transfer screen as a seat plan: it reloads the bus arrangement
 * data, keeps the rows for one car number sorted by grid position, and adds a positioned, sized
 * and coloured button for each row to one of two panels kept for that side. On the way it stores
 * per-side state on the form (bus number, bus type, max row, which panel is current), which other
 * handlers of the form can read. Seats on side A and on the other side get different mouse and
 * click handlers. After all seats are added it calls UpdateSeats for the side, may add a search
 * button to the form, and then sets which panel of the pair is visible.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using System.Net.NetworkInformation;
using System.Web;
using System.Net.Sockets;
using System.Management;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Security.Cryptography;
using CrystalDecisions.CrystalReports.Engine;
using Microsoft.Win32;
using System.Runtime.InteropServices.ComTypes;



namespace TelsaRio
{
    public partial class ITSArrangementTransfer : Form
    {
        /// <summary>
        /// Builds one side's seat plan ("A" for the source bus, anything else for the target) into
        /// a panel, taking rows for car number carNo from the arrangement data. tripNo is not read
        /// here. On any exception the panel is left partly drawn or empty and the user is told
        /// the seat plan could not be drawn.
        /// </summary>
        private void DrawArrangement(int carNo, int tripNo, string side)
        {
            try
            {
                Panel panel;
                if ((side == "A"))
                {
                    // The flag is only read here, and each branch writes back the value it already
                    // holds. True draws into panelA1 and false into panelA2.
                    if ((isFirstPanelA == true))
                    {
                        isFirstPanelA = true;
                        currentPanelA = panelA1;
                        panel = currentPanelA;
                    }
                    else
                    {
                        isFirstPanelA = false;
                        currentPanelA = panelA2;
                        panel = currentPanelA;
                    }
                    // Find searches child controls too, so the first control named pbarr anywhere
                    // on the form is returned. Only that one is removed from the form's own
                    // collection, which is where the search button further down is added on each
                    // side-A draw.
                    Control[] found = this.Controls.Find("pbarr", true);
                    if ((found.Length > 0))
                    {
                        // حذف مکان از صفحه
                        this.Controls.Remove(found[0]);
                    }
                }
                else // B- D
                {
                    // Same choice as for side A: true selects panelB1, false selects panelB2, and
                    // the flag keeps its value.
                    if ((isFirstPanelB == true))
                    {
                        isFirstPanelB = true;
                        currentPanelB = panelB1;
                        panel = currentPanelB;
                    }
                    else
                    {
                        isFirstPanelB = false;
                        currentPanelB = panelB2;
                        panel = currentPanelB;
                    }
                }

                // The chosen panel is emptied first, so seats, door markers and the bus label from
                // an earlier draw do not pile up.
                panel.Controls.Clear();
                // The arrangement is read fresh on every call, either from the decrypted XML file
                // or as a DataSet.Copy of the in-memory set. The filter and sort set below
                // therefore change only this local copy.
                if ((AppShared.XmlSourceMemory == false)) { arrangementData = AppShared.Decrypt_ReadXml("BusArrangement.xml"); }
                else { arrangementData = ITSDatabase.ds_BusArrangement.Copy(); }

                if ((sourceTable.Rows.Count > 0))
                {
                    int sourceValue = AppShared.ConvertToInt32(sourceCombo.SelectedValue);
                }
                if ((targetTable.Rows.Count > 0))
                {
                    int targetValue = AppShared.ConvertToInt32(targetCombo.SelectedValue);
                }
                if ((serviceTable.Rows.Count > 0))
                {
                    int serviceValue = AppShared.ConvertToInt32(serviceCombo.SelectedValue);
                }
                // When the table has no rows, no filter or sort is set; the copy below is then
                // empty as well.
                if ((arrangementData.Tables[0].Rows.Count > 0))
                {
                    arrangementData.Tables[0].DefaultView.RowFilter = "car_no=" + carNo;
                    arrangementData.Tables[0].DefaultView.Sort = "c_x, c_y";
                }
                // ToTable makes a new table holding only the filtered rows in sorted order, so
                // loop indexes follow c_x, then c_y. For example, rows at (1,3), (1,1) and (2,1)
                // become (1,1), (1,3) and (2,1).
                DataTable seats = arrangementData.Tables[0].DefaultView.ToTable();


                string posY = string.Empty, posX = string.Empty, heightCount = string.Empty, widthCount = string.Empty, seatKey = string.Empty;
                string seatName = string.Empty, seatType = string.Empty, orientation = string.Empty, seatEnabled = string.Empty, endFlag = string.Empty;
                string bus_no = "";
                if ((seats.Rows.Count > 0))
                {
                    // The bus number comes from the first matching row. Side A also keeps it in
                    // originalBusNoA, while busNoB has no such second copy.
                    bus_no = seats.Rows[0]["bus_no"].ToString();
                    if ((side == "A"))
                    {
                        busNoA = bus_no;
                        originalBusNoA = busNoA;
                    }
                    else
                    {
                        busNoB = bus_no;
                    }
                }

                Label busLabel = new Label();
                busLabel.Name = "pbarr";
                // The second Font assignment below replaces this one, so the header shows in
                // Microsoft Sans Serif 8 across the full panel width at the top.
                busLabel.Font = new Font("b Nazanin", 11, FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(178)));
                busLabel.Size = new System.Drawing.Size(panel.Width, 30);
                busLabel.Location = new System.Drawing.Point(0, 0); // X 0 - Y 0
                busLabel.Text = bus_no;
                busLabel.TextAlign = ContentAlignment.MiddleCenter;
                busLabel.ForeColor = Color.Black;
                busLabel.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular);
                panel.Controls.Add(busLabel);

                string sideKey = side; // A - B - D

                // offsetY of 30 starts the seat grid just below the 30-pixel bus label. offsetX is
                // the left margin, and some bus types change it below.
                int offsetX = 10, offsetY = 30, rowCount = seats.Rows.Count;
                // The first row is read with no guard. If no row matches carNo, this throws, the
                // catch shows its message, and the panel is left holding only the bus label.
                string busType = seats.Rows[0]["bus_type"].ToString();
                // Bus type and max row are stored per side, then bus type is reused to choose the
                // margin and seat metrics.
                string maxRow = seats.Rows[0]["max_row"].ToString();
                if ((side == "A"))
                {
                    busTypeA = AppShared.ConvertToInt32(busType);
                    maxRowA = AppShared.ConvertToInt32(maxRow);
                }
                else
                {
                    busTypeB = AppShared.ConvertToInt32(busType);
                    maxRowB = AppShared.ConvertToInt32(maxRow);
                }
                // Each listed bus type sets its own left margin; for example type 300 moves the
                // grid to x = 50. Unlisted types keep 10.
                if ((AppShared.ConvertToInt32(busType) == 19))
                {
                    offsetX = 5;
                }
                if ((AppShared.ConvertToInt32(busType) == 300))
                {
                    offsetX = 50;
                }
                if ((AppShared.ConvertToInt32(busType) == 350))
                {
                    offsetX = 5;
                }
                if ((AppShared.ConvertToInt32(busType) == 380))
                {
                    offsetX = 5;
                }
                if ((AppShared.ConvertToInt32(busType) == 13))
                {
                    offsetX = 3;
                }

                for (int index = 0; index < rowCount; index += 1)
                {
                    string wheel = "";
                    if ((seats.Rows.Count > 0))
                    {
                        posY = seats.Rows[index]["c_y"].ToString(); // ypos
                        posX = seats.Rows[index]["c_x"].ToString(); // xpos
                        heightCount = seats.Rows[index]["h_n"].ToString(); // hcount
                        widthCount = seats.Rows[index]["w_n"].ToString(); // wcount
                        seatName = seats.Rows[index]["c_no"].ToString(); // sname
                        seatType = seats.Rows[index]["stype"].ToString(); // stype
                        orientation = seats.Rows[index]["sorientation"].ToString(); // orientation
                        seatEnabled = seats.Rows[index]["senabled"].ToString(); // senabled
                        endFlag = seats.Rows[index]["end_"].ToString(); // end_
                        wheel = seats.Rows[index]["wheel"].ToString();
                    }
                    Button seat = new Button();
                    // Width and height counts come from the row as strings. Zero becomes one unit,
                    // so a seat never gets zero size. A value that is not a number makes Convert
                    // throw, and drawing stops in the catch.
                    if (Convert.ToInt32(widthCount) == 0) widthCount = "1";
                    if (Convert.ToInt32(heightCount) == 0) heightCount = "1";
                    seat.Name = orientation + seatType + sideKey + index;
                    // Default metrics: each height unit is 50 pixels tall, each grid row 30
                    // pixels, and each width unit and grid column 8 pixels.
                    int seatHeight = 50;
                    int stepY = 30;
                    int seatWidthUnit = 8;
                    int stepX = 8;

                    seatHeight = 50;
                    stepY = 30;
                    seatWidthUnit = 8;
                    stepX = 8;

                    // Bus types 90 and above use a compact grid: 25-pixel rows and seats, 5-pixel
                    // columns and width units.
                    if ((AppShared.ConvertToInt32(busType) >= 90))
                    {
                        seatHeight = 25;
                        stepY = 25;
                        seatWidthUnit = 5;
                        stepX = 5;
                    }

                    // F and T seats get 20 extra pixels of height. For example, F with width 4 and
                    // height 1 on a default bus is 8*4+10 = 42 wide and 50*1+20 = 70 tall.
                    if ((seatType == "F"))
                    {
                        // گرفتن طول و قطر صندلی
                        seat.Size = new System.Drawing.Size((seatWidthUnit * AppShared.ConvertToInt32(widthCount)) + 10, (seatHeight * AppShared.ConvertToInt32(heightCount)) + 20);
                    }
                    else if ((seatType == "T"))
                    {
                        seat.Size = new System.Drawing.Size((seatWidthUnit * AppShared.ConvertToInt32(widthCount)) + 10, (seatHeight * AppShared.ConvertToInt32(heightCount)) + 20);
                    }
                    else   // ""
                    {
                        // Any other seat type gets no extra height; width 2 and height 1 on a
                        // compact bus gives 5*2+10 = 20 by 25.
                        seat.Size = new System.Drawing.Size((seatWidthUnit * AppShared.ConvertToInt32(widthCount)) + 10, (seatHeight * AppShared.ConvertToInt32(heightCount)));
                    }

                    // T seats grow a further 60 pixels in height unless their width count is
                    // exactly the string "12". The 42 by 70 seat above would become 42 by 130 as a
                    // T seat.
                    if ((seatType == "T"))
                    {
                        if ((widthCount != "12"))
                        {
                            seat.Size = new System.Drawing.Size(seat.Width, seat.Height + 60);
                        }
                    }

                    // Grid positions start at 1. For example, c_x 3 and c_y 2 on a default bus
                    // with margin 10 give x = 10+8*2 = 26 and y = 30+30*1 = 60.
                    seat.Location = new System.Drawing.Point(offsetX + stepX * (AppShared.ConvertToInt32(posX) - 1), offsetY + stepY * (AppShared.ConvertToInt32(posY) - 1));

                    if ((orientation == "R" | orientation == "L") && (seatType != "N"))
                    {

                        if ((heightCount == "T"))
                        {
                            if ((widthCount == "T"))
                            {
                                seat.Size = new System.Drawing.Size(seat.Width, seat.Height - 60);
                            }
                        }
                        if ((heightCount == "F"))
                        {
                            if ((widthCount == "T"))
                            {
                                seat.Size = new System.Drawing.Size(seat.Width, seat.Height - 30);
                            }
                        }
                        if ((heightCount == "T"))
                        {
                            if ((widthCount == "F"))
                            {
                                seat.Location = new System.Drawing.Point(seat.Location.X + 0, seat.Location.Y + 40);
                                seat.Size = new System.Drawing.Size(seat.Width + 40, seat.Height - 40);
                            }
                        }
                    }
                    else
                    {
                        if ((heightCount == "F"))
                        {
                            if ((widthCount == "T"))
                            {
                                seat.Size = new System.Drawing.Size(seat.Width + 30, seat.Height - 40);
                            }
                        }
                    }

                    seat.Text = seatName;
                    seat.Font = new Font("b Nazanin", 8, FontStyle.Regular);

                    // Rows marked as wheel get a maroon label 15 pixels above the seat and a
                    // 30-pixel arrow image up and to the right of it. end_ equal to F picks the
                    // down image, any other value the up image; the label text is the same either
                    // way.
                    if ((wheel == "T"))
                    {
                        Label doorLabel = new Label();
                        // Labels are named from the row index plus 60, so index 2 gives "l62".
                        doorLabel.Name = "l" + (index + 60);
                        doorLabel.Location = new System.Drawing.Point(seat.Location.X, seat.Location.Y - 15);
                        doorLabel.Text = (endFlag == "F") ? "<-->" : "<-->";
                        doorLabel.Height = 10;
                        doorLabel.AutoSize = true;
                        doorLabel.TextAlign = ContentAlignment.MiddleCenter;
                        doorLabel.Font = new Font("b Nazanin", 8, FontStyle.Regular);
                        doorLabel.ForeColor = Color.Maroon;
                        panel.Controls.Add(doorLabel);

                        PictureBox pb = new PictureBox();
                        pb.Size = new System.Drawing.Size(30, 30);
                        pb.Image = (endFlag == "F") ? Properties.Resources.Down_ : Properties.Resources.Up_;
                        pb.SizeMode = PictureBoxSizeMode.StretchImage;
                        pb.Location = new System.Drawing.Point(seat.Location.X+40, seat.Location.Y - 33);
                        panel.Controls.Add(pb);
                    }
                    // Check event kind
                    if ((side == "A"))
                    {
                        // check event A
                        seat.MouseMove += CheckSeat;
                        // Side A seats react to mouse move and hover. Seats on the other side
                        // react to hover, mouse down and click instead.
                        seat.MouseHover += Button_MouseHover;
                    }
                    else  // other
                    {
                        seat.MouseHover += MouseOver;
                        seat.MouseDown += RightButton_MouseDown;
                        seat.Click += Propertie_Click;
                    }
                    // This replaces the name set earlier. Since seatKey is still empty here, the
                    // name is orientation followed by seat type, without the side or index.
                    seat.Name = orientation + seatType + seatKey;
                    // R-oriented seats get a flat style with a 3-pixel red border.
                    if ((orientation == "R"))
                    {
                        seat.FlatStyle = FlatStyle.Flat;
                        seat.FlatAppearance.BorderColor = Color.Red;
                        seat.FlatAppearance.BorderSize = 3;
                    }
                    //change color
                    if ((seatEnabled == "F"))
                    {
                        // F marks a seat as shown but unusable: disabled, white and without its
                        // number.
                        seat.Enabled = false;
                        seat.Visible = true;
                        seat.BackColor = Color.White;
                        seat.Text = "";
                    }
                    // The senabled values are tested one by one. BLU, CLS and N only change colour
                    // or visibility, and any other value keeps the default button look.
                    if (seatEnabled == "BLU")
                    {
                        seat.Enabled = true;
                        seat.BackColor = Color.Blue;
                    }

                    if ((seatEnabled == "CLS"))
                    {
                        // CLS seats stay visible only on side A and are hidden on the other side,
                        // while still being added to the panel.
                        seat.Visible = side.ToUpper() == "A";
                        seat.BackColor = AppShared.ChartSeatBackColor;
                    }
                    if ((seatEnabled == "N"))
                    {
                        seat.BackColor = AppShared.ChartSeatBackColor;
                    }

                    panel.Controls.Add(seat);

                }
                // UpdateSeats runs only after every seat of this side is on the panel.
                UpdateSeats(side);
                // The test uses the panel's upper-cased name containing the letter A, not the side
                // argument. The button is added to the form rather than the panel, so clearing the
                // panel does not remove it; that is done by the pbarr lookup on the next side-A
                // draw.
                if ((panel.Name.ToUpper().Contains("A")))
                {
                    Button searchButton = new Button();
                    searchButton.Name = "pbarr";
                    searchButton.Text = "------ ســـــال ------";
                    searchButton.Font = new Font("b Nazanin", 8, FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(178)));
                    searchButton.BackColor = AppShared.SearchBackColor;
                    searchButton.ForeColor = Color.White;
                    searchButton.Size = new System.Drawing.Size(350, 32);
                    searchButton.Click += new EventHandler(Search);
                    searchButton.Location = new System.Drawing.Point(10, 30);
                    this.Controls.Add(searchButton);
                }
                // DoEvents lets pending messages, such as repaints, be handled before the panels
                // are switched.
                System.Windows.Forms.Application.DoEvents();

                // When the flag is true this shows panel 2 and hides panel 1, and when false it
                // does the reverse. The two lines after the block then show and raise the panel
                // that was just drawn, whichever state this left.
                if ((side == "A"))
                {
                    if ((isFirstPanelA == true))
                    {
                        panelA2.Visible = true;
                        panelA1.Visible = false;
                    }
                    else
                    {
                        panelA2.Visible = false;
                        panelA1.Visible = true;
                    }
                }
                else
                {
                    if ((isFirstPanelB == true))
                    {
                        panelB2.Visible = true;
                        panelB1.Visible = false;
                    }
                    else
                    {
                        panelB2.Visible = false;
                        panelB1.Visible = true;
                    }
                }

                panel.BringToFront();
                panel.Visible = true;
                System.Windows.Forms.Application.DoEvents();
            }
            catch
            {
                // Any exception in the method ends here, including a missing first row or a count
                // that is not a number. Controls added before the failure stay where they are, and
                // the panels are not switched.
                ZalviRen.Show("Seat plan could not be drawn completely.", "Arrangement Transfer", ZalviRen.MessageIcon.Error);
            }
        }

    }
}
