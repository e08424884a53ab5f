// The plug-in contract of the printer user reports (the cash desk GUI assembly that loads it is not in
// the sources): written from its implementation, 099 PrinterUserReports.
namespace QuaneRen.MP2003.CashDesk.CashDeskGUI
{
	/// <summary>
	/// Форма печати пользовательских отчетов принтера.
	/// </summary>
	public interface IPrinterUserReports
	{
		ChildBaseForm GetForm();
	}
}
