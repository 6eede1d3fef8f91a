/*
 * Root folder of the installation. TypeFactory reads current-version.json there and uses its
 * baseVersion subfolder as the fallback.
 */
namespace Dalnerix.BI.sPrint.Integration
{
    public class SPrintInstallation
    {
        public SPrintInstallation(string applicationInstallationPath)
        {
            ApplicationInstallationPath = applicationInstallationPath;
        }

        public string ApplicationInstallationPath { get; }
    }
}
