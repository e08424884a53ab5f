using System;

namespace Brilalor.PrinterException
{
    /// <summary>
    /// Shares no base with PriviviaPrinterDoesNotRespond, so code handling both must catch each
    /// type.
    /// </summary>
    public class PriviviaPrinterException : Exception
    {
        public PriviviaPrinterException()
        {
        }

        public PriviviaPrinterException(string message)
            : base(message)
        {
        }

        public PriviviaPrinterException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Restores message and cause from serialized data.
        /// </summary>
        protected PriviviaPrinterException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }


}
