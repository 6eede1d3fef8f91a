/*
 * Logging sink; the proxies call it null-conditionally, so it may be omitted.
 */
namespace Dalnerix.BI.sPrint.Integration
{
    public interface ILogger
    {
        void LogInformation(string msg);
        void LogWarning(string msg);
        void LogError(string msg);
    }
}
