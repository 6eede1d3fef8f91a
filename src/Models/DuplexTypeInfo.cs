/*
 * Duplex modes; implicit numbering makes Default 0, so order matters.
 */
namespace Dalnerix.BI.sPrint.Integration.Models
{
    public enum DuplexTypeInfo
    {
        Default,
        Simplex,
        Vertical,
        Horizontal
    }
}
