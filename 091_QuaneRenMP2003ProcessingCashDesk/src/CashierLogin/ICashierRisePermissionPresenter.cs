using QuaneRen.MP2003.ProcessingCashDesk.Controllers;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.CashierLogin
{
	/// <summary>
	/// The view of CashierRisePermissionController: the controller calls only the members of IGuiPresenter.
	/// </summary>
	public interface ICashierRisePermissionPresenter : IGuiPresenter
	{
	}
}
