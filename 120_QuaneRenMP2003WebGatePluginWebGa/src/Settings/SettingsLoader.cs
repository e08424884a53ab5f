/*
 * Reads and writes the cash desk plugin settings in the database. Each call opens a new database
 * mediator and wraps it in a DbDataSetSettingsController with the shared settings consumer. The
 * mapper then turns the settings data set into an MPCashDeskPluginSettings object, or back again.
 * Any failure is written to the log and rethrown.
 */
using System;
using System.Collections;
using System.Data;

using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.WebGate.Settings;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.Settings
{
  internal class SettingsLoader
  {
    private SettingsMapper mapper;
    private SettingsConsumer settingsConsumer;

    public SettingsLoader()
    {
      mapper = new SettingsMapper();
      settingsConsumer = new SettingsConsumer();
    }

    public MPCashDeskPluginSettings LoadSettings()
    {
      try
      {
        IMPDataBase dataBase = new MPBaseMediator();
        dataBase.Open((Hashtable)null, false, false);

        DbDataSetSettingsController controller = new DbDataSetSettingsController(settingsConsumer, dataBase);
        DataSet settingsDataSet = controller.LoadSettings();

        return mapper.GetSettings(settingsDataSet);
      }
      catch (Exception e)
      {
        Log.Write(e, e);
        // A bare throw keeps the original exception and stack trace for the caller.
        throw;
      }
    }

    public void SaveSettings(MPCashDeskPluginSettings settings)
    {
      // This check sits before the try, so a null argument is not logged.
      if (settings == null)
        throw new ArgumentNullException(nameof(settings));

      try
      {
        IMPDataBase dataBase = new MPBaseMediator();
        dataBase.Open((Hashtable)null, false, false);

        DbDataSetSettingsController controller = new DbDataSetSettingsController(settingsConsumer, dataBase);

        DataSet settingsDataSet = mapper.CreateSettingsDataSet(settings);

        controller.SaveSettings(settingsDataSet);
      }
      catch (Exception e)
      {
        Log.Write(e, e);
        throw;
      }
    }
  }
}
