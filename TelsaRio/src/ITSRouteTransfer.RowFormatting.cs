/*
 * Static helpers on the form that read one cell of a DataRow as text, test a string for null or
 * empty, and build a remarks string from a prefix, a separator and that text. They share no state
 * and need no call order. Each numbered set, 2 to 5, has the same bodies as the unnumbered set.
 */
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace TelsaRio
{
    public partial class ITSRouteTransfer : Form
    {
        /// <summary>
        /// Returns the value of the row's key column as a string.
        /// </summary>
        private static string GetDateString(DataRow row)
        {
            // DataRow's string indexer throws if no column has the name this call yields; a DBNull
            // cell turns into an empty string through ToString.
            return row[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(9398)].ToString();
        }

        /// <summary>
        /// Checks if a string is empty.
        /// </summary>
        private static bool IsEmpty(string value)
        {
            // Null and "" both give true, but whitespace such as " " gives false.
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// Formats the remarks string.
        /// </summary>
        private static string FormatRemarks(string prefix, string dateString)
        {
            // String concatenation treats a null prefix or dateString as empty, so the result is
            // never null.
            return prefix + A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(7349) + dateString;
        }

        /// <summary>
        /// Indexes the same column as GetDateString, so both return the same text for any row.
        /// </summary>
        private static string GetDateString2(DataRow row)
        {
            return row[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(9398)].ToString();
        }

        /// <summary>
        /// Gives the same result as IsEmpty for every input, including null.
        /// </summary>
        private static bool IsEmpty2(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// Builds the same text as FormatRemarks from the same arguments.
        /// </summary>
        private static string FormatRemarks2(string prefix, string dateString)
        {
            return prefix + A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(7349) + dateString;
        }

        private static string GetDateString3(DataRow row)
        {
            return row[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(9398)].ToString();
        }

        private static bool IsEmpty3(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        private static string FormatRemarks3(string prefix, string dateString)
        {
            return prefix + A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(7349) + dateString;
        }

        private static string GetDateString4(DataRow row)
        {
            return row[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(9398)].ToString();
        }

        private static bool IsEmpty4(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        private static string FormatRemarks4(string prefix, string dateString)
        {
            return prefix + A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(7349) + dateString;
        }

        private static string GetDateString5(DataRow row)
        {
            return row[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(9398)].ToString();
        }

        private static bool IsEmpty5(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        private static string FormatRemarks5(string prefix, string dateString)
        {
            // This matches FormatRemarks only while both calls pass 7349; changing one call alone
            // makes the two outputs differ.
            return prefix + A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(7349) + dateString;
        }
    }
}
