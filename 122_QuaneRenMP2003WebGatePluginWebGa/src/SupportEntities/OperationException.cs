using System;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SupportEntities
{
    // Оператив хатолар учун базавий класс
    public class OperationException : Exception
    {
        /// <summary>
        /// Catching OperationException also catches PrintException and PermissionException.
        /// </summary>
        public OperationException() : base() { }
        public OperationException(string message) : base(message) { }
    }

    // Чопқи билан боғлиқ хатолар учун
    public class PrintException : OperationException
    {
        public PrintException() : base() { }
        public PrintException(string message) : base(message) { }
    }
}
