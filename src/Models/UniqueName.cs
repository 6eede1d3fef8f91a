/*
 * Holds one string constant, DMS, which is copied into callers at compile time.
 */
namespace Dalnerix.BI.sPrint.Integration.Models
{
    public static class UniqueName
    {
        public const string DMS = "DalnerixDMS";
    }
}
