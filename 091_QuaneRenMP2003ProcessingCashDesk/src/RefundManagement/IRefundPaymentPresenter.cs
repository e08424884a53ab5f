using QuaneRen.MP2003.ProcessingCashDesk.Controllers;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.RefundManagement
{
	/// <summary>
	/// The view of RefundPaymentController: the controller calls only the members of IGuiPresenter.
	/// </summary>
	public interface IRefundPaymentPresenter : IGuiPresenter
	{
	}
}
