/*
 * Main form presenter contract: exit with a shutdown flag, splash screen control including reading
 * a pressed character within a timeout, and main form initialization.
 */
namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.MainForm
{
	/// <summary>
	/// Summary description for IMainFormPresenter.
	/// </summary>
	public interface IMainFormPresenter : IGuiPresenter
	{
		void Exit(bool isShotDown);

		void ShowSplash();
		void HideSplash();
		void SetSplashText(string text);
		char GetSplashPressedChar(string text, int timeout);

		void InitMainForm();
	}
}
