using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using FirebirdSql.Data.FirebirdClient;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCenter;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;
using QuaneRen.MP2003.WebGate.Host;
using QuaneRen.Tests.Firebird;
using QuaneRen.Tests.Globals;
using QuaneRen.Tests.ProcessingCenter;
using Xunit;

namespace QuaneRen.Tests.ClientFormsPlugin
{
	/// <summary>
	/// The client forms back end as README runs it: WebGate on the cash desk example's database with
	/// programs/WebGate/ClientForms.sql (the plug-in's settings naming this database, the gateway on a
	/// free port), the processing center (root, 127.0.0.1:5040, the profile's account service) holding
	/// the client's deposit. The gateway runs in a fresh start (a process of its own) (the plug-in keeps its
	/// services in a singleton). The plug-in asks for no licence.
	/// </summary>
	public class ClientFormsJobTests : IClassFixture<ProcessingCenterFixture>
	{
		private const string ClientForms = "/548D5D61-0055-4a85-9784-6B2E4544104E/";
		private static WebGateHost host;
		private static string cookie;
		private readonly ProcessingCenterFixture pc;

		public ClientFormsJobTests(ProcessingCenterFixture pc)
		{
			this.pc = pc;
		}

		private static string Call(string method, string body)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + host.Port + ClientForms + method);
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
				if (response.Headers[HttpResponseHeader.SetCookie] != null)
					cookie = response.Headers[HttpResponseHeader.SetCookie].Split(';')[0];
				using (StreamReader reader = new StreamReader(response.GetResponseStream()))
					return reader.ReadToEnd();
			}
		}

		/// <summary>The client's requests in the fresh start; the answers go back in order.</summary>
		private static void ClientJob()
		{
			Hashtable prms = FirebirdTestDb.Params((string)FreshStart.Argument);
			FileSettings.Init(Path.Combine(Path.GetTempPath(), "quaneren-clientforms-" + Guid.NewGuid().ToString("N") + ".xml"));
			foreach (string key in new[] { DBConst.dbType, DBConst.srvLocation, DBConst.dbName, DBConst.login, DBConst.psw })
				FileSettings.SetParameter(key, (string)prms[key]);
			host = WebGateHost.Start(prms);
			try
			{
				string items = "<DocumentElement>" +
					"<ClientFormItemBaseTable><ClientFormId>1</ClientFormId><ClientFormItemId>1</ClientFormItemId><ClientId>1</ClientId><Value>1990-05-01</Value></ClientFormItemBaseTable>" +
					"<ClientFormItemBaseTable><ClientFormId>1</ClientFormId><ClientFormItemId>2</ClientFormItemId><ClientId>1</ClientId><Value>Milk &amp; kefir</Value></ClientFormItemBaseTable>" +
					"</DocumentElement>";
				FreshStart.Result = new string[] {
					Call("LoadClientForms?SAreaId=1", null),
					Call("LogIn?CardCode=7770000000001", null),
					Call("LoadClientForms?SAreaId=1", null),
					Call("LoadClientForms", null),
					Call("LoadClientFormItems?ClientFormId=1", null),
					Call("SaveClientFormItem?SAreaId=1&ClientFormID=1", "Items=" + Uri.EscapeDataString(items)),
					Call("LoadAccounts", null),
					Call("GetAllClients", null),
					Call("SetCard?SAreaId=1&CardId=7770000000002&IsLocked=1", null),
					Call("SetCard?SAreaId=1&CardId=7770000000001&IsLocked=1", null) };
			}
			finally
			{
				host.Stop();
				FbConnection.ClearAllPools();
			}
		}

		private static void Execute(FbConnection con, string sql, params string[] values)
		{
			using (FbCommand cmd = new FbCommand(sql, con))
			{
				for (int i = 0; i < values.Length; i++)
					cmd.Parameters.AddWithValue("@P" + i, values[i]);
				cmd.ExecuteNonQuery();
			}
		}

		[Fact]
		public void AClientFillsTheQuestionnaireAndSeesTheBalance()
		{
			Guid deposit = pc.Root.OpenAccount(1, 1, 1, "deposit", false);
			pc.Root.ProcessDocument(new AddDocument(AccountDocSource.CashDesk, Guid.NewGuid(), deposit, 250), true);

			string path = FirebirdTestDb.Create("clientforms", "programs/CashDeskExample/CashDeskExample.sql", "programs/WebGate/ClientForms.sql");
			string connection = string.Format("DataSource={0};Database={1};User=SYSDBA;Password={2};Charset=UTF8",
				FirebirdTestDb.Server, path, FirebirdTestDb.Password);
			string[] r;
			string answers = "";
			try
			{
				using (FbConnection con = new FbConnection(connection))
				{
					con.Open();
					TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
					probe.Start();
					int port = ((IPEndPoint)probe.LocalEndpoint).Port;
					probe.Stop();
					Execute(con, "update WEBGATECFG set CFGVALUE = @P0 where CFGKEY = 'Port'", port.ToString());
					Execute(con, "update WGPLUGINSETTINGS set DATA = replace(replace(DATA, '@DB@', @P0), '@PSW@', @P1)",
						path, FirebirdTestDb.Password);
					// another client with his own card
					Execute(con, "insert into CLNT (CLNTID, CLNTGRPID, CLNTNAME, LOCKED) values (2, 1, 'Other', 0)");
					Execute(con, "insert into DCARD (DCARDID, DCARDCODE, DCARDNAME, CLNTID, ISPAYMENT, LOCKED, DELFLAG) values ('2', '7770000000002', 'Card', 2, 0, 0, 0)");
				}
				r = (string[])FreshStart.Run(AppDomain.CurrentDomain.BaseDirectory, ClientJob, path);

				// the questionnaire saved for the central database (CASHPROFILEPVG 130 = 0)
				using (FbConnection con = new FbConnection(connection))
				{
					con.Open();
					using (FbCommand cmd = new FbCommand("select r.CLNTID, r.ITEMSCOUNT, i.CLNTFORMITEMID, i.CLNTFORMITEMVAL from CLNTFORMRESULT r " +
						"join CLNTFORMRESULTITEMS i on i.CLNTFORMRESULTID = r.CLNTFORMRESULTID and i.SAREAID = r.SAREAID " +
						"where r.CLNTFORMID = 1 and r.SAREAID = 1 order by i.CLNTFORMITEMID", con))
					using (FbDataReader reader = cmd.ExecuteReader())
						while (reader.Read())
							answers += string.Format("{0}/{1}/{2}={3};", reader[0], reader[1], reader[2], reader[3]);
				}
			}
			finally
			{
				FbConnection.ClearAllPools();
				FbConnection.DropDatabase(connection);
			}

			// the forms are for a logged-in client only
			Assert.Contains("<ResultCode>7</ResultCode>", r[0]);
			Assert.Contains("<CLNTNAME>Client</CLNTNAME>", r[1]);
			Assert.Contains("<CLNTFORMID>1</CLNTFORMID><CLNTFORMNAME>Questionnaire</CLNTFORMNAME>", r[2]);
			// the sales area is a mandatory parameter
			Assert.Contains("<ResultCode>1</ResultCode>", r[3]);
			Assert.Contains("<ClientFormItemId>2</ClientFormItemId><ClientId>1</ClientId><FormItem>Favourite goods</FormItem>", r[4]);
			Assert.Contains("<ResultCode>0</ResultCode>", r[5]);
			// an encoded '&' stays inside its value
			Assert.Equal("1/2/1=1990-05-01;1/2/2=Milk & kefir;", answers);
			Assert.Contains("<CurrencyName>UAH</CurrencyName><AccountSum>250</AccountSum>", r[6]);
			// a client sees his own record only, and may not change another client's card
			Assert.Contains("<CLNTNAME>Client</CLNTNAME>", r[7]);
			Assert.DoesNotContain("<CLNTNAME>Other</CLNTNAME>", r[7]);
			Assert.Contains("<ResultCode>7</ResultCode>", r[8]);
			Assert.Contains("<ResultCode>0</ResultCode>", r[9]);
		}
	}
}
