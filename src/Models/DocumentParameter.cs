/*
 * Abstract base of all typed parameters. It holds the name, the ParameterType tag, the boxed
 * value, and the read-only and allow-null flags, and gives value equality over all five.
 * Subclasses pass a typed value to the protected internal constructor and read it back through
 * Value. ValueToString defaults to the value's own ToString.
 */
namespace Dalnerix.BI.sPrint.Integration.Models
{
    public abstract class DocumentParameter
    {
        public readonly bool AllowNull;
        protected readonly object Value;

        protected internal DocumentParameter(string name, ParameterType type, object value, bool isReadonly,
            bool allowNull)
        {
            Name = name;
            Type = type;
            Value = value;
            IsReadonly = isReadonly;
            AllowNull = allowNull;
        }

        public string Name { get; }
        public ParameterType Type { get; }
        public bool IsReadonly { get; }

        public virtual string ValueToString()
        {
            return Value?.ToString();
        }

        /// <summary>
        /// Equals(Value, other.Value) defers to the boxed value's Equals, so array-valued
        /// parameters match only when they share the same array instance. The caller must pass a
        /// non-null other.
        /// </summary>
        protected internal bool Equals(DocumentParameter other)
        {
            return AllowNull == other.AllowNull &&
                   Equals(Value, other.Value) &&
                   Name == other.Name &&
                   Type == other.Type &&
                   IsReadonly == other.IsReadonly;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requires the exact same runtime type, so an IntParameter never equals a
            // DoubleParameter even when all fields match.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((DocumentParameter) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = AllowNull.GetHashCode();
                // Mixes the fields by multiplying by 397 and XOR-ing; unchecked lets the product
                // wrap instead of throwing. A null Name throws on the next line.
                hashCode = (hashCode * 397) ^ (Value != null ? Value.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ Name.GetHashCode();
                hashCode = (hashCode * 397) ^ (int) Type;
                hashCode = (hashCode * 397) ^ IsReadonly.GetHashCode();
                return hashCode;
            }
        }
    }
}
