using Dalnerix.BI.sPrint.Integration.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Dalnerix.BI.sPrint.Integration
{
    /// <summary>
    /// Contract the host implements so a built report can go to a printer or a file, using the
    /// report's own unit and orientation.
    /// </summary>
    public interface ISPrintDocumentPrinter
    {
        /// <summary>
        /// Generated print query
        /// </summary>
        string GetSqlQuery();

        /// <summary>
        /// Returns full list of report parameters.
        /// </summary>
        IEnumerable<DocumentParameter> GetParameters();

        /// <summary>
        /// Returns list of report available connections
        /// </summary>
        ICollection<BaseConnectionInfo> GetConnections();

        /// <summary>
        /// Returns report measure unit 
        /// </summary>
        ReportMeasureUnit? GetMeasureUnit();

        /// <summary>
        /// Gets report orientation from report preferences
        /// </summary>
        ReportOrientation GetReportOrientation();

        /// <summary>
        /// Builds report with new packagemodification model
        /// If build operation failed nothing will happen.
        /// After build generates printing query and sends printing command to printer thru windows spooling system (zpl, .net, spool).
        /// </summary>
        /// <param name="printingSettings">WindowsPrintingSettings / ZplNetworkControllerPrintingSettings / ZplUsbControllerPrintingSettings / ZplSerialControllerPrintingSettings</param>
        Task<OperationResult> PrintToDevice(PrintingSettings printingSettings, PackageModification packageModification);

        /// <summary>
        /// Builds report with new packagemodification model
        /// If build operation failed nothing will happen.
        /// After build generates printing query and sends printing command to file.
        /// </summary>
        /// <param name="fileFormat">Null = Choose file format by extension</param>
        Task<OperationResult> PrintToFile(PackageModification packageModification, string outFilePath, FileFormat? fileFormat = null);
    }
}
