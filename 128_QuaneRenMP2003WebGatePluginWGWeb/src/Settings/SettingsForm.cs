using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Settings
{
	/// <summary>
	/// Окно настроек плагина: параметры SettingsManager (сервер, лицензии, сессии) и профиль чека
	/// (CashProfileForm). Сохраняет их вызывающий (SettingsProvider) по OK.
	/// </summary>
	internal class SettingsForm : Form
	{
		private SettingsManager settingsManager;

		public SettingsForm(SettingsManager settingsManager)
		{
			this.settingsManager = settingsManager;

			PropertyGrid grid = new PropertyGrid();
			grid.Dock = DockStyle.Fill;
			grid.SelectedObject = settingsManager;

			Button profileButton = new Button();
			profileButton.Text = "Профиль чека...";
			profileButton.AutoSize = true;
			profileButton.Click += OnProfileClick;
			Button okButton = new Button();
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			Button cancelButton = new Button();
			cancelButton.Text = "Отмена";
			cancelButton.DialogResult = DialogResult.Cancel;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Height = 36;
			buttons.Controls.Add(cancelButton);
			buttons.Controls.Add(okButton);
			buttons.Controls.Add(profileButton);

			Controls.Add(grid);
			Controls.Add(buttons);
			AcceptButton = okButton;
			CancelButton = cancelButton;
			ClientSize = new Size(480, 400);
			StartPosition = FormStartPosition.CenterScreen;
			Text = CultureStrings.PluginName;
		}

		private void OnProfileClick(object sender, EventArgs e)
		{
			using (CashProfileForm form = new CashProfileForm())
			{
				int? oldProfileID = settingsManager.ReceiptProfileInfo == null ? (int?)null : settingsManager.ReceiptProfileInfo.ProfileID;
				if (form.Execute(oldProfileID, settingsManager.GetCashProfileList()) == DialogResult.OK)
				{
					settingsManager.SetReceiptProfileID(form.CashProfile == null ? (int?)null : form.CashProfile.ProfileID);
				}
			}
		}
	}
}
