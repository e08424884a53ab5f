using System;

namespace QuaneRen.MP2003.DocManager.Enviroment
{
	/// <summary>
	/// Базовые аргументы для события поступления нового штрихкода
	/// </summary>
	public class InputDeviceManagerEventArgs: EventArgs
	{
        /// <summary>
        /// Set once in the constructor; there is no setter, so handlers all see the same text.
        /// </summary>
        private string message;
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="message">сообщение, которое послужило причиной вызова</param>
		public InputDeviceManagerEventArgs(string message)
		{
			// Stored as given, so Message may be null or empty if the caller passes that.
			this.message = message;
		}
		/// <summary>
		/// Сообщение
		/// </summary>
		public string Message 
		{
			get {return message;}
		}
	}

	/// <summary>
	/// Базовый класс для менеджера ввода с внешних устройств
	/// </summary>
	public abstract class InputDeviceManagerBase: IDisposable
	{
        /// <summary>
        /// Делегат для обработки события поступления штрихкода
        /// </summary>
        public delegate void DeviceManagerEventHandler(object sender, InputDeviceManagerEventArgs args);

        /// <summary>
        /// Запуск чтения
        /// </summary>
        public abstract void Start();

        /// <summary>
        /// Остановка чтения
        /// </summary>
        public abstract void Stop();
		
        /// <summary>
        /// Признак того, что он запущен
        /// </summary>
        public abstract bool IsRunning { get; }

        /// <summary>
        /// событие поступления авторизационных данных
        /// </summary>
		public event DeviceManagerEventHandler AuthorizationMessage;
		/// <summary>
		/// событие поступления информации о товаре
		/// </summary>
		public event DeviceManagerEventHandler ArticleMessage;

		/// <summary>
		/// Освобождение ресурсов
		/// </summary>
		public virtual void Dispose()
		{
		}
			
		/// <summary>
		/// Отправить событие о поступлении авторизационных данных
		/// </summary>
		/// <param name="message"></param>
		protected virtual void SendAuthorizationMessage(string message)
		{
			// Without a subscriber the scan is dropped; the null check keeps an empty event from
			// throwing a NullReferenceException.
			if(AuthorizationMessage != null)
				AuthorizationMessage(this, new InputDeviceManagerEventArgs(message));
		}
		/// <summary>
		/// Отправить событие о поступлении информации о товаре
		/// </summary>
		/// <param name="message"></param>
		protected virtual void SendArticleMessage(string message)
		{
			// Same rule as for authorization: no subscriber means the article text is lost, not
			// queued.
			if(ArticleMessage != null)
				ArticleMessage(this, new InputDeviceManagerEventArgs(message));
		}
	}
}
