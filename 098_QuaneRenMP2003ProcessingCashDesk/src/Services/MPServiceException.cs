using CommonUnitsStrings = QuaneRen.MP2003.CommonUnits.CultureStrings;
using System;
using System.Runtime.Serialization;

namespace QuaneRen.MP2003.ProcessingCashDesk.Services
{
	using Globals = QuaneRen.MP2003.Globals;
	/// <summary>
	/// Исключительная ситуация сервиса.
	/// </summary>
	[Serializable]
	public class MPServiceException : MP2003.Globals.MPException
	{
		/// <summary>
		/// Serialization constructor.
		/// </summary>
		/// <param name="si"></param>
		/// <param name="ctx"></param>
		public MPServiceException( SerializationInfo si, StreamingContext ctx )
			: base( si, ctx )
		{
		}

		/// <summary>
		/// Создание исключения.
		/// </summary>
		public MPServiceException()
		{
		}
		/// <summary>
		/// Создание исключения с указанным сообщением.
		/// </summary>
		/// <param name="message">Сообщение.</param>
		public MPServiceException( string message ) : base( message )
		{
		}

		/// <summary>
		/// Создание исключения с указанным сообщением и внутренним исключением.
		/// </summary>
		/// <param name="message">Сообщение.</param>
		/// <param name="innerException">Внутреннее исключение.</param>
		public MPServiceException( string message, Exception innerException ) : base( message, innerException )
		{
		}
	}
}
