/*
 * Base presenter contract for a wait indicator and message access. ShowWait with a
 * WaitMethodInvoker receives the work to run as a delegate, and WaitText can be read back, which
 * WorkDayController uses to restore the indicator after a modal dialog.
 */
namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers
{
    public delegate void WaitMethodInvoker();

	/// <summary>
	/// Summary description for IPresenter.
	/// </summary>
	public interface IPresenter
	{
        void ShowWait(string message);

        void ShowWaitAsync(string message);

        void HideWait();

        void SetWaitText(string message);

        void ShowWait(string message, WaitMethodInvoker method);

        string WaitText
        {
            get;
            set;
        }

        IMessageService MessageService
        {
            get;
        }

    }
}
