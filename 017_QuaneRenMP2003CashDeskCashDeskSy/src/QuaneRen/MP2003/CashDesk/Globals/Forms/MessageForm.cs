/*
 * A borderless, topmost modal message box for the cash desk that shows info, warning and error
 * notices and yes/no confirmations, styled from the cash profile's fast keys and colours. Each
 * Show method first publishes the message through SetMessageFormInfo, then configures buttons,
 * keys, icons and colours in Init, sets the texts, sizes the form with ResizeForm and blocks in
 * ShowForm until CloseForm runs. Buttons, configured keys and fast keys relayed by
 * GuiEnviromentService set the shared result field before closing, and the confirm methods return
 * it. While the box is open, AddMessage can merge further messages into it, counting repeats. A
 * tray-hiding change hides the form, and ShowForm's loop reopens it minimized or normal.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using System;

namespace QuaneRen.MP2003.CashDesk.Globals.Forms
{
	/// <summary>
	/// Сообщение.
	/// </summary>
	public class MessageForm : LocalizableForm
	{
		#region переменные/константы
		private System.Windows.Forms.Panel mainPanel;
		private System.Windows.Forms.Panel captionPanel;
		private System.Windows.Forms.PictureBox infoIcon;
		private System.Windows.Forms.PictureBox errorIcon;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel buttonPanel;
		/// <summary>
		/// yesButton and noButton appear only in two-button confirmation mode, and singleYesButton
		/// only in single-button mode; Init switches between them.
		/// </summary>
		private FlatButton yesButton;
		private FlatButton noButton;
		private System.Windows.Forms.PictureBox warningIcon;
		private System.Windows.Forms.PictureBox questionIcon;
		private System.Windows.Forms.Label captionLabel;
		private System.Windows.Forms.Label textLabel;
		private FlatButton singleYesButton;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Тип сообщения.
		/// </summary>
		private enum MessageType
		{
			Info,
			Warning,
			Error,
			Question
		}

		/// <summary>
		/// Метод для обработки кнопок в устройствах ввода на уровне сообщений.
		/// </summary>
		/// <param name="key">Код кнопки.</param>
		public delegate void DeviceManagerOnKeyPressDelegate(char key);

		/// <summary>
		/// Supplies the fast keys, colours and beep parameters read by Init, ShowError,
		/// ShowErrorConfirm and AddMessage.
		/// </summary>
		private CashProfile profile;
		private System.Windows.Forms.Panel panel3;
		/// <summary>
		/// May be null, as the parameterless constructor passes null; MessageForm_KeyPress checks
		/// for that before forwarding.
		/// </summary>
		private DeviceManagerOnKeyPressDelegate deviceManagerOnKeyPress;

		/// <summary>
		/// Клавиша ok.
		/// </summary>
		private Keys ok = Keys.Enter;
		/// <summary>
		/// Клавиша cancel.
		/// </summary>
		private Keys cancel = Keys.Escape;

		/// <summary>
		/// Distinct messages merged by AddMessage into the open box; ShowForm clears it each time a
		/// new message is shown.
		/// </summary>
		List<MsgInfo> messages = new List<MsgInfo>();
		/// <summary>
		/// Incremented on every AddMessage and passed to ResizeForm, where a value above zero makes
		/// the grown form re-centre itself.
		/// </summary>
		private int addMessageCount = 0;
		/// <summary>
		/// Set by HideInTrayChanged so that ShowForm's loop calls ShowDialog again after Hide has
		/// ended the current modal run.
		/// </summary>
		private bool restartShow;
		/// <summary>
		/// Written by the button and key handlers just before CloseForm and read by the confirm
		/// methods after ShowForm returns.
		/// </summary>
		private bool result;

		/// <summary>
		/// Pairs a message text with how many times it was added; a new entry starts at 1.
		/// </summary>
		private class MsgInfo
		{
			public MsgInfo(string msg)
			{
				Msg = msg;
				Count = 1;
			}
			private string msg;
			public string Msg
			{
				get { return msg; }
				set { msg = value; }
			}
			
			private int count;
			public int Count
			{
				get { return count; }
				set { count = value; }
			}
		}
		#endregion

		#region конструкторы/дестурктор
		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="profile">Профиль кассы.</param>
		/// <param name="deviceManagerOnKeyPress">Метод обработки кнопок из устройств ввода.</param>
		public MessageForm(CashProfile profile, DeviceManagerOnKeyPressDelegate deviceManagerOnKeyPress)
		{
			InitializeComponent();

			this.profile = profile;
			this.deviceManagerOnKeyPress = deviceManagerOnKeyPress;
		}


		/// <summary>
		/// Both shorter constructors use the shared CashProfile instance, and the parameterless one
		/// also has no key-press callback.
		/// </summary>
		public MessageForm(DeviceManagerOnKeyPressDelegate deviceManagerOnKeyPress): this(CashProfile.GetUniqueInstance(), deviceManagerOnKeyPress)
		{
		}
		public MessageForm(): this(CashProfile.GetUniqueInstance(), null)
		{
		}

		/// <summary>
		/// Освобождение ресурсов.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Обязательный метод поддержки конструктора - не изменяйте 
		/// содержимое данного метода при помощи редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageForm));
			this.mainPanel = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.textLabel = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonPanel = new System.Windows.Forms.Panel();
			this.singleYesButton = new FlatButton();
			this.noButton = new FlatButton();
			this.yesButton = new FlatButton();
			this.captionPanel = new System.Windows.Forms.Panel();
			this.captionLabel = new System.Windows.Forms.Label();
			this.questionIcon = new System.Windows.Forms.PictureBox();
			this.warningIcon = new System.Windows.Forms.PictureBox();
			this.errorIcon = new System.Windows.Forms.PictureBox();
			this.infoIcon = new System.Windows.Forms.PictureBox();
			this.mainPanel.SuspendLayout();
			this.panel3.SuspendLayout();
			this.buttonPanel.SuspendLayout();
			this.captionPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.questionIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.warningIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.infoIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// mainPanel
			// 
			this.mainPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mainPanel.Controls.Add(this.panel3);
			this.mainPanel.Controls.Add(this.panel2);
			this.mainPanel.Controls.Add(this.panel1);
			this.mainPanel.Controls.Add(this.buttonPanel);
			this.mainPanel.Controls.Add(this.captionPanel);
			resources.ApplyResources(this.mainPanel, "mainPanel");
			this.mainPanel.Name = "mainPanel";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.textLabel);
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			// 
			// textLabel
			// 
			resources.ApplyResources(this.textLabel, "textLabel");
			this.textLabel.Name = "textLabel";
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// buttonPanel
			// 
			this.buttonPanel.Controls.Add(this.singleYesButton);
			this.buttonPanel.Controls.Add(this.noButton);
			this.buttonPanel.Controls.Add(this.yesButton);
			resources.ApplyResources(this.buttonPanel, "buttonPanel");
			this.buttonPanel.Name = "buttonPanel";
			// 
			// singleYesButton
			// 
			resources.ApplyResources(this.singleYesButton, "singleYesButton");
			this.singleYesButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.singleYesButton.Name = "singleYesButton";
			this.singleYesButton.TabStop = false;
			this.singleYesButton.Click += new System.EventHandler(this.singleYesButton_Click);
			// 
			// noButton
			// 
			resources.ApplyResources(this.noButton, "noButton");
			this.noButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.noButton.Name = "noButton";
			this.noButton.TabStop = false;
			this.noButton.Click += new System.EventHandler(this.noButton_Click);
			// 
			// yesButton
			// 
			resources.ApplyResources(this.yesButton, "yesButton");
			this.yesButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.yesButton.Name = "yesButton";
			this.yesButton.TabStop = false;
			this.yesButton.Click += new System.EventHandler(this.yesButton_Click);
			// 
			// captionPanel
			// 
			this.captionPanel.Controls.Add(this.captionLabel);
			this.captionPanel.Controls.Add(this.questionIcon);
			this.captionPanel.Controls.Add(this.warningIcon);
			this.captionPanel.Controls.Add(this.errorIcon);
			this.captionPanel.Controls.Add(this.infoIcon);
			resources.ApplyResources(this.captionPanel, "captionPanel");
			this.captionPanel.Name = "captionPanel";
			// 
			// captionLabel
			// 
			resources.ApplyResources(this.captionLabel, "captionLabel");
			this.captionLabel.Name = "captionLabel";
			// 
			// questionIcon
			// 
			resources.ApplyResources(this.questionIcon, "questionIcon");
			this.questionIcon.Name = "questionIcon";
			this.questionIcon.TabStop = false;
			// 
			// warningIcon
			// 
			resources.ApplyResources(this.warningIcon, "warningIcon");
			this.warningIcon.Name = "warningIcon";
			this.warningIcon.TabStop = false;
			// 
			// errorIcon
			// 
			resources.ApplyResources(this.errorIcon, "errorIcon");
			this.errorIcon.Name = "errorIcon";
			this.errorIcon.TabStop = false;
			// 
			// infoIcon
			// 
			resources.ApplyResources(this.infoIcon, "infoIcon");
			this.infoIcon.Name = "infoIcon";
			this.infoIcon.TabStop = false;
			// 
			// MessageForm
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.mainPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.Name = "MessageForm";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.MessageForm_Load);
			this.KeyPress += new KeyPressEventHandler(MessageForm_KeyPress);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MessageForm_KeyDown);
			this.mainPanel.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.buttonPanel.ResumeLayout(false);
			this.captionPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.questionIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.warningIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.infoIcon)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region методы
		/// <summary>
		/// needEscape selects two-button mode (Use fast key confirms, Cancel fast key rejects) or
		/// single-button mode (Ok fast key confirms, cancel set to Keys.None).
		/// </summary>
		private void Init(MessageType messageType, bool needEscape)
		{
			singleYesButton.Visible = !needEscape;
			yesButton.Visible = needEscape;
			noButton.Visible = needEscape;

			ok = needEscape ? profile.CashFastKeys[FastKeys.Use].Key : profile.CashFastKeys[FastKeys.Ok].Key;
			cancel = needEscape ? profile.CashFastKeys[FastKeys.Cancel].Key : Keys.None;

			// Each caption reads "short description - description" of the fast key, so it shows
			// which key triggers it; ShowQuestion may overwrite these afterwards.
			singleYesButton.Text = string.Format("{0} - {1}", profile.CashFastKeys[FastKeys.Ok].ShortDescription, profile.CashFastKeys[FastKeys.Ok].Description);
			yesButton.Text = string.Format("{0} - {1}", profile.CashFastKeys[FastKeys.Use].ShortDescription, profile.CashFastKeys[FastKeys.Use].Description);
			noButton.Text = string.Format("{0} - {1}", profile.CashFastKeys[FastKeys.Cancel].ShortDescription, profile.CashFastKeys[FastKeys.Cancel].Description);

			// Exactly one icon matches a given type.
			infoIcon.Visible = messageType == MessageType.Info;
			warningIcon.Visible = messageType == MessageType.Warning;
			errorIcon.Visible = messageType == MessageType.Error;
			questionIcon.Visible = messageType == MessageType.Question;

			// Error messages get their own body colours; every other type shares the regular
			// message colours.
			BackColor = (messageType == MessageType.Error) ? profile.Colors[UserColors.MessageErrorBackground]: profile.Colors[UserColors.MessageBackground];
			Color forecolor = (messageType == MessageType.Error) ? profile.Colors[UserColors.MessageErrorForeground] : profile.Colors[UserColors.MessageForeground];
			yesButton.ForeColor = forecolor;
			noButton.ForeColor = forecolor;
			singleYesButton.ForeColor = forecolor;
			textLabel.ForeColor = forecolor;

			// The header strip gets a colour pair specific to each of the four types.
			switch (messageType)
			{
				case MessageType.Info:
					captionPanel.BackColor = profile.Colors[UserColors.MessageInfoBackground];
					captionLabel.ForeColor = profile.Colors[UserColors.MessageInfoForeground];
					break;
				case MessageType.Warning:
					captionPanel.BackColor = profile.Colors[UserColors.MessageWarningBackground];
					captionLabel.ForeColor = profile.Colors[UserColors.MessageWarningForeground];
					break;
				case MessageType.Error:
					captionPanel.BackColor = profile.Colors[UserColors.MessageErrorBackgroundHeader];
					captionLabel.ForeColor = profile.Colors[UserColors.MessageErrorForegroundHeader];
					break;
				case MessageType.Question:
					captionPanel.BackColor = profile.Colors[UserColors.MessageQuestionBackground];
					captionLabel.ForeColor = profile.Colors[UserColors.MessageQuestionForeground];
					break;
			}
		}

		/// <summary>
		/// Показать сообщение с информацией.
		/// </summary>
		/// <param name="msg">Сообщение.</param>
		/// <param name="caption">Заголовок.</param>
		public void ShowInfo(string msg, string caption)
		{
			// Publishing comes first, so the tray side learns of the message before ShowForm
			// blocks.
			SetMessageFormInfo(CashDeskSys.Domain.MessageType.Info, msg);

			Init(MessageType.Info, false);

			captionLabel.Text = caption;
			textLabel.Text = msg;
			// Must follow the text assignment, because ResizeForm measures textLabel.Text.
			ResizeForm();

			// Blocks until a button or key closes the form.
			ShowForm();
		}

		/// <summary>
		/// Показать сообщение с предупреждением.
		/// </summary>
		/// <param name="msg">Сообщение.</param>
		/// <param name="caption">Заголовок.</param>
		public void ShowWarning(string msg, string caption)
		{
			SetMessageFormInfo(CashDeskSys.Domain.MessageType.Warning, msg);

			Init(MessageType.Warning, false);

			captionLabel.Text = caption;
			textLabel.Text = msg;
			ResizeForm();

			ShowForm();
		}

		/// <summary>
		/// Показать сообщение с ошибкой.
		/// </summary>
		/// <param name="msg">Сообщение.</param>
		/// <param name="caption">Заголовок.</param>
		public void ShowError(string msg, string caption)
		{
			SetMessageFormInfo(CashDeskSys.Domain.MessageType.Error, msg);

			Init(MessageType.Error, false);
			
			captionLabel.Text = caption;
			textLabel.Text = msg;
			ResizeForm();

			// SysBeep runs through an asynchronous delegate call, so its tone sequence does not
			// delay showing the dialog.
			if (profile.Parameters[CashPvg.SpeakerBeepOnError])
			{
				new System.Windows.Forms.MethodInvoker(SysBeep).BeginInvoke(null, null);
			}
			if (profile.Parameters[CashPvg.WindowsBeepOnError])
			{
				System.Media.SystemSounds.Beep.Play();
			}

			ShowForm();
		}

		void SysBeep()
		{
			// Plays five 80 ms tones alternating between level and start + level: 2100, 2450,
			// 2100, 2450, 2100 Hz, about 400 ms in total.
			int duration = 80;
			int count = 5;
			int start = 350;
			int level = 2100;

			for (int i = 0; i < count; i++)
			{
				int frequency = i % 2 == 0 ? level : start + level;
				Console.Beep(frequency, duration);
			}
		}

		/// <summary>
		/// Показать сообщение с ошибкой+подтверждение действия.
		/// </summary>
		/// <param name="msg">Тело диалога.</param>
		/// <param name="caption">Заголовок сообщения.</param>
		/// <returns>True если была нажата yes, иначе false.</returns>
		public bool ShowErrorConfirm(string msg, string caption)
		{
			SetMessageFormInfo(CashDeskSys.Domain.MessageType.ErrorQuestion, msg);

			Init(MessageType.Error, true);

			captionLabel.Text = caption;
			textLabel.Text = msg;
			ResizeForm();

			if (profile.Parameters[CashPvg.SpeakerBeepOnError])
			{
				// Unlike ShowError, this plays one default Console.Beep synchronously on the
				// calling thread.
				System.Console.Beep();
			}
			if (profile.Parameters[CashPvg.WindowsBeepOnError])
			{
				System.Media.SystemSounds.Beep.Play();
			}

			ShowForm();

			return result;
		}

		/// <summary>
		/// Показать сообщение с предупреждением+подтверждение действия.
		/// </summary>
		/// <param name="msg">Тело диалога.</param>
		/// <param name="caption">Заголовок сообщения.</param>
		/// <returns>True если была нажата yes, иначе false.</returns>
		public bool ShowWarningConfirm(string msg, string caption)
		{
			SetMessageFormInfo(CashDeskSys.Domain.MessageType.WarningQuestion, msg);

			Init(MessageType.Warning, true);

			captionLabel.Text = caption;
			textLabel.Text = msg;
			ResizeForm();

			ShowForm();

			return result;
		}

		/// <summary>
		/// Показать сообщение с вопросом+подтверждение действия.
		/// </summary>
		/// <param name="msg">Тело диалога.</param>
		/// <param name="caption">Заголовок сообщения.</param>
		/// <returns>True если была нажата yes, иначе false.</returns>
		public bool ShowQuestion(string msg, string caption)
		{
			// Null texts leave the button captions that Init set from the fast keys.
			return ShowQuestion(msg, caption, null, null);
		}

		/// <summary>
		/// Показать сообщение с вопросом+подтверждение действия.
		/// </summary>
		/// <param name="msg">Тело диалога.</param>
		/// <param name="caption">Заголовок сообщения.</param>
		/// <returns>True если была нажата yes, иначе false.</returns>
		public bool ShowQuestion(string msg, string caption, string yesText, string noText)
		{
			SetMessageFormInfo(CashDeskSys.Domain.MessageType.Question, msg);

			Init(MessageType.Question, true);

			// Custom captions must be applied after Init, which otherwise overwrites them; null or
			// empty keeps the default.
			if (!string.IsNullOrEmpty(yesText))
			{
				yesButton.Text = yesText;
			}

			if (!string.IsNullOrEmpty(noText))
			{
				noButton.Text = noText;
			}

			captionLabel.Text = caption;
			textLabel.Text = msg;
			ResizeForm();

			ShowForm();

			return result;
		}

		/// <summary>
		/// Показать информацию в новом окне.
		/// </summary>
		/// <param name="msg">Сообщение.</param>
		public void ShowInfo(string msg)
		{
			ShowInfo(msg, CashDeskSysStrings.GetString((int)CashDeskSysStringCode.Information));
		}

		/// <summary>
		/// Показать предупреждения в новом окне.
		/// </summary>
		/// <param name="msg">Сообщение.</param>
		public void ShowWarning(string msg)
		{
			ShowWarning(msg, CashDeskSysStrings.GetString((int)CashDeskSysStringCode.Warning));
		}

		/// <summary>
		/// Показать ошибку в новом окне.
		/// </summary>
		/// <param name="msg">Сообщение.</param>
		public void ShowError(string msg)
		{
			ShowError(msg, CashDeskSysStrings.GetString((int)CashDeskSysStringCode.Error));
		}

		/// <summary>
		/// Показать сообщение с ошибкой+подтверждение действия в новом окне.
		/// </summary>
		/// <param name="msg">Сообщение.</param>
		/// <returns>True если была нажата yes, иначе false.</returns>
		public bool ShowErrorConfirm(string msg)
		{
			return ShowErrorConfirm(msg, CashDeskSysStrings.GetString((int)CashDeskSysStringCode.Error));
		}

		/// <summary>
		/// Показать сообщение с предупреждением+подтверждение действия в новом окне.
		/// </summary>
		/// <param name="msg">Сообщение.</param>
		/// <returns>True если была нажата yes, иначе false.</returns>
		public bool ShowWarningConfirm(string msg)
		{
			return ShowWarningConfirm(msg, CashDeskSysStrings.GetString((int)CashDeskSysStringCode.Warning));
		}

		/// <summary>
		/// Показать сообщение с вопросом+подтверждение действия в качестве вопроса.
		/// </summary>
		/// <param name="msg">Сообщение.</param>
		/// <returns>True если была нажата yes, иначе false.</returns>
		public bool ShowQuestion(string msg)
		{
			return ShowQuestion(msg, CashDeskSysStrings.GetString((int)CashDeskSysStringCode.Question));
		}

		private void ResizeForm()
		{
			ResizeForm(0);
		}

		/// <summary>
		/// Measures the text wrapped at the label's width. When it overflows, the text is measured
		/// again with extra wrap width, and the form and label grow by the size difference.
		/// </summary>
		private void ResizeForm(int addMessageCount)
		{
			//Расчитываем размер формы в зависимости от текста
			Graphics g = textLabel.CreateGraphics();
			Size textSize = g.MeasureString(textLabel.Text, textLabel.Font, textLabel.Width).ToSize();

			//Если есть переполнение
			if (textSize.Height > textLabel.Height)
			{
				// Widens the wrap by half the height overflow: for a 300x100 label and text
				// measured at 300x160, the 60-pixel overflow gives a new wrap width of 330.
				textSize = g.MeasureString(textLabel.Text, textLabel.Font, textLabel.Width + (textSize.Height - textLabel.Height) / 2).ToSize();

				//Размеры формы
				int oldFormWidth = Width;
				int oldFormHeight = Height;
				//Разница между текущей высотой формы и необходимой для того что бы вместить сообщение
				int widtthOffset = textSize.Width - textLabel.Width;
				// One extra font line is added as a height margin. The width offset can be
				// negative when the remeasured text is narrower than the label.
				int heightOffset = textSize.Height - textLabel.Height + textLabel.Font.Height;
				//Расчитываем контролы
				Width = Width + widtthOffset;
				Height = Height + heightOffset;
				textLabel.Width = textLabel.Width + widtthOffset;
				textLabel.Height = textLabel.Height + heightOffset;

				// Only an update to an already visible form re-centres it: if the width grows by
				// 40, Left moves 20 to keep the box centred.
				if (addMessageCount > 0)
				{
					Left = Left - ((Width - oldFormWidth) / 2);
					Top = Top - ((Height - oldFormHeight) / 2);
				}
			}

			// The Graphics from CreateGraphics is released here; when the text fits, nothing else
			// changes.
			g.Dispose();

		}
		#endregion

		#region Обработчики событий формы
		private void singleYesButton_Click(object sender, System.EventArgs e)
		{
			result = true;
			CloseForm();
		}
		private void yesButton_Click(object sender, System.EventArgs e)
		{
			result = true;
			CloseForm();
		}
		private void noButton_Click(object sender, System.EventArgs e)
		{
			result = false;
			CloseForm();
		}
		/// <summary>
		/// KeyPreview is enabled, so the form sees keys before its buttons. Both comparisons run,
		/// and matching ok or cancel closes the form with true or false.
		/// </summary>
		private void MessageForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{	
			if(e.KeyCode == ok)
			{
				result = true;
				CloseForm();
			}
			if(e.KeyCode == cancel)
			{
				result = false;
				CloseForm();
			}
		}

		/// <summary>
		/// Brings the application to the foreground when the dialog loads, so the message keeps
		/// focus.
		/// </summary>
		private void MessageForm_Load(object sender, System.EventArgs e)
		{
			//Удерживани формы в фокусе
			LocalCompManagment.ActivateApplication(this);
		}
		#endregion

		#region Добавление сообщения
		/// <summary>
		/// Добавление сообщения к существующему сообщению.
		/// </summary>
		/// <param name="msg">Сообщение.</param>
		public void AddMessage(string msg)
		{
			// Marshals onto the form's UI thread, so callers on other threads can add text while
			// ShowDialog blocks; this needs the form's handle to exist.
			BeginInvoke(new MethodInvoker(delegate
				{
					// On the first addition, the message already on screen is seeded as the first
					// entry so it is kept in the merged text.
					if (messages.Count == 0)
						messages.Add(new MsgInfo(textLabel.Text));

					bool finded = false;
					// An exact text match only increments that entry's count instead of adding a
					// duplicate.
					foreach (MsgInfo info in messages)
						if (info.Msg == msg)
						{
							info.Count++;
							finded = true;
							break;
						}

					if (!finded)
						messages.Add(new MsgInfo(msg));

					string newMsg = string.Empty;
					string endString = "-------------------------------------------";
					// Rebuilds the text with a dashed line between entries and an AddedText
					// counter line before repeated ones: shown "A", then "B" twice, gives "A",
					// separator, counter(2), "B".
					foreach (MsgInfo info in messages)
					{
						if (!string.IsNullOrEmpty(newMsg))
							newMsg += Environment.NewLine + endString + Environment.NewLine;
						if (info.Count > 1)
							newMsg += string.Format(CashDeskSys.CashDeskSysStrings.GetString((int)CashDeskSys.CashDeskSysStringCode.AddedText), info.Count) + Environment.NewLine;
						newMsg += info.Msg;
					}

					textLabel.Text = newMsg;

					// Keeps the tray-side copy in step with the merged text, creating an
					// Error-type entry when none is stored.
					MessageFormInfo formInfo = GuiEnviromentService.MessageFormInfo;
					if (formInfo == null)
						formInfo = new MessageFormInfo(CashDeskSys.Domain.MessageType.Error, msg);
					formInfo.Message = newMsg;
					GuiEnviromentService.MessageFormInfo = formInfo;

					// Pre-increments so the first addition already passes 1 and re-centres the
					// grown form.
					ResizeForm(++addMessageCount);

					if (profile.Parameters[CashPvg.SpeakerBeepOnError])
					{
						new System.Windows.Forms.MethodInvoker(SysBeep).BeginInvoke(null, null);
					}
					if (profile.Parameters[CashPvg.WindowsBeepOnError])
					{
						System.Media.SystemSounds.Beep.Play();
					}
					return;
				}
				));
		}
		#endregion

		/// <summary>
		/// Forwards every typed character to the input-device callback, independent of the
		/// ok/cancel handling in KeyDown.
		/// </summary>
		private void MessageForm_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (deviceManagerOnKeyPress != null)
				deviceManagerOnKeyPress(e.KeyChar);
		}


		#region скрытие в трей
		/// <summary>
		/// Stores the message for the tray form and sends MessageFormShown with its type and text,
		/// so listeners can mirror the dialog.
		/// </summary>
		private void SetMessageFormInfo(CashDeskSys.Domain.MessageType msgType, string msg)
		{
			GuiEnviromentService.MessageFormInfo = new MessageFormInfo(msgType, msg);//Вывод информации в форму Трея
			System.Collections.Hashtable eventArgs = new System.Collections.Hashtable();//Ловля события на Трее
			eventArgs.Add(CashDeskEventInfo.MessageType, msgType);
			eventArgs.Add(CashDeskEventInfo.Message, msg);
			EventCenter.SendEvent(CashDeskEvents.MessageFormShown, eventArgs);
		}
		/// <summary>
		/// Clears the stored message and sends MessageFormClosed with empty arguments before Close
		/// ends ShowDialog.
		/// </summary>
		private void CloseForm()
		{
			GuiEnviromentService.MessageFormInfo = null;
			System.Collections.Hashtable eventArgs = new System.Collections.Hashtable();
			EventCenter.SendEvent(CashDeskEvents.MessageFormClosed, eventArgs);
			Close();
		}

		/// <summary>
		/// Subscribes to tray and fast-key events only while the dialog is running; the finally
		/// block unsubscribes even if ShowDialog throws.
		/// </summary>
		private void ShowForm()
		{
			GuiEnviromentService.HideInTrayChanged += GuiEnviromentService_HideInTrayChanged;
			GuiEnviromentService.FastKeyForMessageFormRecived += GuiEnviromentService_FastKeyForMessageFormRecived;
			// Remembers the caller's taskbar setting so it can be restored whenever the form is
			// not hidden in the tray.
			var showInTaskbar = ShowInTaskbar;
			// Clearing here makes AddMessage seed its list from this message's text rather than
			// from an earlier one.
			messages.Clear();
			try
			{
				// Each pass reapplies the current tray state; the loop repeats only when
				// HideInTrayChanged hid the form during ShowDialog.
				do
				{
					WindowState = GuiEnviromentService.HideInTray ? FormWindowState.Minimized : FormWindowState.Normal;
					ShowInTaskbar = GuiEnviromentService.HideInTray ? false : showInTaskbar;
					restartShow = false;
					ShowDialog();
					System.Console.WriteLine(Text);
				} while (restartShow);
			}
			finally
			{
				GuiEnviromentService.HideInTrayChanged -= GuiEnviromentService_HideInTrayChanged;
				GuiEnviromentService.FastKeyForMessageFormRecived -= GuiEnviromentService_FastKeyForMessageFormRecived;
			}
		}

		/// <summary>
		/// Fast keys arrive through the service and may come from another thread; they are
		/// marshalled to the UI thread and go through the same ok/cancel logic as real key presses.
		/// </summary>
		void GuiEnviromentService_FastKeyForMessageFormRecived(object sender, FastKeyForMessageFormRecivedEventArgs e)
		{
			BeginInvoke(new MethodInvoker(delegate { MessageForm_KeyDown(null, new KeyEventArgs(e.Key)); }));
		}

		/// <summary>
		/// The event can be raised off the UI thread, so the change is marshalled through
		/// BeginInvoke when needed.
		/// </summary>
		private void GuiEnviromentService_HideInTrayChanged(object sender, HideInTrayChangedEventArgs e)
		{
			if (InvokeRequired)
				BeginInvoke(new MethodInvoker(HideInTrayChanged));
			else
				HideInTrayChanged();
		}

		/// <summary>
		/// Hide ends the modal run, and restartShow tells ShowForm to reopen the form with the new
		/// tray state instead of returning.
		/// </summary>
		private void HideInTrayChanged()
		{
			Hide();
			restartShow = true;
		}
		#endregion
	}
}
