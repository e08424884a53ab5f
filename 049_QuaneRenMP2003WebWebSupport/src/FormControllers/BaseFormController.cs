/*
 * Shared types for dialog-showing forms: a parameterless command callback, dialog modes, icon
 * codes spaced 0x10 apart, and a contract for showing an OK dialog with a redirect target or a
 * message box.
 */
using System.Web;

namespace QuaneRen.MP2003.Web.WebSupport.FormControllers
{
	public delegate void CommandHandler();

	public enum DialogMode
	{
		YesNo,
		Ok,
		MessageBox
	}

	public enum DialogIcon
	{
		None = 0,
		Error = 0x10,
		Question = 0x20,
		Warning = 0x30,
		Information = 0x40
	}

	public interface IDialogFormController
	{
        void ShowOkDialog(string redirectString, string message, string caption, DialogIcon icon);
        void ShowMessageBox(string eMessage, string eCaption, DialogIcon icon);
    }
}
