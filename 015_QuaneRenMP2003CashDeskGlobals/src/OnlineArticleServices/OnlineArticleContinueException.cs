using System;
using System.Runtime.Serialization;

namespace QuaneRen.MP2003.CashDesk.Globals.OnlineArticleServices
{
	/// <summary>
	/// Услуга просит ещё один ввод параметров: окно параметров открывается снова без ошибки.
	/// </summary>
	[Serializable]
	public class OnlineArticleContinueException : Exception
	{
		public OnlineArticleContinueException() { }

		public OnlineArticleContinueException(string message) : base(message) { }

		protected OnlineArticleContinueException(SerializationInfo si, StreamingContext ctx) : base(si, ctx) { }
	}
}
