using System;

namespace QuaneRen.NorbeTor.MobileWebSteward.ServicesSupport
{
    /// <summary>
    /// Описание ошибки на сервере
    /// </summary>
    public class ServerOperationFailedException : Exception
    {
        #region инициализация

        /// <summary>
        /// Конструктор исключения без параметров
        /// </summary>
        public ServerOperationFailedException() : base () { }

        /// <summary>
        /// Конструктор исключения с переменной сообщения об ошибке
        /// </summary>
        /// <param name="message">Переменная сообщения об ошибке</param>
        public ServerOperationFailedException(string message): base (message) { }
        #endregion
    }
}
