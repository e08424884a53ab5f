/*
 * Shows the kiosk terminal settings dialog. It loads SettingsMain from the database, runs
 * SettingsForm, and saves only when the user accepts with OK. The overload without a database
 * opens its own connection for the call and closes it afterwards, even when loading, the dialog or
 * saving throws.
 */
namespace QuaneRen.MP2003.MobileDataServer.Service.KioskTerm
{
    using System.Collections;
    using System.Windows.Forms;
    using QuaneRen.MP2003.DataProviders;

    internal class SettingsProvider : IServiceSettingsProvider
    {
        SettingsMain settingsMain;

        public DialogResult ShowSettingsDialog(IMPDataBase dataBase, bool isReadonly)
        {
            settingsMain = new SettingsMain(dataBase);
            settingsMain.Load();

            SettingsForm settingsForm = new SettingsForm();
            DialogResult result = settingsForm.Execute(settingsMain, isReadonly);

            if (result == DialogResult.OK)
            {
                settingsMain.Save();
            }

            return result;
        }

        public DialogResult ShowSettingsDialog(bool isReadonly)
        {
            MPBaseMediator baseMan = new MPBaseMediator();

            try
            {
                baseMan.Open((Hashtable)null, false, false);
                return ShowSettingsDialog(baseMan, isReadonly);
            }
            finally
            {
                baseMan.Close();
            }
        }
    }
}
