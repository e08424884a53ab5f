using System;
using System.Windows.Forms;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.SettingsSupport;

namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.GUI {
	/// <summary>Страница настроек пула подключений к базе (размер, период монитора в секундах).</summary>
	public class PoolSettingsControl : UserControl, IBasisSettingsControl {
		private BasicSettings settings = new BasicSettings();
		private bool readOnly;
		private NumericUpDown maxSizeUpDown = new NumericUpDown();
		private CheckBox useMonitorCheckBox = new CheckBox();
		private NumericUpDown monitorPeriodUpDown = new NumericUpDown();

		public PoolSettingsControl() {
			Label maxSizeLabel = new Label();
			maxSizeLabel.Text = GUIStrings.PoolMaxSize;
			maxSizeLabel.SetBounds(13, 15, 200, 17);
			maxSizeUpDown.SetBounds(220, 13, 60, 20);
			maxSizeUpDown.Minimum = 1;
			maxSizeUpDown.Maximum = 1000;
			useMonitorCheckBox.Text = GUIStrings.PoolMonitorPeriod;
			useMonitorCheckBox.SetBounds(13, 41, 200, 17);
			monitorPeriodUpDown.SetBounds(220, 39, 60, 20);
			monitorPeriodUpDown.Maximum = Int32.MaxValue / 1000;
			Controls.AddRange(new Control[] { maxSizeLabel, maxSizeUpDown, useMonitorCheckBox, monitorPeriodUpDown });

			maxSizeUpDown.ValueChanged += delegate { settings.DbPoolMaxSize = (int)maxSizeUpDown.Value; };
			useMonitorCheckBox.CheckedChanged += delegate {
				settings.UseDbPoolMonitorPeriod = useMonitorCheckBox.Checked;
				monitorPeriodUpDown.Enabled = !readOnly && useMonitorCheckBox.Checked;
			};
			monitorPeriodUpDown.ValueChanged += delegate { settings.DbPoolMonitorPeriod = (int)monitorPeriodUpDown.Value * 1000; };
		}

		string IBasisSettingsControl.ShortName {
			get { return GUIStrings.PoolShortName; }
		}

		string IBasisSettingsControl.Name {
			get { return GUIStrings.PoolName; }
		}

		string IBasisSettingsControl.Description {
			get { return GUIStrings.PoolName; }
		}

		BasicSettings IBasisSettingsControl.Settings {
			set {
				settings = value;
				maxSizeUpDown.Value = Math.Max(maxSizeUpDown.Minimum, Math.Min(maxSizeUpDown.Maximum, value.DbPoolMaxSize));
				useMonitorCheckBox.Checked = value.UseDbPoolMonitorPeriod;
				monitorPeriodUpDown.Value = Math.Min(monitorPeriodUpDown.Maximum, value.DbPoolMonitorPeriod / 1000);
			}
		}

		UserControl IBasisSettingsControl.Control {
			get { return this; }
		}

		bool IBasisSettingsControl.IsReadOnly {
			get { return readOnly; }
			set {
				readOnly = value;
				maxSizeUpDown.Enabled = useMonitorCheckBox.Enabled = !value;
				monitorPeriodUpDown.Enabled = !value && useMonitorCheckBox.Checked;
			}
		}

		int IBasisSettingsControl.ImageIndex {
			get { return 1; }
		}
	}
}
