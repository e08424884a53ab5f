/*
 * Holds the report mailing settings while the settings dialogs are open. ShowForm loads the task
 * list and the config from SettingsProvider, then passes the controller itself to SettingsForm.
 * Add, edit and delete work on the in-memory list, and editing goes through a clone held in
 * currentItem. Nothing reaches the provider until Save. The property accessors read config and
 * reportList, which ShowForm fills, so ShowForm must run before they are used.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QuaneRen.Globals;
using QuaneRen.Globals.Forms;
using QuaneRen.MP2003.Globals;
using System.IO;
using FRC=FastReport;

namespace QuaneRen.MP2003.MobileDataServer.Service.ReportMailer.Settings
{
	/// <summary>
	/// Контроллер формы настроек.
	/// </summary>
	internal class SettingsController
	{
		/// <summary>
		/// Объект загрузки/сохранения настроек.
		/// </summary>
		private SettingsProvider settingsProvider;

		#region Поля - подвергающиеся валидации
		/// <summary>
		/// Режим без редактирования. Отображение существующих отчетов и
		/// генерация их по требованию без сохранения.
		/// </summary>
		private bool isReadonly;
		/// <summary>
		/// Список отчетов для рассылки.
		/// </summary>
		private List<TaskFeature> reportList;
		/// <summary>
		/// Конфигурация - факт заполнения проверяется в момент закрытия формы. 
		/// </summary>
		private ConfigParams config;
		/// <summary>
		/// Текущий элемент.
		/// </summary>
		private TaskFeature currentItem;
		#endregion

		/// <summary>
		/// Класс - обертка для работы с отчетами.
		/// </summary>
		private FRC.TfrxReportClass reportClass;

		/// <summary>
		/// Создает экземпляр класса <see cref="SettingsController"/>.
		/// </summary>
		public SettingsController(SettingsProvider settingsProvider)
		{
			// Every load and save goes through the provider, so a missing one is rejected at
			// construction rather than on first use.
			if(settingsProvider == null)
			{
				throw new ArgumentNullException("settingsProvider");
			}
			this.settingsProvider = settingsProvider;

			// создаем класс-обертку
			reportClass = new FRC.TfrxReportClass();

			// Скрываем диалоги об ошибках
			reportClass.EngineOptions.SilentMode = FRC.frxSilentMode.frxSMReportOnly;
			// выставляем путь на папку с рус. текстовыми ресурсами
			// (для совместимости с 2-й версией, подробней см. гайд)
			string frcFile = Application.StartupPath + @"\Russian.frc";
			// The language file is expected next to the executable; the path is built with a fixed
			// backslash separator.
			reportClass.Resources.LoadLanguageResourcesFromFile(frcFile);
		}

		public DialogResult ShowForm(bool isReadonly)
		{
			this.isReadonly = isReadonly;

			// The provider's array is copied into a new list, so adding or removing items changes
			// only this copy until Save.
			reportList = new List<TaskFeature>(settingsProvider.GetSettings());
			config = settingsProvider.GetConfigParams();
			
			SettingsForm form = new SettingsForm(this);
			
			return form.ShowDialog();
		}
		
		public IList<TaskFeature> ReportList
		{
			get { return reportList; }
		}

		public TaskFeature CurrentItem
		{
			get { return currentItem; }
		}

		public bool AddNewItem()
		{
			// The new ID is one above the current maximum. With IDs 3 and 7 the new item gets 8,
			// and with an empty list it gets 1. A deleted ID is reused only when it was the
			// highest one.
			int newID = GetMaxItemID() + 1;
			currentItem = new TaskFeature(newID);
		  	
			ReportFeatureForm reportFeatureForm = new ReportFeatureForm(this);
			DialogResult dialogResult = reportFeatureForm.ShowDialog();
			if (dialogResult == DialogResult.OK)
			{
				// The new item enters the list only on OK; on cancel it is dropped, though
				// currentItem still refers to it.
				reportList.Add(currentItem);	
			}

			return (dialogResult == DialogResult.OK);
		}

		public bool DeleteItem(TaskFeature item)
		{
			if(item == null)
			{
				return false;
			}

			DialogResult dialogResult =
				MPMessage.YesNoQuestion(string.Format(CultureStrings.DeleteRecord, item.FeatureID));
			// TaskFeature does not override Equals, so Remove takes out this exact instance, not
			// an item with equal content.
			if (dialogResult == DialogResult.Yes)
			{
				reportList.Remove(item);
			}

			return (dialogResult == DialogResult.Yes);
		}

		public bool EditItem(TaskFeature item)
		{
			if(item == null)
			{
				return false;
			}

			// The dialog edits a clone. CloneTo copies the result back into the same instance on
			// OK, so the list keeps its reference and cancel leaves the item unchanged.
			currentItem = item.Clone();

			ReportFeatureForm reportFeatureForm = new ReportFeatureForm(this);
			DialogResult dialogResult = reportFeatureForm.ShowDialog();
			if (dialogResult == DialogResult.OK)
			{
				currentItem.CloneTo(item);
			}

			return (dialogResult == DialogResult.OK);
		}

		public string SenderEmail
		{
			get { return config.SenderEmail; }
			set
			{
				// An empty string is rejected the same way as null, both with
				// ArgumentNullException.
				if(string.IsNullOrEmpty(value))
				{
					throw new ArgumentNullException("SenderEmail");
				}

				config.SenderEmail = value;
			}
		}

		public string ServerAddress
		{
			get { return config.ServerAddress; }
			set
			{
				if(string.IsNullOrEmpty(value))
				{
					throw new ArgumentNullException("ServerAddress");
				}

				config.ServerAddress = value;
			}
		}

		public int ServerPort
		{
			get { return config.ServerPort; }
			set
			{
				// Only ports 1 to 65535 (0xFFFF) are accepted; 0 and negative values are rejected.
				if(value <= 0 || value > 0xFFFF)
				{
					throw new ArgumentOutOfRangeException("ServerPort");
				}

				config.ServerPort = value;
			}
		}

		public string DBConnectionString
		{
			get { return config.DBConnectionString; }
			set { config.DBConnectionString = value; }
		}

		public void Save()
		{
			// The whole list and config are written in one call, including items that did not
			// change.
			settingsProvider.SaveSettings(this.ReportList, this.config);
		}

		public void SetDBConnection()
		{
			try
			{
				ADODB.Connection connection = new ADODB.Connection();
				connection.ConnectionString = this.DBConnectionString;
				// PromptEdit takes the connection as a ref object, so it is boxed into obj. The
				// edited string is then read back from the same connection.
				object obj = connection;
				
				MSDASC.DataLinks datalink = new MSDASC.DataLinks();
				datalink.PromptEdit(ref obj);

				this.DBConnectionString = connection.ConnectionString;
			}
			catch (Exception exp)
			{
				Log.Write(exp, null);
				throw;
			}
		}

		public void ShowDesigner(string reportFile)
		{
			if(string.IsNullOrEmpty(reportFile))
			{
				return;
			}

			if(!File.Exists(reportFile))
			{
				MPMessage.ShowWarning(string.Format(CultureStrings.ReportFileNotFound, reportFile));
				return;
			}

			// Unlike SetDBConnection, errors here are logged and shown to the user but not
			// rethrown.
			try
			{
				reportClass.LoadReportFromFile(reportFile);
				reportClass.DesignReport();
			}
			catch (Exception exp)
			{
				Log.Write(exp, null);
				MPMessage.ShowError(exp.Message);
			}
		}
		
		/// <summary>
		/// Возвращает максимальное значение FeatureID.
		/// </summary>
		private int GetMaxItemID()
		{
			// Starts from 0, so a null or empty list yields 0.
			int newID = 0;
			if(reportList == null)
			{
				return newID;
			}

			foreach(TaskFeature item in reportList)
			{
				if(newID < item.FeatureID)
				{
					newID = item.FeatureID;
				}
			}

			return newID;
		}
	}
}
