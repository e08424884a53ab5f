/*
 * Shows the settings form for SettingsMain: loads settings from a database, runs the form,
 * read-only when asked, and saves only when the user confirms with OK. The overload without a
 * database opens its own mediator and closes it in finally.
 */
using System.Windows.Forms;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.ServiceInterfaces;
using QuaneRen.MP2003.DataProviders;


namespace QuaneRen.MP2003.MobileDataServer.Service.iCheck
{
	/// <summary>
	/// Настройщик сервиса.
	/// </summary>
	class SettingsProvider : IServiceSettingsProvider
	{
		//установки
		private SettingsMain settingsMain = null;

		//-------------- ShowSettingsDialog
		public DialogResult ShowSettingsDialog(IMPDataBase dataBase, bool isReadonly)
		{
			//читаем установки из БД
			settingsMain = new SettingsMain(dataBase);
			// Loading first makes the form show the stored values.
			settingsMain.Load();
			//показываем диалог
			SettingsForm settingsForm = new SettingsForm();
			DialogResult dialogResult = settingsForm.Execute(settingsMain, isReadonly);
			//сохраняем в БД результат
			if (dialogResult == DialogResult.OK)
				settingsMain.Save();
			return dialogResult;
		}

		public DialogResult ShowSettingsDialog(bool isReadonly)
		{
			MPBaseMediator dataBase = new MPBaseMediator();
			
			try
			{
				dataBase.Open(null);
				// The database stays open through the dialog and the save, and is closed
				// afterwards even if either throws.
				return ShowSettingsDialog(dataBase, isReadonly);
			}
			finally
			{
				dataBase.Close();
			}
		}
	}
}
