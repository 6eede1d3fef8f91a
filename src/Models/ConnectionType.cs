/*
 * Two connection kinds whose integer codes are pinned at 0 and 1.
 */
namespace Dalnerix.BI.sPrint.Integration.Models
{
    public enum ConnectionType
    {
        Sql = 0,

        Odbc = 1
    }
}
