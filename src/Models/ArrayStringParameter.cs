/*
 * String array parameter tagged ArrayString. GetValues returns the array or null.
 */
namespace Dalnerix.BI.sPrint.Integration.Models
{
    public class ArrayStringParameter : DocumentParameter
    {
        public ArrayStringParameter(string name, string[] value, bool isReadonly, bool allowNull)
            : base(name, ParameterType.ArrayString, value, isReadonly, allowNull)
        {
        }

        public string[] GetValues()
        {
            return Value as string[];
        }

        public override string ValueToString()
        {
            var actualValue = GetValues();
            if (actualValue != null)
            {
                // Joined with "|" as is, so an element that itself contains "|" cannot be told
                // apart from two elements.
                return string.Join("|", actualValue);
            }

            return null;
        }
    }
}
