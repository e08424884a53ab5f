/*
 * Extends the wait and message contract of IPresenter with showing, hiding and modal display of a
 * view, cursor control, controller info and a ViewShowed event.
 */
using System;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers
{
    /// <summary>
	/// Summary description for IGuiPresenter.
	/// </summary>
	public interface IGuiPresenter : IPresenter
	{
		void Show();

        void Hide();

        void ShowModal(); 

        void ShowCursor();

        void HideCursor();

        ControllerInfo ControllerInfo 
		{
			get;
		}
		event EventHandler ViewShowed;
	}
}
