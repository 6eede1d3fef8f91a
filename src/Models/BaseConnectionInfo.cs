/*
 * Base for connection descriptions. Its protected constructor lets only subclasses set
 * BaseConnectionType, and that value never changes afterwards.
 */
namespace Dalnerix.BI.sPrint.Integration.Models
{
    public class BaseConnectionInfo
    {
        protected BaseConnectionInfo(ConnectionType baseConnectionType)
        {
            BaseConnectionType = baseConnectionType;
        }

        public ConnectionType BaseConnectionType { get; }
    }
}
