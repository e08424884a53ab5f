/*
 * Declares a more specific exception under WebGateException, so a handler that catches
 * WebGateException also catches this one. Like its base, it is serializable, and its constructors
 * only pass their arguments up the chain.
 */
using System;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace QuaneRen.MP2003.WebGate
{
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly", MessageId = "System.Exception.SerializeObjectState", Justification = "Not Fixed Yet")]
	[Serializable]
	public class WebGateServiceUnavailableException : WebGateException
    {
        public WebGateServiceUnavailableException()
        {
        }

        public WebGateServiceUnavailableException(String message)
            : base(message)
        {
        }

        /// <summary>
        /// Passes the causing exception to the base constructor together with the message.
        /// </summary>
        public WebGateServiceUnavailableException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        public WebGateServiceUnavailableException(SerializationInfo si, StreamingContext ctx) : base(si, ctx)
        {
         }
	}
}
