/*
 * Static helpers that show message boxes with fixed, localized captions and matching icons. Each
 * kind of message has an overload that takes an owner window, so the dialog can sit over a given
 * form. The Yes/No variants return the button the user picked. The Ex variants create a fresh
 * MessageBoxExForm on each call to show a message with an exception, or with extended text and a
 * stack trace.
 */
using System;
using System.Windows.Forms;

namespace QuaneRen.Globals.Forms
{
	/// <summary>
	/// Summary description for MPMessage.
	/// </summary>
	public sealed class MPMessage
	{		
		/// <summary>
		/// These captions are read from CultureStrings once, when the type is initialized, and are
		/// reused by every call afterwards.
		/// </summary>
		private static readonly string WarningCaption = CultureStrings.WarningCaption;
		private static readonly string ErrorCaption = CultureStrings.ErrorCaption;
		private static readonly string InfoCaption = CultureStrings.InfoCaption;
		private static readonly string QuestionCaption = CultureStrings.QuestionCaption;
		
		public static void ShowError(string msg)
		{
			MessageBox.Show(msg, ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		public static void ShowError(IWin32Window owner, string msg)
		{
			MessageBox.Show(owner, msg, ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public static void ShowWarning(string msg)
		{
			MessageBox.Show(msg, WarningCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
		public static void ShowWarning(IWin32Window owner, string msg)
		{
			MessageBox.Show(owner, msg, WarningCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		public static void ShowInfo(string msg)
		{
			MessageBox.Show(msg, InfoCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		public static void ShowInfo(IWin32Window owner, string msg)
		{
			MessageBox.Show(owner, msg, InfoCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Returns DialogResult.Yes or DialogResult.No.
		/// </summary>
		public static DialogResult YesNoQuestion(string msg)
		{
			return MessageBox.Show(msg, QuestionCaption, MessageBoxButtons.YesNo, 
				MessageBoxIcon.Question);
		}
		public static DialogResult YesNoQuestion(IWin32Window owner, string msg)
		{
			return MessageBox.Show(owner, msg, QuestionCaption, MessageBoxButtons.YesNo, 
				MessageBoxIcon.Question);
		}

		/// <summary>
		/// Uses the question caption with the warning icon and passes a null owner explicitly.
		/// </summary>
		public static DialogResult YesNoWarning(string msg)
		{
			return MessageBox.Show(null, msg, QuestionCaption, MessageBoxButtons.YesNo, 
				MessageBoxIcon.Warning);
		}
		public static DialogResult YesNoWarning(IWin32Window owner, string msg)
		{
			return MessageBox.Show(owner, msg, QuestionCaption, MessageBoxButtons.YesNo, 
				MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Adds a Cancel button, so the caller must handle DialogResult.Cancel as well as Yes and
		/// No.
		/// </summary>
		public static DialogResult YesNoCancelQuestion(string msg)
		{
			return MessageBox.Show(msg, QuestionCaption, MessageBoxButtons.YesNoCancel, 
				MessageBoxIcon.Question);
		}

		/// <summary>
		/// A new form is created on every call and shown without an owner.
		/// </summary>
		public static void ShowWarningEx(string msg, Exception err)
		{
			MessageBoxExForm frm = new MessageBoxExForm();
			frm.Show(WarningCaption, msg, err, MessageBoxIcon.Warning);
		}

		public static void ShowWarningEx(IWin32Window owner, string msg, Exception err)
		{
			MessageBoxExForm frm = new MessageBoxExForm();
			frm.Show(owner, WarningCaption, msg, err, MessageBoxIcon.Warning);
			// The owner link is cleared only after Show returns.
			frm.Owner = null;
		}
		
		/// <summary>
		/// Takes the extended message and stack trace as separate strings instead of an Exception.
		/// </summary>
		public static void ShowWarningEx(string msg, string extMessage, string stack)
		{
			MessageBoxExForm frm = new MessageBoxExForm();
			frm.Show(WarningCaption, msg, extMessage, stack, MessageBoxIcon.Warning);
		}
		public static void ShowWarningEx(IWin32Window owner, string msg, string extMessage, string stack)
		{
			MessageBoxExForm frm = new MessageBoxExForm();
			frm.Show(owner, WarningCaption, msg, extMessage, stack, MessageBoxIcon.Warning);
			frm.Owner = null;
		}

		public static void ShowErrorEx(string msg, Exception err)
		{
			MessageBoxExForm frm = new MessageBoxExForm();
			frm.Show(ErrorCaption, msg, err, MessageBoxIcon.Error);
		}

		public static void ShowErrorEx(IWin32Window owner, string msg, Exception err)
		{
			MessageBoxExForm frm = new MessageBoxExForm();
			frm.Show(owner, ErrorCaption, msg, err, MessageBoxIcon.Error);
			frm.Owner = null;
		}
		
		public static void ShowErrorEx(string msg, string extMessage, string stack)
		{
			MessageBoxExForm frm = new MessageBoxExForm();
			frm.Show(ErrorCaption, msg, extMessage, stack, MessageBoxIcon.Error);
		}
		public static void ShowErrorEx(IWin32Window owner, string msg, string extMessage, string stack)
		{
			MessageBoxExForm frm = new MessageBoxExForm();
			frm.Show(owner, ErrorCaption, msg, extMessage, stack, MessageBoxIcon.Error);
			frm.Owner = null;
		}

	}
}
