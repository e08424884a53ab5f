using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.WebGate.Host;
using QuaneRen.Tests.Firebird;
using QuaneRen.Tests.Globals;
using QuaneRen.Tests.WebSites;
using FirebirdSql.Data.FirebirdClient;
using Xunit;

namespace QuaneRen.Tests.WGFRViewerWebClient
{
	/// <summary>
	/// WGFRViewerWebClient (127) as README runs it, over WebGate with the WGFRViewer stand-in
	/// (stubs/WGFRViewer) on the cash desk example's database; WebGate runs in a fresh start.
	/// </summary>
	public class ReportViewerJobTests
	{
		private static void ViewerJob()
		{
			object[] arg = (object[])FreshStart.Argument;
			Hashtable prms = FirebirdTestDb.Params((string)arg[0]);
			FileSettings.Init(Path.Combine(Path.GetTempPath(), "quaneren-wgfr-" + Guid.NewGuid().ToString("N") + ".xml"));
			foreach (string key in new[] { DBConst.dbType, DBConst.srvLocation, DBConst.dbName, DBConst.login, DBConst.psw })
				FileSettings.SetParameter(key, (string)prms[key]);
			WebGateHost host = WebGateHost.Start(prms);
			try
			{
				Browser b = new Browser((string)arg[1]);
				b.Get("/Default.aspx");
				string wrong = b.Submit("buttonLogin", "textBoxUserName", "viewer", "textBoxPassword", "2222");
				string list = b.Submit("buttonLogin", "textBoxUserName", "viewer", "textBoxPassword", "1111");
				b.Get(b.Url.Replace("ReportList.aspx", HttpUtility.HtmlDecode(Regex.Match(list, "href=\"(ReportBlank.aspx[^\"]*)\"").Groups[1].Value)));
				string blank = b.Page;
				string badValue = b.Submit("ButtonGetReport", "textBox0", "x", "textBox1", "1");
				string report = b.Submit("ButtonGetReport", "textBox0", "1", "textBox1", "1");
				FreshStart.Result = new string[] { wrong, list, blank, badValue, report };
			}
			finally
			{
				host.Stop();
				FbConnection.ClearAllPools();
			}
		}

		[Fact]
		public void AViewerListsTheReportsAndOpensOneWithParameters()
		{
			string path = FirebirdTestDb.Create("wgfr", "programs/CashDeskExample/CashDeskExample.sql", "stubs/WGFRViewer/WGFRViewer.sql");
			Hashtable prms = FirebirdTestDb.Params(path);
			try
			{
				int gatePort = WebSite.FreePort();
				WebSite.SetGatePort(prms, gatePort);
				string[] pages;
				using (WebSite site = new WebSite("WGFRViewerWebClient", gatePort))
					pages = (string[])FreshStart.Run(AppDomain.CurrentDomain.BaseDirectory, ViewerJob, new object[] { path, site.Url });
				Assert.Contains("Неверное имя пользователя или пароль", pages[0]);
				Assert.Contains("Цены группы товаров", pages[1]);
				Assert.Contains("Кассиры", pages[1]);
				// the report's parameters on its form
				Assert.Contains("Торговая площадка", pages[2]);
				Assert.Contains("Группа", pages[2]);
				// a value the report cannot take: the server's answer on the form
				Assert.Contains("(400) Bad Request", pages[3]);
				Assert.Contains("<td>Kefir</td><td>Kefir</td><td>80</td>", pages[4]);
				// the report alone, without the content page's own form after it
				Assert.DoesNotContain("<form", pages[4]);
			}
			finally
			{
				FbConnection.ClearAllPools();
				new MPBaseMediator().DeleteDatabase(prms);
			}
		}
	}
}
