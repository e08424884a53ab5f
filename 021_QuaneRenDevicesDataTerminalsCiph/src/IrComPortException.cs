using System;
using System.Linq;

namespace QuaneRen.Devices.DataTerminals.CipherLab
{
    /// <summary>
    /// Without this attribute, serializing the exception fails, even though the protected
    /// serialization constructor below exists.
    /// </summary>
    [Serializable()]
    public class IrComPortException : Exception
    {
        public IrComPortException() : base() { }
        public IrComPortException(string message) : base(message) { }
        /// <summary>
        /// Keeps the underlying port failure reachable through InnerException.
        /// </summary>
        public IrComPortException(string message, System.Exception inner) : base(message, inner) { }

        // A constructor is needed for serialization when an
        // exception propagates from a remoting server to the client. 
        protected IrComPortException(System.Runtime.Serialization.SerializationInfo info,System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
