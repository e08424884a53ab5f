// The cash desk's grid (the cash desk GUI assembly is not in the sources): a plain DataGrid, as
// ChoicePaymentTypeModalForm sets it up.
using System.Windows.Forms;

namespace QuaneRen.MP2003.CashDesk.Globals.Forms
{
	/// <summary>
	/// Таблица кассы.
	/// </summary>
	public class CashDataGrid : DataGrid
	{
	}
}
