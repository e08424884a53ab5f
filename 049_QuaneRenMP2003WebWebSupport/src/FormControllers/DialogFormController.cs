using QuaneRen.MP2003.Web.WebSupport.Common;

namespace QuaneRen.MP2003.Web.WebSupport.FormControllers
{
	/// <summary>
	/// Represents dialog form controller.
	/// </summary>
	public abstract class DialogFormController<T> : SessionInterfacedSingleton<T, IDialogFormController>, IDialogFormController where T : DialogFormController<T>, new()
	{
		protected DialogFormController()
		{
		}

		#region Private Fields

		// redirect URL'ы
		protected string yesURL = string.Empty;
		protected string noURL = string.Empty;
		protected string okURL = string.Empty;

		// заголовок диалога
		private string caption = string.Empty;

		// тело сообщения
		private string message = string.Empty;

		// режим диалога (Yes/No или только Ok)
		private DialogMode mode;

		// стили и иконки диалога
		private DialogIcon dialogIcon;

		// обработчики команд Yes/No
		private CommandHandler yesCommandHandler = null;
		private CommandHandler noCommandHandler = null;
		private CommandHandler okCommandHandler = null;

		#endregion

		#region Properties

		/// <summary>
		/// Returns dialog url.
		/// </summary>
		public abstract string DialogURL
		{
			get;
		}

		#endregion

		#region Class Methods

		/// <summary>
		/// Represents dialog mode: Yes/No or Only Ok.
		/// </summary>
		public DialogMode Mode
		{
			get
			{
				return mode;
			}
		}

		/// <summary>
		/// Returns dialog icon
		/// </summary>
		public DialogIcon DialogIcon
		{
			get
			{
				return dialogIcon;
			}
		}


		public string Caption
		{
			get
			{
				return caption;
			}
		}

		public string Message
		{
			get
			{
				return message;
			}
		}

		/// <summary>
		/// Shows dialog.
		/// </summary>
		/// <param name="redirectString">redirect url after ok.</param>
		/// <param name="message">question message body.</param>
		/// <param name="caption">question message caption.</param>
		public void ShowOkDialog(string redirectString, string message, string caption, DialogIcon icon)
		{
			mode = DialogMode.Ok;
			dialogIcon = icon;

			// Handlers left from an earlier dialog in the same session must not fire for this one.
			ResetHandlers();
			// The URLs of the other buttons are cleared so an earlier Yes/No dialog cannot leak
			// into this Ok dialog.
			yesURL = noURL = string.Empty;
			okURL = redirectString;

			this.message = message;
			this.caption = caption;

			ApplicationGlobal.Instance.Redirect(DialogURL);
		}

		/// <summary>
		/// Shows dialog.
		/// </summary>
		/// <param name="eYesURL">redirect url at Yes click.</param>
		/// <param name="eNoURL">redirect url at No click.</param>
		/// <param name="eCaption">question message caption.</param>
		/// <param name="eMessage">question message body.</param>
		public void ShowYesNoDialog(string eYesURL, string eNoURL, string eCaption, string eMessage)
		{
			mode = DialogMode.YesNo;
			ResetHandlers();
			yesURL = eYesURL;
			noURL = eNoURL;
			caption = eCaption;
			message = eMessage;

			ApplicationGlobal.Instance.Redirect(DialogURL);
		}

		/// <summary>
		/// Shows dialog.
		/// </summary>
		/// <param name="eYesHandler">The handler that will be called on Yes click.</param>
		/// <param name="eNoURL">redirect url at No click.</param>
		/// <param name="eCaption">question message caption.</param>
		/// <param name="eMessage">question message body.</param>
		public void ShowYesNoDialog(CommandHandler eYesHandler, string eNoURL, string eCaption, string eMessage)
		{
			mode = DialogMode.YesNo;
			ResetHandlers();
			// A Yes handler replaces the Yes redirect, so yesURL is cleared.
			this.yesCommandHandler = eYesHandler;
			yesURL = string.Empty;
			noURL = eNoURL;
			caption = eCaption;
			message = eMessage;

			ApplicationGlobal.Instance.Redirect(DialogURL);
		}

		/// <summary>
		/// Shows dialog.
		/// </summary>
		/// <param name="eMessage">message dialog should show.</param>
		/// <param name="eCaption">message caption.</param>
		public void ShowMessageBox(string eMessage, string eCaption, DialogIcon icon)
		{
			// Handlers and URLs are not reset here, so a click keeps whatever the previous dialog
			// left.
			mode = DialogMode.MessageBox;
			caption = eCaption;
			message = eMessage;
			this.dialogIcon = icon;

			ApplicationGlobal.Instance.Redirect(DialogURL);
		}

		/// <summary>
		/// Clicks "Yes" button.
		/// </summary>
		public void YesClick()
		{
			// A handler takes priority; otherwise the stored URL is used, which is empty when the
			// dialog did not set one.
			if (yesCommandHandler != null)
				yesCommandHandler();
			else
				ApplicationGlobal.Instance.Redirect(yesURL);
		}

		/// <summary>
		/// Clicks "No" button.
		/// </summary>
		public void NoClick()
		{
			if (noCommandHandler != null)
				noCommandHandler();
			else
				ApplicationGlobal.Instance.Redirect(noURL);
		}

		/// <summary>
		/// Clicks "Ok" button.
		/// </summary>
		public void OkClick()
		{
			if (okCommandHandler != null)
				okCommandHandler();
			else
				ApplicationGlobal.Instance.Redirect(okURL);
		}

		#endregion

		#region Privates

		/// <summary>
		/// Clears all handlers of dialog.
		/// </summary>
		private void ResetHandlers()
		{
			yesCommandHandler = null;
			noCommandHandler = null;
			okCommandHandler = null;
		}

		#endregion
	}
}
