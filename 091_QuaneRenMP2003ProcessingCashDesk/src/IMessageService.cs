/*
 * Message box contract for errors, info, warnings and questions, each with an optional caption.
 * Void overloads only display; the Confirm and Question overloads return a bool, one Question
 * overload takes custom yes and no texts, and ShowAndLogException takes an exception object.
 */
using System;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers
{
	/// <summary>
	/// Summary description for IMessageService.
	/// </summary>
	public interface IMessageService
	{
		void ShowError(string msg, string caption);
		void ShowError(string msg);
		void ShowAndLogException(Exception err);

		bool ShowErrorConfirm(string msg);
		bool ShowErrorConfirm(string msg, string caption);
		void ShowInfo(string msg);
		void ShowInfo(string msg, string caption);
		bool ShowQuestion(string msg);
		bool ShowQuestion(string msg, string caption);
		bool ShowQuestion(string msg, string caption, string yesText, string noText);
		void ShowWarning(string msg, string caption);
		void ShowWarning(string msg);
		bool ShowWarningConfirm(string msg, string caption);
		bool ShowWarningConfirm(string msg);
	}
}
