/*
 * Nullable int parameter tagged Int64. GetValue unboxes the value, giving null when no value was
 * given.
 */
namespace Dalnerix.BI.sPrint.Integration.Models
{
    public class IntParameter : DocumentParameter
    {
        public IntParameter(string name, int? value, bool isReadonly, bool allowNull)
            : base(name, ParameterType.Int64, value, isReadonly, allowNull)
        {
        }

        public int? GetValue()
        {
            return Value as int?;
        }
    }
}
