/*
 * Holds int[] values under the ArrayInt64 type tag. GetValues returns the array or null.
 */
namespace Dalnerix.BI.sPrint.Integration.Models
{
    public class ArrayIntParameter : DocumentParameter
    {
        public ArrayIntParameter(string name, int[] value, bool isReadonly, bool allowNull)
            : base(name, ParameterType.ArrayInt64, value, isReadonly, allowNull)
        {
        }

        public int[] GetValues()
        {
            return Value as int[];
        }

        public override string ValueToString()
        {
            var actualValue = GetValues();
            if (actualValue != null)
            {
                // Joined with "|", so {1, 2, 3} gives "1|2|3"; a null array gives null rather than
                // an empty string.
                return string.Join("|", actualValue);
            }

            return null;
        }
    }
}
