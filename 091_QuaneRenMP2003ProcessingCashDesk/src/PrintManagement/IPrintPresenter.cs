using QuaneRen.MP2003.ProcessingCashDesk.Controllers;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.PrintManagement
{
	/// <summary>
	/// The view of PrintController: the controller calls only the members of IGuiPresenter.
	/// </summary>
	public interface IPrintPresenter : IGuiPresenter
	{
	}
}
