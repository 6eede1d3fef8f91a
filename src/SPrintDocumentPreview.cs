/*
 * Client-side proxy for previewing a report. It keeps the license data and encrypted report bytes
 * and forwards calls to a backend preview that TypeFactory builds for the installed version.
 * GetSqlQuery, GetParameters and GetConnections share one cached target until OpenPreviewReport
 * runs. That call goes through PerformMainAction once, without retry, and drops the target whether
 * it succeeds or throws.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Dalnerix.BI.sPrint.Integration.Models;

namespace Dalnerix.BI.sPrint.Integration
{
    public class SPrintDocumentPreview : ProxyBase<ISPrintDocumentPreview>, ISPrintDocumentPreview
    {
        private readonly byte[] _encryptedReport;
        private readonly LicenseInfo _licenseInfo;

        public SPrintDocumentPreview(SPrintInstallation installation,
            ClientInfo clientInfo,
            LicenseInfo licenseInfo,
            byte[] encryptedReport,
            ILogger logger = null,
            Dictionary<string, object> options = null,
            Dictionary<string, object> customData = null)
            : base(installation, clientInfo, logger, options, customData)
        {
            _encryptedReport = encryptedReport;
            _licenseInfo = licenseInfo;
        }

        /// <summary>
        /// Repeated queries reuse the same target; only OpenPreviewReport resets it.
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

        public async Task<OperationResult> OpenPreviewReport(PackageModification packageModification)
        {
            return await PerformMainAction(target =>
            {
                return target.OpenPreviewReport(packageModification);
            });
        }

        /// <summary>
        /// The backend constructor must take these six values in this order, after the installation
        /// that TypeFactory.Create prepends.
        /// </summary>
        protected override ISPrintDocumentPreview GetTargetCore()
        {
            return TypeFactory.Create<ISPrintDocumentPreview>(Version, Installation, ClientInfo, _licenseInfo,
                _encryptedReport, Logger, Options, CustomData);
        }
    }
}
