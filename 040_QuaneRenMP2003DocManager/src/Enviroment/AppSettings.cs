using System;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.DocManager.Enviroment
{
	/// <summary>
	/// Параметры обмена с сервером. Адрес, порт, канал и ID системы сервера хранятся
	/// в таблице DOCMOBILECFG локальной БД, ID системы терминала - в файле настроек.
	/// </summary>
	internal sealed class AppSettings
	{
		/// <summary>
		/// Канал обмена с сервером
		/// </summary>
		public enum DeviceChannelType
		{
			IrDA,
			Network,
			NetworkOnline
		}

		private const string systemIDKey = "SystemID";

		private static AppSettings appSettings = new AppSettings();

		private int systemID = 1;
		private int serverSystemID = 1;
		private string serverAddress = "";
		private int serverPort;
		private DeviceChannelType channelType = DeviceChannelType.NetworkOnline;

		private AppSettings()
		{
		}

		public static AppSettings GetUniqueInstance()
		{
			return appSettings;
		}

		public int SystemID
		{
			get { return systemID; }
			set { systemID = value; }
		}

		public int ServerSystemID
		{
			get { return serverSystemID; }
			set { serverSystemID = value; }
		}

		public string ServerAddress
		{
			get { return serverAddress; }
			set { serverAddress = value; }
		}

		public int ServerPort
		{
			get { return serverPort; }
			set { serverPort = value; }
		}

		public DeviceChannelType ChannelType
		{
			get { return channelType; }
			set { channelType = value; }
		}

		/// <summary>
		/// Идентификатор станции - идентификатор мобильного устройства
		/// </summary>
		public string StationID
		{
			get { return EnviromentFactory.GetEnviromentInfo().StationID; }
		}

		public int DefaultContextID
		{
			get { return 0; }
		}

		/// <summary>
		/// Загрузить параметры из БД и файла настроек
		/// </summary>
		public void Load()
		{
			systemID = FileSettings.GetInt(systemIDKey, 1);

			DataTable table = ReadConfig();
			foreach (DataRow row in table.Rows)
			{
				int key = Convert.ToInt32(row[SyncConst.DocMobileCfg.CfgKey]);
				string value = Convert.ToString(row[SyncConst.DocMobileCfg.CfgValue]);

				if (key == SyncConst.DocMobileCfg.ServerAddress)
					serverAddress = value;
				else if (key == SyncConst.DocMobileCfg.ServerPort)
					serverPort = Convert.ToInt32(value);
				else if (key == SyncConst.DocMobileCfg.DeviceChannelType)
					channelType = (DeviceChannelType)Enum.Parse(typeof(DeviceChannelType), value, true);
				else if (key == SyncConst.DocMobileCfg.ServerSystemID)
					serverSystemID = Convert.ToInt32(value);
			}
		}

		/// <summary>
		/// Сохранить параметры в БД и файл настроек
		/// </summary>
		public void Save()
		{
			FileSettings.SetParameter(systemIDKey, systemID);

			IMPDataBase dataBase = new MPBaseMediator();
			try
			{
				dataBase.Open(null, false, false);
				DataTable table = dataBase.GetDir(SyncConst.DocMobileCfg.TableName);
				SetValue(table, SyncConst.DocMobileCfg.ServerAddress, serverAddress);
				SetValue(table, SyncConst.DocMobileCfg.ServerPort, serverPort.ToString());
				SetValue(table, SyncConst.DocMobileCfg.DeviceChannelType, channelType.ToString());
				SetValue(table, SyncConst.DocMobileCfg.ServerSystemID, serverSystemID.ToString());
				dataBase.UpdateDir(table);
			}
			finally
			{
				dataBase.Close();
			}
		}

		private static DataTable ReadConfig()
		{
			IMPDataBase dataBase = new MPBaseMediator();
			try
			{
				dataBase.Open(null, false, false);
				return dataBase.GetDir(SyncConst.DocMobileCfg.TableName);
			}
			finally
			{
				dataBase.Close();
			}
		}

		private static void SetValue(DataTable table, int key, string value)
		{
			foreach (DataRow row in table.Rows)
			{
				if (Convert.ToInt32(row[SyncConst.DocMobileCfg.CfgKey]) == key)
				{
					row[SyncConst.DocMobileCfg.CfgValue] = value;
					return;
				}
			}
			DataRow newRow = table.NewRow();
			newRow[SyncConst.DocMobileCfg.CfgKey] = key;
			newRow[SyncConst.DocMobileCfg.CfgValue] = value;
			table.Rows.Add(newRow);
		}
	}
}
