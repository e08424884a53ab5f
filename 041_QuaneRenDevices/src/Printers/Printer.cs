using QuaneRen.Globals;
using QuaneRen.Globals.Units;

namespace QuaneRen.Devices.Printers
{
	/// <summary>
	/// Values are implicit ordinals in declaration order.
	/// </summary>
	public enum ReceiptType
	{
		Sales, 
		Refund,
		Copy,
		Text, // non fiscal text
		NoFiscalSales,
		NoFiscalRefund,
		Nulabel,
	}

	public enum PaymentType
	{
		Cash,
		Card,
		Check,
		Credit,
		Ext1,
		Ext2,
		Ext3
	}

	public enum DisplayLineType
	{
		/// <summary>
		/// Both values are explicit, so the order of members cannot shift them.
		/// </summary>
		Top = 0,
		Bootom = 1
	}

	public enum ReportType
	{
		XReport,        // гашение без обнуления
		ZReport,        // гашение с обнулением
		ArtReport,      // гашение с деталицазией по наименованиям
		SavedSales
	}

	/// <summary>
	/// TaxFree is written last but its value is 0, so it is the default of the type.
	/// </summary>
	public enum TaxGrp
	{
		TaxA = 1,
		TaxB = 2,
		TaxC = 3,
		TaxD = 4,
		TaxE = 5,
		TaxFree = 0
	}
}
