/*
 * Edits one client record in a keyboard-driven cash-desk form made of six parameter panels. When
 * the form is shown, ChildShowed registers the fast keys, selects the name panel and calls
 * InitForm, which binds the group and lock lookups and fills the panels from
 * Controller.CurrentClient or blanks them. Fast keys and mouse clicks move the selection along the
 * panels' Up/Down links, and keyboard text goes into the selected panel. Save and Cancel, by
 * button or key, hand the panel values or the cancellation to the Controller.
 */
using System;
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Client
{
	/// <summary>
	/// Форма клиента
	/// </summary>
	public partial class ClientFormView : ClientFormView1
	{
		/// <summary>
		/// The one panel that is highlighted and receives keyboard text, key navigation and combo
		/// value changes.
		/// </summary>
		private SelectingPanel currentPanel;

		/// <summary>
		/// Создает экземпляр <see cref="ClientFormView"/>.
		/// </summary>
		public ClientFormView()
		{
			InitializeComponent();
		}

		#region Методы (закрытые)

		/// <summary>
		/// Выбранная панелька
		/// </summary>
		private SelectingPanel CurrentPanel
		{
			get { return currentPanel; }
			set
			{
				// Clearing the old panel first keeps at most one panel marked selected; the new
				// value must be non-null because it is dereferenced straight after.
				if (currentPanel != null)
				{
					currentPanel.IsSelect = false;
				}
				currentPanel = value;
				currentPanel.IsSelect = true;
			}
		}

		/// <summary>
		/// Инициализация формы данными
		/// </summary>
		private void InitForm()
		{
			try
			{
				// Members are set before DataSource so the combo binds with the right key and
				// display columns.
				comboBoxParamPanelLocked.ValueMember = "PropertyKey";
				comboBoxParamPanelLocked.DisplayMember = "PropertyValue";
				bindingSourceLock.DataSource = Controller.GetCheckProperties();
				comboBoxParamPanelLocked.DataSource = bindingSourceLock;
				comboBoxParamPanelGroup.ValueMember = "ClientGroupID";
				comboBoxParamPanelGroup.DisplayMember = "ClientGroupName";
				bindingSourceGroup.DataSource = Controller.ClientGroups;
				comboBoxParamPanelGroup.DataSource = bindingSourceGroup;
				if (Controller.CurrentClient != null)
				{
					stringParamPanelName.StringValue = Controller.CurrentClient.ClientName;
					comboBoxParamPanelGroup.SelectedValue = Controller.CurrentClient.ClientGroupID;
					// The lock combo is keyed by PropertyKey, so 1 stands for locked and 0 for
					// unlocked.
					comboBoxParamPanelLocked.SelectedValue = Controller.CurrentClient.Locked ? 1 : 0;
					// A missing birthday is shown as the OLE Automation zero date, the same value
					// used for a new client.
					dateParamPanelBirthday.DateValue = Controller.CurrentClient.ClientBirthday.HasValue ? Controller.CurrentClient.ClientBirthday.Value : DateTime.FromOADate(0);
					stringParamPanelEmail.StringValue = Controller.CurrentClient.Email;
					stringParamPanelPhone.StringValue = Controller.CurrentClient.Phone;
				}
				else
				{
					stringParamPanelName.StringValue = string.Empty;
					comboBoxParamPanelGroup.SelectedIndex = -1;
					comboBoxParamPanelLocked.SelectedIndex = -1;
					dateParamPanelBirthday.DateValue = DateTime.FromOADate(0);
					stringParamPanelEmail.StringValue = string.Empty;
					stringParamPanelPhone.StringValue = string.Empty;
				}
			}
			catch (Exception e)
			{
				// A failure while loading shows and logs the error, then cancels the form through
				// the Controller.
				Controller.MessageService.ShowAndLogException(e);
				Controller.Cancel();
			}
		}

		/// <summary>
		/// Сохранить данные
		/// </summary>
		private void SaveData()
		{
			try
			{
				// An empty group selection becomes a null group id; locked is true only when the
				// lock combo holds 1, so no selection saves as unlocked.
				Controller.Save(stringParamPanelName.StringValue, (int?)comboBoxParamPanelGroup.SelectedValue, comboBoxParamPanelLocked.SelectedValue != null && (int)comboBoxParamPanelLocked.SelectedValue == 1, dateParamPanelBirthday.DateValue, stringParamPanelEmail.StringValue, stringParamPanelPhone.StringValue);
			}
			catch (Exception e)
			{
				Controller.MessageService.ShowAndLogException(e);
			}
		}

		#endregion

		#region Навигация по параметрам

		/// <summary>
		/// Предидущий параметр
		/// </summary>
		private void PreviousParameter()
		{
			// Panel links end in null (UpPanel of the name panel, DownPanel of the lock panel), so
			// navigation stops at either end instead of wrapping.
			if (CurrentPanel != null && CurrentPanel.UpPanel != null)
			{
				CurrentPanel = CurrentPanel.UpPanel;
			}
		}

		/// <summary>
		/// Следующий параметр
		/// </summary>
		private void NextParameter()
		{
			if (CurrentPanel != null && CurrentPanel.DownPanel != null)
			{
				CurrentPanel = CurrentPanel.DownPanel;
			}
		}

		#endregion

		#region Обработчики событий

		private void flatButtonCancel_Click(object sender, EventArgs e)
		{
			Controller.Cancel();
		}

		private void ClientFormView_ChildShowed(object sender, EventArgs e)
		{
			InitFastButton(flatButtonOk, FastKeys.SaveDocument, false, false, true, true);
			InitFastButton(flatButtonCancel, FastKeys.Cancel, false, false, true, true);
			InitFastButton(FastKeys.PreviousField, false);
			InitFastButton(FastKeys.NextField, false);
			InitFastButton(FastKeys.MoveLeft, false);
			InitFastButton(FastKeys.MoveRight, false);
			RegisterFastKeys();
			// The name panel is selected before InitForm so keyboard input has a target even if
			// loading fails.
			CurrentPanel = stringParamPanelName;
			InitForm();
		}

		private void ClientFormView_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
		{
			// Checks run in order and the first match wins; IsCommit is set only for keys handled
			// here.
			if (e.Key == Profile.FastKeys[FastKeys.Cancel].Key)
			{
				Controller.Cancel();
				e.IsCommit = true;
			}
			else if (e.Key == Profile.FastKeys[FastKeys.SaveDocument].Key)
			{
				SaveData();
				e.IsCommit = true;
			}
			else if (e.Key == Profile.FastKeys[FastKeys.NextField].Key)
			{
				NextParameter();
				e.IsCommit = true;
			}
			else if (e.Key == Profile.FastKeys[FastKeys.PreviousField].Key)
			{
				PreviousParameter();
				e.IsCommit = true;
			}
			else if (e.Key == Profile.FastKeys[FastKeys.MoveLeft].Key)
			{
				(CurrentPanel as ComboBoxParamPanel)?.NextValue();
				e.IsCommit = true;
			}
			else if (e.Key == Profile.FastKeys[FastKeys.MoveRight].Key)
			{
				(CurrentPanel as ComboBoxParamPanel)?.PreviousValue();
				e.IsCommit = true;
			}
		}

		private void flatButtonOk_Click(object sender, EventArgs e)
		{
			SaveData();
		}

		private void ClientFormView_KeyBoardMessage(object sender, StringMessageEventArgs e)
		{
			// A partial message is appended to the text; a complete one replaces it. Combo panels
			// ignore keyboard text.
			if (CurrentPanel is StringParamPanel)
			{
				if (e.PieceOfMessage)
				{
					((StringParamPanel)CurrentPanel).AddString(e.Message);
				}
				else
				{
					((StringParamPanel)CurrentPanel).StringValue = e.Message;
				}
			}
			if (CurrentPanel is DateParamPanel)
			{
				if (e.PieceOfMessage)
				{
					((DateParamPanel)CurrentPanel).AddString(e.Message);
				}
				else
				{
					((DateParamPanel)CurrentPanel).SetDate(e.Message);
				}
			}
		}

		/// <summary>
		/// All six parameter panels share this handler, so clicking any of them selects it; other
		/// senders are ignored.
		/// </summary>
		private void stringParamPanel_SelectPanelMouseDown(object sender, EventArgs e)
		{
			SelectingPanel panel = sender as SelectingPanel;
			if (panel == null)
			{
				return;
			}
			CurrentPanel = panel;
		}

		#endregion
	}
}
