using QuaneRen.MP2003.ProcessingCashDesk.Controllers;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.WorkDayManagement
{
	/// <summary>
	/// The view of OpenCashBoxController: the controller calls only the members of IGuiPresenter.
	/// </summary>
	public interface IOpenCashBoxPresenter : IGuiPresenter
	{
	}
}
