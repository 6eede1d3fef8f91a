using System;

namespace Dalnerix.BI.sPrint.Integration.Models
{
    /// <summary>
    /// Nullable TimeSpan parameter. GetValue returns TimeSpan's default text, for example
    /// "01:30:00" for ninety minutes, or null when no value was given.
    /// </summary>
    public class TimeSpanParameter : DocumentParameter
    {
        public TimeSpanParameter(string name, TimeSpan? value, bool isReadonly, bool allowNull)
            : base(name, ParameterType.TimeSpan, value, isReadonly, allowNull)
        {
        }

        public string GetValue()
        {
            return Value?.ToString();
        }
    }
}
