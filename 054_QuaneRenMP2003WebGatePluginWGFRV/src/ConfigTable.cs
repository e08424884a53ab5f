namespace QuaneRen.MP2003.WebGate.Plugin.WGFRViewerSupport
{
	/// <summary> 
	/// Таблица CONFIG. 
	/// </summary> 
	public class ConfigTable
	{
		/// <summary>
		/// Конструктор.
		/// </summary>
		public ConfigTable()
		{
		}

		/// <summary> 
		/// Наименование таблицы 
		/// </summary> 
		public static readonly string TableName = "CONFIG";

		/// <summary> 
		/// CFGKEY 
		/// </summary> 
		public static readonly string ConfigKey = "CFGKEY";

		/// <summary> 
		/// CFGVALUE 
		/// </summary> 
		public static readonly string ConfigValue = "CFGVALUE";
	}
}
