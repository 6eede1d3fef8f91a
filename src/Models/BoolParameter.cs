/*
 * Nullable boolean parameter. GetValue returns null when none was given, and ValueToString falls
 * back to the base, giving "True" or "False".
 */
namespace Dalnerix.BI.sPrint.Integration.Models
{
    public class BoolParameter : DocumentParameter
    {
        public BoolParameter(string name, bool? value, bool isReadonly, bool allowNull)
            : base(name, ParameterType.Boolean, value, isReadonly, allowNull)
        {
        }

        public bool? GetValue()
        {
            return Value as bool?;
        }
    }
}
