using QuaneRen.MP2003.ProcessingCashDesk.Controllers;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.ExtendedMenu
{
	/// <summary>
	/// The view of ExtendedMenuController: the controller calls only the members of IGuiPresenter.
	/// </summary>
	public interface IExtendedMenuPresenter : IGuiPresenter
	{
	}
}
