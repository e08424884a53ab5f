/*
 * Exception type for aborting cash desk operations, derived from MPException. Each of its four
 * constructors passes its arguments to the matching base constructor unchanged.
 */
using System;
using System.Runtime.Serialization;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.ProcessingCashDesk.Globals
{
    /// <summary>
    /// Исключительные ситуации для кассовой программы.
    /// </summary>
    public class MPCashDeskAbortException : MPException
    {
        /// <summary>
        /// Lets serialization rebuild the exception from SerializationInfo.
        /// </summary>
        public MPCashDeskAbortException(SerializationInfo si, StreamingContext ctx)
            : base(si, ctx) { }

        public MPCashDeskAbortException()
            : base()
        {
        }

        public MPCashDeskAbortException(String message)
            : base(message)
        {
        }

        public MPCashDeskAbortException(String message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
