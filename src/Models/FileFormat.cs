/*
 * Export file formats; implicit numbering makes Pdf 0, the default value.
 */
namespace Dalnerix.BI.sPrint.Integration.Models
{
    public enum FileFormat
    {
        Pdf,
        Xls,
        Xlsx,
        Docx,
    }
}
