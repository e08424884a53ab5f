using System;
using System.Collections.Generic;
using System.Data;
using SyncConst = QuaneRen.MP2003.Globals.SyncConst;
using QuaneRen.Devices;
using QuaneRen.Devices.Kiosks;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.CashDesk.CashDeskSys;

namespace QuaneRen.MP2003.MobileDataServer.Service.iCheck
{
	/// <summary>
	/// Настройки сервиса iCheck: драйвер киоск-сервера, порт, профиль кассы (таблица MDSICHECKCFG).
	/// </summary>
	internal class SettingsMain
	{
		//имя драйвера киоск-сервера iCheck
		private const string deviceName = "3D922A2B-E3C6-4a50-BD78-42D0EF6C1780";

		private DeviceInfo deviceInfo;
		private IMPDataBase baseAccessor;
		private int serverPort;
		private int? cashProfileID;

		public SettingsMain(IMPDataBase baseAccessor)
		{
			this.baseAccessor = baseAccessor;
		}

		public int ServerPort
		{
			get { return serverPort; }
			set { serverPort = value; }
		}

		public int? CashProfileID
		{
			get { return cashProfileID; }
			set { cashProfileID = value; }
		}

		public IKioskServer KioskServer
		{
			get { return (IKioskServer)deviceInfo.DeviceDriver; }
		}

		public CashProfileInfo ReceiptProfileInfo
		{
			get
			{
				if (cashProfileID == null)
					return null;
				return ReceiptProfileFactory.FindCashProfile(cashProfileID.Value);
			}
		}

		public List<CashProfileInfo> GetCashProfileList()
		{
			return ReceiptProfileFactory.LoadCashProfiles();
		}

		//------ Load
		public void Load()
		{
			deviceInfo = null;
			foreach (DeviceInfo device in DeviceInfo.GetDevices(DeviceType.KioskServer))
			{
				if (device.DeviceDriver.DeviceName == deviceName)
				{
					deviceInfo = device;
					break;
				}
			}
			if (deviceInfo == null)
				throw new DeviceException(CultureStrings.DriverNotFound);

			DataTable dirSettings;
			lock (baseAccessor)
			{
				dirSettings = baseAccessor.GetDir(SyncConst.MDSICheckCfg.TableName);
			}
			object val = GetValue(dirSettings, SyncConst.MDSICheckCfg.ServerPort);
			serverPort = (val is DBNull) ? deviceInfo.DeviceDriver.DefaultPort.Number : Convert.ToInt32(val);
			val = GetValue(dirSettings, SyncConst.MDSICheckCfg.CashProfileID);
			if (val is DBNull || ((string)val).Length == 0)
				cashProfileID = null;
			else
				cashProfileID = Convert.ToInt32(val);
		}

		//------ Save
		public void Save()
		{
			bool startTransaction = false;
			lock (baseAccessor)
			try
			{
				if (!baseAccessor.InTransaction())
				{
					baseAccessor.BeginTransaction();
					startTransaction = true;
				}
				DataTable dirSettings = baseAccessor.GetDirSchema(SyncConst.MDSICheckCfg.TableName);
				SetValue(dirSettings, SyncConst.MDSICheckCfg.ServerPort, serverPort.ToString());
				SetValue(dirSettings, SyncConst.MDSICheckCfg.CashProfileID, cashProfileID == null ? "" : cashProfileID.Value.ToString());
				baseAccessor.ClearDir(dirSettings.TableName, true);
				baseAccessor.UpdateDir(dirSettings);
				if (startTransaction)
					baseAccessor.EndTransaction(true);
			}
			catch (Exception e)
			{
				Log.Write(e);
				if (startTransaction)
					baseAccessor.EndTransaction(false);
				throw;
			}
		}

		/// <summary>
		/// Код торгового места киоска по его идентификатору (MDSCLIENT) или null.
		/// </summary>
		public int? GetDeviceSArea(string clientID)
		{
			QueryParamCollection queryParams = new QueryParamCollection();
			queryParams.Add(new QueryParam(SyncConst.MDSClient.TableName, SyncConst.MDSClient.MDSClientID, SyncConst.MDSClient.MDSClientID));
			PrepQuery query = new PrepQuery(string.Format("select {2} from {1} where {3}={0}{3}",
				QueryParam.ParamsPref, SyncConst.MDSClient.TableName, SyncConst.MDSClient.ClientSareaID, SyncConst.MDSClient.MDSClientID), queryParams);
			query.Parameters.SetValue(SyncConst.MDSClient.MDSClientID, clientID.ToUpper());
			lock (baseAccessor)
			{
				object objRes = ((IMPDbCommandExecuter)baseAccessor).GetScalar(query);
				if (objRes == null || objRes is DBNull)
					return null;
				return Convert.ToInt32(objRes);
			}
		}

		private static object GetValue(DataTable dirSettings, int key)
		{
			DataRow row = dirSettings.Rows.Find(key);
			return row == null ? DBNull.Value : row[SyncConst.MDSICheckCfg.Value];
		}

		private static void SetValue(DataTable dirSettings, int key, string value)
		{
			DataRow row = dirSettings.NewRow();
			row[SyncConst.MDSICheckCfg.Key] = key;
			row[SyncConst.MDSICheckCfg.Value] = value;
			dirSettings.Rows.Add(row);
		}
	}
}
