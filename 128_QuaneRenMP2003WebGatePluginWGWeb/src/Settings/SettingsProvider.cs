using System; 
using System.Windows.Forms; 

using QuaneRen.Globals; 
using QuaneRen.Globals.Forms; 
using QuaneRen.MP2003.Globals; 

using QuaneRen.MP2003.WebGate;
using QuaneRen.MP2003.WebGate.Settings; 
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;


namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Settings
{
	/// <summary>
	/// Окно настроек
	/// </summary>
	internal class SettingsProvider : IWebGatePluginSettingsProvider
	{
		public SettingsProvider(string pluginID)
		{
			this.pluginID = pluginID; 
		}

		/// <summary>
		/// Идентификатор плагина
		/// </summary>
		public string PluginID
		{
			get { return this.pluginID; }
		}

		/// <summary>
		/// Отображение диалога настроек плагина
		/// </summary>
		/// <returns>
		/// DialogResult.OK - если настройки изменены, 
		/// DialogResult.Abort - если настройки не изменились
		/// </returns>
		public DialogResult ShowSettingsDialog(bool isReadonly)
		{
			// The manager is disposed on every exit, so each dialog call reads the settings fresh
			// from the store.
			SettingsManager settingsManager = null; 
			DialogResult dialogResult = DialogResult.Abort; 

			try
			{
				settingsManager = SettingsManager.GetInstance(this.PluginID); 

				SettingsForm settingsForm = new SettingsForm(settingsManager); 
				// Only OK saves; any other result leaves the stored settings unchanged.
				dialogResult = settingsForm.ShowDialog(); 
				if (dialogResult == DialogResult.OK)
					//если пользователь сохранил изменения то выполняем их в базе
					settingsManager.SaveSettings(); 
			}
			catch (Exception exc)
			{
				Log.Write(exc, Log.MessageType.Error); 
				MPMessage.ShowError(exc.Message); 
			}
			finally
			{
				//Освобождение ресурсов 
				if (settingsManager != null)
					settingsManager.Dispose(); 
			}

			return dialogResult; 
		}

		private string pluginID; 

	}
}
