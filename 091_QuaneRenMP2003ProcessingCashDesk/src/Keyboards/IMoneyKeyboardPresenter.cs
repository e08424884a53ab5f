using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Keyboards
{
	/// <summary>
	/// Summary description for IMoneyKeyboardPresenter.
	/// </summary>
	public interface IMoneyKeyboardPresenter : IGuiPresenter
	{
        /// <summary>
        /// Amount the user entered; valid only when IsOk is true.
        /// </summary>
        Money MoneyValue
		{
			get;
		}

		bool IsOk 
		{
			get;
		}
	}
}
