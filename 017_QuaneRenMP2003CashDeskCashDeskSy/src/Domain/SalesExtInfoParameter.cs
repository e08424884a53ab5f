// An extra value of the sale (flight, direction) that the cashier is asked for before an article
// is added; Receipt.CheckAddReceipt hands a list of them to the ReceiptSalesExtParamsEnter action
// and stores the entered Value under Id in the receipt's SalesExtData.
using System.Collections.Generic;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
	/// <summary>
	/// Вид ввода значения: строка или выбор из списка Values.
	/// </summary>
	public enum SalesExtParameterDataType
	{
		String,
		Array
	}

	public class SalesExtInfoParameter
	{
		public SalesExtInfoParameter(SalesExtKeys id, string description)
		{
			Id = id;
			Description = description;
			DataType = SalesExtParameterDataType.String;
		}

		public SalesExtKeys Id { get; private set; }
		public string Description { get; private set; }
		public SalesExtParameterDataType DataType { get; set; }
		public Dictionary<object, string> Values { get; set; }
		public object Value { get; set; }
	}
}
