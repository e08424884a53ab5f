using QuaneRen.MP2003.ProcessingCashDesk.Controllers;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.MainForm
{
	/// <summary>
	/// The view of ExitFormController: the controller calls only the members of IGuiPresenter.
	/// </summary>
	public interface IExitFormPresenter : IGuiPresenter
	{
	}
}
