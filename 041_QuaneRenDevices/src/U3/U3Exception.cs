using System;
using System.Runtime.Serialization;

namespace QuaneRen.Devices.U3
{
	/// <summary>
	/// Исключительная ситуация
	/// </summary>
	[Serializable]
	public class U3Exception : System.Exception
	{
		/// <summary>
		/// Конструктор
		/// </summary>
		public U3Exception():base()
		{}
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="message">Сообщение</param>
		public U3Exception(string message):base(message)
		{}
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="message">Сообщение</param>
		/// <param name="innerException">Вложенное исключение</param>
		public U3Exception(string message, Exception innerException):base(message, innerException)
		{}
		/// <summary>
		/// Конструктор для cериализации/десериализации  исключения
		/// </summary>
		/// <param name="si">Контекст сериализации/десериализации</param>
		/// <param name="ctx">Контекст сериализации/десериализации</param>
		public U3Exception(SerializationInfo  si, StreamingContext ctx):base(si, ctx)
		{}

	}
}//QuaneRen.Devices.U3
