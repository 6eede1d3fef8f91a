/*
 * Client-side proxy for the report editor. It holds the license data, report and user ids, the
 * optional encrypted report bytes and a save callback, and forwards each call to a backend editor
 * that TypeFactory builds for the installed version. GetConnections uses the cached target and
 * leaves it cached. Both open-editor calls run once through PerformMainAction, without retry, and
 * drop the target afterwards, even when they throw, so the next call builds a new one.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Dalnerix.BI.sPrint.Integration.Models;

namespace Dalnerix.BI.sPrint.Integration
{
    public class SPrintDocumentEditor : ProxyBase<ISPrintDocumentEditor>, ISPrintDocumentEditor
    {
        private readonly byte[] _encryptedReport;
        private readonly string _reportId;
        /// <summary>
        /// Passed to the backend target unchanged; this class never invokes it itself.
        /// </summary>
        private readonly Func<byte[], Task<bool>> _reportSaveCallback;
        private readonly string _userId;
        private readonly LicenseInfo _licenseInfo;

        public SPrintDocumentEditor(SPrintInstallation installation,
            ClientInfo clientInfo,
            LicenseInfo licenseInfo,
            string reportId,
            string userId,
            Func<byte[], Task<bool>> reportSaveCallback,
            byte[] encryptedReport = null,
            ILogger logger = null,
            Dictionary<string, object> options = null,
            Dictionary<string, object> customData = null)
            : base(installation, clientInfo, logger, options, customData)
        {
            _reportId = reportId;
            _userId = userId;
            _reportSaveCallback = reportSaveCallback;
            _encryptedReport = encryptedReport;
            _licenseInfo = licenseInfo;
        }

        public ICollection<BaseConnectionInfo> GetConnections()
        {
            // Builds the target if none is cached; the target stays cached for a later open call.
            return GetTarget().GetConnections();
        }

        public async Task<OperationResult> OpenEditorNewReport(BaseConnectionInfo connectionInfo)
        {
            return await PerformMainAction(target =>
            {
                return target.OpenEditorNewReport(connectionInfo);
            });
        }

        public async Task<OperationResult> OpenEditorExistingReport(BaseConnectionInfo connectionInfo)
        {
            return await PerformMainAction(target =>
            {
                return target.OpenEditorExistingReport(connectionInfo);
            });
        }

        /// <summary>
        /// After the installation that TypeFactory.Create prepends, the backend constructor must
        /// accept these ten values in this order. A mismatch fails at run time in
        /// Activator.CreateInstance, not at compile time.
        /// </summary>
        protected override ISPrintDocumentEditor GetTargetCore()
        {
            return TypeFactory.Create<ISPrintDocumentEditor>(Version, Installation, ClientInfo, _licenseInfo, _reportId,
                _userId,
                _reportSaveCallback, _encryptedReport, Logger, Options, CustomData);
        }
    }
}
