using QuaneRen.MP2003.ProcessingCashDesk.Controllers;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.ExtendedMenu
{
	/// <summary>
	/// The view of PrinterMenuController: the controller calls only the members of IGuiPresenter.
	/// </summary>
	public interface IPrinterMenuPresenter : IGuiPresenter
	{
	}
}
