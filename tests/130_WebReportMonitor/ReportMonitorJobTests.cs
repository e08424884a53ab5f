using System;
using System.Collections;
using System.IO;
using System.Threading;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.WebGate.Host;
using QuaneRen.Tests.Firebird;
using QuaneRen.Tests.Globals;
using QuaneRen.Tests.WebSites;
using FirebirdSql.Data.FirebirdClient;
using Xunit;

namespace QuaneRen.Tests.WebReportMonitor
{
	/// <summary>
	/// WebReportMonitor (130) as README runs it, over WebGate with the WGFRViewer stand-in on the cash
	/// desk example's database: it polls the reports of its WRMonitorSettings.xml every 5 s.
	/// </summary>
	public class ReportMonitorJobTests
	{
		private static void MonitorJob()
		{
			object[] arg = (object[])FreshStart.Argument;
			Hashtable prms = FirebirdTestDb.Params((string)arg[0]);
			FileSettings.Init(Path.Combine(Path.GetTempPath(), "quaneren-wrm-" + Guid.NewGuid().ToString("N") + ".xml"));
			foreach (string key in new[] { DBConst.dbType, DBConst.srvLocation, DBConst.dbName, DBConst.login, DBConst.psw })
				FileSettings.SetParameter(key, (string)prms[key]);
			WebGateHost host = WebGateHost.Start(prms);
			try
			{
				Browser b = new Browser((string)arg[1]);
				string stopped = b.Get("/Default.aspx");
				b.Submit("buttonStart");
				Thread.Sleep(2000);
				string first = b.Get("/Forms/MonitorForm.aspx");
				// Start again from the page as it was before: the running monitor goes on
				b.Page = stopped;
				b.Submit("buttonStart");
				Thread.Sleep(5000);
				string second = b.Get("/Forms/MonitorForm.aspx");
				string end = b.Submit("buttonStop");
				FreshStart.Result = new string[] { stopped, first, second, end };
			}
			finally
			{
				host.Stop();
				FbConnection.ClearAllPools();
			}
		}

		[Fact]
		public void TheMonitorShowsTheReportsInTurnUntilStopped()
		{
			string path = FirebirdTestDb.Create("wrm", "programs/CashDeskExample/CashDeskExample.sql", "stubs/WGFRViewer/WGFRViewer.sql");
			Hashtable prms = FirebirdTestDb.Params(path);
			try
			{
				int gatePort = WebSite.FreePort();
				WebSite.SetGatePort(prms, gatePort);
				string[] pages;
				using (WebSite site = new WebSite("WebReportMonitor", gatePort))
					pages = (string[])FreshStart.Run(AppDomain.CurrentDomain.BaseDirectory, MonitorJob, new object[] { path, site.Url });
				Assert.Matches("buttonStop\"[^>]*disabled", pages[0]);
				Assert.Contains("<td>Kefir</td>", pages[1]);
				Assert.Contains("<td>Cashier</td>", pages[2]);
				Assert.Matches("buttonStart\"[^>]*disabled", pages[2]);
				Assert.DoesNotContain("<td>", pages[3]);
			}
			finally
			{
				FbConnection.ClearAllPools();
				new MPBaseMediator().DeleteDatabase(prms);
			}
		}
	}
}
