namespace QuaneRen.MP2003.WebGate.Plugin.WGFRViewerWebClient.Properties
{
	/// <summary>
	/// Адрес и порт WebGate с модулем WGFRViewer и таймаут ответа (раздел applicationSettings в Web.config).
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
		public string ServerAddress
		{
			get { return ((string)(this["ServerAddress"])); }
		}

		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("8080")]
		public int ServerPort
		{
			get { return ((int)(this["ServerPort"])); }
		}

		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("300000")]
		public int ReceiveTimeout
		{
			get { return ((int)(this["ReceiveTimeout"])); }
		}
	}
}
