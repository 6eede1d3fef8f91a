/*
 * Immutable print-job settings for PrintToDevice: printer name, margins, orientation, duplex, page
 * range, collation, copies and paper source. Landscape is the only nullable setting. The
 * constructor checks neither FromPage and ToPage against PrintRange nor whether Copies is
 * positive.
 */
namespace Dalnerix.BI.sPrint.Integration.Models
{
    public class PrintingSettings
    {
        public PrintingSettings(string printerName,
            MarginInfo margins,
            bool? landscape,
            DuplexTypeInfo duplex,
            PrintRangeTypeInfo printRange,
            int fromPage,
            int toPage,
            bool collate,
            int copies,
            string paperSourceName)
        {
            PrinterName = printerName;
            Margins = margins;
            Landscape = landscape;
            Duplex = duplex;
            PrintRange = printRange;
            FromPage = fromPage;
            ToPage = toPage;
            Collate = collate;
            Copies = copies;
            PaperSourceName = paperSourceName;
        }

        public string PrinterName { get; }
        public MarginInfo Margins { get; }
        public bool? Landscape { get; }
        public DuplexTypeInfo Duplex { get; }
        public PrintRangeTypeInfo PrintRange { get; }
        public int FromPage { get; }
        public int ToPage { get; }
        public bool Collate { get; }
        public int Copies { get; }
        public string PaperSourceName { get; }
    }
}
