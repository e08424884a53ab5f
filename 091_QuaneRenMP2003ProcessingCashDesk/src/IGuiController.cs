namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers
{
	/// <summary>
	/// Состояния закрытия представления
	/// </summary>
	public enum FormResult{
		Unknown = 0,
		Ok = 1,
		Cancel = 2,
		OK = Ok,
		Save = Ok
	}

	/// <summary>
	/// Summary description for IGuiController.
	/// </summary>
	public interface IGuiController
	{

        /// <summary>
        /// Show and hide the view; FormResult holds how it was closed.
        /// </summary>
        void Show();
        void Hide();

		ControllerInfo ControllerInfo 
		{
			get;
		}

		FormResult FormResult 
		{
			get; set;
		}
	}
}
