// Stand-in for the backend application: starting it only logs for whom it was started.
using System.Collections.Generic;
using Dalnerix.BI.sPrint.Integration;
using Dalnerix.BI.sPrint.Integration.Models;

namespace Dalnerix.BI.Sprint.Integration.StandIn
{
    public class StandInForceLauncher : ISPrintForceLauncher
    {
        private readonly ClientInfo _clientInfo;
        private readonly ILogger _logger;

        public StandInForceLauncher(SPrintInstallation installation,
            ClientInfo clientInfo,
            ILogger logger,
            Dictionary<string, object> options,
            Dictionary<string, object> customData)
        {
            _clientInfo = clientInfo;
            _logger = logger;
        }

        public void LaunchSPrint()
        {
            _logger?.LogInformation($"The application started for {_clientInfo.DisplayName}.");
        }
    }
}
