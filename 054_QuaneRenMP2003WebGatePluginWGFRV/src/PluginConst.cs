using System;

namespace QuaneRen.MP2003.WebGate.Plugin.WGFRViewerSupport
{
	/// <summary>
	/// Константы плагина.
	/// </summary>
	public static class PluginConst
	{
		/// <summary>
		/// ID плагина
		/// </summary>
		public static readonly string PluginID = "EA4DC532-4398-4742-B47F-6094BD8667F3";

		/// <summary>
		/// Content-Type XML документа.
		/// </summary>
		public static readonly string ContentTypeXml = "text/xml";
		/// <summary>
		/// Content-Type HTML документа.
		/// </summary>
		public static readonly string ContentTypeHtml = "text/html";
		/// <summary>
		/// Настройка заголовка, запрещающая кэшировать документ.
		/// </summary>
		public static readonly string NoCache = "no-cache";

		/// <summary>
		/// Корневая секция.
		/// </summary>
		public static readonly string RootSection = "Root";

		/// <summary>
		/// Ресурс секции со списком отчётов.
		/// </summary>
		public static readonly string ReportListResourceName = "B5252B86-A673-43d8-9F47-A7197960B559";

		/// <summary>
		/// Ресурс секции для авторизации.
		/// </summary>
		public static readonly string AuthorizationResourceName = "36989DE2-3B20-4ea9-8FD4-F4761E5CDBA5";

		/// <summary>
		/// Наименования переменных для параметра плагина.
		/// </summary>
		public static readonly string Login = "Login";
		/// <summary>
		/// Password and ConnectionString continue the group of plugin parameter variable names
		/// begun by Login; each string is a lookup key, so renaming one changes which setting is
		/// read.
		/// </summary>
		public static readonly string Password = "Password";
		/// <summary>
		/// Unlike PluginParam.DBConnectionString, this is a variable name string; the enum member
		/// is a numeric identifier with value 1.
		/// </summary>
		public static readonly string ConnectionString = "ConnectionString";
	}

	/// <summary>
	/// Имена доступных в плагине параметров.
	/// </summary>
	public enum PluginParam
	{
		/// <summary>
		/// Строка подключения к БД.
		/// </summary>
		DBConnectionString = 1
	}

}
