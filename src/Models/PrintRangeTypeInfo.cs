/*
 * Print range choices; implicit numbering makes AllPages 0 and the default.
 */
namespace Dalnerix.BI.sPrint.Integration.Models
{
    public enum PrintRangeTypeInfo
    {
        AllPages,
        Selection,
        SomePages,
        CurrentPage
    }
}
