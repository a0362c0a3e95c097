// Stand-in for the Crystal Reports renderer (CrystalDecisions.Shared): only the types the program uses.
namespace CrystalDecisions.Shared
{
    public enum ExportFormatType
    {
        PortableDocFormat = 5
    }

    public enum PaperSize
    {
        DefaultPaperSize = 0
    }

    public enum PaperSource
    {
        Auto = 7
    }

    public class ReportPageRequestContext
    {
    }
}
