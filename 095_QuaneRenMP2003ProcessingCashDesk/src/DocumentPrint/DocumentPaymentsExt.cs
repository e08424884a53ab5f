using QuaneRen.Globals.Units;
using System.Windows.Forms;
using QuaneRen.Devices.Printers;

namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint
{
	/// <summary>
	/// Text marks a non-fiscal printout with no sale or refund amounts.
	/// </summary>
	public enum PrintDocType
	{
		Sale,
		Refund,
		Text,
		TextDocument = Text
	}

	/// <summary>
	/// Вид оплаты
	/// </summary>
	public enum PaymentType
	{
		/// <summary>
		/// None and Processing both have the value 5, so they compare equal. A stored 5 reads back
		/// as whichever name the runtime picks.
		/// </summary>
		None = 5,
		Cash = 0,
		Card = 1,
		Bonus = 2,
		Credit = 3,
		NoFiscal = 4,
		Processing = 5
	}
}
