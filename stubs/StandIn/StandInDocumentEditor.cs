// Stand-in for the backend application: there is no designer, so opening a report saves it through
// the host's callback as it is, and a new report is empty.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Dalnerix.BI.sPrint.Integration;
using Dalnerix.BI.sPrint.Integration.Models;

namespace Dalnerix.BI.Sprint.Integration.StandIn
{
    public class StandInDocumentEditor : StandInDocument, ISPrintDocumentEditor
    {
        private readonly Func<byte[], Task<bool>> _reportSaveCallback;

        public StandInDocumentEditor(SPrintInstallation installation,
            ClientInfo clientInfo,
            LicenseInfo licenseInfo,
            string reportId,
            string userId,
            Func<byte[], Task<bool>> reportSaveCallback,
            byte[] encryptedReport,
            ILogger logger,
            Dictionary<string, object> options,
            Dictionary<string, object> customData)
            : base(encryptedReport, logger)
        {
            _reportSaveCallback = reportSaveCallback;
        }

        public Task<OperationResult> OpenEditorNewReport(BaseConnectionInfo connectionInfo)
        {
            AddConnection(connectionInfo);
            return Save(new byte[0]);
        }

        public Task<OperationResult> OpenEditorExistingReport(BaseConnectionInfo connectionInfo)
        {
            if (EncryptedReport == null)
            {
                return Task.FromResult(new OperationResult(false, "There is no report to open."));
            }

            return Save(EncryptedReport);
        }

        private async Task<OperationResult> Save(byte[] report)
        {
            return await _reportSaveCallback(report)
                ? new OperationResult(true, null)
                : new OperationResult(false, "The host did not save the report.");
        }
    }
}
