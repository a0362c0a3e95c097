/*
 * Highlights a grid row when the mouse enters one of its cells: the row gets a bold underlined
 * font, white text on dim gray, and the grid shows a hand cursor.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace TelsaRio
{
	public partial class ITSBooking : Form
	{
		private void OnBookingGridCellMouseEnter(object sender, DataGridViewCellMouseEventArgs e)
		{
			// A header cell reports RowIndex -1, so Rows throws; the empty catch swallows that and
			// leaves styling unchanged.
			try
			{
				ce692b2398f6a14249164079cc11ed2cf.Rows[e.RowIndex].DefaultCellStyle.Font = new Font("Bahnschrift Condensed", 11f, FontStyle.Bold | FontStyle.Underline);
				// The cursor is set on the whole grid, not only on this row.
				ce692b2398f6a14249164079cc11ed2cf.Rows[e.RowIndex].DataGridView.Cursor = Cursors.Hand;
				ce692b2398f6a14249164079cc11ed2cf.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.DimGray;
				ce692b2398f6a14249164079cc11ed2cf.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.White;
				// Matching selection colours keep a selected row looking the same while hovered.
				ce692b2398f6a14249164079cc11ed2cf.Rows[e.RowIndex].DefaultCellStyle.SelectionBackColor = Color.DimGray;
				ce692b2398f6a14249164079cc11ed2cf.Rows[e.RowIndex].DefaultCellStyle.SelectionForeColor = Color.White;
			}
			catch (Exception)
			{
			}
		}
	}
}
