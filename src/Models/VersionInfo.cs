/*
 * Mutable holder for a current-version folder path, set through the constructor or the setter.
 */
namespace Dalnerix.BI.sPrint.Integration.Models
{
    public class VersionInfo
    {
        public VersionInfo(string currentVersionPath)
        {
            CurrentVersionPath = currentVersionPath;
        }

        public string CurrentVersionPath { get; set; }
    }
}
