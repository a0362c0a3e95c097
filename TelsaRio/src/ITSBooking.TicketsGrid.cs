/*
 * Recolors the selection highlight of one ticket grid row from its validity flag, capacity and
 * boarding values, and shows a hand cursor while the pointer is over certain grid columns. The
 * styling handler reads cells by column name from the row in its event arguments, stores that row
 * index in a shared field, and logs any exception instead of rethrowing it. The two mouse handlers
 * work as a pair: enter sets the hand cursor and leave restores the default for the same header
 * texts.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;
using System.Drawing.Printing;
using TelsaRio.DataBase;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Only SelectionBackColor and SelectionForeColor change, so the new colors show only while
        /// cells are selected. Cells are looked up by column name, so renaming a grid column makes
        /// the lookup throw, and the catch below logs it.
        /// </summary>
        private void _ticketsGridView_DataBindingComplete(object sender, DataGridViewCellEventArgs e)
        {
            // Set before the try block, so the shared row index is updated even when the styling
            // that follows throws.
            ticketsGridRowIndex = e.RowIndex;
            try
            {
                DataGridViewCell _CurDep                    = c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells["Dep"];
                DataGridViewCell _CurArr                    = c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells["Arr"];
                DataGridViewCell _CurCAPACP                 = c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells["CAPACP"];
                DataGridViewCell _CurEMBARQUEMENT           = c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells["EMBARQUEMENT"];
                DataGridViewCell _CurDateDepart             = c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells["HORAIRED"];
                DataGridViewCell _CurTPmax                  = c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells["TARIF_MAX"];
                DataGridViewCell _CurHeureDepart            = c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells["HORAIREH"];
                DataGridViewCell _CurVAL                    = c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells["VAL"];
                bool blValide                               = AppShared.ConvertToBoolean(_CurVAL.Value);
                // For a row whose VAL is false, three separate checks follow and at most one
                // matches. A negative capacity, or a positive capacity with a negative boarding
                // value, matches none and leaves the row's selection colors unchanged.
                if (!blValide)
                {
                    if (AppShared.ConvertToInt32(_CurCAPACP.Value) > AppShared.ConvertToInt32(0))
                    {
                        // Capacity and boarding both positive: departure, arrival and capacity
                        // share one highlight color, fare, date and hour take the panel's
                        // background, and boarding gets maroon with white text.
                        if (AppShared.ConvertToInt32(_CurEMBARQUEMENT.Value) > AppShared.ConvertToInt32(0))
                        {
                            _CurCAPACP.Style.SelectionBackColor =
                            _CurDep.Style.SelectionBackColor =
                            _CurArr.Style.SelectionBackColor = ITSGeneral.Hexa_ColorCode("D7A870");
                            _CurEMBARQUEMENT.Style.SelectionForeColor = Color.White;
                            _CurDep.Style.SelectionForeColor =
                            _CurArr.Style.SelectionForeColor =
                            _CurCAPACP.Style.SelectionForeColor =
                            _CurDateDepart.Style.SelectionForeColor = _CurHeureDepart.Style.SelectionForeColor = Color.Red;

                            _CurTPmax.Style.SelectionBackColor = _pnlButsClrBackColor();
                            _CurDateDepart.Style.SelectionBackColor = _CurHeureDepart.Style.SelectionBackColor = cb16a666bda24332a67773a1169df3c72.BackColor;
                            _CurEMBARQUEMENT.Style.SelectionBackColor = Color.Maroon;
                        }
                    }
                    if (AppShared.ConvertToInt32(_CurCAPACP.Value) > AppShared.ConvertToInt32(0))
                    {
                        // Example: capacity 5 and boarding 0 land here. Departure and arrival get
                        // a different highlight, while fare, date, hour and capacity all take the
                        // panel background. The red text and maroon boarding cell match the block
                        // above.
                        if (AppShared.ConvertToInt32(_CurEMBARQUEMENT.Value) == AppShared.ConvertToInt32(0))
                        {
                            _CurDep.Style.SelectionBackColor =
                            _CurArr.Style.SelectionBackColor = ITSGeneral.Hexa_ColorCode("E7A4AB");
                            _CurEMBARQUEMENT.Style.SelectionForeColor = Color.White;
                            _CurDep.Style.SelectionForeColor = _CurArr.Style.SelectionForeColor = _CurCAPACP.Style.SelectionForeColor =
                            _CurDateDepart.Style.SelectionForeColor = _CurHeureDepart.Style.SelectionForeColor = Color.Red;

                            _CurTPmax.Style.SelectionBackColor = cb16a666bda24332a67773a1169df3c72.BackColor; _CurDateDepart.Style.SelectionBackColor = _CurHeureDepart.Style.SelectionBackColor = cb16a666bda24332a67773a1169df3c72.BackColor;
                            _CurCAPACP.Style.SelectionBackColor = cb16a666bda24332a67773a1169df3c72.BackColor;
                            _CurEMBARQUEMENT.Style.SelectionBackColor = Color.Maroon;
                        }
                    }
                    // Zero capacity: only the capacity cell gets its own background and blue text,
                    // whatever the boarding value.
                    if (AppShared.ConvertToInt32(_CurCAPACP.Value) == AppShared.ConvertToInt32(0))
                    {

                        _CurCAPACP.Style.SelectionBackColor = ITSGeneral.Hexa_ColorCode("E0EAD6");
                        _CurCAPACP.Style.SelectionForeColor = Color.Blue;
                        _CurTPmax.Style.SelectionBackColor =
                        _CurDep.Style.SelectionBackColor =
                        _CurArr.Style.SelectionBackColor =
                        _CurDateDepart.Style.SelectionBackColor = _CurHeureDepart.Style.SelectionBackColor = cb16a666bda24332a67773a1169df3c72.BackColor;
                        _CurEMBARQUEMENT.Style.SelectionBackColor = Color.Maroon;

                        // Must stay before the next line, which copies the fare cell's selection
                        // text color, now red, to departure, arrival, date and hour.
                        _CurTPmax.Style.SelectionForeColor = Color.Red;
                        _CurDep.Style.SelectionForeColor = _CurArr.Style.SelectionForeColor = _CurDateDepart.Style.SelectionForeColor = _CurHeureDepart.Style.SelectionForeColor = _CurTPmax.Style.SelectionForeColor;
                        _CurEMBARQUEMENT.Style.SelectionForeColor = Color.White;
                    }
                }
                else
                {
                    // A valid row gets one fixed highlight on fare, departure, arrival, date and
                    // hour whatever its counts; only the capacity and boarding cells vary below.
                    c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells["TARIF_MAX"].Style.SelectionBackColor = ITSGeneral.Hexa_ColorCode("644930");
                    c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells["Dep"].Style.SelectionBackColor = ITSGeneral.Hexa_ColorCode("644930");
                    c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells["HORAIRED"].Style.SelectionBackColor = ITSGeneral.Hexa_ColorCode("644930");
                    c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells["Arr"].Style.SelectionBackColor = ITSGeneral.Hexa_ColorCode("644930");
                    c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells["HORAIREH"].Style.SelectionBackColor = ITSGeneral.Hexa_ColorCode("644930");
                    if (AppShared.ConvertToInt32(_CurCAPACP.Value) == AppShared.ConvertToInt32(0))
                    {
                        c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells["CAPACP"].Style.SelectionBackColor = ITSGeneral.Hexa_ColorCode("E0EAD6");
                        c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells["EMBARQUEMENT"].Style.SelectionBackColor = Color.Maroon;
                    }
                    else if (AppShared.ConvertToInt32(_CurEMBARQUEMENT.Value) == AppShared.ConvertToInt32(0))
                    {
                        c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells["EMBARQUEMENT"].Style.SelectionBackColor = Color.Maroon;
                        c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells["CAPACP"].Style.SelectionBackColor = ITSGeneral.Hexa_ColorCode("644930");
                    }
                    else
                    {
                        c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells["EMBARQUEMENT"].Style.SelectionBackColor = Color.Maroon;
                        c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells["CAPACP"].Style.SelectionBackColor = ITSGeneral.Hexa_ColorCode("644930");
                    }
                    c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells["Dep"].Style.SelectionForeColor = Color.White;
                    c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells["HORAIRED"].Style.SelectionForeColor = Color.White;
                    c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells["Arr"].Style.SelectionForeColor = Color.White;
                    c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells["HORAIREH"].Style.SelectionForeColor = Color.White;
                    // Boarding is tested before capacity, so with both at zero only the boarding
                    // text color is set and capacity keeps its prior selection text color. Black
                    // capacity text appears only when capacity is zero and boarding is nonzero.
                    if (AppShared.ConvertToInt32(_CurEMBARQUEMENT.Value) == AppShared.ConvertToInt32(0))
                    {
                        c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells["EMBARQUEMENT"].Style.SelectionForeColor = Color.White;
                    }
                    else if (AppShared.ConvertToInt32(_CurCAPACP.Value) == AppShared.ConvertToInt32(0))
                    {
                        c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells["CAPACP"].Style.SelectionForeColor = Color.Black;
                        c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells["EMBARQUEMENT"].Style.SelectionForeColor = Color.White;
                    }
                    else
                    {
                        c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells["EMBARQUEMENT"].Style.SelectionForeColor = Color.White;
                        c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells["CAPACP"].Style.SelectionForeColor = Color.White;
                    }
                }
                // Repaints the grid so the changed styles show at once.
                c2205b2e68b49aef370517fd9ddf1318d.Refresh();
            }
            catch (Exception gx)
            {
                // The error is logged and not rethrown, so a failed lookup leaves styles set
                // before it in place without interrupting the caller.
                AppShared.SetErrorLog("ITSSearch: ExtendedEvents: _ticketsGridView_DataBindingComplete: " + gx.ToString());
            }
        }
        /// <summary>
        /// Reads the control's background color on each call, so a later change to that color is
        /// picked up the next time a row is styled.
        /// </summary>
        private Color _pnlButsClrBackColor()
        {
            return cb16a666bda24332a67773a1169df3c72.BackColor;
        }
        /// <summary>
        /// Columns are matched by exact, case-sensitive header text, not by index or name, so
        /// editing a header's text drops that column from the hand-cursor set.
        /// </summary>
        private void _ticketsGridView_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // A negative column index comes from the row header area, which has no entry in
            // Columns and would throw if used as an index.
            if (e.ColumnIndex < 0) return;
            var _headerText = cba82b0b89c5dee4f331ee3684b8598a4.Columns[e.ColumnIndex].HeaderText;
            switch (_headerText)
            {
                case ("N°trajets"):
                case ("Période"):
                case ("Date"):
                case ("Départ"):
                case ("Arrivée"):
                case ("Capacité"):
                    this.Cursor = Cursors.Hand;
                    break;
            }
        }
        /// <summary>
        /// Keep this header list identical to the enter handler's; if they differ, the hand cursor
        /// can stay after the pointer leaves a column.
        /// </summary>
        private void _ticketsGridView_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0) return;
            var _headerText = cba82b0b89c5dee4f331ee3684b8598a4.Columns[e.ColumnIndex].HeaderText;
            switch (_headerText)
            {
                case ("N°trajets"):
                case ("Période"):
                case ("Date"):
                case ("Départ"):
                case ("Arrivée"):
                case ("Capacité"):
                    this.Cursor = Cursors.Default;
                    break;
                default:
                    break;
            }
        }
    }
}
