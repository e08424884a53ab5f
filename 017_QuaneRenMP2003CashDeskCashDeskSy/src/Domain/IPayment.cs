/*
 * Reports bank-terminal errors, successful payments and slips to print, with a flag for the client
 * copy.
 */
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
	public interface IPayment
	{
		void ShowBankTerminalError(string msg);
		void PaymentSuccess(PaymentData paymentData);
		void PrintBankTerminalSlip(string slip, bool isForClient);
	}
}
