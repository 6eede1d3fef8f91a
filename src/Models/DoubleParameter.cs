/*
 * Nullable double parameter. ValueToString is inherited, so its text follows the current culture's
 * number format.
 */
namespace Dalnerix.BI.sPrint.Integration.Models
{
    public class DoubleParameter : DocumentParameter
    {
        public DoubleParameter(string name, double? value, bool isReadonly, bool allowNull)
            : base(name, ParameterType.Double, value, isReadonly, allowNull)
        {
        }

        public double? GetValue()
        {
            return Value as double?;
        }
    }
}
