using QuaneRen.MP2003.ProcessingCashDesk.Controllers;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop
{
	/// <summary>
	/// The view of InvoicesController: the controller calls only the members of IGuiPresenter.
	/// </summary>
	public interface IInvoicesPresenter : IGuiPresenter
	{
	}
}
