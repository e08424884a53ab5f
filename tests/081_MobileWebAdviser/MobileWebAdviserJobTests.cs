using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.WebGate;
using QuaneRen.MP2003.WebGate.Host;
using QuaneRen.Tests.Firebird;
using QuaneRen.Tests.Globals;
using FirebirdSql.Data.FirebirdClient;
using Xunit;

namespace QuaneRen.Tests.MobileWebAdviser
{
	/// <summary>
	/// MobileWebAdviser (081) as README runs it: a copy of programs/MobileWebAdviser served by its host
	/// (bin/WebHost.exe), its Web.config pointing at WebGate with 128 on the cash desk example's database;
	/// the pages are driven as a browser posts them back. WebGate runs in a fresh application domain.
	/// </summary>
	public class MobileWebAdviserJobTests
	{
		/// <summary>A browser: cookies, redirects, and the post-back of a link button by its ID.</summary>
		private class Browser
		{
			private readonly CookieContainer cookies = new CookieContainer();
			private readonly string site;
			public string Url;
			public string Page;

			public Browser(string site) { this.site = site; }

			public string Get(string path) { return Send(site + path, null); }

			/// <summary>Posts the form back with its fields (and the given ones) as a click on the link button whose ID ends so.</summary>
			public string Click(string idEnd, params string[] fieldValues)
			{
				Match target = Regex.Match(Page, "__doPostBack\\(&#39;([^&]*" + Regex.Escape(idEnd) + ")&#39;");
				if (!target.Success)
					throw new InvalidOperationException(idEnd + " not on " + Url + ": " + Page);
				Dictionary<string, string> fields = new Dictionary<string, string>();
				foreach (Match input in Regex.Matches(Page, "<input[^>]*name=\"([^\"]*)\"[^>]*value=\"([^\"]*)\""))
					fields[HttpUtility.HtmlDecode(input.Groups[1].Value)] = HttpUtility.HtmlDecode(input.Groups[2].Value);
				for (int i = 0; i + 1 < fieldValues.Length; i += 2)
					fields[Regex.Match(Page, "name=\"([^\"]*" + fieldValues[i] + ")\"").Groups[1].Value] = fieldValues[i + 1];
				fields["__EVENTTARGET"] = target.Groups[1].Value;
				fields["__EVENTARGUMENT"] = "";
				StringBuilder body = new StringBuilder("a=");
				foreach (KeyValuePair<string, string> field in fields)
					body.Append("&" + HttpUtility.UrlEncode(field.Key) + "=" + HttpUtility.UrlEncode(field.Value));
				return Send(new Uri(new Uri(Url), HttpUtility.HtmlDecode(Regex.Match(Page, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value)).ToString(), body.ToString());
			}

			private string Send(string url, string body)
			{
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
				request.CookieContainer = cookies;
				request.Timeout = 120000;
				if (body != null)
				{
					request.Method = "POST";
					request.ContentType = "application/x-www-form-urlencoded";
					byte[] data = Encoding.UTF8.GetBytes(body);
					using (Stream stream = request.GetRequestStream())
						stream.Write(data, 0, data.Length);
				}
				using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
				using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
				{
					Url = response.ResponseUri.ToString();
					Page = reader.ReadToEnd(); return Page;
				}
			}
		}

		private static int FreePort()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		/// <summary>The site folder copied (markup, Web.config, bin) with WebGate's port in its settings.</summary>
		private static string CopySite(int gatePort)
		{
			string from = Path.Combine(FirebirdTestDb.RepoRoot, "programs/MobileWebAdviser");
			string to = Path.Combine(Path.GetTempPath(), "quaneren-mwa-" + Guid.NewGuid().ToString("N"));
			foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
			{
				string rel = file.Substring(from.Length + 1);
				if (rel.StartsWith("obj") || rel.EndsWith(".cs") || rel.EndsWith(".csproj")) continue;
				Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(to, rel)));
				File.Copy(file, Path.Combine(to, rel));
			}
			string config = Path.Combine(to, "Web.config");
			File.WriteAllText(config, Regex.Replace(File.ReadAllText(config), "(name=\"Port\"[^>]*><value>)\\d+", "${1}" + gatePort));
			return to;
		}

