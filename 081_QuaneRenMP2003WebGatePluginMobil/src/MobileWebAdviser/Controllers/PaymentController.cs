/*
 * Holds the payment side of the basket: a lazily built list of payment types and a held receipt
 * sum that decides whether a payment runs. BasketController.ReadBasket pushes the sum in through
 * SetPaymentSum, and PaymentSum reads the basket itself when nothing is held.
 */
using System;
using System.Collections.Generic;

using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.Globals.Units;

using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers
{
	struct PaymentTypeItem
	{
		public PaymentTypeItem(string name, int typeValue)
		{
			Name = name;
			TypeValue = typeValue;
		}
		
		public string Name;
		public int TypeValue;
	}
	
	class PaymentController : SessionSingleton<PaymentController>
	{
		/// <summary>
		/// Built once on first access by walking CashDeskPaymentType's values; only Cash,
		/// CreditCard, Bonus and Credit get an item, holding a display name and the enum's integer
		/// value, and any other value is skipped.
		/// </summary>
		public List<PaymentTypeItem> PaymentTypeItems
		{
			get
			{
				if (paymentTypeList == null)
				{
					paymentTypeList = new List<PaymentTypeItem>();

					foreach (CashDeskPaymentType paymentType in Enum.GetValues(typeof(CashDeskPaymentType)))
					{
						switch (paymentType)
						{
							case CashDeskPaymentType.Cash:
								paymentTypeList.Add(new PaymentTypeItem("Наличные", (int)paymentType));
								break;
							case CashDeskPaymentType.CreditCard:
								paymentTypeList.Add(new PaymentTypeItem("Карта", (int)paymentType));
								break;
							case CashDeskPaymentType.Bonus:
								paymentTypeList.Add(new PaymentTypeItem("Бонусы", (int)paymentType));
								break;
							case CashDeskPaymentType.Credit:
								paymentTypeList.Add(new PaymentTypeItem("Кредит", (int)paymentType));
								break;
						}
					}
				}
				
				return paymentTypeList;
			}
		}

		public int DefaultPaymentTypeNumber
		{
			get { return 0; }
		}

		public Money PaymentSum
		{
			get
			{
				if (paymentSum == null)
				{
					ReceiptTotal receipt = SessionSingleton<BasketController>.Instance.ReadBasket();
					paymentSum = (receipt != null) ? (Money?)receipt.ReceiptSum : null;
				}

				// If the sum is still null after reading, as when no receipt came back, a zero
				// Money is returned instead.
				return (paymentSum.HasValue == true) ? paymentSum.Value : new Money(0);
			}
		}

		public void SetPaymentSum(Money? sum)
		{
			paymentSum = sum;
		}
		
		public void CloseReceipt(int paymentTypeID)
		{
			// A zero sum returns without calling BasketController, so no payment request is sent
			// for it.
			if (PaymentSum.Amount == 0)
				return;
			
			SessionSingleton<BasketController>.Instance.ExecutePayment(paymentTypeID);
		}

		private Money? paymentSum = null;
		private List<PaymentTypeItem> paymentTypeList = null;
	}
}
