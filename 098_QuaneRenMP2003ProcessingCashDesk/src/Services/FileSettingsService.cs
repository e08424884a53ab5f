/*
 * Points the shared settings store at an XML file in the settings folder, named after the running
 * application domain, and writes default values when that file does not exist yet. Init runs
 * before the existence check, so the defaults go into the store already bound to that path.
 * Defaults are written twice: under cash-desk keys for both the MSSQL and FB sets, and under the
 * generic database keys, which receive only the set that matches the default database type.
 */
using System;
using System.IO;
using Entities = QuaneRen.MP2003.ProcessingCashDesk.Entities;
using Globals = QuaneRen.MP2003.ProcessingCashDesk.Globals;
using DBConst = QuaneRen.MP2003.Globals.DBConst;
using DBType = QuaneRen.MP2003.Globals.DBType;

namespace QuaneRen.MP2003.ProcessingCashDesk.Services
{
	public static class FileSettingsService
	{
		public static void Execute()
		{
			// The parts are joined with no separator, so SettingsPath must end with one. For
			// example, a folder path ending in a backslash and a domain named "Desk.exe" give that
			// folder plus "Desk.exe.xml".
			string fileSettingsPath = Globals.EnvironmentFactory.Instance().SysEnvironmentFactory.SettingsPath
			                          + System.AppDomain.CurrentDomain.FriendlyName + ".xml";

			QuaneRen.Globals.FileSettings.Init(fileSettingsPath);

			// Инициализация файла настроек, если он не существует
			if (!System.IO.File.Exists(fileSettingsPath))
			{
				// Defaults are written only when the file is missing. An existing file is left as
				// it is, even if some keys are absent from it.
				SetDefaultFileSettings();
			}

		}

		/// <summary>
		/// Установка настроек в файле по умолчанию
		/// </summary>
		private static void SetDefaultFileSettings()
		{
			QuaneRen.Globals.FileSettings.SetParameter(Globals.Const.FileSetting.Culture, Globals.Const.FileSettingDefault.Culture);

			// DataBase
			QuaneRen.Globals.FileSettings.SetParameter(Globals.Const.FileSetting.srvLocationMSSQL, Globals.Const.FileSettingDefault.srvLocationMSSQL);
			QuaneRen.Globals.FileSettings.SetParameter(Globals.Const.FileSetting.dbNameMSSQL, Globals.Const.FileSettingDefault.dbNameMSSQL);
			QuaneRen.Globals.FileSettings.SetParameter(Globals.Const.FileSetting.loginMSSQL, Globals.Const.FileSettingDefault.loginMSSQL);
			QuaneRen.Globals.FileSettings.SetParameter(Globals.Const.FileSetting.pswMSSQL, Globals.Const.FileSettingDefault.pswMSSQL);

			QuaneRen.Globals.FileSettings.SetParameter(Globals.Const.FileSetting.srvLocationFB, Globals.Const.FileSettingDefault.srvLocationFB);
			QuaneRen.Globals.FileSettings.SetParameter(Globals.Const.FileSetting.dbNameFB, Globals.Const.FileSettingDefault.dbNameFB);
			QuaneRen.Globals.FileSettings.SetParameter(Globals.Const.FileSetting.loginFB, Globals.Const.FileSettingDefault.loginFB);
			QuaneRen.Globals.FileSettings.SetParameter(Globals.Const.FileSetting.pswFB, Globals.Const.FileSettingDefault.pswFB);
			QuaneRen.Globals.FileSettings.SetParameter(Globals.Const.FileSetting.unicodeFB, Globals.Const.FileSettingDefault.unicodeFB);
			// The database type is stored as its enum name through ToString, so anything reading
			// it back must parse that name.
			QuaneRen.Globals.FileSettings.SetParameter(Globals.Const.FileSetting.dbTypeCashDesk, Globals.Const.FileSettingDefault.dbTypeCashDesk.ToString());

			// Установка типа базы данных
			QuaneRen.Globals.FileSettings.SetParameter(DBConst.dbType, Globals.Const.FileSettingDefault.dbTypeCashDesk.ToString());

			// The wait-before-connect value goes under a generic database key and does not depend
			// on the database type.
			QuaneRen.Globals.FileSettings.SetParameter(DBConst.waitBeforeConnect, Globals.Const.FileSettingDefault.waitBeforeConnect);

			// Only the matching branch fills the generic srvLocation, dbName, login and psw keys.
			// Any type other than SQLServer falls through to the FB set.
			if (Globals.Const.FileSettingDefault.dbTypeCashDesk == DBType.SQLServer)
			{
				QuaneRen.Globals.FileSettings.SetParameter(DBConst.srvLocation, Globals.Const.FileSettingDefault.srvLocationMSSQL);
				QuaneRen.Globals.FileSettings.SetParameter(DBConst.dbName, Globals.Const.FileSettingDefault.dbNameMSSQL);
				QuaneRen.Globals.FileSettings.SetParameter(DBConst.login, Globals.Const.FileSettingDefault.loginMSSQL);
				QuaneRen.Globals.FileSettings.SetParameter(DBConst.psw, Globals.Const.FileSettingDefault.pswMSSQL);
			}
			else
			{
				// These generic keys mirror the FB cash-desk keys written above, so both copies
				// hold the same defaults.
				QuaneRen.Globals.FileSettings.SetParameter(DBConst.srvLocation, Globals.Const.FileSettingDefault.srvLocationFB);
				QuaneRen.Globals.FileSettings.SetParameter(DBConst.dbName, Globals.Const.FileSettingDefault.dbNameFB);
				QuaneRen.Globals.FileSettings.SetParameter(DBConst.login, Globals.Const.FileSettingDefault.loginFB);
				QuaneRen.Globals.FileSettings.SetParameter(DBConst.psw, Globals.Const.FileSettingDefault.pswFB);
			}
		}

	}
}
