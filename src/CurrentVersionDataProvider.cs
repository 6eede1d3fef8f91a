/*
 * Extracts the active version folder from the text of current-version.json without a JSON parser.
 * A regex finds the "currentVersionPath" key and captures its quoted value. Escaped backslashes
 * and doubled forward slashes are then collapsed.
 */
using System.Text.RegularExpressions;

namespace Dalnerix.BI.sPrint.Integration
{
    internal class CurrentVersionDataProvider
    {
        private readonly string _currentVersionFileContent;

        public CurrentVersionDataProvider(string currentVersionFileContent)
        {
            _currentVersionFileContent = currentVersionFileContent;
        }

        public string GetCurrentVersionPath()
        {
            // The capture stops at the first quote after the opening one. When there is no match,
            // the group value is the empty string, and TypeFactory treats that as "use
            // baseVersion".
            string pattern = "\\\"currentVersionPath\\\":(\\s|(\\r?\\n|\\r))*?\"(?<path>.*?)\"";
            RegexOptions options = RegexOptions.IgnoreCase;
            Regex rg = new Regex(pattern, options);

            Match match = rg.Match(_currentVersionFileContent);
            string path = match.Groups["path"].Value;

            // For example, the file text C:\\app\\v2 becomes C:\app\v2.
            return path.Replace("\\\\", "\\").Replace("//", "/").Trim();
        }
    }
}
