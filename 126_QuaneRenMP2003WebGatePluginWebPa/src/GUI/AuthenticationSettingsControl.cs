/*
 * Lets a user edit the session-monitor options of a BasicSettings object through wrapper
 * properties that the designer's bindings target, showing millisecond fields as whole seconds.
 * Setting IBasisSettingsControl.Settings stores the object and points bindingSource at the control
 * itself, and only from then on do the bindings resolve against these properties. Enabled states
 * form a chain: IsEditable and MonitorSettingsEnabled depend on readOnly, and the global-life and
 * out-of-use flags add their own checkbox on top of MonitorSettingsEnabled. No property here
 * raises change notifications, so bound states show readOnly as it is when the bindings read it.
 */
using System;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.SettingsSupport;

namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.GUI
{
	public partial class AuthenticationSettingsControl : System.Windows.Forms.UserControl, IBasisSettingsControl
	{
		/// <summary>
		/// Largest seconds value whose millisecond form still fits an int: 2147483 * 1000 =
		/// 2147483000, which is below Int32.MaxValue (2147483647).
		/// </summary>
		private static readonly int maxSecValue = Int32.MaxValue/1000;

		/// <summary>
		/// Placeholder until the Settings setter replaces it; every wrapper property reads and
		/// writes whichever object is held here.
		/// </summary>
		private BasicSettings settings = new BasicSettings();

		public AuthenticationSettingsControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// blockMonitor hides the monitor and after-idle checkboxes, but their bindings stay in
		/// place.
		/// </summary>
		public AuthenticationSettingsControl(bool blockMonitor)
		{
			InitializeComponent();
			if (blockMonitor)
			{
				useMonitorCheckBox.Visible = false;
				useOutOfUsePeriodCheckBox.Visible = false;
			}
		}
		#region IBasisSettingsControl Members

		string IBasisSettingsControl.ShortName
		{
			get { return GUIStrings.AuthenticationShortName; }
		}

		string IBasisSettingsControl.Name
		{
			get { return GUIStrings.AuthenticationName; }
		}

		string IBasisSettingsControl.Description
		{
			get { return GUIStrings.AuthenticationDescription; }
		}

		BasicSettings IBasisSettingsControl.Settings
		{
			set
			{
				settings = value;
				bindingSource.DataSource = this;
			}
		}

		System.Windows.Forms.UserControl IBasisSettingsControl.Control
		{
			get { return this; }
		}

		bool readOnly = false;
		bool IBasisSettingsControl.IsReadOnly
		{
			get { return readOnly; }
			set { readOnly = value; }
		}

		int IBasisSettingsControl.ImageIndex
		{
			get { return 2; }
		}


		#endregion

		#region setting

		public bool IsEditable
		{
			get { return !readOnly; }
		}

		public bool UseStorageMonitor
		{
			get { return settings.UseUserSessionStorageMonitor; }
			set { settings.UseUserSessionStorageMonitor = value; }
		}

		public int MonitorPeriod
		{
			// Integer division drops leftover milliseconds, so a stored 1500 reads back as 1
			// second.
			get { return settings.UserSessionStorageMonitorTimerPeriod/1000; }
			set
			{
				if (value < 0 || value > maxSecValue)
					throw new System.ArgumentOutOfRangeException("MonitorPeriod");
				settings.UserSessionStorageMonitorTimerPeriod = value*1000;
			}
		}

		public bool MonitorSettingsEnabled
		{
			get { return !readOnly && UseStorageMonitor; }
		}


		public bool UseGlobalLifePeriod
		{
			get { return settings.UseUserSessionGlobalLifePeriod; }
			set { settings.UseUserSessionGlobalLifePeriod = value; }
		}

		public int GlobalLifePeriodValue
		{
			get { return settings.UserSessionGlobalLifePeriod/1000; }
			set
			{
				if (value < 0 || value > maxSecValue)
					throw new System.ArgumentOutOfRangeException("MonitorPeriod");
				settings.UserSessionGlobalLifePeriod = value*1000;
			}
		}

		public bool GlobalLifePeriodEnabled
		{
			get { return MonitorSettingsEnabled && UseGlobalLifePeriod; }
		}

		public bool IsGlobalLifePeriodEnabled
		{
			// Unlike GlobalLifePeriodEnabled, this ignores readOnly.
			get { return UseStorageMonitor && UseGlobalLifePeriod; }
		}

		public bool UseOutOfUsePeriod
		{
			get { return settings.UseUserOutOfUseLifePeriod; }
			set { settings.UseUserOutOfUseLifePeriod = value; }
		}

		public int OutOfUsePeriodValue
		{
			get { return settings.UserOutOfUseLifePeriod/1000; }
			set
			{
				if (value < 0 || value > maxSecValue)
					throw new System.ArgumentOutOfRangeException("MonitorPeriod");
				settings.UserOutOfUseLifePeriod = value*1000;
			}
		}

		public bool OutOfUseEnabled
		{
			get { return MonitorSettingsEnabled && UseOutOfUsePeriod; }
		}

		#endregion
	}
}