		/// <summary>In the fresh domain: WebGate (no licence installed), then the adviser's job through the site.</summary>
		private static void AdviserJob()
		{
			object[] arg = (object[])FreshStart.Argument;
			Hashtable prms = FirebirdTestDb.Params((string)arg[0]);
			FileSettings.Init(Path.Combine(Path.GetTempPath(), "quaneren-mwa-" + Guid.NewGuid().ToString("N") + ".xml"));
			foreach (string key in new[] { DBConst.dbType, DBConst.srvLocation, DBConst.dbName, DBConst.login, DBConst.psw })
				FileSettings.SetParameter(key, (string)prms[key]);
			WebGateHost host = WebGateHost.Start(prms);
			try
			{
				Browser b = new Browser((string)arg[1]);
				List<string> pages = new List<string>();
				b.Get("/Default.aspx");
				b.Click("buttonChangeSA");
				pages.Add(b.Page);                                          // the sales areas
				b.Click("viewGroupLinkButton");
				pages.Add(b.Click("buttonEnter", "textBoxLogin", "Cashier", "textBoxPassword", "2222"));
				pages.Add(b.Click("buttonEnter", "textBoxLogin", "Cashier", "textBoxPassword", "1111"));
				// the tray, whose queries need no log-on
				b.Get("/Tray.aspx");
				pages.Add(b.Click("viewGroupLinkButton"));                  // group Food
				pages.Add(b.Click("ctl01$infoButton"));                     // its second article
				FreshStart.Result = pages.ToArray();
			}
			finally
			{
				host.Stop();
				FbConnection.ClearAllPools();
			}
		}

		[Fact]
		public void ACashierLogsOnAndSeesTheArticlesOfAGroupWithTheirPrices()
		{
			string path = FirebirdTestDb.Create("mwa", "programs/CashDeskExample/CashDeskExample.sql", "programs/MobileWebAdviser/MobileWebAdviser.sql");
			Hashtable prms = FirebirdTestDb.Params(path);
			int gatePort = FreePort(), sitePort = FreePort();
			string site = CopySite(gatePort);
			ProcessStartInfo psi = new ProcessStartInfo("mono", string.Format("bin/WebHost.exe --port {0} --root .", sitePort));
			psi.WorkingDirectory = site;
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			psi.EnvironmentVariables["MONO_IOMAP"] = "all";
			try
			{
				MPBaseMediatorPort(prms, gatePort);
				string[] pages;
				using (Process web = Process.Start(psi))
				try
				{
					web.StandardOutput.ReadLine();
					pages = (string[])FreshStart.Run(AppDomain.CurrentDomain.BaseDirectory, AdviserJob, new object[] { path, "http://127.0.0.1:" + sitePort });
				}
				finally
				{
					web.Kill();
				}
				Assert.Contains("1 Main Street", pages[0]);
				// a wrong password: the server's refusal on the log-on form
				Assert.Contains("Authentication error", pages[1]);
				// the right one: the licence check stays in force (no licence installed)
				Assert.Contains("Отказано в предоставлении лицензии", pages[2]);
				// the tray: the group's articles with their prices, then one article's card
				Assert.Contains("Kefir", pages[3]);
				Assert.Contains("45.00", pages[3]);
				Assert.Contains("value=\"80.00\"", pages[4]);
				Assert.Contains("value=\"Kefir\"", pages[4]);
			}
			finally
			{
				FbConnection.ClearAllPools();
				new MPBaseMediator().DeleteDatabase(prms);
				Directory.Delete(site, true);
			}
		}

		private static void MPBaseMediatorPort(Hashtable prms, int port)
		{
			MPBaseMediator db = new MPBaseMediator();
			db.Open(prms);
			QueryParamCollection qp = new QueryParamCollection();
			qp.Add(new QueryParam(SyncConst.WebGateCfg.TableName, SyncConst.WebGateCfg.CfgValue, "VAL", port.ToString()));
			db.ExecuteNonQuery(new PrepQuery(string.Format("update WEBGATECFG set CFGVALUE = {0}VAL where CFGKEY = 'Port'", QueryParam.ParamsPref), qp));
			db.Close();
		}
	}
}
