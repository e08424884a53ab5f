using QuaneRen.MP2003.ProcessingCashDesk.Controllers;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Reports
{
	/// <summary>
	/// The view of ReportPrintZByDateController: the controller calls only the members of IGuiPresenter.
	/// </summary>
	public interface IReportPrintZByDatePresenter : IGuiPresenter
	{
	}
}
