using System;
using System.Runtime.Serialization;

namespace QuaneRen.Devices
{
    /// <summary>
    /// Описывает исключительную ситуацию, сопровождающуюся принудительной остановкой
    /// выполнения операции с устройством со стороны пользователя
    /// </summary>
    [Serializable]
    public class DeviceAbortException : DeviceException
    {
        /// <summary>
        /// Конструктор для сериализации\десериализации
        /// </summary>
        /// <param name="si">Контекст сериализации/десериализации</param>
        /// <param name="ctx">Контекст сериализации/десериализации</param>
        public DeviceAbortException(SerializationInfo si, StreamingContext ctx)
            : base(si, ctx)
        {
        }

        /// <summary>
        /// Создает экземпляр класса
        /// </summary>
        public DeviceAbortException()
            : base()
        {
        }

        /// <summary>
        /// Создает экземпляр класса
        /// </summary>
        /// <param name="message">Сообщение об ошибке, которое указывает на причину исключения</param>
        public DeviceAbortException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Создает экземпляр класса
        /// </summary>
        /// <param name="message">Сообщение об ошибке, которое указывает на причину исключения</param>
        /// <param name="innerException">Исключение, вызвавшее данное исключение</param>
        public DeviceAbortException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
