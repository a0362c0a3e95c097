/*
 * Static helpers that read a row's key cell as a string, test strings for null or empty, and join
 * two strings around a separator fetched at run time.
 */
#region Using Directives
using System.Data;
using System.Windows.Forms;
#endregion

namespace TelsaRio
{
    public partial class ITSArrangementTransfer : Form
    {

        private static string GetRowKey(DataRow row){ return row[EncryptedStrings.Get(9398)].ToString(); }
		/// <summary>
		/// Null or empty maps to 1 and anything else to 0; that is compared with a number fetched
		/// at run time.
		/// </summary>
		private static bool IsEmpty(string value){ return (string.IsNullOrEmpty(value) ? 1 : 0) == EncryptedNumbers.Get(83230); }
        private static string JoinWithSeparator(string first, string second){ return first + EncryptedStrings.Get(7349) + second; }
		
    }
}
