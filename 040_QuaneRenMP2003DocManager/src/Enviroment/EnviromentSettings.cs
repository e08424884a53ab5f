/*
 * Prepares the application's working environment at startup. It writes default settings when no
 * settings file exists, creates the base subdirectory, and builds the database from the update
 * script when the configured database file is missing. Default settings must be written before the
 * database check, because the database name and type are read back from them.
 */
using System.IO;
using ps = QuaneRen.Globals;
using System.Reflection;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DocManager.Enviroment
{
	class EnviromentSettings
	{
		protected EnviromentSettings()
		{	
		}

		public static string LogFileName
		{
			// The log name is whatever GetFullName returns for the executing assembly, with ".log"
			// appended.
			get { return ps.ExecAssemblyPath.GetFullName(Assembly.GetExecutingAssembly()) + ".log"; }
		}

		/// <summary>
		/// Подготовка к работе приложения - проверка наличия БД и всех системных атрибутов
		/// </summary>
		public static void InitEnviroment()
		{
			if (!ps.FileSettings.IsSettingsExist())
				CreateDefaultFileSettings();

			if (!Directory.Exists(DefaultSettings.BaseSubDirName))
				Directory.CreateDirectory(DefaultSettings.BaseSubDirName);

			string fileBaseName = ps.FileSettings.GetString(DBConst.dbName);
			// A relative name here is resolved against the current directory.
			if (!File.Exists(fileBaseName))
			{
				System.Collections.Hashtable hashParams = new System.Collections.Hashtable();

				// CreateBase receives these parameters under the same keys that the settings file
				// uses.
				hashParams[DBConst.dbType] = ps.FileSettings.GetString(DBConst.dbType);
				hashParams[DBConst.dbName] = ps.FileSettings.GetString(DBConst.dbName);

				DBManager.Updater.DBUpdater.CreateBase(hashParams, DefaultSettings.LocalSystemType, DefaultSettings.BaseUpdateScriptName);
			}
		}

		private static void CreateDefaultFileSettings()
		{
			//Создание файла по умолчанию
			ps.FileSettings.SetParameter(DBConst.dbName, DefaultSettings.BaseFileName, false, "");
			// The type is stored as the enum member's name.
			ps.FileSettings.SetParameter(DBConst.dbType, DBType.SqlCE.ToString(), false, "");
		}
	}
}
