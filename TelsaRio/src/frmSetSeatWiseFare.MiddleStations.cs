/*
 * Shows, in a grid on a panel, which seats are empty between boarding and destination cities for
 * the current company, route, route time and journey date, with one column per destination.
 * CreateMiddleStationUI fetches the seat rows, pivots them into a table and replaces the panel's
 * contents with a heading, a Back button and a read-only grid. btnBack_Click only hides the panel,
 * so the panel is rebuilt from scratch on each call.
 */
namespace TelsaRio
{
	public partial class frmSetSeatWiseFare : System.Windows.Forms.Form
	{
		private void CreateMiddleStationUI()
		{
			int intLastRow;
			// Existing controls are cleared first, so even the no-data return below leaves the
			// panel empty.
			this.pnlSpreadSheet.Controls.Clear();
			System.Data.DataTable dtbTemp = new System.Data.DataTable();
			System.Data.DataTable dtbBoardStation = new System.Data.DataTable();
			// Starts below the first row key of 10, so any key not yet created is greater than
			// this value.
			intLastRow = 9;
			// Sr is the only row key; rows carry no boarding city name, so a row is matched across
			// columns by its position alone.
			System.Data.DataColumn dcIndex = dtbBoardStation.Columns.Add("Sr", typeof(int));
			dtbTemp = ITSDatabase.Fetch_MiddlecitywiseEmptySeatist(this.CurBookingVars.CM_CompanyID, this.CurBookingVars.RM_RouteID, this.CurBookingVars.RT_RouteTimeID, this.CurBookingVars.JM_JourneyStartDate);
			if ((dtbTemp.Rows.Count == 0))
			{
				ZalviRen.Show("No Data Available.", "Information", ZalviRen.MessageIcon.Information);
				return;
			}
			System.Data.DataTable dtbZone = new System.Data.DataTable();
			System.Data.DataTable dtbZoneFill = new System.Data.DataTable();
			System.Data.DataView dv = dtbTemp.DefaultView;
			// Distinct destination cities; each becomes one grid column.
			dtbZone = dv.ToTable(true, new string[] {"TOC_ToCity"});
			for (int intRow = 0; (intRow <= (dtbZone.Rows.Count - 1)); intRow++)
			{
				dtbTemp.DefaultView.RowFilter = ("TOC_ToCity='" + (dtbZone.Rows[intRow]["TOC_ToCity"].ToString() + "'"));
				dtbZoneFill = dtbTemp.DefaultView.ToTable();
				System.Data.DataView dv1 = dtbZoneFill.DefaultView;
				// Distinct boarding cities for this destination, which set how many rows this
				// column fills.
				dtbZoneFill = dv1.ToTable(true, new string[] {"FC_FromCity"});
				dtbBoardStation.Columns.Add(dtbZone.Rows[intRow]["TOC_ToCity"].ToString(), typeof(string));
				for (int intRow1 = 0; (intRow1 <= (dtbZoneFill.Rows.Count - 1)); intRow1++)
				{
					dtbBoardStation.DefaultView.RowFilter = ("Sr=" + (intRow1 + 10));
					System.Data.DataTable dtbBoardStationExists = dtbBoardStation.DefaultView.ToTable();
					string strSeatNos = "";
					// Narrows to one destination and boarding city pair, whose seat numbers are
					// joined as "1 | 4 | 7".
					dtbTemp.DefaultView.RowFilter = ("TOC_ToCity='" + (dtbZone.Rows[intRow]["TOC_ToCity"].ToString() + ("'" + ((" AND FC_FromCity='" + dtbZoneFill.Rows[intRow1]["FC_FromCity"]) + "'"))));
					System.Data.DataTable dtbBoardStationDetails = dtbTemp.DefaultView.ToTable();
					for (int intRow2 = 0; (intRow2 <= (dtbBoardStationDetails.Rows.Count - 1)); intRow2++)
					{
						strSeatNos += (strSeatNos == "") ? AppShared.SafeString(dtbBoardStationDetails.Rows[intRow2]["SM_SeatNo"]) : (" | " + AppShared.SafeString(dtbBoardStationDetails.Rows[intRow2]["SM_SeatNo"]));
					}
					// The first destination always creates rows with keys 10, 11 and so on, and
					// intLastRow records the highest key made.
					if ((intRow == 0))
					{
						intLastRow = (intRow1 + 10);
						System.Data.DataRow dr = dtbBoardStation.NewRow();
						dr["Sr"] = (intRow1 + 10);
						dr[dtbZone.Rows[intRow]["TOC_ToCity"].ToString()] = strSeatNos;
						dtbBoardStation.Rows.Add(dr);
					}
					else
					{
						// For later destinations, the key is reused if it exists, else a row is
						// appended. Example: A has boarding cities X and Y, giving rows 10 and 11.
						// B has Z, W and V, so it fills rows 10 and 11, then adds row 12 with A
						// empty.
						if ((intLastRow >= (intRow1 + 10)))
						{
							string Criteria = ("Sr=" + (intRow1 + 10));
							System.Data.DataRow[] rows = dtbBoardStation.Select(Criteria);
							rows[0][dtbZone.Rows[intRow]["TOC_ToCity"].ToString()] = strSeatNos;
						}
						else
						{
							intLastRow = (intRow1 + 10);
							System.Data.DataRow drNew = dtbBoardStation.NewRow();
							drNew["Sr"] = (intRow1 + 10);
							drNew[dtbZone.Rows[intRow]["TOC_ToCity"].ToString()] = strSeatNos;
							dtbBoardStation.Rows.Add(drNew);
						}
					}
					dtbBoardStation.AcceptChanges();
				}
			}
			System.Windows.Forms.Button btnBack = new System.Windows.Forms.Button();
			btnBack.Dock = System.Windows.Forms.DockStyle.Top;
			btnBack.AutoSize = true;
			btnBack.Text = "Back";
			btnBack.Font = this.btnClose.Font;
			btnBack.ForeColor = this.btnClose.ForeColor;
			btnBack.BackColor = this.btnClose.BackColor;
			btnBack.Click += new System.EventHandler(this.btnBack_Click);
			this.pnlSpreadSheet.Controls.Add(btnBack);
			// Sorting a copy orders rows by Sr, and the copy's view does not carry the Sr filter
			// applied to the original inside the loop.
			dtbBoardStation = dtbBoardStation.Copy();
			dtbBoardStation.DefaultView.Sort = "Sr";
			dtbBoardStation = dtbBoardStation.DefaultView.ToTable();
			System.Windows.Forms.DataGridView dtgSpread = new System.Windows.Forms.DataGridView();
			this.pnlSpreadSheet.Controls.Add(dtgSpread);
			dtgSpread.Dock = System.Windows.Forms.DockStyle.Fill;
			dtgSpread.DataSource = dtbBoardStation;
			dtgSpread.Height = 1050;
			dtgSpread.Width = this.pnlSpreadSheet.Width;
			dtgSpread.BorderStyle = System.Windows.Forms.BorderStyle.None;
			// Sr only orders rows, so it stays hidden.
			dtgSpread.Columns["Sr"].Visible = false;
			dtgSpread.ColumnHeadersDefaultCellStyle.BackColor = AppShared.SearchBackColor;
			dtgSpread.ColumnHeadersDefaultCellStyle.ForeColor = AppShared.PanelFromBackColor;
			dtgSpread.RowsDefaultCellStyle.BackColor = AppShared.PanelFromBackColor;
			dtgSpread.RowsDefaultCellStyle.ForeColor = AppShared.SearchBackColor;
			dtgSpread.BackgroundColor = dtgSpread.RowsDefaultCellStyle.BackColor;
			// Selection colours match the normal colours, so selected cells look unselected.
			dtgSpread.DefaultCellStyle.SelectionBackColor = dtgSpread.BackgroundColor;
			dtgSpread.DefaultCellStyle.SelectionForeColor = dtgSpread.RowsDefaultCellStyle.ForeColor;
			dtgSpread.RowHeadersVisible = false;
			dtgSpread.AllowUserToAddRows = false;
			dtgSpread.ReadOnly = true;
			dtgSpread.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			System.Windows.Forms.Label lblSetWise = new System.Windows.Forms.Label();
			lblSetWise.Dock = System.Windows.Forms.DockStyle.Top;
			lblSetWise.AutoSize = true;
			lblSetWise.Text = "Middle Station Empty Seat(s)";
			lblSetWise.Font = this.lblHeading.Font;
			lblSetWise.ForeColor = this.lblHeading.ForeColor;
			lblSetWise.BackColor = this.lblHeading.BackColor;
			this.pnlSpreadSheet.Controls.Add(lblSetWise);
			this.pnlSpreadSheet.Size = dtgSpread.Size;
			this.pnlSpreadSheet.Visible = true;
			dtgSpread.Focus();
		}

		/// <summary>
		/// Hides the panel and returns focus to the seat number box; the panel's controls stay
		/// until the next rebuild clears them.
		/// </summary>
		private void btnBack_Click(object sender, System.EventArgs e)
		{
			this.pnlSpreadSheet.Visible = false;
			this.txtSetNo.Focus();
		}

		#region Windows generated Code
		protected override void Dispose(bool disposing)
		{
			// Components are disposed only when called with disposing true; the base class always
			// runs.
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
