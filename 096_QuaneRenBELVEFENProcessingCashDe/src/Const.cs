/*
 * Holds the cash desk program's shared constants: FastReports file details, a message number, a
 * map from language display names to culture codes, the minimum local database version, and
 * settings keys with their default values. The static constructor fills Culture once, before the
 * class is first used. FileSetting holds the key names and FileSettingDefault holds the defaults,
 * paired by field name. Reading any FileSettingDefault field first builds its dbNameFB, which
 * calls EnvironmentFactory.Instance(), so the environment singleton is created at that point.
 */
using System;
using System.Collections.Generic;
using QuaneRen.MP2003.DBManager.Updater;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.ProcessingCashDesk.Globals
{
    /// <summary>
    /// Класс постоянных для всей системы.
    /// Платформонезависимый.
    /// </summary>
    public class Const
    {
        /// <summary>
        /// расширение файла отчета FastReports
        /// </summary>
        public const String FastReportsExt = "fr3";
        /// <summary>
        /// Строка соединения для FastReports не MDI программы
        /// </summary>
        public const String FastReportsConnectionName = "QuaneRen";
        /// <summary>
        /// Ключ FastReports в реестре
        /// </summary>
        public const String FastReportsRegistryKey = @"SOFTWARE\Fast Reports\Connections";
        /// <summary>
        /// номер сообщения об окончании закрытия лицензии
        /// </summary>
        public const Int32 MsgDayEndLic = 10;

        /// <summary>
        /// Keyed by the language's own display name, with the culture code as the value.
        /// Dictionary.Add throws on a repeated key, so listing a name twice makes the static
        /// constructor fail and leaves Const unusable.
        /// </summary>
        public static readonly Dictionary<string, string> Culture = new Dictionary<string, string>();
        static Const()
        {
            Culture.Add("Русский", "ru-RU");
            Culture.Add("Українська", "uk-UA");
            Culture.Add("Română", "ro-RO");
            Culture.Add("Հայերեն լեզու", "hy-AM");
        }
        /// <summary>
        /// Свойства минимальной версии БД
        /// </summary>
        public static BaseVersion LocalDBMinVersion
        {
            // Builds a new BaseVersion on every read, version 4, 20.
            get { return new BaseVersion(4, 20); }
        }
        /// <summary>
        /// Собственные произвольные значения параметров
        /// </summary>
        [Serializable]
        public class FileSetting
        {
            public static readonly string Culture = "Culture";
            public static readonly string dbTypeCashDesk = "dbTypeCashDesk";

            public static readonly string srvLocationMSSQL = "srvLocationMSSQL";
            public static readonly string dbNameMSSQL = "dbNameMSSQL";
            public static readonly string loginMSSQL = "loginMSSQL";
            public static readonly string pswMSSQL = "pswMSSQL";

            public static readonly string srvLocationFB = "srvLocationFB";
            public static readonly string dbNameFB = "dbNameFB";
            public static readonly string loginFB = "loginFB";
            public static readonly string pswFB = "pswFB";
            public static readonly string unicodeFB = "unicodeFB";

            public static readonly string srvLocationOracle = "srvLocationOracle";
            public static readonly string dbNameOracle = "dbNameOracle";
            public static readonly string loginOracle = "loginOracle";
            public static readonly string pswOracle = "pswOracle";
            public static readonly string unicodeOracle = "unicodeOracle";
        }

        [Serializable]
        public class FileSettingDefault
        {
            /// <summary>
            /// Matches the value stored for the "Русский" entry in Culture.
            /// </summary>
            public static readonly string Culture = "ru-RU";

            public static readonly string srvLocationMSSQL = @".\SQLEXPRESS";
            public static readonly string dbNameMSSQL = "PCashDesk";
            public static readonly string loginMSSQL = "sa";
            public static readonly string pswMSSQL = "123456";

            public static readonly string srvLocationFB = "127.0.0.1";
            /// <summary>
            /// Resolved once, when the type is initialized: a base directory of "C:\App" gives
            /// DatabasePath "C:\App\Data\", so this becomes "C:\App\Data\PCashDesk.fdb".
            /// </summary>
            public static readonly string dbNameFB = EnvironmentFactory.Instance().SysEnvironmentFactory.DatabasePath + "PCashDesk.fdb";
            public static readonly string loginFB = "SYSDBA";
            public static readonly string pswFB = "masterkey";
            public static readonly int unicodeFB = 1;

            /// <summary>
            /// Default database type, chosen when no other type is configured.
            /// </summary>
            public static readonly DBType dbTypeCashDesk = DBType.FB25SSLoc;
            public static readonly string waitBeforeConnect = "10";
        }
    }
}
