/*
 * Fills cTable with a fixed list of text rows, each joining a code and a group label with a space
 * and a comma. setTable passes a one-element array to cTable.Rows.Add for every row, so each row
 * sets just one value, which lands in the first column. Nothing here creates, clears or reads
 * cTable: it must already exist with at least one column before setTable runs. Each call appends
 * all 97 rows again, so calling it twice leaves every string in the table twice.
 */
using System.Windows.Forms;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.Data.SqlClient;
using CrystalDecisions.Windows.Forms;
using ServiceReference1;
using ICSharpCode.SharpZipLib.Zip;





namespace TelsaRio
{
    public partial class frmFuelReport : Form
    {
        /// <summary>
        /// Adds the rows in three blocks by label: 62 HIGHWHEEL rows first, then 12 MAAN rows, then
        /// 23 MAN,MUNDAN rows. Starting from an empty table, rows keep this insertion order and the
        /// table ends with 97 rows.
        /// </summary>
        private void setTable()
        {
            // Code and label share one string. The code runs up to the space, so it keeps a
            // trailing space if cut at the comma: "PT001500 ,HIGHWHEEL" cut at the comma gives
            // "PT001500 " and "HIGHWHEEL", and the code must be trimmed before it is compared with
            // a bare "PT001500".
            cTable.Rows.Add(new object[] { "PT001500 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT001530 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT001600 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT001630 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT001700 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT001730 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT001800 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT001830 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT001900 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT001930 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT002000 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT002030 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT002100 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT002130 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT002200 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT002230 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT002300 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT002330 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT002400 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT002430 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT002500 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT002530 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT002600 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT002630 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT002700 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT002730 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT002800 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT002830 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT002900 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT002930 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT003000 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT003030 ,HIGHWHEEL" });
            // The HIGHWHEEL codes jump here from PT003030 to PT004500, and the codes in between
            // are not added. A lookup of PT003500, for example, finds no row. Within each run the
            // last two digits alternate between 00 and 30.
            cTable.Rows.Add(new object[] { "PT004500 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT004530 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT004600 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT004630 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT004700 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT004730 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT004800 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT004830 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT004900 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT004930 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT005000 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT005030 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT005100 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT005130 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT005200 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT005230 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT005300 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT005330 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT005400 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT005430 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT005500 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT005530 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT005600 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT005630 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT005700 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT005730 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT005800 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT005830 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT005900 ,HIGHWHEEL" });
            cTable.Rows.Add(new object[] { "PT005930 ,HIGHWHEEL" });
            // From here code lengths vary: PT10GP65 has eight characters and PT10AT140R has ten.
            // The separator is therefore not at a fixed position and has to be found by searching
            // for the comma, not by a fixed substring index.
            cTable.Rows.Add(new object[] { "PT10GP65 ,MAAN" });
            cTable.Rows.Add(new object[] { "PT10GP140 ,MAAN" });
            cTable.Rows.Add(new object[] { "PT10AP40R ,MAAN" });
            cTable.Rows.Add(new object[] { "PT10AP60R ,MAAN" });
            cTable.Rows.Add(new object[] { "PT10AT40R ,MAAN" });
            cTable.Rows.Add(new object[] { "PT10AT55R ,MAAN" });
            cTable.Rows.Add(new object[] { "PT10AT60R ,MAAN" });
            cTable.Rows.Add(new object[] { "PT10AT70R ,MAAN" });
            cTable.Rows.Add(new object[] { "PT10AT85R ,MAAN" });
            cTable.Rows.Add(new object[] { "PT10AT140R ,MAAN" });
            cTable.Rows.Add(new object[] { "PT10AT120R ,MAAN" });
            cTable.Rows.Add(new object[] { "PT10AT200R ,MAAN" });
            // Labels in this block contain a comma of their own. Splitting "PT10CT97 ,MAN,MUNDAN"
            // on every comma yields three parts, "PT10CT97 ", "MAN" and "MUNDAN", while the
            // HIGHWHEEL and MAAN rows yield two. Only a split at the first comma keeps
            // "MAN,MUNDAN" whole as one label.
            cTable.Rows.Add(new object[] { "PT10CT97 ,MAN,MUNDAN" });
            cTable.Rows.Add(new object[] { "PT10CT117 ,MAN,MUNDAN" });
            cTable.Rows.Add(new object[] { "PT10CT120 ,MAN,MUNDAN" });
            cTable.Rows.Add(new object[] { "PT10CT123 ,MAN,MUNDAN" });
            cTable.Rows.Add(new object[] { "PT10MV120 ,MAN,MUNDAN" });
            cTable.Rows.Add(new object[] { "PT10MVB108 ,MAN,MUNDAN" });
            cTable.Rows.Add(new object[] { "PT10MVB118 ,MAN,MUNDAN" });
            cTable.Rows.Add(new object[] { "PT10MVB120 ,MAN,MUNDAN" });
            cTable.Rows.Add(new object[] { "PT10MVB123 ,MAN,MUNDAN" });
            cTable.Rows.Add(new object[] { "PT10MT130R ,MAN,MUNDAN" });
            cTable.Rows.Add(new object[] { "PT10MV130R ,MAN,MUNDAN" });
            cTable.Rows.Add(new object[] { "PT10MT180R ,MAN,MUNDAN" });
            cTable.Rows.Add(new object[] { "PT10MV180R ,MAN,MUNDAN" });
            cTable.Rows.Add(new object[] { "PT10MV200R ,MAN,MUNDAN" });
            cTable.Rows.Add(new object[] { "PT15LV160 ,MAN,MUNDAN" });
            cTable.Rows.Add(new object[] { "PT16CMV85 ,MAN,MUNDAN" });
            cTable.Rows.Add(new object[] { "PT16CMV103 ,MAN,MUNDAN" });
            cTable.Rows.Add(new object[] { "PT16LV160 ,MAN,MUNDAN" });
            cTable.Rows.Add(new object[] { "PT16MT330 ,MAN,MUNDAN" });
            cTable.Rows.Add(new object[] { "PT16MT365 ,MAN,MUNDAN" });
            cTable.Rows.Add(new object[] { "PT16MT430 ,MAN,MUNDAN" });
            cTable.Rows.Add(new object[] { "PT16MT490 ,MAN,MUNDAN" });
            // Last row added. Any code missing from these strings has no row in cTable after
            // setTable returns, since no other rows are added here.
            cTable.Rows.Add(new object[] { "PT16MT550 ,MAN,MUNDAN" });

        }


    }
}
