using System;
using System.IO;

namespace QuaneRen.MP2003.CashDesk.Globals
{
    /// <summary>
    /// Представляет реализацию интерфейса <see cref="ISysEnvironment"/>
    /// в программной среде Windows.
    /// </summary>
    internal class WinSysEnvironment : ISysEnvironment
    {
        #region ISysEnvironment members

        /// <summary>
        /// Возвращает путь к каталогу настроек. Не может быть
        /// <see langword="null"/>. В конце имени всегда имеется
        /// слеш (<see cref="Path.DirectorySeparatorChar"/>).
        /// </summary>
        public string SettingsPath
        {
            get
            {
                // BaseDirectory is the application folder, so settings live next to the
                // executable.
                string settPath = AppDomain.CurrentDomain.BaseDirectory;

                // The separator is appended only when it is missing, so the result always ends
                // with exactly one.
                if (!settPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    settPath += Path.DirectorySeparatorChar.ToString();

                return settPath;
            }
        }

        /// <summary>
        /// Возвращает путь к каталогу базы данных. Не может быть
        /// <see langword="null"/>. В конце имени всегда имеется
        /// слеш (<see cref="Path.DirectorySeparatorChar"/>).
        /// </summary>
        public string DatabasePath
        {
            get
            {
                string dbPath = AppDomain.CurrentDomain.BaseDirectory;

                if (!dbPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    dbPath += Path.DirectorySeparatorChar.ToString();

                // The database folder is the Data subfolder of the application folder, for example
                // a base of C:\App gives C:\App\Data\.
                return dbPath + "Data" + Path.DirectorySeparatorChar;
            }
        }

        #endregion
    }
}
