/*
 * Declares an exception type whose constructors only forward message, inner exception or
 * serialization data to Exception, adding no state of their own.
 */
using System;

namespace Brilalor.PrinterException
{
    /// <summary>
    /// Derives straight from Exception, not PriviviaPrinterException, so catching
    /// PriviviaPrinterException never catches this type.
    /// </summary>
    public class PriviviaPrinterDoesNotRespond : Exception
    {
        /// <summary>
        /// Leaves the message to the default that Exception supplies.
        /// </summary>
        public PriviviaPrinterDoesNotRespond()
        {
        }

        public PriviviaPrinterDoesNotRespond(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the causing exception so it stays reachable through InnerException.
        /// </summary>
        public PriviviaPrinterDoesNotRespond(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data by handing info and context to the Exception
        /// base.
        /// </summary>
        protected PriviviaPrinterDoesNotRespond(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
