using QuaneRen.Globals.Units;

namespace QuaneRen.Devices.Printers
{
	/// <summary>
	/// Kind of a receipt position as the printer registers it.
	/// </summary>
	public enum ReceiptItemType
	{
		Sales,
		ArtikulOrLocalCode,
		Service,
		AvansItem,
		LocalCode,
		Gtin
	}

	/// <summary>
	/// One receipt position for IFiscalPrinter.PrintReceiptItem: the values of the long
	/// PrintReceiptItem form plus the position's id, kind, department and marking codes.
	/// </summary>
	public class PrinterReceiptItem
	{
		public int ArtCode { get; set; }
		public string ArtName { get; set; }
		public Money UnitPrice { get; set; }
		public Quantity Count { get; set; }
		public string UnitName { get; set; }
		public Money Cost { get; set; }
		public string OfferName { get; set; }
		public Money Discount { get; set; }
		public Money RecDiscount { get; set; }
		public TaxGrp TaxGrp { get; set; }
		public int ArtNum { get; set; }
		public bool Cancelled { get; set; }
		public string BarCode { get; set; }
		public string Gtin { get; set; }
		public string PackName { get; set; }
		public ReceiptItemType ItemType { get; set; }
		public int? DepartmenCode { get; set; }
		public string Si { get; set; }
		public string Ukz { get; set; }
		public string LocalCode { get; set; }
		public int Id { get; set; }
	}

	/// <summary>
	/// Restaurant order handed to the order printer (SetOrder, then BillOrder with its number).
	/// </summary>
	public class PrinterOrderInfo
	{
		public int OrderNum { get; set; }
	}
}
