/*
 * Supplies delegate targets: static selectors that read a DataRow's seat number or cells as
 * strings, and a closure that holds the form and a control type for control-type lookups.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class frmSetSeatWiseFare : Form
    {
        /// <summary>
        /// Field&lt;string&gt; returns null when the seat number cell holds DBNull.
        /// </summary>
        private static string SelectSeatNo(DataRow row) { return System.Data.DataRowExtensions.Field<string> (row, "seatno"); }
        /// <summary>
        /// Cast&lt;string&gt; throws InvalidCastException when enumeration reaches a non-string
        /// cell, including DBNull.
        /// </summary>
        private static IEnumerable<string> SelectItemStrings(DataRow row) { return System.Linq.Enumerable.Cast<string> ((System.Collections.IEnumerable)row.ItemArray); }
        private static IEnumerable<string> SelectItemStringsForCompare(DataRow row) { return System.Linq.Enumerable.Cast<string> ((System.Collections.IEnumerable)row.ItemArray); }
        private sealed class GetAllClosure
        {
            public frmSetSeatWiseFare Form;
            public global::System.Type ControlType;
            public IEnumerable<Control> GetAllOfType(Control control) { return Form.GetAll(control, ControlType); }
            /// <summary>
            /// This is an exact type match, so controls whose type derives from ControlType return
            /// false.
            /// </summary>
            public bool IsOfType(Control control) { return control.GetType() == ControlType; }
        }
    }
}
