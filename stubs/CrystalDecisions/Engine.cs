// Stand-in for the Crystal Reports renderer (CrystalDecisions.CrystalReports.Engine), which no registry
// serves. The .rpt layouts are not in the project: Load keeps the path it is given, the report keeps the data
// it is given, and printing and export render that data as plain lines of text (one line a row).
namespace CrystalDecisions.CrystalReports.Engine
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Linq;
    using CrystalDecisions.Shared;

    public class ReportDocument : IDisposable
    {
        private readonly Dictionary<string, ReportDocument> subreports = new Dictionary<string, ReportDocument>();

        public ReportDocument()
        {
            PrintOptions = new PrintOptions();
            FormatEngine = new FormatEngine(this);
            Database = new Database();
        }

        public string FileName { get; set; }

        public PrintOptions PrintOptions { get; }

        public FormatEngine FormatEngine { get; }

        public Database Database { get; }

        public DataSet DataSource { get; private set; } = new DataSet();

        public void Load(string filename)
        {
            // In this stub, unlike Crystal Reports, Load only records the path and reads no report
            // file, so a missing or invalid .rpt raises no error.
            FileName = filename;
        }

        public void SetDataSource(DataSet dataSet)
        {
            DataSource = dataSet;
        }

        public void SetDataSource(DataTable dataTable)
        {
            var set = new DataSet();
            set.Tables.Add(dataTable.Copy());
            DataSource = set;
        }

        public ReportDocument OpenSubreport(string subreportName)
        {
            if (!subreports.TryGetValue(subreportName, out var subreport))
            {
                subreport = new ReportDocument { FileName = subreportName };
                subreports.Add(subreportName, subreport);
            }
            return subreport;
        }

        /// <summary>
        /// Refresh does nothing in this stub, whereas Crystal Reports re-queries the report's data.
        /// </summary>
        public void Refresh()
        {
        }

        /// <summary>The report's data as text: its file name, then each table's rows, then each subreport's.</summary>
        public IList<string> RenderLines()
        {
            var lines = new List<string> { Path.GetFileName(FileName ?? "") };
            var tables = DataSource.Tables.Cast<DataTable>().Concat(Database.Tables.Select(t => t.Data).Where(t => t != null));
            foreach (DataTable table in tables)
            {
                lines.Add(string.Join(" | ", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                foreach (DataRow row in table.Rows)
                {
                    lines.Add(string.Join(" | ", row.ItemArray.Select(v => Convert.ToString(v))));
                }
            }
            foreach (var subreport in subreports.Values)
            {
                lines.AddRange(subreport.RenderLines());
            }
            return lines;
        }

        public void ExportToDisk(ExportFormatType formatType, string fileName)
        {
            // In this stub the formatType argument is ignored and the file gets plain text lines,
            // unlike Crystal Reports, which writes the requested format such as PDF.
            File.WriteAllLines(fileName, RenderLines());
        }

        public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
            // startPageN and endPageN are ignored, so every page prints, unlike Crystal Reports,
            // which prints only that page range when it is not 0 to 0.
            var lines = RenderLines();
            int next = 0;
            using (var document = new PrintDocument())
            {
                if (!string.IsNullOrEmpty(PrintOptions.PrinterName))
                {
                    document.PrinterSettings.PrinterName = PrintOptions.PrinterName;
                }
                document.PrinterSettings.Copies = (short)Math.Max(1, nCopies);
                document.PrinterSettings.Collate = collated;
                document.DocumentName = Path.GetFileName(FileName ?? "report");
                document.PrintPage += (sender, e) =>
                {
                    using (var font = new Font(FontFamily.GenericMonospace, 8f))
                    {
                        float y = e.MarginBounds.Top;
                        while (next < lines.Count && y + font.Height <= e.MarginBounds.Bottom)
                        {
                            e.Graphics.DrawString(lines[next++], font, Brushes.Black, e.MarginBounds.Left, y);
                            y += font.Height;
                        }
                    }
                    e.HasMorePages = next < lines.Count;
                };
                document.Print();
            }
        }

        public void Dispose()
        {
        }
    }

    public class PrintOptions
    {
        public string PrinterName { get; set; }

        public CrystalDecisions.Shared.PaperSize PaperSize { get; set; }

        public CrystalDecisions.Shared.PaperSource PaperSource { get; set; }

        public System.Drawing.Printing.PaperSource CustomPaperSource { get; set; }
    }

    public class FormatEngine
    {
        /// <summary>Lines of text that one printed page holds.</summary>
        private const int LinesPerPage = 60;

        private readonly ReportDocument report;

        internal FormatEngine(ReportDocument report)
        {
            this.report = report;
        }

        public int GetLastPageNumber(ReportPageRequestContext reqContext)
        {
            return Math.Max(1, (report.RenderLines().Count + LinesPerPage - 1) / LinesPerPage);
        }
    }

    public class Database
    {
        public Tables Tables { get; } = new Tables();
    }

    public class Tables : List<Table>
    {
        public new Table this[int index]
        {
            get
            {
                // In this stub an index past the end adds empty tables until it exists, where
                // Crystal Reports would fail on a table the report does not have.
                while (Count <= index)
                {
                    Add(new Table());
                }
                return base[index];
            }
        }
    }

    public class Table
    {
        internal DataTable Data { get; private set; }

        public void SetDataSource(DataTable dataTable)
        {
            Data = dataTable;
        }
    }
}
