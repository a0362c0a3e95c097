/*
 * Rebuilds the seat layout of one bus class on one of two sides of the form, using a bus
 * arrangement table. The string argument picks the side: "SeatPanel_1" is the source side, and any
 * other value is the second side. Each side has a flag that chooses which of its two panels gets
 * cleared and refilled. The method filters the arrangement rows by class, adds a header label and
 * one button per row, and stores the grid size in the cur_class_2 to cur_class_5 fields. It then
 * re-adds the template button on the source side and sets which of the side's panels is visible.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Management;
using TelsaRio.Properties;


namespace TelsaRio
{
    public partial class ITSRouteTransfer : Form
    {
		/// <summary>
		/// v_1 is matched against the busclass column and v_3 selects the side. Every drawing step
		/// is reached through the string comparisons on v_3, so any value other than "SeatPanel_1"
		/// is treated as the second side.
		/// </summary>
		private void RenewParam_1(int v_1, int v_2, string v_3)
        {
            // Any exception here, such as a missing column, an empty filtered table or a
            // non-numeric size field, ends the method silently through the empty catch. Controls
            // added to the panel before the failure stay on it.
            try
            {
				Panel panel1;
				if (v_3 == "SeatPanel_1")
                {
					// The side's flag decides which of its two panels is filled. The flag is then
					// reassigned from a constant-table entry, and the chosen panel is also kept in
					// selectedSeatPanel_1 after this call returns.
					if (trigger_1)
					{
						trigger_1 = 0 != ConstantTable.GetInt(239138);
						selectedSeatPanel_1 = panel1 = SeatPanel_22;
					}
					else
					{
						trigger_1 = 0 != ConstantTable.GetInt(239142);
						selectedSeatPanel_1 = panel1 = SeatPanel_11;
					}
					// The first control named tb_BusTemplate is removed here so that the button
					// re-created at the end of a source-side redraw does not appear twice.
					Control[] controls = this.Controls.Find("tb_BusTemplate", 0 != ConstantTable.GetInt(239146));
					if (controls.Length > ConstantTable.GetInt(239150))
						this.Controls.Remove(controls[ConstantTable.GetInt(239154)]);
				}
				else
                {
					if (trigger_2)
					{
						trigger_2 = 0 != ConstantTable.GetInt(239158);
						selectedSeatPanel_2 = panel1 = SeatPanel_44;
					}
					else
					{
						trigger_2 = 0 != ConstantTable.GetInt(239162);
						selectedSeatPanel_2 = panel1 = SeatPanel_33;
					}
				}
				
				
				// Clearing first ensures that seats and labels from an earlier class do not remain
				// under the new layout.
				panel1.Controls.Clear();
				
                DataSet BArrangement = new DataSet();
                // The arrangement comes either from the encrypted bar1.xml file or from a copy of
                // the in-memory dataset, so filtering below never changes
                // ITSDatabase.ds_BusArrangement itself.
                if (!AppShared.XmlSourceMemory)
                    BArrangement = AppShared.Decrypt_ReadXml("bar1.xml");
                else
                    BArrangement = ITSDatabase.ds_BusArrangement.Copy();
				if (dt_BusRegNo.Rows.Count > ConstantTable.GetInt(239166))
				{
					int ids = AppShared.ConvertToInt32(this.cb_BusRegNo.SelectedValue);
				}
				if (dt_BusType.Rows.Count > ConstantTable.GetInt(239170))
				{
					int id1 = AppShared.ConvertToInt32(this.cb_BusType.SelectedValue);
				}
				if (dt_BusDecipline.Rows.Count > ConstantTable.GetInt(239174))
				{
					int id2 = AppShared.ConvertToInt32(this.cb_BusDecipline.SelectedValue);
				}
									
                DataTable dt = new DataTable();

                // filter all seat not belongs to cur class
                if (BArrangement.Tables.Count > ConstantTable.GetInt(239178))
                {
                    // The filter is applied to a copy of one table, and ToTable then produces a
                    // new table that holds only the matching rows. For example, v_1 = 2 builds the
                    // filter "busclass = 2", and only rows of class 2 are drawn.
                    dt = BArrangement.Tables[ConstantTable.GetInt(239182)].Copy();
                    if (dt.Rows.Count > ConstantTable.GetInt(239186))
                    {
                        dt.DefaultView.RowFilter = "busclass = " + v_1;
                        dt = dt.DefaultView.ToTable();
                    }
                }
			 
				string x = string.Empty;
				string y = string.Empty;
				string w = string.Empty;
				string h = string.Empty;
				string name = string.Empty;
				string number = string.Empty;
				string line = string.Empty;
				string tag = string.Empty;
				string face = string.Empty;
				string size = string.Empty;

                string cur_class = "";
                if (dt.Rows.Count > ConstantTable.GetInt(239190))
                {
                    // The header text comes from the BusClass value of a single filtered row. Only
                    // the source side keeps it in cur_class_1.
                    cur_class = dt.Rows[ConstantTable.GetInt(239194)]["BusClass"].ToString();
					if(v_3=="SeatPanel_1"){
				 		cur_class_1 = cur_class;
						}
				}
                Label lbl_DirectionA = new Label();
                lbl_DirectionA.Name = "lbl_DirectionA";
                lbl_DirectionA.Font = new Font("Microsoft Sans Serif", ConstantTable.GetFloat(239198), FontStyle.Regular, GraphicsUnit.Point, ((byte)(ConstantTable.GetInt(239210))));
                lbl_DirectionA.Size = new Size(panel1.Width,ConstantTable.GetInt(239214));
                lbl_DirectionA.Location = new Point(ConstantTable.GetInt(239218), ConstantTable.GetInt(239222));
                lbl_DirectionA.Text = cur_class;
                lbl_DirectionA.TextAlign = ContentAlignment.MiddleCenter;
                lbl_DirectionA.ForeColor = Color.Black;
                lbl_DirectionA.Font = new Font("Calibri", ConstantTable.GetFloat(239230), FontStyle.Bold);
                panel1.Controls.Add(lbl_DirectionA);
                // adding seats based on configration
	
				string xx=v_3;
				int foot_size =ConstantTable.GetInt(239238);
				int seat_size = ConstantTable.GetInt(239242);
                int co = dt.Rows.Count;
				// The "Columns" field goes into row and the "rows" field goes into col. Both are
				// read from a fixed row index even when the filtered table is empty, and an empty
				// table throws there, which the outer catch absorbs.
				string row=dt.Rows[ConstantTable.GetInt(239246)]["Columns"].ToString();
			string col = dt.Rows[ConstantTable.GetInt(239250)]["rows"].ToString();
			if(v_3=="SeatPanel_1"){
				cur_class_2 = AppShared.ConvertToInt32(row);
				cur_class_3 = AppShared.ConvertToInt32(col);
				}else{
				cur_class_4 = AppShared.ConvertToInt32(row);
				cur_class_5 = AppShared.ConvertToInt32(col);
				}
				 

                 // These checks are independent, so if row matches more than one constant, the
                 // last match sets foot_size. If none match, foot_size keeps its initial constant,
                 // which offsets every seat horizontally.
                 if (AppShared.ConvertToInt32(row) == ConstantTable.GetInt(239254))
                {
                    foot_size = ConstantTable.GetInt(239258);
                }
                	 if (AppShared.ConvertToInt32(row) == ConstantTable.GetInt(239262))
                {
                    foot_size = ConstantTable.GetInt(239266);
                }
                	 if (AppShared.ConvertToInt32(row) == ConstantTable.GetInt(239270))
                {
                    foot_size = ConstantTable.GetInt(239274);
                }
                	 if (AppShared.ConvertToInt32(row) == ConstantTable.GetInt(239278))
                {
                    foot_size = ConstantTable.GetInt(239282);
                }
                	 if (AppShared.ConvertToInt32(row) == ConstantTable.GetInt(239286))
                {
                    foot_size = ConstantTable.GetInt(239290);
                }
                // Each filtered row becomes one seat button. The shared variables are overwritten
                // on every pass, so cur_class holds that row's number field, not the class shown
                // in the header.
                for (int i = ConstantTable.GetInt(239294); i < co; i=i + ConstantTable.GetInt(239506))
                {
                    cur_class = "";
                  
                    if (dt.Rows.Count > ConstantTable.GetInt(239298))
                    {
                        // The number field (x) later sets the vertical position and the line field
                        // (y) sets the horizontal position.
                        x = dt.Rows[i]["number"].ToString();
                        y = dt.Rows[i]["line"].ToString();
                        w = dt.Rows[i]["width"].ToString();
                        h = dt.Rows[i]["height"].ToString();
                        name = dt.Rows[i]["name"].ToString();
                        face = dt.Rows[i]["face"].ToString();
                        line = dt.Rows[i]["line"].ToString();
                        tag = dt.Rows[i]["tag"].ToString();
                        size = dt.Rows[i]["size"].ToString();
                        cur_class = dt.Rows[i]["number"].ToString();
                    }
                    Button seat = new Button();
                    // Convert.ToInt32 accepts surrounding spaces and leading zeros, so values such
                    // as "00" or " 0" become "0". This lets the string tests below match, and an
                    // empty or non-numeric value throws.
                    if (Convert.ToInt32(h) == 0)
                    {
                        h = "0";
                    }
                    if (Convert.ToInt32(w) == 0)
                    {
                        w = "0";
                    }
                    seat.Name = line + face + xx + i;
                    int seatw = ConstantTable.GetInt(239322);
                    int seath = ConstantTable.GetInt(239326);
                    int seatfoot = ConstantTable.GetInt(239330);
					int gap= ConstantTable.GetInt(239334);
                    seatw = ConstantTable.GetInt(239338);
                    seath = ConstantTable.GetInt(239342);
                    seatfoot = ConstantTable.GetInt(239346);
					gap= ConstantTable.GetInt(239350);
                    // Layouts whose row value reaches this threshold use a second set of seat
                    // width, seat height, column step and row gap.
                    if (AppShared.ConvertToInt32(row) >= ConstantTable.GetInt(239354))
                    {
                        seatw = ConstantTable.GetInt(239358);
                        seath = ConstantTable.GetInt(239362);
                        seatfoot = ConstantTable.GetInt(239366);
						gap= ConstantTable.GetInt(239370);
                    }
                    // The button width is seath times h and its height is seatw times w, so h
                    // counts cells across and w counts cells down. Each face value adds its own
                    // offset, and the last branch adds none to the height.
                    if (face == "N")
                    {
                        seat.Size = new Size(seath * AppShared.ConvertToInt32(h)+ConstantTable.GetInt(239374), seatw * AppShared.ConvertToInt32(w)+ConstantTable.GetInt(239378));
                    }
                    else if (face == "0")
                    {
                        seat.Size = new Size(seath * AppShared.ConvertToInt32(h)+ConstantTable.GetInt(239382), seatw * AppShared.ConvertToInt32(w)+ConstantTable.GetInt(239386));
                    }
                        else
                    {
                        seat.Size = new Size(seath * AppShared.ConvertToInt32(h)+ConstantTable.GetInt(239390), seatw * AppShared.ConvertToInt32(w));
                    }
                    // Face "0" seats that are not one cell across get extra height, on top of the
                    // offset already applied.
                    if (face == "0")
                    {
                        if (h != "1")
                        {
                            seat.Size = new Size(seat.Width, seat.Height + ConstantTable.GetInt(239394));
                        }
                    }
                    // location
                    seat.Location = new Point(foot_size + seatfoot * (AppShared.ConvertToInt32(y) - ConstantTable.GetInt(239398)), seat_size + gap * (AppShared.ConvertToInt32(x) - ConstantTable.GetInt(239402)));
                    
                    // For line "N" seats, zero-height or zero-width cells are shrunk vertically. A
                    // seat that is zero cells down and one across is also widened, and the else
                    // branch gives other lines the same case for that shape.
                    if (line == "N")
                    {
                        if (w == "0")
                        {
                            if (h == "0")
                            {
                                seat.Size = new Size(seat.Width, seat.Height - ConstantTable.GetInt(239406));
                            }
                        }
                        if (w == "1")
                        {
                            if (h == "0")
                            {
                                seat.Size = new Size(seat.Width, seat.Height - ConstantTable.GetInt(239410));
                            }
                        }
                        if (w == "0")
                        {
                            if (h == "1")
                            {
                                seat.Location = new Point(seat.Location.X, seat.Location.Y );
                                seat.Size = new Size(seat.Width + ConstantTable.GetInt(239414), seat.Height - ConstantTable.GetInt(239418));
                            }
                        }
                    }
                    else if (w == "0")
                    {
                        if (h == "1")
                        {
                            seat.Size = new Size(seat.Width + ConstantTable.GetInt(239422), seat.Height - ConstantTable.GetInt(239426));
                        }
                    }
                    seat.Text = name;
                    seat.Font = new Font("Microsoft Sans Serif", ConstantTable.GetFloat(239430),FontStyle.Bold);
                    // to pefrom seat directionA
                    if (cur_class == "0")
                    {
                        // A row whose number is "0" gets a caption above the seat, "OLD" when size
                        // is "0" and "NEW" otherwise. It also gets a matching down or up arrow
                        // image that is offset from the seat's top-left corner.
                        Label lbl_DirectionA1 = new Label();
                        lbl_DirectionA1.Name = "SeatNoA" + (i + ConstantTable.GetInt(239438));
                        lbl_DirectionA1.Location = new Point(seat.Location.X, seat.Location.Y - ConstantTable.GetInt(239442));
                        lbl_DirectionA1.Text = (size == "0") ? "OLD" : "NEW";
                        lbl_DirectionA1.Height = ConstantTable.GetInt(239446);
                        lbl_DirectionA1.AutoSize = 0 != ConstantTable.GetInt(239450);
                        lbl_DirectionA1.TextAlign = ContentAlignment.MiddleCenter;
                        lbl_DirectionA1.Font = new Font("Microsoft Sans Serif", ConstantTable.GetFloat(239458),FontStyle.Bold);
                       
                        lbl_DirectionA1.ForeColor = Color.Black;
                        panel1.Controls.Add(lbl_DirectionA1);
                        PictureBox _direction = new PictureBox();
                        _direction.Size = new Size(ConstantTable.GetInt(239466), ConstantTable.GetInt(239470));
                        _direction.Image = size == "0" ? Resources.down : Resources.up;
                        _direction.SizeMode = PictureBoxSizeMode.StretchImage;
						_direction.Location = new Point(seat.Location.X+ConstantTable.GetInt(239478), seat.Location.Y - ConstantTable.GetInt(239482));
                        panel1.Controls.Add(_direction);
                    }
					// The source side wires the sseat_ handlers, including MouseMove. The other
					// side wires the seat_ handlers with MouseDown, so the two panels react to
					// input differently.
					if (v_3 == "SeatPanel_1")
					{
                     seat.MouseMove += new System.Windows.Forms.MouseEventHandler(this.sseat_MouseMove);
                    seat.MouseHover += new System.EventHandler(this.sseat_MouseHover);
                    seat.Click += new System.EventHandler(this.sseat_Click);
					}
					else{
						 seat.MouseHover += new System.EventHandler(this.seat_MouseHover);
                    seat.MouseDown += new System.Windows.Forms.MouseEventHandler(this.seat_MouseDown);
                seat.Click += new System.EventHandler(this.seat_Click);
						}
                    seat.Name = line + face + number;
                    if (line == "N")
                    {
                        // Line "N" seats are drawn flat with a red border, which sets them apart
                        // from the other seats.
                        seat.FlatStyle = FlatStyle.Flat;
                        seat.FlatAppearance.BorderColor = Color.Red;
                        seat.FlatAppearance.BorderSize = ConstantTable.GetInt(239490);
                    }
                    // The tag field sets the seat's state. "0" turns it into a blank white slot
                    // whose enabled and visible states come from constants, and "1" colours it
                    // blue. "BF" is shown only on the source side and "N" takes the chart colour.
                    // Any other tag keeps the default button look.
                    if (tag == "0")
                    {
                        seat.Enabled = 0 != ConstantTable.GetInt(239494);
                        seat.Visible = 0 != ConstantTable.GetInt(239498);
                        seat.BackColor = Color.White;
                        seat.Text = "";
                    }
                    if (tag == "1")
                    {
                        seat.Enabled = 0 != ConstantTable.GetInt(239502);
                        seat.BackColor = Color.Blue;
                    }
                    if (tag == "BF")
                    {
						seat.Visible = (v_3 == "SeatPanel_1");
							seat.BackColor=AppShared.ChartSeatBackColor;
                    }
					 if (tag == "N")
                    {
						 seat.BackColor=AppShared.ChartSeatBackColor;
                    }
                    panel1.Controls.Add(seat);
                }
				
				// The button is re-added only when the source side is drawn, whichever of its two
				// panels was chosen; this is the counterpart to the removal made
				// earlier.
				if(v_3=="SeatPanel_1")
				{
					// The template button is added to the form itself, not to the panel, so
					// clearing a seat panel does not remove it. That is why it is found and
					// removed by name at the start of a source-side redraw.
					Button _btn =new Button();
					_btn.Name="tb_BusTemplate";
					_btn.Text="BUS TEMPLATE";
					_btn.Font = new Font("Microsoft Sans Serif", ConstantTable.GetFloat(239510), FontStyle.Bold, GraphicsUnit.Point, ((byte)(ConstantTable.GetInt(239522))));
					_btn.BackColor=AppShared.SearchBackColor;
					_btn.ForeColor=AppShared.SearchForeColor;
					_btn.Size=new System.Drawing.Size(ConstantTable.GetInt(239526), ConstantTable.GetInt(239530));
					_btn.Location=new Point(ConstantTable.GetInt(239534),ConstantTable.GetInt(239538));
					_btn.Click+= new EventHandler(this.btn_searchbusTemplate_Click);
					this.Controls.Add(_btn);
				}
                // Pumping the message queue lets the new controls paint before the panel
                // visibility is switched.
                Application.DoEvents();
				if(v_3=="SeatPanel_1")
				{
				 // The side's flag, as just reassigned, selects which fixed visibility pair the
				 // two panels of that side receive.
				 if (trigger_1)
					{ 
						SeatPanel_11.Visible = 0 != ConstantTable.GetInt(239542);
								SeatPanel_22.Visible =0 != ConstantTable.GetInt(239546);
					}
					else{
						SeatPanel_11.Visible = 0 != ConstantTable.GetInt(239550);
								SeatPanel_22.Visible =0 != ConstantTable.GetInt(239554);
						}
				}
              else{
						 if (trigger_2)
						{	
						   
								SeatPanel_33.Visible = 0 != ConstantTable.GetInt(239558);
								SeatPanel_44.Visible =0 != ConstantTable.GetInt(239562);
						}
						else{
								SeatPanel_33.Visible = 0 != ConstantTable.GetInt(239566);
								SeatPanel_44.Visible =0 != ConstantTable.GetInt(239570);
						}
						
					}
                // The filled panel is raised above its sibling and its visibility is set from a
                // constant. DoEvents then runs the resulting repaint before the method returns.
                panel1.BringToFront();
                panel1.Visible = 0 != ConstantTable.GetInt(239574);
                 Application.DoEvents();
            }
            catch
            {
				
            }
        }
	}
}
