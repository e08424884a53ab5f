using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using FirebirdSql.Data.FirebirdClient;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.Tests.Firebird;
using QuaneRen.Tests.Globals;
using Example = QuaneRen.MP2003.Wrappers.Example.Program;

namespace QuaneRen.Tests.EventCenterClients
{
	/// <summary>
	/// A receipt sold through 104 (CashDeskExample's sale) on a fresh cash desk database whose
	/// profile switches an event center client on; a loopback UDP peer stands in for its server.
	/// </summary>
	internal static class EventCenterSale
	{
		/// <summary>Profile settings: pvg flag key set to 1, spvg key/value pairs ({port} is the peer's port).</summary>
		public static List<byte[]> Run(int pvg, int portOffset, params object[] spvg)
		{
			return Run(AppDomain.CurrentDomain.BaseDirectory, pvg, portOffset, spvg);
		}

		/// <summary>The event codes of the SYSLOG rows the last sale left.</summary>
		public static string SysLogCodes;

		public static List<byte[]> Run(string baseDir, int pvg, int portOffset, params object[] spvg)
		{
			using (UdpClient peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
			{
				int port = ((IPEndPoint)peer.Client.LocalEndPoint).Port - portOffset;
				string path = FirebirdTestDb.Create("eventcenter", "programs/CashDeskExample/CashDeskExample.sql");
				try
				{
					if (pvg > 0) Execute(path, "INSERT INTO CASHPROFILEPVG (CASHPROFILEPVGKEY, CASHPROFILEID, CASHPROFILEPVGVALUE) VALUES (@k, 1, 1)", pvg, null);
					for (int i = 0; i < spvg.Length; i += 2)
						Execute(path, "INSERT INTO CASHPROFILESPVG (CASHPROFILESPVGKEY, CASHPROFILEID, CASHPROFILESPVGVALUE) VALUES (@k, 1, @v)",
							spvg[i], ((string)spvg[i + 1]).Replace("{port}", port.ToString()));
					FreshStart.Run(baseDir, SaleJob, path);
					SysLogCodes = Query(path, "SELECT EVENTCODE FROM SYSLOG ORDER BY SEQ");
				}
				finally
				{
					new MPBaseMediator().DeleteDatabase(FirebirdTestDb.Params(path));
				}
				List<byte[]> packets = new List<byte[]>();
				IPEndPoint from = null;
				peer.Client.ReceiveTimeout = 2000;
				try
				{
					while (true)
						packets.Add(peer.Receive(ref from));
				}
				catch (SocketException)
				{
				}
				return packets;
			}
		}

		public static void Execute(string path, string sql, object k, object v)
		{
			using (FbConnection connection = new FbConnection(string.Format("DataSource={0};Database={1};User=SYSDBA;Password={2};Charset=UTF8",
				FirebirdTestDb.Server, path, FirebirdTestDb.Password)))
			{
				connection.Open();
				using (FbCommand command = new FbCommand(sql, connection))
				{
					command.Parameters.AddWithValue("@k", k);
					if (v != null) command.Parameters.AddWithValue("@v", v);
					command.ExecuteNonQuery();
				}
			}
		}

		public static string Query(string path, string sql)
		{
			using (FbConnection connection = new FbConnection(string.Format("DataSource={0};Database={1};User=SYSDBA;Password={2};Charset=UTF8",
				FirebirdTestDb.Server, path, FirebirdTestDb.Password)))
			{
				connection.Open();
				System.Text.StringBuilder result = new System.Text.StringBuilder();
				using (FbCommand command = new FbCommand(sql, connection))
				using (FbDataReader reader = command.ExecuteReader())
					while (reader.Read())
						result.Append(reader[0]).Append(' ');
				return result.ToString();
			}
		}

		public static void SaleJob()
		{
			System.Collections.Hashtable dbParam = FirebirdTestDb.Params((string)FreshStart.Argument);
			CashDeskDomainService domain = Example.Start(dbParam);
			Example.Sale(domain, dbParam, "1001", "4600000000028");
			DeviceManager.GetUniqueInstance().Exit();
		}
	}
}
