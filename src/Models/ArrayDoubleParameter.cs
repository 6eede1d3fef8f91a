/*
 * Double array parameter tagged ArrayDouble. GetValues returns the array or null.
 */
namespace Dalnerix.BI.sPrint.Integration.Models
{
    public class ArrayDoubleParameter : DocumentParameter
    {
        public ArrayDoubleParameter(string name, double[] value, bool isReadonly, bool allowNull)
            : base(name, ParameterType.ArrayDouble, value, isReadonly, allowNull)
        {
        }

        public double[] GetValues()
        {
            return Value as double[];
        }

        public override string ValueToString()
        {
            var actualValue = GetValues();
            if (actualValue != null)
            {
                // Joined with "|" using current-culture formatting, so 1.5 and 2 may come out as
                // "1.5|2" or "1,5|2" depending on the culture.
                return string.Join("|", actualValue);
            }

            return null;
        }
    }
}
