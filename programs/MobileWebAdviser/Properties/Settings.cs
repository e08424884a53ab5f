namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Properties
{
	/// <summary>
	/// Адрес, порт и таймаут WebGate с модулем WGWebCashDesk и баннер сайта (раздел applicationSettings в Web.config).
	/// </summary>
	internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
	{
		private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

		public static Settings Default
		{
			get { return defaultInstance; }
		}

		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
		public string IpAddress
		{
			get { return ((string)(this["IpAddress"])); }
		}

		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("8091")]
		public int Port
		{
			get { return ((int)(this["Port"])); }
		}

		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("30000")]
		public int Timeout
		{
			get { return ((int)(this["Timeout"])); }
		}

		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("~/Images/Banner.gif")]
		public string BannerPicture
		{
			get { return ((string)(this["BannerPicture"])); }
		}

		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string BannerUrl
		{
			get { return ((string)(this["BannerUrl"])); }
		}
	}
}
