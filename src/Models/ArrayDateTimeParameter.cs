/*
 * DateTime array parameter tagged ArrayDateTime. GetValues returns the array or null.
 */
using System;

namespace Dalnerix.BI.sPrint.Integration.Models
{
    public class ArrayDateTimeParameter : DocumentParameter
    {
        public ArrayDateTimeParameter(string name, DateTime[] value, bool isReadonly, bool allowNull)
            : base(name, ParameterType.ArrayDateTime, value, isReadonly, allowNull)
        {
        }

        public DateTime[] GetValues()
        {
            return Value as DateTime[];
        }

        public override string ValueToString()
        {
            var actualValue = GetValues();
            if (actualValue != null)
            {
                // Joined with "|". Each element uses DateTime's default ToString, so the text
                // follows the current culture, unlike the fixed format in DateTimeParameter.
                return string.Join("|", actualValue);
            }

            return null;
        }
    }
}
