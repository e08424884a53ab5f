using System;
using System.Windows.Forms;
using QuaneRen.MP2003.CashDesk.CashDeskSys;

namespace QuaneRen.MP2003.MobileDataServer.Service.iCheck
{
	/// <summary>
	/// Форма настроек сервиса iCheck: порт сервера, профиль кассы.
	/// </summary>
	internal class SettingsForm : Form
	{
		private SettingsMain settingsMain;
		private TextBox portBox = new TextBox();
		private ComboBox profileBox = new ComboBox();
		private Button okButton = new Button();

		public SettingsForm()
		{
			Text = CultureStrings.ServiceFriendlyName;
			Width = 420;
			Height = 140;
			FlowLayoutPanel panel = new FlowLayoutPanel();
			panel.Dock = DockStyle.Fill;
			profileBox.DropDownStyle = ComboBoxStyle.DropDownList;
			profileBox.DisplayMember = "ProfileName";
			profileBox.Width = 380;
			panel.Controls.Add(portBox);
			panel.Controls.Add(profileBox);
			okButton.Text = "OK";
			okButton.Click += new EventHandler(OnOk);
			panel.Controls.Add(okButton);
			Controls.Add(panel);
		}

		public DialogResult Execute(SettingsMain settingsMain, bool isReadonly)
		{
			this.settingsMain = settingsMain;
			portBox.Text = settingsMain.ServerPort.ToString();
			foreach (CashProfileInfo profile in settingsMain.GetCashProfileList())
			{
				profileBox.Items.Add(profile);
				if (settingsMain.CashProfileID == profile.ProfileID)
					profileBox.SelectedItem = profile;
			}
			if (profileBox.Items.Count == 0)
				MessageBox.Show(CultureStrings.ProfileListIsEmpty);
			okButton.Enabled = !isReadonly;
			return ShowDialog();
		}

		private void OnOk(object sender, EventArgs e)
		{
			int port;
			if (!int.TryParse(portBox.Text, out port) || port <= 0 || port > 65535)
			{
				MessageBox.Show(CultureStrings.InvaidServerPortNum);
				return;
			}
			if (profileBox.SelectedItem == null)
			{
				MessageBox.Show(CultureStrings.ProfileIsNotSelected);
				return;
			}
			settingsMain.ServerPort = port;
			settingsMain.CashProfileID = ((CashProfileInfo)profileBox.SelectedItem).ProfileID;
			DialogResult = DialogResult.OK;
		}
	}
}
