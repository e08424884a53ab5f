/*
 * Loads the service's settings from a database, shows them in a form, and writes them back only
 * when the form returns OK. The parameterless overload opens its own database connection for that
 * and always closes it.
 */
using System.Windows.Forms;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals.ServiceInterfaces;

namespace QuaneRen.MP2003.MobileDataServer.Service.KioskTerm
{
	internal class SettingsProvider : IServiceSettingsProvider
	{
		private SettingsMain settingsMain;

		public DialogResult ShowSettingsDialog(IMPDataBase dataBase, bool isReadonly)
		{
			settingsMain=new SettingsMain(dataBase);
			settingsMain.Load();
			SettingsForm form=new SettingsForm();
			DialogResult retVal=form.Execute(settingsMain,isReadonly);
			if(retVal==DialogResult.OK) settingsMain.Save();
			return retVal;
		}

		public DialogResult ShowSettingsDialog(bool isReadonly)
		{
			// Opened and closed here, so the connection is released even if the dialog throws.
			MPBaseMediator dataBase=new MPBaseMediator();
			try
			{
				dataBase.Open(null,false,false);
				return ShowSettingsDialog(dataBase,isReadonly);
			}
			finally
			{
				dataBase.Close();
			}
		}
	}
}
