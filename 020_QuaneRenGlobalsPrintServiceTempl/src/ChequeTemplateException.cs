namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Исключение, вызываемое объектами шаблона.
    /// </summary>
    [Serializable]
    public class ChequeTemplateException : TemplateException
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса ChequeTemplateException.
        /// </summary>
        public ChequeTemplateException()
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса ChequeTemplateException с заданным сообщением.
        /// </summary>
        /// <param name="message">Сообщение о том, что возникло исключение.</param>
        public ChequeTemplateException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса ChequeTemplateException с заданным сообщением и внутренним исключением.
        /// </summary>
        /// <param name="message">Сообщение о том, что возникло исключение.</param>
        /// <param name="inner">Внутреннее исключение, вызвавшее текущее исключение.</param>
        public ChequeTemplateException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса ChequeTemplateException сериализованными данными.
        /// </summary>
        /// <param name="info">Объект, содержащий сведения сериализации объекта, создаваемого при создании исключения.</param>
        /// <param name="context">Контекст, содержащий сведения об источнике или пункте назначения.</param>
        protected ChequeTemplateException(
          SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
