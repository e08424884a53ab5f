/*
 * Turns period kinds and day numbers into localized text and holds the plugin's constants: its
 * service ID, the recipient separator, the mail server defaults, the report variable name, and the
 * table and column names used in the stored settings DataSet.
 */
namespace QuaneRen.MP2003.MobileDataServer.Service.ReportMailer
{
    internal class PluginData
    {
        /// <summary>
        /// Any value outside the three handled kinds yields an empty string.
        /// </summary>
        public static string GetPeriodKindDescription(PeriodKind kind)
        {
            switch (kind)
            {
                case PeriodKind.EveryDay:
                    return CultureStrings.PeriodKindEveryDay;
                case PeriodKind.EveryWeek:
                    return CultureStrings.PeriodKindEveryWeek;
                case PeriodKind.EveryMonth:
                    return CultureStrings.PeriodKindEveryMonth;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Numbers run from 1 for Monday to 7 for Sunday, unlike System.DayOfWeek where Sunday is
        /// 0; 0 or any other value yields an empty string.
        /// </summary>
        public static string GetDayOfWeekDescription(int dayOfWeekNumber)
        {
            switch (dayOfWeekNumber)
            {
                case 1:
                    return CultureStrings.DayOfWeekMonday;
                case 2:
                    return CultureStrings.DayOfWeekTuesday;
                case 3:
                    return CultureStrings.DayOfWeekWednesday;
                case 4:
                    return CultureStrings.DayOfWeekThursday;
                case 5:
                    return CultureStrings.DayOfWeekFriday;
                case 6:
                    return CultureStrings.DayOfWeekSaturday;
                case 7:
                    return CultureStrings.DayOfWeekSunday;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Identifies this plugin's row in the plugin configuration table and is returned as the
        /// service ID.
        /// </summary>
        public static readonly string ServiceID = "43CD86C9-27B8-4da7-B683-F093F2DDF911";
        /// <summary>
        /// Joins a task's recipients into one EMAIL field on save and splits them back on load.
        /// </summary>
        public static readonly string MailSeparator = ";";
        /// <summary>
        /// This, the address and the port are ConfigParams' starting values until stored
        /// configuration overrides them; 25 is the standard SMTP port.
        /// </summary>
        public static readonly string DefaultSenderEmail = "sender@firmname.com";
        public static readonly string DefaultServerAddress = "127.0.0.1";
        public static readonly int DefaultServerPort = 25;
        public static readonly string DefaultRecipientEmail = "recipient@firmname.com";
        /// <summary>
        /// Name of the report variable that receives the database connection string.
        /// </summary>
        public static readonly string ConnectionString = "ConnectionString";
    }

    /// <summary>
    /// Table and column names for task rows in the stored DataSet; renaming any of them stops
    /// earlier saved settings from loading into those fields.
    /// </summary>
    public class MDSReportMailerTask
    {
        public static readonly string TableName = "MDSReportMailerTask";

        //table content
        public static readonly string ItemID = "ITEMID";
        public static readonly string Subject = "SUBJECT";
        public static readonly string FileName = "FILENAME";
        public static readonly string Enabled = "ENABLED";
        public static readonly string PeriodKind = "PERIODKIND";
        public static readonly string DayNumber = "DAYNUMBER";
        public static readonly string SendingTime = "SENDINGTIME";
        public static readonly string Email = "EMAIL";

    }

    /// <summary>
    /// Key/value rows whose keys 1 to 4 are read and written by SettingsProvider as server address,
    /// port, sender address and connection string.
    /// </summary>
    public class MDSReportMailerCfg
    {
        public static readonly string TableName = "MDSReportMailerCfg";

        //table content
        public static readonly string ConfigKey = "CFGKEY";
        public static readonly string ConfigValue = "CFGVALUE";
    }
}
