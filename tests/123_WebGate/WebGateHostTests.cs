using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.WebGate.Host;
using QuaneRen.Tests.Firebird;
using Xunit;

namespace QuaneRen.Tests.WebGate
{
	/// <summary>
	/// The WebGate start on a database made from db/firebird (its WEBGATECFG port moved to a free
	/// one), with the example SQL plug-in active as the script leaves it.
	/// </summary>
	public class WebGateFixture : IDisposable
	{
		public readonly Hashtable Params;
		public readonly WebGateHost Host;

		public WebGateFixture()
		{
			Params = FirebirdTestDb.Params(FirebirdTestDb.Create("webgate"));
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();

			MPBaseMediator db = new MPBaseMediator();
			db.Open(Params);
			try
			{
				QueryParamCollection qp = new QueryParamCollection();
				qp.Add(new QueryParam(SyncConst.WebGateCfg.TableName, SyncConst.WebGateCfg.CfgValue, "VAL", port.ToString()));
				db.ExecuteNonQuery(new PrepQuery(string.Format("update WEBGATECFG set CFGVALUE = {0}VAL where CFGKEY = 'Port'", QueryParam.ParamsPref), qp));
				// a cashier of the web cash desk (128)
				db.ExecuteNonQuery("insert into CASHIER (CASHIERID, CASHIERNAME, CASHIERDISABLED, CASHIERKEY) values (1, 'Ivanov', 0, '1111')");
			}
			finally
			{
				db.Close();
			}

			// the example plug-in's database, as the start's settings file gives it
			if (!FileSettings.IsInitialized)
				FileSettings.Init(Path.Combine(Path.GetTempPath(), "quaneren-tests-settings.xml"));
			foreach (string key in new[] { DBConst.dbType, DBConst.srvLocation, DBConst.dbName, DBConst.login, DBConst.psw })
				FileSettings.SetParameter(key, (string)Params[key]);

			Host = WebGateHost.Start(Params);
		}

		public void Dispose()
		{
			Host.Stop();
			new MPBaseMediator().DeleteDatabase(Params);
		}
	}

	public class WebGateHostTests : IClassFixture<WebGateFixture>
	{
		private const string SqlExample = "0E1D4C4A-6A0B-4F3E-9C51-7B2D3F5A8E10";
		private readonly WebGateFixture gate;

		public WebGateHostTests(WebGateFixture fixture)
		{
			gate = fixture;
		}

		private HttpStatusCode Get(string path, out string body)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + gate.Host.Port + path);
			HttpWebResponse response;
			try
			{
				response = (HttpWebResponse)request.GetResponse();
			}
			catch (WebException ex)
			{
				response = (HttpWebResponse)ex.Response;
			}
			using (response)
			using (StreamReader reader = new StreamReader(response.GetResponseStream()))
			{
				body = reader.ReadToEnd();
				return response.StatusCode;
			}
		}

		[Fact]
		public void AnUnknownPluginAndAnUnknownMethodGetTheErrorAnswers()
		{
			string body;
			Assert.Equal(HttpStatusCode.NotFound, Get("/11111111-2222-3333-4444-555555555555/GetConfig?key=Port", out body));
			Assert.Equal(HttpStatusCode.BadRequest, Get("/" + SqlExample + "/NoSuchFunction?key=Port", out body));
			Assert.Contains("NoSuchFunction", body);
		}

		[Fact]
		public void TheWebCashDeskRefusesTheLogOnWithoutALicence()
		{
			string body;
			Assert.Equal(HttpStatusCode.OK, Get("/A1B69ED3-8779-4455-840F-66E5343F9134/UserAuthentication?SAreaID=1&SlotID=1&UserName=Ivanov&Password=1111", out body));
			// LicenseTotalLimit, and the plug-in's text for a licence the host denied (not for a full session count)
			Assert.Contains("<ResultCode>18</ResultCode>", body);
			Assert.Contains("Отказано в предоставлении лицензии", body);
		}

		[Fact]
		public void TheExampleSqlPluginRunsItsQueryWithTheUrlParameter()
		{
			string body;
			Assert.Equal(HttpStatusCode.OK, Get("/" + SqlExample + "/GetConfig?key=HttpProviderID&CallID=7", out body));
			Assert.Contains("<CFGKEY>HttpProviderID</CFGKEY><CFGVALUE>HttpListener</CFGVALUE>", body);
			Assert.DoesNotContain("Codepage", body);
		}
	}
}
