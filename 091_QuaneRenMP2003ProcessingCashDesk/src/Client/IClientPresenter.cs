using QuaneRen.MP2003.ProcessingCashDesk.Controllers;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Client
{
	/// <summary>
	/// The view of ClientController: the controller calls only the members of IGuiPresenter.
	/// </summary>
	public interface IClientPresenter : IGuiPresenter
	{
	}
}
