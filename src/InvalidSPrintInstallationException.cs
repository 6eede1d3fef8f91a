/*
 * Exception for an unusable installation. It offers the usual constructor set: no arguments, a
 * message, a message with an inner exception, and the protected constructor used when a serialized
 * exception is restored.
 */
using System;
using System.Runtime.Serialization;

namespace Dalnerix.BI.sPrint.Integration
{
    [Serializable]
    public class InvalidSPrintInstallationException : Exception
    {
        public InvalidSPrintInstallationException()
        {
        }

        public InvalidSPrintInstallationException(string message)
            : base(message)
        {
        }

        public InvalidSPrintInstallationException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected InvalidSPrintInstallationException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
        }
    }
}
