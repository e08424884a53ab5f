using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.Converters;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.WebGate;
using QuaneRen.MP2003.WebGate.Host;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.CustomParameterCreators;
using QuaneRen.Tests.Firebird;
using QuaneRen.Tests.MobileDataServer;
using FirebirdSql.Data.FirebirdClient;
using QuaneRen.Tests.Globals;
using Xunit;

namespace QuaneRen.Tests.WebGateCashDeskPlugin
{
	/// <summary>
	/// The waiter's back end as README runs it: the MobileDataServer with the restaurant service (111),
	/// and WebGate on the cash desk example's database with programs/WebGate/Waiter.sql, the plug-in's
	/// restaurant port and the gateway's port moved to free ones. The gateway and the cash desk domain
	/// behind the plug-in run in a fresh start (a process of its own) (the domain keeps its profile in statics).
	/// </summary>
	public class WaiterJobTests
	{
		private const string Waiter = "/5D7E079B-3656-4698-93FF-133946545B88/";
		private static WebGateHost host;
		private static string cookie;

		private static int FreePort()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		private static string Call(string method, string body)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + host.Port + Waiter + method);
			if (cookie != null)
				request.Headers.Add(HttpRequestHeader.Cookie, cookie);
			if (body != null)
			{
				request.Method = "POST";
				request.ContentType = "application/x-www-form-urlencoded";
				using (StreamWriter writer = new StreamWriter(request.GetRequestStream()))
					writer.Write(body);
			}
			using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
			{
				// the session cookie, as a browser keeps it
				if (response.Headers[HttpResponseHeader.SetCookie] != null)
					cookie = response.Headers[HttpResponseHeader.SetCookie].Split(';')[0];
				using (StreamReader reader = new StreamReader(response.GetResponseStream()))
					return reader.ReadToEnd();
			}
		}

		private static string Pack(int packId, int count)
		{
			return "Packs=" + Uri.EscapeDataString(string.Format("<Packs><Pack><PackId>{0}</PackId><Quantity>{1}</Quantity>" +
				"<QuantityType>1</QuantityType><QuantityPackType>0</QuantityPackType></Pack></Packs>", packId, count));
		}

		/// <summary>The waiter's requests in the fresh start; the answers go back in order.</summary>
		private static void WaiterJob()
		{
			Hashtable prms = FirebirdTestDb.Params((string)FreshStart.Argument);
			FileSettings.Init(Path.Combine(Path.GetTempPath(), "quaneren-waiter-" + Guid.NewGuid().ToString("N") + ".xml"));
			foreach (string key in new[] { DBConst.dbType, DBConst.srvLocation, DBConst.dbName, DBConst.login, DBConst.psw })
				FileSettings.SetParameter(key, (string)prms[key]);
			host = WebGateHost.Start(prms);
			try
			{
				string refused = Call("Login?Password=1111&SAraeId=1&ProfileId=1", null);
				// behind the check: the licences granted as the licence manager would
				foreach (IWebGatePlugin plugin in host.Plugins)
					if (plugin.LicConsumer != null)
						plugin.LicConsumer.AllowAll();
				cookie = null;
				FreshStart.Result = new string[] {
					refused,
					Call("Login?Password=1111&SAraeId=1&ProfileId=1", null),
					Call("LoadHalls", null),
					Call("LoadTables?HallId=1", null),
					Call("LoadTables", null),
					Call("EnterTableViewState?HallId=1&TableId=1", null),
					Call("EnterOrderEditState?NeedToExitToHallViewState=false", null),
					Call("AddOrderItem", Pack(1, 2)),
					Call("AddOrderItem", Pack(2, 1)),
					Call("SaveOrder", null),
					Call("ExitOrderEditState", null),
					Call("ExitTableViewMode", null),
					Call("LoadTables?HallId=1", null),
					Call("EnterTableViewState?HallId=1&TableId=1", null),
					Call("LoadTableOrderInfo", null) };
			}
			finally
			{
				host.Stop();
				FbConnection.ClearAllPools();
			}
		}

		private const string Ok = "<ResultCode>0</ResultCode>";

		/// <summary>The answer without the empty elements of its null columns.</summary>
		private static string Values(string answer)
		{
			return Regex.Replace(answer, @"<\w+ />", "");
		}

		[Fact]
		public void AQuantityWithConvertersKeepsItsPartialType()
		{
			DataTable packs = new DataTable();
			packs.Columns.Add("Quantity");
			packs.Columns.Add("QuantityType");
			packs.Columns.Add("QuantityPackType");
			packs.Rows.Add("1500", "2", "1");
			Quantity quantity = (Quantity)new QuantityParameterCreator("Quantity", "QuantityType", "QuantityPackType",
				new DbNullToNullConverter()).CreateParameter(packs.Rows[0]);
			Assert.Equal(Quantity.PartialTypes.Half, quantity.PartialType);
		}

		[Fact]
		public void AWaiterOpensAnOrderOnATableAndTheRestaurantServiceKeepsIt()
		{
			string[] r;
			using (MdsProgram mds = new MdsProgram("waitermds", FreePort(), FreePort(), "13487328-E383-4ea2-B9A2-8BEF14C4633E"))
			{
				mds.Start();
				Assert.Contains("service started", mds.WaitFor("service started"));

				string path = FirebirdTestDb.Create("waiter", "programs/CashDeskExample/CashDeskExample.sql", "programs/WebGate/Waiter.sql");
				Hashtable prms = FirebirdTestDb.Params(path);
				try
				{
					MPBaseMediator db = new MPBaseMediator();
					db.Open(prms);
					QueryParamCollection qp = new QueryParamCollection();
					qp.Add(new QueryParam(SyncConst.WebGateCfg.TableName, SyncConst.WebGateCfg.CfgValue, "VAL", FreePort().ToString()));
					db.ExecuteNonQuery(new PrepQuery(string.Format("update WEBGATECFG set CFGVALUE = {0}VAL where CFGKEY = 'Port'", QueryParam.ParamsPref), qp));
					qp = new QueryParamCollection();
					qp.Add(new QueryParam(SyncConst.WebGateCfg.TableName, SyncConst.WebGateCfg.CfgValue, "VAL", "<ValueField>" + mds.RemotingPort + "<"));
					db.ExecuteNonQuery(new PrepQuery(string.Format("update WGPLUGINSETTINGS set DATA = replace(DATA, '<ValueField>5041<', {0}VAL)", QueryParam.ParamsPref), qp));
					db.Close();
					r = (string[])FreshStart.Run(AppDomain.CurrentDomain.BaseDirectory, WaiterJob, path);
				}
				finally
				{
					FbConnection.ClearAllPools();
					new MPBaseMediator().DeleteDatabase(prms);
				}
			}

			// no licence installed: the host denied the plug-in, the log-on is refused
			Assert.Contains("<ResultCode>15</ResultCode>", r[0]);
			Assert.Contains("<CASHIERNAME>Cashier</CASHIERNAME>", r[1]);
			Assert.Contains("<HALLNAME>Main hall</HALLNAME>", r[2]);
			Assert.Contains("<PLACENAME>Table 1</PLACENAME><UPDATENUM>0</UPDATENUM><DELFLAG>0</DELFLAG><State>0</State>", Values(r[3]));
			// the hall is a mandatory parameter
			Assert.Contains("<ResultCode>1</ResultCode>", r[4]);
			Assert.Contains(Ok, r[5]);
			Assert.Contains(Ok, r[6]);
			Assert.Contains("<ArticleName>Bread</ArticleName>", r[7]);
			Assert.Contains("<ArticleName>Kefir</ArticleName>", r[8]);
			Assert.Contains(Ok, r[9]);
			// the table has an order now (PlaceStatus.HasOrders), kept by the restaurant service
			Assert.Contains("<PLACENAME>Table 1</PLACENAME><UPDATENUM>0</UPDATENUM><DELFLAG>0</DELFLAG><State>2</State>", Values(r[12]));
			Assert.Contains("<OrderNumber>1</OrderNumber><CashierId>1</CashierId><TotalCost>17000</TotalCost>", Values(r[14]));
		}
	}
}
