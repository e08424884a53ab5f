using System;

namespace CalsaTec.PrinterException
{
    /// <summary>
    /// Ошибки обмена с принтером SA-97.
    /// </summary>
    public class ConnectException : Exception
    {
        public ConnectException(string message) : base(message) { }
        public ConnectException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class CommandException : Exception
    {
        public CommandException(string message) : base(message) { }
    }

    public class ReadException : Exception
    {
        public ReadException(string message) : base(message) { }
    }

    public class WriteException : Exception
    {
        public WriteException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class ControlSumException : Exception
    {
        public ControlSumException(string message) : base(message) { }
    }

    public class DoesNotRespondException : Exception
    {
        public DoesNotRespondException(string message) : base(message) { }
    }
}
