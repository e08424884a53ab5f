using QuaneRen.MP2003.ProcessingCashDesk.Controllers;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Accounts
{
	/// <summary>
	/// The view of FindAccountController: the controller calls only the members of IGuiPresenter.
	/// </summary>
	public interface IFindAccountPresenter : IGuiPresenter
	{
	}
}
