using System;

namespace Dalnerix.BI.sPrint.Integration.Models
{
    /// <summary>
    /// Nullable Guid parameter. GetValue returns the same text as ValueToString, in the Guid's
    /// default hyphenated form, or null.
    /// </summary>
    public class GuidParameter : DocumentParameter
    {
        public GuidParameter(string name, Guid? value, bool isReadonly, bool allowNull)
            : base(name, ParameterType.Guid, value, isReadonly, allowNull)
        {
        }

        public string GetValue()
        {
            return Value?.ToString();
        }
    }
}
