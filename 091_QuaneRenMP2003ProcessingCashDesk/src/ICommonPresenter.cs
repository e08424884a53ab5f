namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers
{
	/// <summary>
	/// The view of CommonController: the controller calls only the members of IPresenter.
	/// </summary>
	public interface ICommonPresenter : IPresenter
	{
	}
}
