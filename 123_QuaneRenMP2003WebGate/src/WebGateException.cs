/*
 * Defines a serializable exception type deriving from MPException. Each constructor only forwards
 * its arguments to the matching base constructor and adds no state of its own.
 */
using System;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.WebGate
{
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly", MessageId = "System.Exception.SerializeObjectState", Justification = "Not Fixed Yet")]
	[Serializable]
	public class WebGateException : MPException
    {
        public WebGateException()
        {
        }

        public WebGateException(String message)
            : base(message)
        {
        }

        public WebGateException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Deserialization constructor that rebuilds the exception from the stored
        /// SerializationInfo through the base class.
        /// </summary>
        public WebGateException(SerializationInfo si, StreamingContext ctx) : base(si, ctx)
        {
         }
	}
}
