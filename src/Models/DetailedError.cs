/*
 * Classifies failure causes by explicit integer codes 0 through 3.
 */
namespace Dalnerix.BI.sPrint.Integration.Models
{
    public enum DetailedError
    {
        InvalidSql = 0,

        MissingParameters = 1,

        NoLicense = 2,

        Unknown = 3
    }
}
