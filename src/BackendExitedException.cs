/*
 * Exception type that ProxyBase's retry path catches when the backend process has exited.
 */
using System;

namespace Dalnerix.BI.sPrint.Integration
{
    [Serializable]
    public class BackendExitedException : Exception
    {
        public BackendExitedException() { }
    }
}
