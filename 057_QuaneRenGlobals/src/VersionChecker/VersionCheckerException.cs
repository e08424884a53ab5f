using System;

namespace QuaneRen.Globals.VersionChecker
{
    /// <summary>
    /// Класс исключения сервиса проверки версии.
    /// </summary>
    [Serializable]
    public class VersionCheckerException : Exception
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса.
        /// </summary>
        public VersionCheckerException()
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса с указанием сообщения об ошибке.
        /// </summary>
        /// <param name="message">Сообщение об ошибке.</param>
        public VersionCheckerException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса с указанием сообщения об ошибке.
        /// </summary>
        /// <param name="message">Сообщение об ошибке.</param>
        /// <param name="inner">Объект-исключение который был причиной данного исключения.</param>
        public VersionCheckerException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="VersionCheckerException"/>.
        /// </summary>
        /// <param name="info">Объект, в который записаны данные сериализации.</param>
        /// <param name="context">Объект с описанием источника и получателя сериализованного потока.</param>
        protected VersionCheckerException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
