/*
 * License server access kinds, pinned to integer codes 0 through 2.
 */
namespace Dalnerix.BI.sPrint.Integration.Models
{
    public enum LicenseServerType
    {
        WebApi = 0,

        Sql = 1,

        SqlIntegratedSecurity = 2,
    }
}
