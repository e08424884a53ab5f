using QuaneRen.MP2003.ProcessingCashDesk.Controllers;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.WorkDayManagement
{
	/// <summary>
	/// The view of CashCalculatorController: the controller calls only the members of IGuiPresenter.
	/// </summary>
	public interface ICashCalculatorPresenter : IGuiPresenter
	{
	}
}
