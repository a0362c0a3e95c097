/*
 * Fills a form's value table with a fixed, ordered run of rows. The single method appends
 * ninety-six rows, each carrying one text value from 0 through 95, so the table ends up with a
 * numbered list. The method keeps no state of its own beyond the rows it leaves in the table.
 * Nothing here clears the table first, so what the table holds depends on when and how often the
 * method is called.
 */
namespace TelsaRio
{
    using System.Windows.Forms;

    public partial class ITSPetrolPump : Form
    {
        /// <summary>
        /// Appends rows one at a time in ascending order and never removes existing rows. A second
        /// call therefore adds another ninety-six rows after the first set, duplicating every
        /// value. Call it once, after the table and its columns exist, since each Add passes a
        /// one-element array that fills only the first cell of the new row.
        /// </summary>
        private void AddTableRows()
        {
            // Each value is passed as a string, not a number, so the cell holds text such as "0",
            // and reading it back as a number means parsing it. If the table had no rows before
            // the call, this row lands at index 0. The index of every later row then equals its
            // text; for example, the row reading "42" sits at index 42.
            this.valueTable.Rows.Add(new object[] { "0" });
            this.valueTable.Rows.Add(new object[] { "1" });
            this.valueTable.Rows.Add(new object[] { "2" });
            this.valueTable.Rows.Add(new object[] { "3" });
            this.valueTable.Rows.Add(new object[] { "4" });
            this.valueTable.Rows.Add(new object[] { "5" });
            this.valueTable.Rows.Add(new object[] { "6" });
            this.valueTable.Rows.Add(new object[] { "7" });
            this.valueTable.Rows.Add(new object[] { "8" });
            this.valueTable.Rows.Add(new object[] { "9" });
            // Values rise by exactly one with no gaps or repeats, which keeps the index-to-value
            // match intact across the whole run.
            this.valueTable.Rows.Add(new object[] { "10" });
            this.valueTable.Rows.Add(new object[] { "11" });
            this.valueTable.Rows.Add(new object[] { "12" });
            this.valueTable.Rows.Add(new object[] { "13" });
            this.valueTable.Rows.Add(new object[] { "14" });
            this.valueTable.Rows.Add(new object[] { "15" });
            this.valueTable.Rows.Add(new object[] { "16" });
            this.valueTable.Rows.Add(new object[] { "17" });
            this.valueTable.Rows.Add(new object[] { "18" });
            this.valueTable.Rows.Add(new object[] { "19" });
            this.valueTable.Rows.Add(new object[] { "20" });
            this.valueTable.Rows.Add(new object[] { "21" });
            this.valueTable.Rows.Add(new object[] { "22" });
            this.valueTable.Rows.Add(new object[] { "23" });
            this.valueTable.Rows.Add(new object[] { "24" });
            this.valueTable.Rows.Add(new object[] { "25" });
            this.valueTable.Rows.Add(new object[] { "26" });
            this.valueTable.Rows.Add(new object[] { "27" });
            this.valueTable.Rows.Add(new object[] { "28" });
            this.valueTable.Rows.Add(new object[] { "29" });
            this.valueTable.Rows.Add(new object[] { "30" });
            this.valueTable.Rows.Add(new object[] { "31" });
            this.valueTable.Rows.Add(new object[] { "32" });
            this.valueTable.Rows.Add(new object[] { "33" });
            this.valueTable.Rows.Add(new object[] { "34" });
            this.valueTable.Rows.Add(new object[] { "35" });
            this.valueTable.Rows.Add(new object[] { "36" });
            this.valueTable.Rows.Add(new object[] { "37" });
            this.valueTable.Rows.Add(new object[] { "38" });
            this.valueTable.Rows.Add(new object[] { "39" });
            // Midpoint of the run: since the values start at 0 and step by one, the row count is
            // the last value plus one, 95 + 1 = 96.
            this.valueTable.Rows.Add(new object[] { "40" });
            this.valueTable.Rows.Add(new object[] { "41" });
            this.valueTable.Rows.Add(new object[] { "42" });
            this.valueTable.Rows.Add(new object[] { "43" });
            this.valueTable.Rows.Add(new object[] { "44" });
            this.valueTable.Rows.Add(new object[] { "45" });
            this.valueTable.Rows.Add(new object[] { "46" });
            this.valueTable.Rows.Add(new object[] { "47" });
            this.valueTable.Rows.Add(new object[] { "48" });
            this.valueTable.Rows.Add(new object[] { "49" });
            this.valueTable.Rows.Add(new object[] { "50" });
            this.valueTable.Rows.Add(new object[] { "51" });
            this.valueTable.Rows.Add(new object[] { "52" });
            this.valueTable.Rows.Add(new object[] { "53" });
            this.valueTable.Rows.Add(new object[] { "54" });
            this.valueTable.Rows.Add(new object[] { "55" });
            this.valueTable.Rows.Add(new object[] { "56" });
            this.valueTable.Rows.Add(new object[] { "57" });
            this.valueTable.Rows.Add(new object[] { "58" });
            this.valueTable.Rows.Add(new object[] { "59" });
            this.valueTable.Rows.Add(new object[] { "60" });
            this.valueTable.Rows.Add(new object[] { "61" });
            this.valueTable.Rows.Add(new object[] { "62" });
            this.valueTable.Rows.Add(new object[] { "63" });
            this.valueTable.Rows.Add(new object[] { "64" });
            this.valueTable.Rows.Add(new object[] { "65" });
            this.valueTable.Rows.Add(new object[] { "66" });
            this.valueTable.Rows.Add(new object[] { "67" });
            this.valueTable.Rows.Add(new object[] { "68" });
            this.valueTable.Rows.Add(new object[] { "69" });
            this.valueTable.Rows.Add(new object[] { "70" });
            this.valueTable.Rows.Add(new object[] { "71" });
            this.valueTable.Rows.Add(new object[] { "72" });
            this.valueTable.Rows.Add(new object[] { "73" });
            this.valueTable.Rows.Add(new object[] { "74" });
            this.valueTable.Rows.Add(new object[] { "75" });
            this.valueTable.Rows.Add(new object[] { "76" });
            this.valueTable.Rows.Add(new object[] { "77" });
            this.valueTable.Rows.Add(new object[] { "78" });
            this.valueTable.Rows.Add(new object[] { "79" });
            this.valueTable.Rows.Add(new object[] { "80" });
            this.valueTable.Rows.Add(new object[] { "81" });
            this.valueTable.Rows.Add(new object[] { "82" });
            this.valueTable.Rows.Add(new object[] { "83" });
            this.valueTable.Rows.Add(new object[] { "84" });
            this.valueTable.Rows.Add(new object[] { "85" });
            this.valueTable.Rows.Add(new object[] { "86" });
            this.valueTable.Rows.Add(new object[] { "87" });
            this.valueTable.Rows.Add(new object[] { "88" });
            this.valueTable.Rows.Add(new object[] { "89" });
            this.valueTable.Rows.Add(new object[] { "90" });
            this.valueTable.Rows.Add(new object[] { "91" });
            this.valueTable.Rows.Add(new object[] { "92" });
            this.valueTable.Rows.Add(new object[] { "93" });
            this.valueTable.Rows.Add(new object[] { "94" });
            // The last row added holds "95". To extend the range, add further lines after this one
            // in the same pattern, keeping the ascending order that the index-to-value match
            // depends on.
            this.valueTable.Rows.Add(new object[] { "95" });
        }
    }
}
