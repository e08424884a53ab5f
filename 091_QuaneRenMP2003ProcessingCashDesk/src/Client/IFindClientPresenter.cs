using QuaneRen.MP2003.ProcessingCashDesk.Controllers;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Client
{
	/// <summary>
	/// The view of FindClientController: the controller calls only the members of IGuiPresenter.
	/// </summary>
	public interface IFindClientPresenter : IGuiPresenter
	{
	}
}
