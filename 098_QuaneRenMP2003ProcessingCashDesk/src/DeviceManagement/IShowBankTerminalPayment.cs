/*
 * Lets the payment screen fill extended transaction parameters, show errors and payment status,
 * and receive the object used to stop or confirm a payment.
 */
using Devices = QuaneRen.Devices;

namespace QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement
{
	/// <summary>
	/// Интерфейс создания расширенных параметров транзакции
	/// </summary>
	public interface IShowBankTerminalPayment
	{
		bool FillExtParameters(Devices.BankTerminals.TransactionInfoParameter[] extParameters);

		void ShowError(string message);

		IBankTerminalPaymentActions BankTerminalPaymentActions { set; }

		void ShowPaymentStatus(string message);
	}
}
