/*
 * Database kinds with pinned codes; MsSqlWindows is separate from MsSql.
 */
namespace Dalnerix.BI.sPrint.Integration.Models
{
    public enum DatabaseConnectionType
    {
        MsSql = 0,

        MsSqlWindows = 1,

        PostgreSql = 2,

        Oracle = 3,
    }
}
