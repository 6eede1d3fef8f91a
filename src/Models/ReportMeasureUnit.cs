namespace Dalnerix.BI.sPrint.Integration.Models
{
    /// <summary>
    /// This enumeration value allows to select a measure unit which is used during report page size calculation and print documents.
    /// </summary>
    public enum ReportMeasureUnit
    {
        /// <summary>
        /// Hundredths of an inch.
        /// This unit value is default value in sPrint and it should be set as the report unit if you need to edit repor/report parameters in third party system.
        /// </summary>
        HundredthsOfAnInch,

        /// <summary>
        /// Tenths of a millimeter.
        /// </summary>
        TenthsOfAMillimeter,

        /// <summary>
        /// Pixels. Pixel resolution in SprintBuilder is 96 dpi.
        /// </summary>
        Pixels
    }
}
