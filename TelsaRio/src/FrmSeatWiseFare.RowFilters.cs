/*
 * Helpers read the id column or all cells of a DataRow as strings, and two small nested classes
 * keep a control type or a set of known values as fields so their methods can serve as predicates
 * or selectors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.Shared;


namespace TelsaRio
{
    public partial class FrmSeatWiseFare : Form
    {
        private static string GetRowId(System.Data.DataRow row) {
            // Field<string> gives null for a DBNull id and throws if the column holds a non-string
            // value.
            return row.Field<string>("id");
        }

        private static string GetRowIdValue(System.Data.DataRow row) {
            return row.Field<string>("id");
        }

        private static IEnumerable<string> GetRowItems(System.Data.DataRow row) {
            // Cast runs lazily, so a non-string cell throws only when the sequence is enumerated.
            return row.ItemArray.Cast<string>();
        }

        private static IEnumerable<string> GetRowItemValues(System.Data.DataRow row) {
            return row.ItemArray.Cast<string>();
        }

        private static string GetRowIdText(System.Data.DataRow row) {
            // Unlike GetRowId, a DBNull id yields an empty string and a non-string value is
            // converted by ToString.
            return row["id"].ToString();
        }

        private sealed class ControlTypeFilter {
            public FrmSeatWiseFare Owner;
            public Type ControlType;

            public ControlTypeFilter() {
            }

            public IEnumerable<Control> GetAllOfType(Control control) {
                return Owner.GetAll(control, ControlType);
            }

            public bool IsOfType(Control control) {
                // Exact type comparison: a subclass of ControlType does not match.
                return control.GetType() == ControlType;
            }
        }

        private sealed class ExistingValuesFilter {
            public HashSet<string> ExistingValues;

            public ExistingValuesFilter() {
            }

            /// <summary>
            /// ExistingValues must be assigned before this is called.
            /// </summary>
            public bool IsNew(string value) {
                return !ExistingValues.Contains(value);
            }
        }
    }
}
