using QuaneRen.MP2003.ProcessingCashDesk.Controllers;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.WorkDayManagement
{
	/// <summary>
	/// The view of CashIOController: the controller calls only the members of IGuiPresenter.
	/// </summary>
	public interface ICashIOPresenter : IGuiPresenter
	{
	}
}
