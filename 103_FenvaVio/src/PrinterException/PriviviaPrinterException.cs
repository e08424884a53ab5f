/*
 * An exception type with the four standard constructors, including the serialization one.
 * PriviviaPrinterDoesNotRespond derives from Exception, not from this type, so a catch for this
 * type does not catch it.
 */
#region

using System;
using System.Runtime.Serialization;

#endregion

namespace FenvaVio.PrinterException
{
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

        protected PriviviaPrinterException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
