using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.WebGate;
using QuaneRen.MP2003.WebGate.Host;
using QuaneRen.Tests.Firebird;
using QuaneRen.Tests.Globals;
using QuaneRen.Tests.WebSites;
using FirebirdSql.Data.FirebirdClient;
using Xunit;

namespace QuaneRen.Tests.MobileWebAdviser
{
	/// <summary>
	/// MobileWebAdviser (081) as README runs it, over WebGate with 128 on the cash desk example's
	/// database and programs/MobileWebAdviser/MobileWebAdviser.sql; the pages are driven as a browser
	/// posts them back. WebGate runs in a fresh start (a process of its own).
	/// </summary>
	public class MobileWebAdviserJobTests
	{
		/// <summary>In the fresh domain: WebGate (no licence installed, then the licences granted), and the adviser's job through the site.</summary>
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
				pages.Add(b.Click("buttonChangeSA"));                        // the sales areas
				b.Click("viewGroupLinkButton");
				pages.Add(b.Click("buttonEnter", "textBoxLogin", "Cashier", "textBoxPassword", "2222"));
				pages.Add(b.Click("buttonEnter", "textBoxLogin", "Cashier", "textBoxPassword", "1111"));
				// behind the licence check: the licences granted as the licence manager would
				foreach (IWebGatePlugin plugin in host.Plugins)
					if (plugin.LicConsumer != null)
						plugin.LicConsumer.AllowAll();
				b.Click("buttonEnter", "textBoxLogin", "Cashier", "textBoxPassword", "1111");
				pages.Add(b.Click("viewGroupLinkButton"));                  // the tray: group Food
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
			try
			{
				int gatePort = WebSite.FreePort();
				WebSite.SetGatePort(prms, gatePort);
				string[] pages;
				using (WebSite site = new WebSite("MobileWebAdviser", gatePort))
					pages = (string[])FreshStart.Run(AppDomain.CurrentDomain.BaseDirectory, AdviserJob, new object[] { path, site.Url });
				Assert.Contains("1 Main Street", pages[0]);
				// a wrong password: the server's refusal on the log-on form
				Assert.Contains("Authentication error", pages[1]);
				// the right one: the licence check stays in force (no licence installed)
				Assert.Contains("Отказано в предоставлении лицензии", pages[2]);
				// logged on, the tray: the group's articles with their prices, then one article's card
				Assert.Contains("Tray.aspx", pages[3]);
				Assert.Contains("Kefir", pages[3]);
				Assert.Contains("45.00", pages[3]);
				Assert.Contains("value=\"80.00\"", pages[4]);
				Assert.Contains("value=\"Kefir\"", pages[4]);
			}
			finally
			{
				FbConnection.ClearAllPools();
				new MPBaseMediator().DeleteDatabase(prms);
			}
		}
	}
}
