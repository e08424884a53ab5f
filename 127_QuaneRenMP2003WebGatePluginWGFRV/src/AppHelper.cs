using System.Data;

namespace QuaneRen.MP2003.WebGate.Plugin.WGFRViewerWebClient
{
	/// <summary>
	/// Пути форм сайта и описание файла настроек (таблица Resource: OrderNumber, Alias) со списком
	/// псевдонимов отчетов, которые показываются пользователю.
	/// </summary>
	internal static class AppHelper
	{
		public static readonly string AuthorizationFormFormPath = "~/Forms/AuthorizationForm.aspx";
		public static readonly string ReportListFormPath = "~/Forms/ReportList.aspx";
		public static readonly string ReportBlankFormPath = "~/Forms/ReportBlank.aspx";
		public static readonly string ReportContentFormPath = "~/Forms/ContentForm.aspx";
		public static readonly string ServiceUnavailableFormPath = "~/Forms/LicenseDenyForm.aspx";

		public static readonly string SettingsFileName = "WGFRViewerSettings.xml";
		public static readonly string SettingsDatasetName = "Settings";
		public static readonly string SettingsTableName = "Resource";
		public static readonly string ResourceOrderNumber = "OrderNumber";
		public static readonly string ResourceAlias = "Alias";

		public static DataSet CreateSettingsDataset()
		{
			DataTable table = new DataTable(SettingsTableName);
			table.Columns.Add(new DataColumn(ResourceOrderNumber, typeof(int)));
			table.Columns.Add(new DataColumn(ResourceAlias, typeof(string)));

			DataSet ds = new DataSet(SettingsDatasetName);
			ds.Tables.Add(table);
			return ds;
		}
	}
}
