using QuaneRen.MP2003.ProcessingCashDesk.Controllers;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Printer
{
	/// <summary>
	/// The view of TestReceiptController: the controller calls only the members of IGuiPresenter.
	/// </summary>
	public interface ITestReceiptPresenter : IGuiPresenter
	{
	}
}
