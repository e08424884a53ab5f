#region

using System;
using System.Runtime.Serialization;

#endregion

namespace FenvaVio.PrinterException
{
    /// <summary>
    /// Derives from Exception, not PriviviaPrinterException. A handler that catches only
    /// PriviviaPrinterException will not catch this one.
    /// </summary>
    public class PriviviaPrinterDoesNotRespond : Exception
    {
        public PriviviaPrinterDoesNotRespond()
        {
        }

        public PriviviaPrinterDoesNotRespond(string message)
            : base(message)
        {
        }

        public PriviviaPrinterDoesNotRespond(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected PriviviaPrinterDoesNotRespond(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
