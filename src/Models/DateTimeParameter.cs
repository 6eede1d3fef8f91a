/*
 * Nullable DateTime parameter whose text form uses a fixed, culture-independent format.
 */
using System;
using System.Globalization;

namespace Dalnerix.BI.sPrint.Integration.Models
{
    public class DateTimeParameter : DocumentParameter
    {
        public DateTimeParameter(string name, DateTime? value, bool isReadonly, bool allowNull)
            : base(name, ParameterType.DateTime, value, isReadonly, allowNull)
        {
        }

        public override string ValueToString()
        {
            var dateTime = (DateTime?) Value;
            if (!dateTime.HasValue)
            {
                return null;
            }

            // Precision is whole seconds; fractional seconds and any time-zone or Kind information
            // are dropped. The invariant culture keeps the separators the same on every machine.
            return dateTime.Value.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
        }

        public DateTime? GetValue()
        {
            return Value as DateTime?;
        }
    }
}
