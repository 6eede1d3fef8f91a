using Dalnerix.BI.sPrint.Integration.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Dalnerix.BI.sPrint.Integration
{
    /// <summary>
    /// Contract the host implements so the designer can open a new or an existing report template
    /// against a database connection.
    /// </summary>
    public interface ISPrintDocumentEditor
    {
        /// <summary>
        /// Provides available db connections. 
        /// If there is no provided connection proper one object must be passed as OpenEditorNewReport parameter.
        /// </summary>
        ICollection<BaseConnectionInfo> GetConnections();

        /// <summary>
        /// Opens empty template with provided db connection
        /// </summary>
        Task<OperationResult> OpenEditorNewReport(BaseConnectionInfo connectionInfo);

        /// <summary>
        /// Open current report template.
        /// </summary>
        /// <param name="connectionInfo">This parameter is ignored, because it has to select our own db connection object</param>
        Task<OperationResult> OpenEditorExistingReport(BaseConnectionInfo connectionInfo);
    }
}
