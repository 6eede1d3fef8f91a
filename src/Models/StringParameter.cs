/*
 * String parameter. GetValue returns the string or null, and ValueToString returns the same text
 * unchanged.
 */
namespace Dalnerix.BI.sPrint.Integration.Models
{
    public class StringParameter : DocumentParameter
    {
        public StringParameter(string name, string value, bool isReadonly, bool allowNull)
            : base(name, ParameterType.String, value, isReadonly, allowNull)
        {
        }

        public string GetValue()
        {
            return Value as string;
        }
    }
}
