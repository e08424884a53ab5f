namespace QuaneRen.MP2003.WebGate.Plugin.WGFRViewerSupport
{
	/// <summary> 
	/// Таблица REPORTINFO. 
	/// </summary> 
	public class ReportInfoTable
	{

		/// <summary>
		/// Конструктор.
		/// </summary>
		public ReportInfoTable()
		{
		}

		/// <summary> 
		/// Наименование таблицы 
		/// </summary> 
		public static readonly string TableName = "REPORTINFO";

		/// <summary> 
		/// ID 
		/// </summary> 
		public static readonly string ReportID = "REPORTID";

		/// <summary> 
		/// ALIAS 
		/// </summary> 
		public static readonly string Alias = "ALIAS";

		/// <summary> 
		/// FILENAME 
		/// </summary> 
		public static readonly string FileName = "FILENAME";

		/// <summary> 
		/// DESCRIPTION 
		/// </summary> 
		public static readonly string Description = "DESCRIPTION";
	}
}
