/*
 * Holds the shared constants of the monitor: the title, page paths, startup script key and waiting
 * text, plus the names of the settings file, dataset, table and columns. CreateSettingsDataset
 * builds an empty schema from these names, and MonitorProcessor reads the XML settings file into
 * it.
 */
using System.Data;

namespace QuaneRen.MP2003.WebGate.Plugin.WebReportMonitor
{
    internal static class AppHelper
    {
        public static readonly string AppTitle = "Web Report Monitor";

        public static readonly string SettingsDatasetName = "Settings";
        public static readonly string SettingsTableName = "Resource";

        public static readonly string ResourceOrderNumber = "OrderNumber";
        public static readonly string ResourceQuery = "Query";

        public static DataSet CreateSettingsDataset()
        {
            DataTable table = new DataTable(AppHelper.SettingsTableName);
            // Typing the column as int makes ReadXml convert OrderNumber text to integers; a row
            // without it holds DBNull, which the sort in MonitorProcessor counts as 0.
            table.Columns.Add(new DataColumn(AppHelper.ResourceOrderNumber, typeof(int)));
            table.Columns.Add(new DataColumn(AppHelper.ResourceQuery, typeof(string)));

            DataSet ds = new DataSet(AppHelper.SettingsDatasetName);
            ds.Tables.Add(table);

            return ds;
        }

        public static readonly string SettingsFileName = "WRMonitorSettings.xml";
        public static readonly string MonitorFormPath = "~/Forms/MonitorForm.aspx";
        public static readonly string DefaultPage = "~/Forms/Default.aspx";
        public static readonly string WaitingMessage = "Waiting...";
        public static readonly string OpenPageScriptName = "OpenWindow";
    }
}
