namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Keyboards
{
	/// <summary>
	/// Summary description for INumberKeyboardPresenter.
	/// </summary>
	public interface INumberKeyboardPresenter : IGuiPresenter
	{
		/// <summary>
		/// Number the user entered; valid only when IsOk is true.
		/// </summary>
		int NumberValue
		{
			get;
		}

		bool IsOk 
		{
			get;
		}
	}
}
