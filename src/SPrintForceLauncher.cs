/*
 * Proxy that only launches the backend. LaunchSPrint builds the target through TypeFactory from
 * the installation, client, logger, options and custom data, and calls it directly. It does not go
 * through PerformMainAction, so the target stays cached afterwards and a second call reuses it.
 */
using System;
using System.Collections.Generic;
using Dalnerix.BI.sPrint.Integration.Models;

namespace Dalnerix.BI.sPrint.Integration
{
    public class SPrintForceLauncher : ProxyBase<ISPrintForceLauncher>, ISPrintForceLauncher
    {
        public SPrintForceLauncher(SPrintInstallation installation,
            ClientInfo clientInfo,
            ILogger logger = null,
            Dictionary<string, object> options = null,
            Dictionary<string, object> customData = null)
            : base(installation, clientInfo, logger, options, customData)
        {
        }

        public void LaunchSPrint()
        {
            GetTarget().LaunchSPrint();
        }

        protected override ISPrintForceLauncher GetTargetCore()
        {
            return TypeFactory.Create<ISPrintForceLauncher>(Version, Installation, ClientInfo, Logger, Options,
                CustomData);
        }
    }
}
