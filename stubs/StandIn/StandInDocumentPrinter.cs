// Stand-in for the backend application: a file gets the built report as UTF-8 text, and as there
// is no device, printing to one logs what would be printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Dalnerix.BI.sPrint.Integration;
using Dalnerix.BI.sPrint.Integration.Models;

namespace Dalnerix.BI.Sprint.Integration.StandIn
{
    public class StandInDocumentPrinter : StandInDocument, ISPrintDocumentPrinter
    {
        public StandInDocumentPrinter(SPrintInstallation installation,
            ClientInfo clientInfo,
            LicenseInfo licenseInfo,
            string reportId,
            string userId,
            byte[] encryptedReport,
            ILogger logger,
            Dictionary<string, object> options,
            Dictionary<string, object> customData)
            : base(encryptedReport, logger)
        {
        }

        /// <summary>
        /// The stand-in's report carries no unit, so the documented default.
        /// </summary>
        public ReportMeasureUnit? GetMeasureUnit()
        {
            return ReportMeasureUnit.HundredthsOfAnInch;
        }

        public ReportOrientation GetReportOrientation()
        {
            return ReportOrientation.Vertical;
        }

        public Task<OperationResult> PrintToDevice(PrintingSettings printingSettings,
            PackageModification packageModification)
        {
            OperationResult result = Build(packageModification, out string built);
            if (result.Result)
            {
                Logger?.LogInformation(
                    $"Printing {printingSettings.Copies} copies on {printingSettings.PrinterName}:{Environment.NewLine}{built}");
            }

            return Task.FromResult(result);
        }

        public Task<OperationResult> PrintToFile(PackageModification packageModification, string outFilePath,
            FileFormat? fileFormat = null)
        {
            OperationResult result = Build(packageModification, out string built);
            if (!result.Result)
            {
                return Task.FromResult(result);
            }

            string format = fileFormat?.ToString() ?? Enum.GetNames(typeof(FileFormat)).FirstOrDefault(name =>
                string.Equals("." + name, Path.GetExtension(outFilePath), StringComparison.OrdinalIgnoreCase));
            if (format == null)
            {
                return Task.FromResult(new OperationResult(false, $"No file format for {outFilePath}."));
            }

            File.WriteAllText(outFilePath, built, Encoding.UTF8);
            Logger?.LogInformation($"Printed {format} to {outFilePath}.");
            return Task.FromResult(result);
        }
    }
}
