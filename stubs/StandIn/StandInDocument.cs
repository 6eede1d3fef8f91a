// Stand-in for the backend application: a report's bytes are the UTF-8 text of its SQL query, which
// is neither encrypted nor decrypted, and building a report lists each parameter's value after it.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Dalnerix.BI.sPrint.Integration;
using Dalnerix.BI.sPrint.Integration.Models;

namespace Dalnerix.BI.Sprint.Integration.StandIn
{
    public abstract class StandInDocument
    {
        /// <summary>
        /// The application's connections, shared by every document.
        /// </summary>
        private static readonly List<BaseConnectionInfo> Connections = new List<BaseConnectionInfo>();

        protected readonly byte[] EncryptedReport;
        protected readonly ILogger Logger;

        protected StandInDocument(byte[] encryptedReport, ILogger logger)
        {
            EncryptedReport = encryptedReport;
            Logger = logger;
        }

        public string GetSqlQuery()
        {
            return EncryptedReport == null ? "" : Encoding.UTF8.GetString(EncryptedReport);
        }

        public IEnumerable<DocumentParameter> GetParameters()
        {
            return GetParameterNames(GetSqlQuery())
                .Select(name => (DocumentParameter) new StringParameter(name, null, false, true))
                .ToList();
        }

        public ICollection<BaseConnectionInfo> GetConnections()
        {
            lock (Connections)
            {
                return Connections.ToList();
            }
        }

        protected static void AddConnection(BaseConnectionInfo connection)
        {
            lock (Connections)
            {
                if (connection != null && !Connections.Contains(connection))
                {
                    Connections.Add(connection);
                }
            }
        }

        /// <summary>
        /// Gives the built text, or a failed result naming the query's parameters that the
        /// modification does not give.
        /// </summary>
        protected OperationResult Build(PackageModification packageModification, out string built)
        {
            AddConnection(packageModification?.Connection);
            string query = string.IsNullOrEmpty(packageModification?.Query)
                ? GetSqlQuery()
                : packageModification.Query;
            List<DocumentParameter> parameters =
                packageModification?.Parameters?.ToList() ?? new List<DocumentParameter>();
            List<string> names = GetParameterNames(query);

            List<string> missing = names.Where(name => parameters.All(p => p.Name != name)).ToList();
            if (missing.Any())
            {
                built = null;
                return new OperationResult(false, "Missing parameters: " + string.Join(", ", missing),
                    DetailedError.MissingParameters, missing);
            }

            var text = new StringBuilder(query);
            foreach (string name in names)
            {
                text.AppendLine().Append(name).Append(" = ")
                    .Append(parameters.First(p => p.Name == name).ValueToString());
            }

            built = text.ToString();
            return new OperationResult(true, null);
        }

        private static List<string> GetParameterNames(string query)
        {
            return Regex.Matches(query, @"@(\w+)").Cast<Match>()
                .Select(match => match.Groups[1].Value)
                .Distinct()
                .ToList();
        }
    }
}
