using QuaneRen.MP2003.ProcessingCashDesk.Controllers;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.BankTerminalManagement
{
	/// <summary>
	/// The view of ChoiceBankTerminalController: the controller calls only the members of IGuiPresenter.
	/// </summary>
	public interface IChoiceBankTerminalPresenter : IGuiPresenter
	{
	}
}
