using Dalnerix.BI.sPrint.Integration.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Dalnerix.BI.sPrint.Integration
{
    /// <summary>
    /// Contract the host implements so a report can be rebuilt from a modified query and parameters
    /// and then previewed.
    /// </summary>
    public interface ISPrintDocumentPreview
    {
        /// <summary>
        /// Generated print query
        /// </summary>
        string GetSqlQuery();

        /// <summary>
        /// Returns full list of report parameters.
        /// </summary>
        IEnumerable<DocumentParameter> GetParameters();

        /// <summary>
        /// Returns list of report available connections
        /// </summary>
        ICollection<BaseConnectionInfo> GetConnections();

        /// <summary>
        /// Build report with new sql query and updated parameters and opens it for preview.
        /// If build operation failed, the report will opened in preview as before.
        /// </summary>
        Task<OperationResult> OpenPreviewReport(PackageModification packageModification);
    }
}
