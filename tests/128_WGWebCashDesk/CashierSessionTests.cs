using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Threading;
using FirebirdSql.Data.FirebirdClient;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.WebGate;
using QuaneRen.MP2003.WebGate.Host;
using QuaneRen.Tests.Firebird;
using QuaneRen.Tests.Globals;
using QuaneRen.Tests.WebSites;
using Xunit;

namespace QuaneRen.Tests.WGWebCashDesk
{
	/// <summary>
	/// The web cash desk (128) as README runs it: WebGate on the cash desk example's database, 128's settings
	/// row with 1 licence and SessionUsageLifePeriod 5000 ms (room for a slow second log-on). The gateway runs in a fresh start (a process of
	/// its own) (128 keeps its sessions in a singleton).
	/// </summary>
	public class CashierSessionTests
	{
		private const string CashDesk = "/A1B69ED3-8779-4455-840F-66E5343F9134/";
		private static WebGateHost host;

		private static string Call(string method, ref string cookie)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + host.Port + CashDesk + method);
			if (cookie != null)
				request.Headers.Add(HttpRequestHeader.Cookie, cookie);
			using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
			{
				if (response.Headers[HttpResponseHeader.SetCookie] != null)
					cookie = response.Headers[HttpResponseHeader.SetCookie].Split(';')[0];
				using (StreamReader reader = new StreamReader(response.GetResponseStream()))
					return reader.ReadToEnd();
			}
		}

		/// <summary>In the fresh start: Ivanov logs on behind the licence check and stays idle past the period.</summary>
		private static void IdleJob()
		{
			Hashtable prms = FirebirdTestDb.Params((string)FreshStart.Argument);
			FileSettings.Init(Path.Combine(Path.GetTempPath(), "quaneren-wcd-" + Guid.NewGuid().ToString("N") + ".xml"));
			foreach (string key in new[] { DBConst.dbType, DBConst.srvLocation, DBConst.dbName, DBConst.login, DBConst.psw })
				FileSettings.SetParameter(key, (string)prms[key]);
			host = WebGateHost.Start(prms);
			try
			{
				// behind the check: the licences granted as the licence manager would
				foreach (IWebGatePlugin plugin in host.Plugins)
					if (plugin.LicConsumer != null)
						plugin.LicConsumer.AllowAll();
				string ivanov = null, cashier = null, petrov = null, stranger = null;
				string[] r = new string[8];
				// Cashier is linked to sales area 1 only
				r[7] = Call("UserAuthentication?SAreaID=2&SlotID=1&UserName=Cashier&Password=1111", ref stranger);
				r[0] = Call("UserAuthentication?SAreaID=1&SlotID=1&UserName=Ivanov&Password=2222", ref ivanov);
				Call("UserAuthentication?SAreaID=1&SlotID=2&UserName=Cashier&Password=9999", ref stranger);
				r[6] = Call("ReadReceipt", ref stranger);
				r[1] = Call("UserAuthentication?SAreaID=1&SlotID=2&UserName=Cashier&Password=1111", ref cashier);
				r[4] = Call("UserAuthentication?SAreaID=1&SlotID=3&UserName=Petrov&Password=2222", ref petrov);
				r[5] = Call("GroupInfo?GroupID=1", ref petrov);
				Thread.Sleep(8000);
				r[2] = Call("ReadReceipt", ref ivanov);
				r[3] = Call("UserAuthentication?SAreaID=1&SlotID=2&UserName=Cashier&Password=1111", ref cashier);
				FreshStart.Result = r;
			}
			finally
			{
				host.Stop();
				FbConnection.ClearAllPools();
			}
		}

		[Fact]
		public void AnIdleCashierSessionIsClosedAndItsLicenceGoesToTheNextCashier()
		{
			string path = FirebirdTestDb.Create("wcd", "programs/CashDeskExample/CashDeskExample.sql");
			Hashtable prms = FirebirdTestDb.Params(path);
			string[] r;
			try
			{
				WebSite.SetGatePort(prms, WebSite.FreePort());
				MPBaseMediator db = new MPBaseMediator();
				db.Open(prms);
				db.ExecuteNonQuery("insert into CASHIER (CASHIERID, CASHIERGRPID, CASHIERNAME, CASHIERDISABLED, CASHIERKEY) values (2, 1, 'Ivanov', 0, '2222')");
				db.ExecuteNonQuery("insert into CASHIER (CASHIERID, CASHIERGRPID, CASHIERNAME, CASHIERDISABLED, CASHIERKEY) values (3, 1, 'Petrov', 0, '2222')");
				// 1 licence (key 4) and SessionUsageLifePeriod 5000 ms (key 7)
				QueryParamCollection qp = new QueryParamCollection();
				qp.Add(new QueryParam(SyncConst.WebGateCfg.TableName, SyncConst.WebGateCfg.CfgValue, "OLD", "<PLUGINPARAMKEY>4</PLUGINPARAMKEY><PLUGINPARAMVALUE>2<"));
				qp.Add(new QueryParam(SyncConst.WebGateCfg.TableName, SyncConst.WebGateCfg.CfgValue, "NEW", "<PLUGINPARAMKEY>7</PLUGINPARAMKEY><PLUGINPARAMVALUE>5000</PLUGINPARAMVALUE>" +
					"</PLUGINPARAM><PLUGINPARAM><PLUGINPARAMKEY>4</PLUGINPARAMKEY><PLUGINPARAMVALUE>1<"));
				db.ExecuteNonQuery(new PrepQuery(string.Format("update WGPLUGINSETTINGS set DATA = replace(DATA, {0}OLD, {0}NEW)", QueryParam.ParamsPref), qp));
				db.Close();
				r = (string[])FreshStart.Run(AppDomain.CurrentDomain.BaseDirectory, IdleJob, path);
			}
			finally
			{
				FbConnection.ClearAllPools();
				new MPBaseMediator().DeleteDatabase(prms);
			}
			Assert.Contains("<ResultCode>13</ResultCode>", r[7]);
			Assert.Contains("<ResultCode>0</ResultCode>", r[0]);
			// the one licence is Ivanov's
			Assert.Contains("<ResultCode>18</ResultCode>", r[1]);
			// a wrong password gets no session, not Ivanov's
			Assert.Contains("<ResultCode>6</ResultCode>", r[6]);
			// Petrov shares Ivanov's password: known by his name, he too meets the licence limit
			Assert.Contains("<ResultCode>18</ResultCode>", r[4]);
			Assert.Contains("<GROUPNAME>Food</GROUPNAME>", r[5]);
			// idle past the period: his session is closed (WrongSession) and the next cashier takes the licence
			Assert.Contains("<ResultCode>6</ResultCode>", r[2]);
			Assert.Contains("<ResultCode>0</ResultCode>", r[3]);
		}
	}
}
