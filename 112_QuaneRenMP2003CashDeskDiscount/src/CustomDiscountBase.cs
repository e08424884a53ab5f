using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Entities;
using Client = QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.Client;


namespace QuaneRen.MP2003.CashDesk.Discount
{
	/// <summary>
	/// Summary description for CustomDiscountBase.
	/// </summary>
	public abstract class CustomDiscountBase : IDiscount
	{
		/// <summary>
		/// One engine per rule instance, created with the object; every default member below
		/// forwards to it.
		/// </summary>
		private StdDiscount stdDiscount = new StdDiscount();


		/// <summary>
		/// Наименование скидки.
		/// </summary>
		public abstract string DiscountName
		{
			get;
		}


		protected CustomDiscountBase()
		{
		}

		/// <summary>
		/// Lets subclasses call the standard engine for any step they override instead of replacing
		/// it.
		/// </summary>
		protected StdDiscount StdDiscount
		{
			get
			{
				return (this.stdDiscount);
			}
		}



		/// <summary>
		/// Начинает выполнение алгоритма скидок/наценок для чека.
		/// Этот метод вызывает метод StdDiscount.CalcDiscount.
		/// </summary>
		public virtual void CalcDiscount(Receipt receipt, bool isPaymentMode)
		{
			// Overrides that still want standard discounts should call this base method, otherwise
			// the engine never runs for the receipt.
			this.StdDiscount.CalcDiscount(receipt, isPaymentMode);
		}

		/// <summary>
		/// Начисляет бонусы для чека.
		/// Этот метод вызывает метод StdDiscount.CalcBonus.
		/// </summary>
		public virtual void CalcBonus(Receipt receipt)
		{
			this.StdDiscount.CalcBonus(receipt);
		}

		/// <summary>
		/// Возвращает тип ручного ввода данных, который требуется для ввода данных в кассовом приложении.
		/// Этот метод вызывает метод StdDiscount.GetDiscManualInputValue.
		/// </summary>
		public virtual DiscManualInputValue GetDiscManualInputValue(DiscValues discValues)
		{
			return (this.StdDiscount.GetDiscManualInputValue(discValues));
		}

		/// <summary>
		/// Проверяет, можно ли продать данный товар в данном чеке.
		/// Этот метод вызывает метод StdDiscount.IsCanSale.
		/// </summary>
		public virtual bool IsCanSale(Receipt receipt, Receipt.ReceiptItem receiptItem, out string noSalePolicyName)
		{
			// The out parameter is always assigned by the engine call, even when the sale is
			// allowed.
			return (this.StdDiscount.IsCanSale(receipt, receiptItem, out noSalePolicyName));
		}

		public virtual void Init()
		{
			this.StdDiscount.Init();
		}

		CanSaleResult IDiscount.IsCanSale(Receipt receipt, Receipt.ReceiptItem receiptItem)
		{
			return ((IDiscount)this.StdDiscount).IsCanSale(receipt, receiptItem);
		}

		/// <summary>
		/// Рассчитывает бонус с учетом данных замкнутой системы начисления бонусов.
		/// Этот метод вызывает метод StdDiscount.CalcClosedLoopBonus.
		/// </summary>
		public virtual Money CalcClosedLoopBonus(Entities.Bonus bonus, Entities.ClosedLoopBonusData closedLoopBonusData)
		{
			return (this.StdDiscount.CalcClosedLoopBonus(bonus, closedLoopBonusData));
		}

		/// <summary>
		/// Возвращает дисконтный клиента.
		/// Этот метод вызывает метод StdDiscount.GetClient.
		/// </summary>
		public virtual Client GetClient(string discountCardCode, string discountMask, int discountMaskPrefixCount)
		{
			return (this.StdDiscount.GetClient(discountCardCode, discountMask, discountMaskPrefixCount));
		}



		//----------------------------------------------//
		//  События чека, на которые реагируют скидки.  //


		public virtual void ReceiptCanceled(Receipt receipt)
		{
			this.StdDiscount.ReceiptCanceled(receipt);
		}
 
		public virtual void ReceiptPrinting(Receipt receipt)
		{
			this.StdDiscount.ReceiptPrinting(receipt);
		}
 
		public virtual void ReceiptClosing(Receipt receipt)
		{
			this.StdDiscount.ReceiptClosing(receipt);
		}
	}
}
