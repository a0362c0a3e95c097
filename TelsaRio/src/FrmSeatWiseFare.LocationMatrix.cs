/*
 * Builds a location matrix from the empty-seat rows fetched for the current company, route, route
 * time and journey date, and shows it in the second panel of con_LocationMatrix. The distinct
 * values of one column become grid columns. Each row is keyed by an integer row-number column, and
 * each cell joins the values found for that group and entry. A new grid, label and close picture
 * are built into that panel, and Pic_ExitLocMatrix_Click hides it again. The other handlers
 * highlight seat buttons from typed text, filter key presses, build a fare grid and centre a
 * panel, all using _curBookingVars for query parameters.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using TelsaRio.Class.Properties;


namespace TelsaRio {
	public partial class FrmSeatWiseFare : Form {

		private void BindGridInPanelShow(){
			// Clearing first means each rebuild replaces the earlier grid, label and picture
			// instead of stacking more controls in the panel.
			con_LocationMatrix.Panel2.Controls.Clear();
			DataTable dtMerge = new DataTable();
			DataTable dtFinal = new DataTable();
			 // IntMaximumRow tracks the highest row number created so far, so later groups can
			 // tell whether their row already exists.
			 int IntMaximumRow = Id(17966);
			// This integer column is the row key: Select finds rows through it and the final sort
			// orders by it.
			DataColumn _MyDataColumn = dtFinal.Columns.Add(Str(26518), typeof(int));
			dtMerge = ITSDatabase.Fetch_MiddlecitywiseEmptySeatist(this._curBookingVars.CM_CompanyID, this._curBookingVars.RM_RouteID, this._curBookingVars.RT_RouteTimeID, this._curBookingVars.JM_JourneyStartDate);
			// Panel2 has already been cleared at this point, so an empty result leaves the panel
			// empty after the message.
			if (dtMerge.Rows.Count == 0) {
				ZalviRen.Show(Str(27916), Str(274), (ZalviRen.MessageIcon)Id(17970));
				return;
			}
			
			DataTable dtmissing = new DataTable();
			DataTable dtseat = new DataTable();

			DataView view1 = dtMerge.DefaultView;
			// With the distinct flag set, ToTable keeps one row per value, and each value later
			// becomes a column of dtFinal.
			dtmissing = view1.ToTable(Id(17974) != 0, new string[]{ Str(27981) });
			for (int Loop = Id(17986); Loop < dtmissing.Rows.Count; Loop++) {
				// The filter narrows dtMerge to the current group, and the rows are copied out
				// before the view is filtered again further down.
				dtMerge.DefaultView.RowFilter = Str(28000) + dtmissing.Rows[Loop][Str(27981)].ToString() + Str(28025);
				dtseat = dtMerge.DefaultView.ToTable();
				 DataView view  =dtseat.DefaultView;
				dtseat = view.ToTable(Id(17990)!= 0,new string[]{Str(28028)});
				DataColumn colseat = dtFinal.Columns.Add(dtmissing.Rows[Loop][Str(27981)].ToString(), typeof(string));
				for ( int inner = Id(18002); inner < dtseat.Rows.Count; inner++) {
                    dtFinal.DefaultView.RowFilter = Str(28043) + dtseat.Rows[inner][Str(28028)];
					DataTable dtseatcol = dtFinal.DefaultView.ToTable();
					
					string SDisplay = "";
                    DataView view2 = dtMerge.DefaultView;
					// view2 is the same DefaultView as at the start of the loop, so this
					// overwrites the group filter; dtseat was already copied, so the outer loop is
					// unaffected.
					view2.RowFilter = Str(28000) + dtmissing.Rows[Loop][Str(27981)].ToString() + Str(28058) + dtseat.Rows[inner][Str(28028)];
					DataTable dtizeandfoil = dtMerge.DefaultView.ToTable();
					for (int sd = Id(18026); sd < dtizeandfoil.Rows.Count; sd++) {
						// The separator is added only when text is already present, so three
						// values A, B and C give A, then A plus separator plus B, and so on
						// without a leading separator.
						SDisplay = SDisplay + (SDisplay != "" ? Str(28089) + AppShared.SafeString(dtizeandfoil.Rows[sd][Str(16192)]) : AppShared.SafeString(dtizeandfoil.Rows[sd][Str(16192)]));
                    }


					// The first group always appends rows, numbering each from inner plus an
					// offset and filling its own column.
					if(Loop == 0)
					{
						IntMaximumRow = inner+Id(18034);
						DataRow MyDataRow  = dtFinal.NewRow();
						MyDataRow[Str(26518)]  = inner + Id(18038);
						MyDataRow[dtmissing.Rows[Loop][Str(27981)].ToString()] = SDisplay;
						dtFinal.Rows.Add(MyDataRow);
					}
					else if(IntMaximumRow >= inner + Id(18042)) { 
						string Finder = Str(28094) +  (inner + Id(18046));
						 DataRow[] MyFindRow = dtFinal.Select(Finder);
						 MyFindRow[Id(18050)][dtmissing.Rows[Loop][Str(27981)].ToString()] = SDisplay;
					}
					else 
					{
						IntMaximumRow = inner + Id(18054);
                        DataRow MyDataRow = dtFinal.NewRow();
						MyDataRow[Str(26518)] = inner + Id(18058);
						MyDataRow[dtmissing.Rows[Loop][Str(27981)].ToString()] = SDisplay;
						dtFinal.Rows.Add(MyDataRow);
					}
					// Committing after each entry keeps the added rows in an unchanged state
					// before the next Select and filter run.
					dtFinal.AcceptChanges();
				}
			}
			// The copy gets a fresh DefaultView, so the RowFilter left on dtFinal's view by the
			// inner loop does not limit the sorted result.
			dtFinal = dtFinal.Copy();
                        dtFinal.DefaultView.Sort = Str(26518);
            // ToTable on the sorted view puts rows in row-number order, whichever group created
            // them.
            dtFinal = dtFinal.DefaultView.ToTable();
                        DataGridView dgview = new DataGridView();
			con_LocationMatrix.Panel2.Controls.Add(dgview);
			dgview.Dock = (DockStyle)Id(18070);
			dgview.DataSource = dtFinal;
			dgview.Height = Id(18074);
			dgview.Width = con_LocationMatrix.Panel2.Width;
			dgview.BorderStyle = (BorderStyle)Id(18078);
			dgview.Columns[Str(26518)].Visible =  Id(18082) != 0;
			dgview.ColumnHeadersDefaultCellStyle.BackColor = AppShared.SearchBackColor;
			dgview.ColumnHeadersDefaultCellStyle.ForeColor = AppShared.PanelFromBackColor;
			dgview.RowsDefaultCellStyle.BackColor = AppShared.PanelFromBackColor;
			dgview.RowsDefaultCellStyle.ForeColor = AppShared.SearchBackColor;
			// Selection colours are set to the normal background and text colours, so selecting a
			// cell shows no visible highlight.
			dgview.BackgroundColor = dgview.RowsDefaultCellStyle.BackColor;
			dgview.DefaultCellStyle.SelectionBackColor = dgview.BackgroundColor;
			dgview.DefaultCellStyle.SelectionForeColor = dgview.RowsDefaultCellStyle.ForeColor;
			dgview.RowHeadersVisible =  Id(18086) != 0;
			dgview.AllowUserToAddRows =  Id(18090) != 0;
			dgview.ReadOnly =  Id(18094) != 0;
			dgview.AutoSizeColumnsMode = (DataGridViewAutoSizeColumnsMode)Id(18098);
			Label lbl = new Label();
			lbl.Dock = (DockStyle)Id(18102);
			lbl.AutoSize =  Id(18106) != 0 ;
			lbl.Text = Str(28107);
			lbl.Font = lbl_HideFixedLocations.Font;
			lbl.ForeColor = lbl_HideFixedLocations.ForeColor;
			lbl.BackColor = lbl_HideFixedLocations.BackColor;
			con_LocationMatrix.Panel2.Controls.Add(lbl);
			PictureBox pic = new PictureBox();
			pic.Dock = (DockStyle)Id(18110);
			// The image comes from frmPopScreen's resources, not from this form's own resources.
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmPopScreen));
			pic.Image = (Image)resources.GetObject(Str(10193));
			pic.Cursor = Cursors.Hand;
			pic.Name = Str(10228);
			pic.Size = new System.Drawing.Size(Id(18114), Id(18118));
			pic.SizeMode = (PictureBoxSizeMode)Id(18122);
			pic.TabStop =  Id(18126) != 0;
			// The picture's x position is the label's width plus an offset, so it sits beside the
			// label text.
			pic.Location = new Point(lbl.Width + Id(18130), Id(18134));
			// A new handler is attached on each rebuild, but the old picture was removed by the
			// Clear at the top.
			pic.Click += new System.EventHandler(Pic_ExitLocMatrix_Click);
			con_LocationMatrix.Panel2.Controls.Add(pic);
			pic.BringToFront();
			con_LocationMatrix.Panel2.Visible = Id(18138) != 0;
			bool b = dgview.Focus();
		}


		private void Pic_ExitLocMatrix_Click(Object sender, EventArgs e) {
			// Hiding the panel returns focus to the location code box.
			con_LocationMatrix.Panel2.Visible =  Id(18142) != 0;
            bool b = txt_LocationCode.Focus();
		}

		private void FrmSeatWiseFare_Load(Object sender, EventArgs e) {

		}

		/// <summary>
		/// Each click on the form runs the database query again and rebuilds the whole matrix.
		/// </summary>
		private void FrmSeatWiseFare_Click(Object sender, EventArgs e) {
			BindGridInPanelShow();

		}

		private void Pic_ExitLocMatrix_MouseMove(Object sender, MouseEventArgs e) {
			// This changes the designer picture Pic_ExitLocMatrix, not the picture created at
			// runtime in BindGridInPanelShow.
			Pic_ExitLocMatrix.BorderStyle = (BorderStyle)Id(18146);
		}

		private void lbl_HideFixedLocations_MouseEnter(Object sender, EventArgs e) {
			this.Cursor = Cursors.Hand;
		}

		private void txt_LocationCode_MouseLeave(Object sender, EventArgs e) {
			this.Cursor = Cursors.Default;
		}

		private void btn_StayList_Click(Object sender, EventArgs e) {

		}

		private void txt_Seats_TextChanged(Object sender, EventArgs e) {
			// The text is read from txt_SeatNoMatrix, not from the box named in the handler.
			txt_SeatNoMatrix.CharacterCasing = (CharacterCasing)Id(18150);
			string sString = txt_SeatNoMatrix.Text;
                       // No trimming is done, so a token with spaces around it will not equal any
                       // button text.
                       string[] a = sString.Split((char)Id(18162));
			// Only direct children of Panel1 are checked, so buttons inside nested containers keep
			// their colours.
			foreach (Control b in con_MainSplit.Panel1.Controls) {
				if (b is Button) {
					Button t =(Button)b;
					if (a.Contains(t.Text)) {
						t.BackColor = AppShared.HoldSeatColor;
						t.ForeColor = Color.White;
					}
					else {
						t.BackColor = AppShared.ChartSeatBackColor;
						t.ForeColor = Color.Black;
					}
				}
			}
		}

		private void txt_Seats_KeyPress(Object sender, KeyPressEventArgs e) {
			int c = Convert.ToInt32(e.KeyChar);
			// Unless this exact key and modifier combination is pressed, the listed codes and
			// ranges get one Handled value and all other characters get the other.
			if (c != Id(18166) || ModifierKeys != (Keys)Id(18170)) {
				if (c == Id(18174) || c == Id(18178) || c == Id(18182) || (c >= Id(18186) && c <= Id(18190) || (c >= Id(18194) && c <= Id(18198) || c >= Id(18202) && c <= Id(18206)))) {
					e.Handled =  Id(18210) != 0;
				}
				else {
					e.Handled =  Id(18214) != 0;
				}
			}
			// A typed letter moves the caret to the end of the text, so letters always append.
			if (Char.IsLetter(e.KeyChar)) {
				txt_SeatNoMatrix.SelectionStart = txt_SeatNoMatrix.Text.Length;
				txt_SeatNoMatrix.SelectionLength =  Id(18218);
			}
		}

		private void txt_LocationCode_DoubleClick(Object sender, EventArgs e) {
			// The pop-up gets the current booking variables, and ShowDialog blocks until it
			// closes.
			frmGridPopUp FrmGrid = new frmGridPopUp(_curBookingVars);
			FrmGrid.ShowDialog();
		}

	    private void ShowLocationMatrix(){
		    DataTable dtLocMatrix = ITSDatabase.GetSeatWiseFare(this._curBookingVars.RM_RouteID, this._curBookingVars.RT_RouteTimeID, this._curBookingVars.MainArragementID, this._curBookingVars.PSI_IsSameDay, this._curBookingVars.JM_JourneyStartDate, this._curBookingVars.CM_CompanyID);
		    // The grid is created only when the row count exceeds the threshold; otherwise nothing
		    // is added to the panel.
		    if (dtLocMatrix.Rows.Count > Id(18222)) {
			    DataGridView dgLocatMatrix = new DataGridView();
				dgLocatMatrix.Dock = (DockStyle)Id(18226);
				con_LocationMatrix.Panel2.Controls.Add(dgLocatMatrix);
                // The named columns are added before DataSource is set, so the format and
                // alignment that follow can find them by name.
                dgLocatMatrix.Columns.Add(Str(19026), Str(19001));
                dgLocatMatrix.Columns.Add(Str(19049), Str(12278));
                dgLocatMatrix.Columns.Add(Str(19074), Str(12333));

                dgLocatMatrix.Columns.Add(Str(19095), Str(16147));
                dgLocatMatrix.Columns.Add(Str(19131), Str(19108));
                dgLocatMatrix.Columns.Add(Str(19227), Str(19204));
                dgLocatMatrix.Columns.Add(Str(9358), Str(28186));
                dgLocatMatrix.Columns.Add(Str(9398), Str(28203));
                dgLocatMatrix.Columns.Add(Str(28230), Str(28263));
                dgLocatMatrix.Columns.Add(Str(28292), Str(28317));

                dgLocatMatrix.AutoSizeColumnsMode = (DataGridViewAutoSizeColumnsMode)Id(18230);
                dgLocatMatrix.Columns[Str(19026)].DefaultCellStyle.Format = Str(28338);
                dgLocatMatrix.Columns[Str(19131)].DefaultCellStyle.Alignment = (DataGridViewContentAlignment)Id(18234);
                // Binding to a copy keeps the grid apart from the returned table.
                dgLocatMatrix.DataSource = dtLocMatrix.Copy();
				dgLocatMatrix.BorderStyle = (BorderStyle)Id(18238);
				dgLocatMatrix.ColumnHeadersDefaultCellStyle.BackColor = AppShared.SearchBackColor;
				dgLocatMatrix.ColumnHeadersDefaultCellStyle.ForeColor = AppShared.PanelFromBackColor;
				dgLocatMatrix.ColumnHeadersBorderStyle = (DataGridViewHeaderBorderStyle)Id(18242);
				dgLocatMatrix.RowsDefaultCellStyle.BackColor = AppShared.PanelFromBackColor;
				dgLocatMatrix.RowsDefaultCellStyle.ForeColor = AppShared.SearchBackColor;
				// These colours are read from the designer grid Dg_LocMatrix, not from the new
				// grid.
				dgLocatMatrix.BackgroundColor = Dg_LocMatrix.RowsDefaultCellStyle.BackColor;
				dgLocatMatrix.DefaultCellStyle.SelectionBackColor = Dg_LocMatrix.BackgroundColor;
				dgLocatMatrix.DefaultCellStyle.SelectionForeColor = Dg_LocMatrix.RowsDefaultCellStyle.ForeColor;
				dgLocatMatrix.RowHeadersVisible =  Id(18246) != 0;
				dgLocatMatrix.AllowUserToAddRows =  Id(18250) != 0;
		    }
	    }


		private void FrmShowAllLocation_Load(Object sender, EventArgs e) {

		}

		private void CenteringControls(Panel panel) {
			int x, y;
			// The panel is centred in the client area; if the panel is larger than the client
			// area, x or y becomes negative.
			x = (ClientSize.Width - panel.Width) / Id(18254);
			y = (ClientSize.Height - panel.Height) / Id(18258);
			panel.Location = new Point(x, y);
		}
	}
}
