using System.Collections.Generic;

namespace Dalnerix.BI.sPrint.Integration.Models
{
    /// <summary>
    /// Outcome of a backend operation: a success flag, error text, an optional DetailedError, and
    /// the names of missing parameters. ProxyBase builds one with false and the warning text when
    /// the backend exits on both tries.
    /// </summary>
    public class OperationResult
    {
        /// <summary>
        /// Starts as an empty dictionary rather than null, so callers can add entries straight
        /// away.
        /// </summary>
        public Dictionary<string, object> CustomData { get; set; } = new Dictionary<string, object>();

        public OperationResult(
            bool result,
            string errorDetails,
            DetailedError? detailedError = null,
            ICollection<string> missingParameters = null)
        {
            Result = result;
            ErrorDetails = errorDetails;
            DetailedError = detailedError;
            MissingParameters = missingParameters;
        }

        public bool Result { get; }
        public string ErrorDetails { get; }
        public DetailedError? DetailedError { get; }
        public ICollection<string> MissingParameters { get; }
    }
}
