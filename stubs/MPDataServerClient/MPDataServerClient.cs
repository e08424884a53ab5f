// Stand-in for the data pump client (MPDataServerClient, IMPDataPump, IMPDataPumpInfo) that the
// processing cash desk's DataSyncService (098) runs. The data server it talks to is not in the sources:
// this client only checks, every ping period, whether the server location ("host:port") takes a TCP
// connection, and reports that as on-line/off-line. It transfers no data.
using System;
using System.Collections;
using System.Net.Sockets;
using System.Threading;

namespace QuaneRen.MP2003.SyncService.DataPump
{
	public interface IMPDataPump
	{
		void Run(Hashtable parameters);
		void Stop();
	}

	public interface IMPDataPumpInfo
	{
		bool IsRunning { get; }
		bool IsOnline { get; }
		bool InTransaction { get; }
		string LastSucceededTransTime { get; }
		bool LastTransFailed { get; }
		string LastTransInfo { get; }
		bool IsWaiting { get; }
	}
}

namespace QuaneRen.MP2003.SyncService.DataSyncClient
{
	using QuaneRen.MP2003.SyncService.DataPump;

	public class MPDataServerClient : IMPDataPump, IMPDataPumpInfo
	{
		private Thread thread;
		private volatile bool running;
		private volatile bool online;
		private volatile bool failed;
		private string location = "";
		private int pingTime = 60000;
		private string lastInfo = "";

		// Keys as the caller's DBConst names them: ServerLocation, PumpPingTime.
		public void Run(Hashtable parameters)
		{
			if (parameters["ServerLocation"] != null)
				location = parameters["ServerLocation"].ToString();
			if (parameters["PumpPingTime"] is int)
				pingTime = (int)parameters["PumpPingTime"];
			running = true;
			thread = new Thread(Ping);
			thread.IsBackground = true;
			thread.Start();
		}

		public void Stop()
		{
			running = false;
		}

		private void Ping()
		{
			while (running)
			{
				string[] parts = location.Split(':');
				int port;
				try
				{
					if (parts.Length != 2 || !int.TryParse(parts[1], out port))
						throw new ArgumentException("server location is not host:port: " + location);
					using (TcpClient client = new TcpClient())
						client.Connect(parts[0], port);
					online = true;
					failed = false;
					lastInfo = "";
				}
				catch (Exception ex)
				{
					online = false;
					failed = true;
					lastInfo = ex.Message;
				}
				Thread.Sleep(pingTime);
			}
		}

		public bool IsRunning { get { return running; } }
		public bool IsOnline { get { return online; } }
		public bool InTransaction { get { return false; } }
		public string LastSucceededTransTime { get { return ""; } }
		public bool LastTransFailed { get { return failed; } }
		public string LastTransInfo { get { return lastInfo; } }
		public bool IsWaiting { get { return false; } }
	}
}
