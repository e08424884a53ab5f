namespace QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement
{
	/// <summary>
	/// Действия по оплате
	/// </summary>
	public interface IBankTerminalPaymentActions
	{
		void StopPayment();

		/// <summary>
		/// confirmCode is the code that confirms the pending terminal payment.
		/// </summary>
		void ConfirmPayment(string confirmCode);
	}
}
