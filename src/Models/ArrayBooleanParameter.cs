/*
 * Boolean array parameter tagged ArrayBoolean. GetValues returns the array, or null when none is
 * held.
 */
namespace Dalnerix.BI.sPrint.Integration.Models
{
    public class ArrayBooleanParameter : DocumentParameter
    {
        public ArrayBooleanParameter(string name, bool[] value, bool isReadonly, bool allowNull)
            : base(name, ParameterType.ArrayBoolean, value, isReadonly, allowNull)
        {
        }

        public bool[] GetValues()
        {
            return Value as bool[];
        }

        public override string ValueToString()
        {
            var actualValue = GetValues();
            if (actualValue != null)
            {
                // Elements are joined with "|", so {true, false} gives "True|False"; a null array
                // gives null rather than "".
                return string.Join("|", actualValue);
            }

            return null;
        }
    }
}
