using System;
using System.Runtime.Serialization;

namespace QuaneRen.Devices
{
    /// <summary>
    /// Описывает исключительную ситуацию, которая возникает как следствие какой либо ошибки в поведении
    /// устройства при выполнении операции с ним
    /// </summary>
    [Serializable]
    public class DeviceException : Exception
    {
        /// <summary>
        /// Конструктор для сериализации\десериализации
        /// </summary>
        /// <param name="si">Контекст сериализации/десериализации</param>
        /// <param name="ctx">Контекст сериализации/десериализации</param>
        public DeviceException(SerializationInfo si, StreamingContext ctx)
            : base(si, ctx)
        {
        }

        /// <summary>
        /// Создает экземпляр класса
        /// </summary>
        public DeviceException()
            : base()
        {
        }

        /// <summary>
        /// Создает экземпляр класса
        /// </summary>
        /// <param name="message">Сообщение об ошибке, которое указывает на причину исключения</param>
        public DeviceException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Создает экземпляр класса
        /// </summary>
        /// <param name="message">Сообщение об ошибке, которое указывает на причину исключения</param>
        /// <param name="innerException">Исключение, вызвавшее данное исключение</param>
        public DeviceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
