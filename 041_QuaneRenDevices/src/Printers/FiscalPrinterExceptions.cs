/*
 * A small exception hierarchy for fiscal printer operations: FiscalPrinterException derives from
 * DeviceException, and four more types derive from it. A catch for FiscalPrinterException
 * therefore also catches LostConnectException, CriticalPaymentException, Session24HoursException
 * and CorruptPacketException. Any handler that treats one of these differently must come before
 * it. Every type has the same four constructors, including the public serialization constructor
 * that deserialization of a Serializable exception calls.
 */
using System;
using System.Runtime.Serialization;

namespace QuaneRen.Devices.Printers
{
    /// <summary>
    /// Представляет ошибку в виде исключения, вызванную опрерацией с устройством.
    /// </summary>
    [Serializable]
    public class FiscalPrinterException : DeviceException
    {
        /// <summary>
        /// Derived types pass their SerializationInfo and context through here on to
        /// DeviceException.
        /// </summary>
        public FiscalPrinterException(SerializationInfo si, StreamingContext ctx) : base(si, ctx) {}
        public FiscalPrinterException() : base() {}
        public FiscalPrinterException(string message) : base(message) {}
        public FiscalPrinterException(string message, Exception innerException) : base(message, innerException) {}
    }
        
    /// <summary>
    /// Each subclass is catchable on its own, but only if its catch precedes any catch for
    /// FiscalPrinterException.
    /// </summary>
    [Serializable]
    public class LostConnectException : FiscalPrinterException
    {
        public LostConnectException(SerializationInfo si, StreamingContext ctx) : base(si, ctx) {}
        public LostConnectException() : base() {}
        public LostConnectException(string message) : base(message) {}
        public LostConnectException(string message, Exception innerException) : base(message, innerException) {}
    }

    [Serializable]
    public class CriticalPaymentException : FiscalPrinterException
    {
        public CriticalPaymentException(SerializationInfo si, StreamingContext ctx) : base(si, ctx) { }
        public CriticalPaymentException() : base() { }
        public CriticalPaymentException(string message) : base(message) { }
        public CriticalPaymentException(string message, Exception innerException) : base(message, innerException) { }
    }

    [Serializable]
    public class Session24HoursException : FiscalPrinterException
    {
        public Session24HoursException(SerializationInfo si, StreamingContext ctx) : base(si, ctx) { }
        public Session24HoursException() : base() { }
        public Session24HoursException(string message) : base(message) { }
        public Session24HoursException(string message, Exception innerException) : base(message, innerException) { }
    }

    [Serializable]
    public class CorruptPacketException : FiscalPrinterException
    {
        public CorruptPacketException(SerializationInfo si, StreamingContext ctx) : base(si, ctx) { }
        public CorruptPacketException() : base() { }
        public CorruptPacketException(string message) : base(message) { }
        public CorruptPacketException(string message, Exception innerException) : base(message, innerException) { }
    }
}
