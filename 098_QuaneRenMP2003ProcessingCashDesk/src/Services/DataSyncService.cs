/*
 * Starts and watches the data synchronisation client for the cash desk. Run routes log output into
 * the local database, sets log context from the profile, then starts one MPDataServerClient, which
 * serves as both the pump and its status source. A background thread then polls that status about
 * once a second and republishes it as DataSyncInfoChanged; Stop ends that thread before stopping
 * the pump.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.MPLog;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.SyncService.DataPump;
using System.Threading;
using QuaneRen.MP2003.SyncService.DataSyncClient;
using Color = System.Drawing.Color;

namespace QuaneRen.MP2003.ProcessingCashDesk.Services
{
	/// <summary>
	/// Класс для работы с клиентом синхронизации данных
	/// </summary>
	public class DataSyncService
	{
		/// <summary>
		/// This field and dataSyncInfo refer to the same client object created in Run, seen through
		/// two interfaces.
		/// </summary>
		private IMPDataPump dataSync;
		private IMPDataPumpInfo dataSyncInfo;
		private Thread dataSyncInfoThread;

		/// <summary>
		/// DataSyncInfoChanged
		/// </summary>
		public event EventHandler<DataSyncInfoChangedEventArgs> DataSyncInfoChanged;

		/// <summary>
		/// SeviceStatusChanged
		/// </summary>
		public event EventHandler<ServiceStatusEventArgs> SeviceStatusChanged;

		/// <summary>
		/// Запуск DataSyncService
		/// </summary>
		/// <param name="profile"></param>
		public void Run(PCashProfile profile)
		{
			OnSeviceStatusChanged(CultureStrings.DataSyncInitializing);
			try
			{
				// The open connection is handed to the log writer and not closed here.
				Log.AddWriterToList(new MPDatabaseLog(DataBaseService.GetUniqueInstance().GetOpenedConnect()));
				MPLogInfo logInfo = new MPLogInfo();
				logInfo.SystemID = profile.CashDeskId;
				logInfo.SAreaID = profile.SareaId;
				logInfo.CashierID = 0;
				logInfo.EventCode = 0;
				logInfo.SysType = SystemType.CashDesk;
				MPLogInfoHolder.LogParam = logInfo;

				MPDataServerClient sync = new MPDataServerClient();
				this.dataSync = sync;
				this.dataSyncInfo = sync;

				Hashtable parameters = new Hashtable();
				parameters.Add(DBConst.PumpPingTime, 60000);
				parameters.Add(DBConst.PumpErrorTime, 60000);
				parameters.Add(DBConst.PacketSize, 1000);
				parameters.Add(DBConst.PumpServerLocation, profile.CurrentLocalProfile.DataServerPath);
				parameters.Add(DBConst.SystemName, profile.CurrentLocalProfile.CashDeskName);
				parameters.Add(DBConst.PumpReplyTimeout, 180000);
				parameters.Add(DBConst.SalesArea, profile.SareaId.ToString());
				parameters.Add(DBConst.PumpNumReconnect, 3);
				parameters.Add(DBConst.PumpPacketsInterval, 0);
				parameters.Add(DBConst.PumpDirMaxPackets, 0);
				parameters.Add(DBConst.PumpCycleSrvDisconnect, false);
				parameters.Add(DBConst.PumpSendOnlySales, false);
				parameters.Add(DBConst.SystemType, SystemType.CashDesk);
				parameters.Add(DBConst.RoleType, RoleType.CashServer);
				parameters.Add(DBConst.PumpIsScheduled, false);
				parameters.Add(DBConst.UseSAreaMgr, false);
				parameters.Add(DBConst.PumpLicConnections, GetLicConnections());
                parameters.Add(DBConst.PumpSysLogSendType, SysLogSendType.Server);
				parameters.Add(DBConst.PumpThreadPriority, ThreadPriority.Lowest);
                dataSync.Run(parameters);

				// Started only after dataSync.Run returns, so if anything above throws there is no
				// poll thread for Stop to end.
				dataSyncInfoThread = new Thread(new ThreadStart(DataSyncInfo));
				dataSyncInfoThread.IsBackground = true;
				dataSyncInfoThread.Start();
			}
			catch (Exception exp)
			{
				// The original exception is kept as the inner exception, and its message is
				// appended to the DataSyncNotStarted text.
				Log.Write(exp, this);
				throw new MPServiceException(CultureStrings.DataSyncNotStarted + " " + exp.Message, exp);
			}
		}

		/// <summary>
		/// Остановить DataSyncService
		/// </summary>
		public void Stop()
		{
			try
			{
				if (dataSyncInfoThread != null)
				{
					// Abort raises ThreadAbortException in the poll loop, and Join waits for it to
					// exit before the pump is stopped. Errors here are logged and not passed to
					// the caller.
					dataSyncInfoThread.Abort();
					dataSyncInfoThread.Join();
				}
				if (dataSync != null)
				{
					dataSync.Stop();
				}
			}
			catch (Exception exp)
			{
				Log.Write(exp, this);
			}
		}

		/// <summary>
		/// Returns a one-entry map, key 1 to value 1, passed to the pump as PumpLicConnections.
		/// </summary>
		private Dictionary<int, int> GetLicConnections()
		{
			Dictionary<int, int> licConnections = new Dictionary<int, int>();
			licConnections[1] = 1;
			return licConnections;
		}

		private void DataSyncInfo()
		{
			// Returns at once if Run never assigned the client.
			if (dataSyncInfo == null) return;

			while (true)
			{
				try
				{
				// A null or empty timestamp becomes DateTime.MinValue instead of being parsed.
				DateTime lastSucceededTransTime =
					string.IsNullOrEmpty(dataSyncInfo.LastSucceededTransTime) ? new DateTime() : DateTimeHelper.LogToDate(dataSyncInfo.LastSucceededTransTime);
				DataSyncInfo info = new DataSyncInfo(
					dataSyncInfo.IsRunning,
					dataSyncInfo.IsOnline,
					dataSyncInfo.InTransaction,
					lastSucceededTransTime,
					dataSyncInfo.LastTransFailed,
					dataSyncInfo.LastTransInfo,
					dataSyncInfo.IsWaiting);
				// Raised on this background thread, so handlers touching UI must switch threads
				// themselves.
				OnDataSyncInfoChanged(info);
				}
				catch (ThreadAbortException)
				{
					// The abort from Stop is passed on, not logged as an ordinary error; other
					// errors are logged and polling continues.
					throw;
				}
				catch (Exception exp)
				{
					Log.Write(exp, this);
				}
				Thread.Sleep(1000);
			}
		}

		private void OnDataSyncInfoChanged(DataSyncInfo info)
		{
			if (DataSyncInfoChanged != null)
				DataSyncInfoChanged(this, new DataSyncInfoChangedEventArgs(info));
		}

		private void OnSeviceStatusChanged(string msg)
		{
			if (SeviceStatusChanged != null)
				SeviceStatusChanged(this, new ServiceStatusEventArgs(msg));
		}
	}
}
