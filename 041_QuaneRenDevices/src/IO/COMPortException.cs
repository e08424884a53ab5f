/*
 * Two exception types over DeviceException, one for serial port failures and one for the FTP
 * client. Each offers the standard four constructors, including a public serialization
 * constructor.
 */
using System;
using System.Runtime.Serialization;

namespace QuaneRen.Devices.IO
{
    [Serializable]
    public class COMPortException : DeviceException
    {
        public COMPortException(SerializationInfo si, StreamingContext ctx) : base(si, ctx) { }
        public COMPortException() : base() { }
        public COMPortException(string message) : base(message) { }
        public COMPortException(string message, Exception innerException) : base(message, innerException) { }
    }
    
    /// <summary>
    /// Shares the file but not the base with COMPortException, so a catch for one does not catch
    /// the other.
    /// </summary>
    [Serializable]
    public class FtpClientException : DeviceException
    {
        public FtpClientException(SerializationInfo si, StreamingContext ctx) : base(si, ctx) { }
        public FtpClientException() : base() { }
        public FtpClientException(string message) : base(message) { }
        public FtpClientException(string message, System.Exception innerException) : base(message, innerException) { }
    }
}
