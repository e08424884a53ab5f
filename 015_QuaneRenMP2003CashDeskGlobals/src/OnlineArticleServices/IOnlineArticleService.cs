/*
 * An external online service runs a transaction from its info and cancels one by its earlier
 * result. It also supplies and checks transaction info and reports cancel support for each service
 * id.
 */
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.CashDesk.Globals.OnlineArticleServices
{
    public interface IOnlineArticleService
    {
        //Name of the external service
        string ServiceName { get; }

		OnlineArticleTransactionResult RunTransaction(OnlineArticleTransactionInfo transactionInfo);
		void CancelTransaction(OnlineArticleTransactionResult transactionResult);
		OnlineArticleTransactionInfo GetTransactionInfo(string serviceId);
		void CheckTransactionInfo(OnlineArticleTransactionInfo transactionInfo);
		bool IsServiceSupportCancelTransaction(string serviceId);
    }
}
