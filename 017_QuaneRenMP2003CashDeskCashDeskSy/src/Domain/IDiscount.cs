using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using static QuaneRen.MP2003.CashDesk.Globals.CashProfile;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
	public interface IDiscount
	{
		void Init();	
		/// <summary>
		/// The same calculation is used both outside and inside payment mode, and the flag tells
		/// the two apart.
		/// </summary>
		void CalcDiscount(Receipt receipt, bool isPaymentMode);
		void CalcBonus(Receipt receipt);
		DiscManualInputValue GetDiscManualInputValue(DiscValues discValues);
		/// <summary>
		/// Checks whether a single item may be sold within the given receipt.
		/// </summary>
		CanSaleResult IsCanSale(Receipt receipt, Receipt.ReceiptItem receiptItem);
		Money CalcClosedLoopBonus(QuaneRen.MP2003.Entities.Bonus bonus, QuaneRen.MP2003.Entities.ClosedLoopBonusData closedLoopBonusData);
		string DiscountName { get; }
		/// <summary>
		/// Получаем клиента по коду карты
		/// </summary>
		/// <param name="discountCardCode">Код карты</param>
		/// <param name="discountMask">Маска карты</param>
		/// <param name="discountMaskPrefixCount">Количество символов клиентского префикса в маске карты</param>
		/// <returns>Клиент, код дисконтной карты может быть null</returns>
		Client GetClient(string discountCardCode, string discountMask, int discountMaskPrefixCount);

		/// <summary>
		/// Notifications for the receipt lifecycle: cancellation, printing and closing.
		/// </summary>
		void ReceiptCanceled(Receipt receipt);
		void ReceiptPrinting(Receipt receipt);
		void ReceiptClosing(Receipt receipt);
	}
}
