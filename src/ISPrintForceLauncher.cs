/*
 * Interface with one parameterless method, LaunchSPrint, that returns nothing.
 */
namespace Dalnerix.BI.sPrint.Integration
{
    public interface ISPrintForceLauncher
    {
        void LaunchSPrint();
    }
}
