/*
 * Client-side proxy for printing a report. It keeps the license data, report and user ids and
 * encrypted report bytes, and forwards calls to a backend printer that TypeFactory builds for the
 * installed version. The five read-only queries go straight to the cached target and leave it
 * cached, so they share one backend instance. The two print calls run through
 * PerformMainActionWithRetry, which is the only retry path among the document proxies: a backend
 * exit triggers one retry on a fresh target, and the target is dropped afterwards.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Dalnerix.BI.sPrint.Integration.Models;

namespace Dalnerix.BI.sPrint.Integration
{
    public class SPrintDocumentPrinter : ProxyBase<ISPrintDocumentPrinter>, ISPrintDocumentPrinter
    {
        private readonly byte[] _encryptedReport;
        private readonly string _reportId;
        private readonly string _userId;
        private readonly LicenseInfo _licenseInfo;

        public SPrintDocumentPrinter(SPrintInstallation installation,
            ClientInfo clientInfo,
            LicenseInfo licenseInfo,
            string reportId,
            string userId,
            byte[] encryptedReport,
            ILogger logger = null,
            Dictionary<string, object> options = null,
            Dictionary<string, object> customData = null)
            : base(installation, clientInfo, logger, options, customData)
        {
            _reportId = reportId;
            _userId = userId;
            _encryptedReport = encryptedReport;
            _licenseInfo = licenseInfo;
        }

        /// <summary>
        /// Builds the target on first use; later queries reuse it until a print call resets it.
        /// </summary>
        public string GetSqlQuery()
        {
            return GetTarget().GetSqlQuery();
        }

        public IEnumerable<DocumentParameter> GetParameters()
        {
            return GetTarget().GetParameters();
        }

        public ICollection<BaseConnectionInfo> GetConnections()
        {
            return GetTarget().GetConnections();
        }

        public ReportMeasureUnit? GetMeasureUnit()
        {
            return GetTarget().GetMeasureUnit();
        }

        public ReportOrientation GetReportOrientation()
        {
            return GetTarget().GetReportOrientation();
        }

        /// <summary>
        /// Retried once if the backend exits; a second exit returns an OperationResult whose Result
        /// is false instead of throwing.
        /// </summary>
        public async Task<OperationResult> PrintToDevice(PrintingSettings printingSettings,
            PackageModification packageModification)
        {
            return await PerformMainActionWithRetry(target =>
            {
                return target.PrintToDevice(printingSettings, packageModification);
            });
        }

        public async Task<OperationResult> PrintToFile(
            PackageModification packageModification,
            string outFilePath,
            FileFormat? fileFormat)
        {
            // Same retry rule as PrintToDevice. The file path and nullable format are passed
            // through untouched.
            return await PerformMainActionWithRetry(target =>
            {
                return target.PrintToFile(packageModification, outFilePath, fileFormat);
            });
        }

        /// <summary>
        /// After the installation that TypeFactory.Create prepends, the backend constructor must
        /// accept these eight values in this order, nine arguments in all.
        /// </summary>
        protected override ISPrintDocumentPrinter GetTargetCore()
        {
            return TypeFactory.Create<ISPrintDocumentPrinter>(Version, Installation, ClientInfo, _licenseInfo, _reportId,
                _userId, _encryptedReport, Logger, Options, CustomData);
        }
    }
}
