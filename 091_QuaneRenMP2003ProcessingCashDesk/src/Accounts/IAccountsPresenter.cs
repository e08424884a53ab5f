using QuaneRen.MP2003.ProcessingCashDesk.Controllers;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Accounts
{
	/// <summary>
	/// The view of AccountsController: the controller calls only the members of IGuiPresenter.
	/// </summary>
	public interface IAccountsPresenter : IGuiPresenter
	{
	}
}
