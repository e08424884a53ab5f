namespace QuaneRen.MP2003.WebGate.Plugin.WGFRViewerSupport
{
	/// <summary> 
	/// Таблица REPORTPARAM. 
	/// </summary> 
	public class ReportParamTable
	{
		/// <summary>
		/// Конструктор.
		/// </summary>
		public ReportParamTable()
		{
		}

		/// <summary> 
		/// Наименование таблицы 
		/// </summary> 
		public static readonly string TableName = "REPORTPARAM";

		/// <summary> 
		/// ID 
		/// </summary> 
		public static readonly string ReportID = "REPORTID";

		/// <summary> 
		/// NAME 
		/// </summary> 
		public static readonly string Name = "NAME";

		/// <summary> 
		/// DESCRIPTION 
		/// </summary> 
		public static readonly string Description = "DESCRIPTION";

		/// <summary> 
		/// PARAMID 
		/// </summary> 
		public static readonly string ParamID = "PARAMID";

		/// <summary> 
		/// VALUE 
		/// </summary> 
		public static readonly string Value = "VALUE";
	}
}
