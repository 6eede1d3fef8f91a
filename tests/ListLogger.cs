using System.Collections.Generic;

namespace Dalnerix.BI.sPrint.Integration.Tests
{
    /// <summary>
    /// Keeps every logged line, whatever its level.
    /// </summary>
    internal class ListLogger : ILogger
    {
        public List<string> Lines { get; } = new List<string>();

        public void LogInformation(string msg) => Lines.Add(msg);

        public void LogWarning(string msg) => Lines.Add(msg);

        public void LogError(string msg) => Lines.Add(msg);
    }
}
