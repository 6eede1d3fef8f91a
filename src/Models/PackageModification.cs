/*
 * Bundles the query, parameter set and connection handed to the preview and print calls. All three
 * are stored by reference without null checks, and Parameters may be a lazy sequence.
 */
using System.Collections.Generic;

namespace Dalnerix.BI.sPrint.Integration.Models
{
    public class PackageModification
    {
        public PackageModification(string query, IEnumerable<DocumentParameter> parameters, BaseConnectionInfo connection)
        {
            Query = query;
            Parameters = parameters;
            Connection = connection;
        }

        public string Query { get; }
        public IEnumerable<DocumentParameter> Parameters { get; }
        public BaseConnectionInfo Connection { get; }
    }
}
