using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Keyboards
{
	/// <summary>
	/// Summary description for IQuantityKeyboardPresenter.
	/// </summary>
	public interface IQuantityKeyboardPresenter : IGuiPresenter
	{
		/// <summary>
		/// Quantity the user entered; read it only when IsOk is true, since cancel leaves it
		/// undefined.
		/// </summary>
		Quantity QuantityValue
		{
			get;
		}

		bool IsOk 
		{
			get;
		}
	}
}
