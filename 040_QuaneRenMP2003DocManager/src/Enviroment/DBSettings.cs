using System;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DBManager.Updater;

namespace QuaneRen.MP2003.DocManager.Enviroment
{
	/// <summary>
	/// Реквизиты локальной базы данных, хранятся в файле настроек
	/// </summary>
	internal sealed class DBSettings : DBSettingsBase
	{
		private static DBSettings dbSettings = new DBSettings();

		private DBSettings()
		{
		}

		public static DBSettings GetUniqueInstance()
		{
			return dbSettings;
		}

		/// <summary>
		/// Параметры из файла настроек; отсутствующие берутся по умолчанию (локальный файл SQL CE)
		/// </summary>
		public override DBParam LoadDBSettings()
		{
			DBParam param = new DBParam();
			string dbType = FileSettings.GetString(DBConst.dbType, DBType.SqlCE.ToString());
			param.DBType = (DBType)Enum.Parse(typeof(DBType), dbType, true);
			param.ServerLocation = FileSettings.GetString(DBConst.srvLocation, "");
			param.DBName = FileSettings.GetString(DBConst.dbName, DefaultSettings.BaseFileName);
			param.Login = FileSettings.GetString(DBConst.login, "");
			param.Password = FileSettings.IsParameterExist(DBConst.psw) ? FileSettings.GetString(DBConst.psw) : "";
			return param;
		}

		/// <summary>
		/// Версия схемы, с которой работает программа
		/// </summary>
		public override BaseVersion LocalDBMinVersion
		{
			get { return new BaseVersion(1, 0); }
		}
	}
}
