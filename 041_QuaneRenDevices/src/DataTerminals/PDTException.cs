/*
 * Exception type for the PDT data terminal code. It adds nothing to DeviceException beyond the
 * standard constructors.
 */
using System;
using System.Runtime.Serialization;

namespace QuaneRen.Devices.DataTerminals
{
    [Serializable]
    public sealed class PDTException : DeviceException
    {
        public PDTException() : base() {}
        public PDTException(string message) : base(message) {}
        public PDTException(string message, Exception innerException) : base(message, innerException) {}
        /// <summary>
        /// Private because the class is sealed; deserialization still reaches it by reflection.
        /// </summary>
        private PDTException(SerializationInfo si, StreamingContext ctx) : base(si, ctx) { }
    }
}
