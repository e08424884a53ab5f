using System.Drawing;
using System.Windows.Forms;

namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.GUI.AuxForms {
	/// <summary>Окно настроек: по вкладке на страницу, кнопки OK и Отмена.</summary>
	public class SettingsForm : Form {
		public SettingsForm(IBasisSettingsControl[] controls, bool isReadonly) {
			TabControl tabs = new TabControl();
			tabs.Dock = DockStyle.Fill;
			foreach(IBasisSettingsControl control in controls) {
				TabPage page = new TabPage(control.ShortName);
				page.ToolTipText = control.Description;
				control.Control.Dock = DockStyle.Fill;
				page.Controls.Add(control.Control);
				tabs.TabPages.Add(page);
			}

			Button okButton = new Button();
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			okButton.Enabled = !isReadonly;
			Button cancelButton = new Button();
			cancelButton.Text = "Отмена";
			cancelButton.DialogResult = DialogResult.Cancel;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Height = 36;
			buttons.Controls.Add(cancelButton);
			buttons.Controls.Add(okButton);

			Controls.Add(tabs);
			Controls.Add(buttons);
			AcceptButton = okButton;
			CancelButton = cancelButton;
			ClientSize = new Size(480, 360);
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Настройки";
		}
	}
}
