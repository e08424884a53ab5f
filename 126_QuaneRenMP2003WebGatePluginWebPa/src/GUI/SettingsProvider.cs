using System;
using System.Windows.Forms;
using QuaneRen.Globals;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.GUI.AuxForms;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.SettingsSupport;

namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.GUI {
	/// <summary>
	/// Окно настроек плагина: страницы GetControls() над копией настроек LoadSettings(); OK
	/// сохраняет их через SaveSettings().
	/// </summary>
	public abstract class SettingsProvider : IWebGatePluginSettingsProvider {
		protected abstract BasicSettings LoadSettings();
		protected abstract void SaveSettings(BasicSettings settings);
		protected abstract IBasisSettingsControl[] GetControls();

		public DialogResult ShowSettingsDialog(bool isReadonly) {
			BasicSettings settings = LoadSettings();
			IBasisSettingsControl[] controls = GetControls();
			foreach(IBasisSettingsControl control in controls) {
				control.IsReadOnly = isReadonly;
				control.Settings = settings;
			}
			using(SettingsForm form = new SettingsForm(controls, isReadonly)) {
				DialogResult result = form.ShowDialog();
				if(result == DialogResult.OK && !isReadonly) {
					SaveSettings(settings);
				}
				return result;
			}
		}
	}
}
