/*
 * A borderless, topmost modal message box for the cash desk that shows info, warning, error and
 * question messages, with colours, key bindings and button captions taken from a cash profile.
 * Each Show method calls Init to pick buttons, keys, icon and colours, then sets the caption and
 * text, calls ResizeForm to fit the text, and blocks in ShowDialog. The confirm and question
 * variants return the shared result field, which button clicks and KeyDown set just before
 * closing. While the dialog is open, AddMessage can merge more messages into the shown text,
 * counting repeats.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Media;

using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.CashDesk.Globals.Forms
{
	public partial class MessageForm : LocalizableForm
	{
		/// <summary>
		/// Supplies the fast-key bindings, colours and sound-signal parameters read by Init,
		/// ShowError, ShowErrorConfirm and AddMessage.
		/// </summary>
		private CashProfile profile;

		public delegate void DeviceManagerOnKeyPressDelegate(char key);

		/// <summary>
		/// Optional callback; when null, MessageForm_KeyPress forwards nothing.
		/// </summary>
		private DeviceManagerOnKeyPressDelegate deviceManagerOnKeyPress = null;

		/// <summary>
		/// One distinct message text and how many times it has been added; a new entry starts at a
		/// count of 1.
		/// </summary>
		class MsgInfo
		{
			private string msg;
			private int count;

			public MsgInfo(string msg)
			{
				this.msg = msg;
				this.count = 1;
			}

			public string Msg
			{
				get { return msg; }
				set { msg = value; }
			}

			public int Count
			{
				get { return count; }
				set { count = value; }
			}
		}

		/// <summary>
		/// Distinct texts in the order first seen; stays empty until the first AddMessage call,
		/// which seeds it with the text already on screen.
		/// </summary>
		List<MsgInfo> messages = new List<MsgInfo>();
		/// <summary>
		/// Counts AddMessage calls over the form's lifetime and is never reset; a positive value
		/// makes ResizeForm recentre the grown form.
		/// </summary>
		int addMessageCount = 0;

		enum MessageType { Info, Warning, Error, Question };
		/// <summary>
		/// Key codes compared in MessageForm_KeyDown; Init replaces both before every show.
		/// </summary>
		Keys ok = Keys.Enter;
		Keys cancel = Keys.Escape;
		/// <summary>
		/// Set by the buttons and keys before Close and returned by the confirm methods; Init does
		/// not reset it, so it keeps the previous show's value until a button or key sets it.
		/// </summary>
		bool result = false;

		/// <summary>
		/// Конструктор
		/// </summary>
		public MessageForm(CashProfile profile, DeviceManagerOnKeyPressDelegate deviceManagerOnKeyPress)
		{
			InitializeComponent();
			this.profile = profile;
			this.deviceManagerOnKeyPress = deviceManagerOnKeyPress;
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		public MessageForm(DeviceManagerOnKeyPressDelegate deviceManagerOnKeyPress)
			: this(CashProfile.GetUniqueInstance(), deviceManagerOnKeyPress)
		{
		}

		/// <summary>
		/// Uses the shared profile instance and no key callback.
		/// </summary>
		public MessageForm()
			: this(CashProfile.GetUniqueInstance(), null)
		{
		}

		/// <summary>
		/// Подготовка формы к отображению сообщения
		/// </summary>
		/// <param name="messageType"></param>
		private void Init(MessageType messageType, bool needEscape)
		{
			// needEscape chooses the single OK button or the Yes/No pair; only one of the two
			// layouts is visible.
			singleYesButton.Visible = !needEscape;
			yesButton.Visible = needEscape;
			noButton.Visible = needEscape;

			// In single-button mode cancel becomes 0 (Keys.None), so only the SINGLEOK key closes
			// the form from the keyboard; with needEscape the YES and NO keys apply.
			ok = needEscape ? 
				profile.CashFastKeys[FastKeys.CFK_YES].Key :
				profile.CashFastKeys[FastKeys.CFK_SINGLEOK].Key;
			cancel = needEscape ? profile.CashFastKeys[FastKeys.CFK_NO].Key : 0;

			// Each caption reads "short description - description" of its fast key; ShowQuestion
			// may overwrite the Yes/No captions afterwards.
			singleYesButton.Text = String.Format("{0} - {1}",
				profile.CashFastKeys[FastKeys.CFK_SINGLEOK].ShortDescription,
				profile.CashFastKeys[FastKeys.CFK_SINGLEOK].Description);
			yesButton.Text = String.Format("{0} - {1}",
				profile.CashFastKeys[FastKeys.CFK_YES].ShortDescription,
				profile.CashFastKeys[FastKeys.CFK_YES].Description);
			noButton.Text = String.Format("{0} - {1}",
				profile.CashFastKeys[FastKeys.CFK_NO].ShortDescription,
				profile.CashFastKeys[FastKeys.CFK_NO].Description);

			// Exactly one icon is shown, matching the message type.
			infoIcon.Visible = (messageType == MessageType.Info);
			warningIcon.Visible = (messageType == MessageType.Warning);
			errorIcon.Visible = (messageType == MessageType.Error);
			questionIcon.Visible = (messageType == MessageType.Question);

			// Error messages get their own background and text colours; the other three types
			// share the general notification pair.
			this.BackColor = messageType == MessageType.Error ? 
				profile.Colors[UserColors.NOTIFICATION_S_ERROR] :
				profile.Colors[UserColors.NOTIFICATION_BACK];

			Color c = messageType == MessageType.Error ?
				profile.Colors[UserColors.NOTIFICATION_C_ERROR] :
				profile.Colors[UserColors.NOTIFICATION_FORE];

			yesButton.ForeColor = c;
			noButton.ForeColor = c;
			singleYesButton.ForeColor = c;
			textLabel.ForeColor = c;

			switch (messageType)
			{
				case MessageType.Info:
					captionPanel.BackColor = profile.Colors[UserColors.NOTIFICATION_INFO];
					captionLabel.ForeColor = profile.Colors[UserColors.NOTIFICATION_INFO_BACK];
					break;

				case MessageType.Warning:
					captionPanel.BackColor = profile.Colors[UserColors.NOTIFICATION_WARNING];
					captionLabel.ForeColor = profile.Colors[UserColors.NOTIFICATION_WARNING_BACK];
					break;

				case MessageType.Error:
					captionPanel.BackColor = profile.Colors[UserColors.NOTIFICATION_ERROR];
					captionLabel.ForeColor = profile.Colors[UserColors.NOTIFICATION_ERROR_BACK];
					break;

				case MessageType.Question:
					captionPanel.BackColor = profile.Colors[UserColors.NOTIFICATION_QUESTION];
					captionLabel.ForeColor = profile.Colors[UserColors.NOTIFICATION_QUESTION_BACK];
					break;
			}
		}

		/// <summary>
		/// Отобразить информационное сообщение
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="caption"></param>
		public void ShowInfo(string msg, string caption)
		{
			// Text is set before ResizeForm because ResizeForm measures textLabel.Text; ShowDialog
			// blocks until a button or key closes the form.
			Init(MessageType.Info, false);

			captionLabel.Text = caption;
			textLabel.Text = msg;
			ResizeForm();
			ShowDialog();
		}

		/// <summary>
		/// Отобразить сообщение-предупреждение
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="caption"></param>
		public void ShowWarning(string msg, string caption)
		{
			Init(MessageType.Warning, false);

			captionLabel.Text = caption;
			textLabel.Text = msg;
			ResizeForm();
			ShowDialog();
		}

		/// <summary>
		/// Отобразить сообщение об ошибке
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="caption"></param>
		public void ShowError(string msg, string caption)
		{
			Init(MessageType.Error, false);

			captionLabel.Text = caption;
			textLabel.Text = msg;
			ResizeForm();

			// Both signals can fire together: the blink option runs SysBeep asynchronously through
			// the delegate's BeginInvoke, so the tones play while the dialog is up, and the other
			// plays the system beep.
			if (profile.Parameters[CashPvg.ERROR_SIGNAL_BLINK])
			{
				(new MethodInvoker(SysBeep)).BeginInvoke(null, null);
			}
			if (profile.Parameters[CashPvg.ERROR_SIGNAL])
			{
				System.Media.SystemSounds.Beep.Play();
			}
			
			ShowDialog();
		}

		/// <summary>
		/// Plays five 80 ms tones alternating 2100 Hz (even i) and 2450 Hz (2100 + 350, odd i),
		/// about 400 ms in all.
		/// </summary>
		private void SysBeep()
		{
			int pause = 80;
			int cnt = 5;
			int melody = 350;
			int startMelody = 2100;

			for (int i = 0; i < cnt; i++)
			{
				int freq = (i % 2) == 0 ? startMelody : startMelody + melody;
				Console.Beep(freq, pause);
			}
		}

		/// <summary>
		/// Отобразить сообщение об ошибке с подтверждением
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="caption"></param>
		/// <returns></returns>
		public bool ShowErrorConfirm(string msg, string caption)
		{
			Init(MessageType.Error, true);

			captionLabel.Text = caption;
			textLabel.Text = msg;
			ResizeForm();

			// Unlike ShowError, the blink option here plays a single synchronous Console.Beep
			// before the dialog opens.
			if (profile.Parameters[CashPvg.ERROR_SIGNAL_BLINK])
			{
				Console.Beep();
			}
			if (profile.Parameters[CashPvg.ERROR_SIGNAL])
			{
				System.Media.SystemSounds.Beep.Play();
			}

			ShowDialog();
			return result;
		}

		/// <summary>
		/// Отобразить сообщение-предупреждение с подтверждением
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="caption"></param>
		/// <returns></returns>
		public bool ShowWarningConfirm(string msg, string caption)
		{
			Init(MessageType.Warning, true);

			captionLabel.Text = caption;
			textLabel.Text = msg;
			ResizeForm();
			ShowDialog();
			return result;
		}

		/// <summary>
		/// Отобразить сообщение-вопрос с подтверждением
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="caption"></param>
		/// <returns></returns>
		public bool ShowQuestion(string msg, string caption)
		{
			// Null captions keep the fast-key captions set by Init.
			return ShowQuestion(msg, caption, null, null);
		}

		/// <summary>
		/// Отобразить сообщение-вопрос с подтверждением, позволяет менять текст кнопок "Да" и "Нет"
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="caption"></param>
		/// <returns></returns>
		public bool ShowQuestion(string msg, string caption, string yesText, string noText)
		{
			Init(MessageType.Question, true);

			// Null or empty keeps the default caption; any other text replaces it for this show
			// only, since Init rebuilds it on the next one.
			if (!String.IsNullOrEmpty(yesText)) yesButton.Text = yesText;
			if (!String.IsNullOrEmpty(noText)) noButton.Text = noText;

			captionLabel.Text = caption;
			textLabel.Text = msg;
			ResizeForm();
			ShowDialog();
			return result;
		}

		/// <summary>
		/// Отобразить информационное сообщение
		/// </summary>
		/// <param name="msg"></param>
		public void ShowInfo(string msg)
		{
			// The caption-less overloads take a default caption from the localized string table.
			ShowInfo(msg, CashDeskGlobalsStings.GetString(7));
		}

		/// <summary>
		/// Отобразить сообщение-предупреждение
		/// </summary>
		/// <param name="msg"></param>
		public void ShowWarning(string msg)
		{
			ShowWarning(msg, CashDeskGlobalsStings.GetString(6));
		}

		/// <summary>
		/// Отобразить сообщение об ошибке
		/// </summary>
		/// <param name="msg"></param>
		public void ShowError(string msg)
		{
			ShowError(msg, CashDeskGlobalsStings.GetString(5));
		}

		/// <summary>
		/// Отобразить сообщение об ошибке с подтверждением
		/// </summary>
		/// <param name="msg"></param>
		/// <returns></returns>
		public bool ShowErrorConfirm(string msg)
		{
			return ShowErrorConfirm(msg, CashDeskGlobalsStings.GetString(5));
		}

		/// <summary>
		/// Отобразить сообщение-предупреждение с подтверждением
		/// </summary>
		/// <param name="msg"></param>
		/// <returns></returns>
		public bool ShowWarningConfirm(string msg)
		{
			return ShowWarningConfirm(msg, CashDeskGlobalsStings.GetString(6));
		}

		/// <summary>
		/// Отобразить сообщение-вопрос с подтверждением
		/// </summary>
		/// <param name="msg"></param>
		/// <returns></returns>
		public bool ShowQuestion(string msg)
		{
			return ShowQuestion(msg, CashDeskGlobalsStings.GetString(8));
		}

		private void ResizeForm()
		{
			ResizeForm(0);
		}

		/// <summary>
		/// Measures the text wrapped at the label width. If it is taller than the label, it
		/// measures again with the width widened by half the overflow, then grows form and label by
		/// the size difference plus one font line. Example: a 300x100 label whose text measures
		/// 300x180 is remeasured at width 340; a 340x150 result gives dw 40 and dh 50 plus the font
		/// height. The form never shrinks.
		/// </summary>
		private void ResizeForm(int addMessageCount)
		{
			Graphics gr = textLabel.CreateGraphics();
			Size sz = gr.MeasureString(textLabel.Text, textLabel.Font, textLabel.Width).ToSize();

			if (sz.Height > textLabel.Height)
			{
				// нарисованный текст длиннее жестко заданного размера области textLabel
				// оптимизируем его по высоте, подходя с смысле соотношения высоты и шириный под "золотое сечение"
				sz = gr.MeasureString(textLabel.Text, textLabel.Font, textLabel.Width + (sz.Height - textLabel.Height) / 2).ToSize();

				int oldWidth = this.Width;
				int oldHeight = this.Height;

				int dw = sz.Width - textLabel.Width;
				int dh = sz.Height - textLabel.Height + textLabel.Font.Height; // небольшой запас по высоте

				this.Width += dw;
				this.Height += dh;
				textLabel.Width += dw;
				textLabel.Height += dh;

				// Only AddMessage passes a positive count, so only a form already on screen is
				// shifted by half its growth to stay centred where it was.
				if (addMessageCount > 0)
				{
					this.Left -= (this.Width - oldWidth) / 2;
					this.Top -= (this.Height - oldHeight) / 2;
				}
			}

			// The Graphics from CreateGraphics is disposed here; it is not released if measuring
			// throws.
			gr.Dispose();
		}

		private void singleYesButton_Click(object sender, EventArgs e)
		{
			result = true;
			this.Close();
		}

		private void yesButton_Click(object sender, EventArgs e)
		{
			result = true;
			this.Close();
		}

		private void noButton_Click(object sender, EventArgs e)
		{
			result = false;
			this.Close();
		}

		/// <summary>
		/// The ok and cancel checks are separate ifs; Init gives cancel the value 0 in
		/// single-button mode, which no pressed key matches.
		/// </summary>
		private void MessageForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == ok)
			{
				result = true;
				this.Close();
			}
			if (e.KeyCode == cancel)
			{
				result = false;
				this.Close();
			}
		}

		private void MessageForm_Load(object sender, EventArgs e)
		{
			LocalCompManagment.ActivateApplication(this);
		}

		public void AddMessage(string msg)
		{
			// Queued via BeginInvoke onto the form's thread. Equal texts raise a counter instead
			// of adding a line. Example: with "A" shown, adding "B" then "A" gives A(2) and B(1),
			// shown as the count line, A, a delimiter, then B.
			this.BeginInvoke(new MethodInvoker(delegate()
				{
					// Seeding with the current text keeps the dialog's original message as the
					// first entry.
					if (messages.Count == 0) messages.Add(new MsgInfo(textLabel.Text));

					bool found = false;

					foreach (MsgInfo m in messages)
					{
						if (m.Msg == msg)
						{
							m.Count++;
							found = true;
							break;
						}
					}

					if (!found)
					{
						messages.Add(new MsgInfo(msg));
					}

					string txt = String.Empty;
					string delimeter = "-------------------------------------------";

					foreach (MsgInfo m in messages)
					{
						// The delimiter goes only between entries, never before the first.
						if (!String.IsNullOrEmpty(txt))
						{
							txt += Environment.NewLine + delimeter + Environment.NewLine;
						}

						// The count line is shown only for entries added more than once.
						if (m.Count > 1)
						{
							txt += String.Format(CashDeskGlobalsStings.GetString(110), m.Count) + Environment.NewLine;
						}

						txt += m.Msg;
					}

					textLabel.Text = txt;
					// Pre-increment, so even the first AddMessage passes at least 1 and the grown
					// form is recentred.
					ResizeForm(++addMessageCount);

					// The same sound signals as ShowError play for each added message.
					if (profile.Parameters[CashPvg.ERROR_SIGNAL_BLINK])
					{
						(new MethodInvoker(SysBeep)).BeginInvoke(null, null);
					}
					if (profile.Parameters[CashPvg.ERROR_SIGNAL])
					{
						System.Media.SystemSounds.Beep.Play();
					}
				}));
		}

		/// <summary>
		/// Each typed character goes to the optional callback; the form's KeyPreview lets it see
		/// keys before its child controls do.
		/// </summary>
		private void MessageForm_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (deviceManagerOnKeyPress != null)
				deviceManagerOnKeyPress(e.KeyChar);
		}
	}
}
