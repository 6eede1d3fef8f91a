// Stand-in for the backend application: there is no viewer, so the preview logs the built report.
using System.Collections.Generic;
using System.Threading.Tasks;
using Dalnerix.BI.sPrint.Integration;
using Dalnerix.BI.sPrint.Integration.Models;

namespace Dalnerix.BI.Sprint.Integration.StandIn
{
    public class StandInDocumentPreview : StandInDocument, ISPrintDocumentPreview
    {
        public StandInDocumentPreview(SPrintInstallation installation,
            ClientInfo clientInfo,
            LicenseInfo licenseInfo,
            byte[] encryptedReport,
            ILogger logger,
            Dictionary<string, object> options,
            Dictionary<string, object> customData)
            : base(encryptedReport, logger)
        {
        }

        public Task<OperationResult> OpenPreviewReport(PackageModification packageModification)
        {
            OperationResult result = Build(packageModification, out string built);
            if (result.Result)
            {
                Logger?.LogInformation(built);
            }

            return Task.FromResult(result);
        }
    }
}
