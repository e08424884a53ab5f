using System;
using System.Collections.Generic;

using QuaneRen.Globals.Units;
using QuaneRen.Devices.Printers;

namespace QuaneRen.Devices.OutputDevices
{
	/// <summary>
	/// Kind of the receipt an additional display shows.
	/// </summary>
	public enum ReceiptType
	{
		Receipt,
		Refund,
		NulaLabelReceipt
	}

	/// <summary>
	/// One line of the receipt on an additional display.
	/// </summary>
	public class ReceiptItemInfo
	{
		public string ArticleNameForView { get; set; }
		public Money Cost { get; set; }
		public Quantity Count { get; set; }
		public bool IsCancel { get; set; }
		public string OfferDescription { get; set; }
		public Money Price { get; set; }
		public Money TotalDiscountSum { get; set; }
		public bool IsCurrentItem { get; set; }
	}

	/// <summary>
	/// The current receipt as IIndicator.ShowAddDisplayReceipt gets it.
	/// </summary>
	public class ReceiptInfo
	{
		private List<ReceiptItemInfo> receiptItems = new List<ReceiptItemInfo>();

		public ReceiptType Type { get; set; }
		public bool IsOpen { get; set; }
		public bool IsCanceled { get; set; }
		public bool IsPaymentMode { get; set; }
		public bool IsPrinted { get; set; }
		public string ReceiptTypeName { get; set; }
		public DateTime OpenTime { get; set; }
		public Money ReceiptSum { get; set; }
		public Money PaymentedSum { get; set; }
		public Money ChangeSum { get; set; }
		public bool IsDiscountCard { get; set; }
		public Money ClientBonusSumma { get; set; }
		public Money ClientSumma { get; set; }
		public Money RestBonusPayment { get; set; }
		public PrinterPayment Payments { get; set; }

		public List<ReceiptItemInfo> ReceiptItems
		{
			get { return receiptItems; }
		}
	}
}
