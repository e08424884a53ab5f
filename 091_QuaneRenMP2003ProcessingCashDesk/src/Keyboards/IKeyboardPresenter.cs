namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Keyboards
{
	/// <summary>
	/// Summary description for IKeyboardPresenter.
	/// </summary>
	public interface IKeyboardPresenter : IGuiPresenter
	{
		/// <summary>
		/// Text the user entered; read it only when IsOk is true.
		/// </summary>
		string StringValue
		{
			get;
		}

		bool IsOk 
		{
			get;
		}
	}
}
