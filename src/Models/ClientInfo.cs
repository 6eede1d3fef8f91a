/*
 * Immutable description of the calling client, passed to every backend target.
 */
namespace Dalnerix.BI.sPrint.Integration.Models
{
    public class ClientInfo
    {
        public ClientInfo(string uniqueName, string displayName, string culture)
        {
            // A null for any argument throws ArgumentNullException, with culture checked first;
            // empty strings are accepted.
            Culture = culture ?? throw new System.ArgumentNullException(nameof(culture));
            UniqueName = uniqueName ?? throw new System.ArgumentNullException(nameof(uniqueName));
            DisplayName = displayName ?? throw new System.ArgumentNullException(nameof(displayName));
        }

        public string UniqueName { get; }
        public string DisplayName { get; }
        public string Culture { get; }
    }
}
