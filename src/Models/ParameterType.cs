/*
 * The scalar types 0 to 4 each have an array form at their value plus five, so Int64 1 pairs with
 * ArrayInt64 6; Guid and TimeSpan follow as 10 and 11.
 */
namespace Dalnerix.BI.sPrint.Integration.Models
{
    public enum ParameterType
    {
        String = 0,

        Int64 = 1,

        Double = 2,

        Boolean = 3,

        DateTime = 4,

        ArrayString = 5,

        ArrayInt64 = 6,

        ArrayDouble = 7,

        ArrayBoolean = 8,

        ArrayDateTime = 9,

        Guid = 10,

        TimeSpan = 11,
    }
}
