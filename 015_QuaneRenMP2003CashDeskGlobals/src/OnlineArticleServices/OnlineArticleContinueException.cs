using System;

namespace QuaneRen.MP2003.CashDesk.Globals.OnlineArticleServices
{
	/// <summary>
	/// Thrown by an online article service from CheckTransactionInfo when it needs another round of
	/// input parameters: the cash desk asks for them again without showing an error.
	/// </summary>
	public class OnlineArticleContinueException : Exception
	{
		public OnlineArticleContinueException()
		{
		}

		public OnlineArticleContinueException(string message)
			: base(message)
		{
		}
	}
}
