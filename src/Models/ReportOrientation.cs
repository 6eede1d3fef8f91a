/*
 * Page orientation returned by GetReportOrientation; Vertical is 0, the default.
 */
namespace Dalnerix.BI.sPrint.Integration.Models
{
    public enum ReportOrientation
    {
        Vertical,
        Horizontal
    }
}
