using System;
using System.Runtime.Serialization;

namespace QuaneRen.Devices
{
    /// <summary>
    /// Описывает исключительную ситуацию, которая не препятствоваит выполнению операции с устройством
    /// </summary>
    [Serializable]
    public class DeviceWarning : Exception
    {
        /// <summary>
        /// Конструктор для сериализации\десериализации
        /// </summary>
        /// <param name="si">Контекст сериализации/десериализации</param>
        /// <param name="ctx">Контекст сериализации/десериализации</param>
        public DeviceWarning(SerializationInfo si, StreamingContext ctx)
            : base(si, ctx)
        {
        }

        /// <summary>
        /// Создает экземпляр класса
        /// </summary>
        public DeviceWarning()
            : base()
        {
        }

        /// <summary>
        /// Создает экземпляр класса
        /// </summary>
        /// <param name="message">Сообщение об ошибке, которое указывает на причину исключения</param>
        public DeviceWarning(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Создает экземпляр класса
        /// </summary>
        /// <param name="message">Сообщение об ошибке, которое указывает на причину исключения</param>
        /// <param name="innerException">Исключение, вызвавшее данное исключение</param>
        public DeviceWarning(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
