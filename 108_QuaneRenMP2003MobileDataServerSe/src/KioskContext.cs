/*
 * Holds one kiosk session's state: its receipt, cashier and sales-area names, and the
 * postpone-receipt flag. The receipt is fixed at construction with no setter, while the other
 * three can be changed or reset through Clear.
 */
using QuaneRen.MP2003.Wrappers;

namespace QuaneRen.MP2003.MobileDataServer.Service.KioskTerm
{
	internal class KioskContext
	{
		public KioskContext(SimpleReceipt receipt, string cashierName, string sareaName, bool isPostponeReceiptMode) 
		{
			this.receipt=receipt;
			this.cashierName=cashierName;
			this.sareaName=sareaName;
			this.isPostponeReceiptMode=isPostponeReceiptMode;
		}

		private bool isPostponeReceiptMode;
		private SimpleReceipt receipt;
		private string cashierName;
		private string sareaName;

		public SimpleReceipt Basket
		{
			get
			{
				return receipt;
			}
		}

		public string CashierName
		{
			get
			{
				return cashierName;
			}
			set
			{
				cashierName=value;
			}
		}

		public string SAreaName
		{
			get
			{
				return sareaName;
			}
			set
			{
				sareaName=value;
			}
		}

		public bool IsPostponeReceiptMode
		{
			get
			{
				return isPostponeReceiptMode;
			}
			set
			{
				isPostponeReceiptMode=value;
			}
		}

		/// <summary>
		/// An open receipt is cancelled first so the reused receipt object is not left mid-sale;
		/// names reset to empty strings, not null.
		/// </summary>
		public void Clear()
		{
			if ( Basket.IsOpen ) Basket.CancelReceipt();
			this.IsPostponeReceiptMode=false;
			this.CashierName="";
			this.SAreaName="";
		}
	}
}
