using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.Tests.Firebird;
using QuaneRen.Tests.MobileDataServer;
using QuaneRen.Tests.WebSites;
using FirebirdSql.Data.FirebirdClient;
using Xunit;

namespace QuaneRen.Tests.MobileWebSteward
{
	/// <summary>
	/// The waiter's site as README runs it: programs/MobileWebSteward under the xsp4 stand-in (stubs/WebHost, tests/081's WebSite), its settings
	/// pointing at WebGate with the waiter back end (120) on the cash desk example's database, and the
	/// MobileDataServer's restaurant service keeping the orders. WebGate runs in a process of its own
	/// (tests/StewardGate), which grants the licences as the licence manager would once the test asks,
	/// after the refusal.
	/// </summary>
	public class StewardJobTests
	{
		/// <summary>The orders the restaurant service keeps: number, table and sum.</summary>
		private static string Orders(Hashtable mdsDb)
		{
			MPBaseMediator db = new MPBaseMediator();
			db.Open(mdsDb);
			try
			{
				string orders = string.Empty;
				foreach (DataRow row in db.GetDir(new PrepQuery("select RSPLACEID, RSORDERSUM from RSORDER", new QueryParamCollection()), false, int.MaxValue).Rows)
					orders += string.Format("table {0}: {1:0.00}; ", row[0], Convert.ToDecimal(row[1]) / 100);
				return orders;
			}
			finally
			{
				db.Close();
			}
		}

		/// <summary>Runs a job of the waiter against the site; the page texts go back in order.</summary>
		private static string[] Run(string job)
		{
			using (MdsProgram mds = new MdsProgram("stewardmds", WebSite.FreePort(), WebSite.FreePort(), "13487328-E383-4ea2-B9A2-8BEF14C4633E"))
			{
				mds.Start();
				Assert.Contains("service started", mds.WaitFor("service started"));

				string path = FirebirdTestDb.Create("steward", "programs/CashDeskExample/CashDeskExample.sql", "programs/WebGate/Waiter.sql",
					"programs/MobileWebSteward/Steward.sql");
				Hashtable prms = FirebirdTestDb.Params(path);
				int gatePort = WebSite.FreePort();
				WebSite site = null;
				Process gate = null;
				try
				{
					MPBaseMediator db = new MPBaseMediator();
					db.Open(prms);
					QueryParamCollection qp = new QueryParamCollection();
					qp.Add(new QueryParam(SyncConst.WebGateCfg.TableName, SyncConst.WebGateCfg.CfgValue, "VAL", gatePort.ToString()));
					db.ExecuteNonQuery(new PrepQuery(string.Format("update WEBGATECFG set CFGVALUE = {0}VAL where CFGKEY = 'Port'", QueryParam.ParamsPref), qp));
					qp = new QueryParamCollection();
					qp.Add(new QueryParam(SyncConst.WebGateCfg.TableName, SyncConst.WebGateCfg.CfgValue, "VAL", "<ValueField>" + mds.RemotingPort + "<"));
					db.ExecuteNonQuery(new PrepQuery(string.Format("update WGPLUGINSETTINGS set DATA = replace(DATA, '<ValueField>5041<', {0}VAL)", QueryParam.ParamsPref), qp));
					db.Close();

					string args = string.Empty;
					foreach (string key in new[] { DBConst.dbType, DBConst.srvLocation, DBConst.dbName, DBConst.login, DBConst.psw })
						args += string.Format(" \"{0}={1}\"", key, prms[key]);
					ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(FirebirdTestDb.RepoRoot, "tests/StewardGate/bin/Debug/StewardGate.exe") + "\"" + args);
					psi.UseShellExecute = false;
					psi.RedirectStandardInput = true;
					psi.RedirectStandardOutput = true;
					psi.EnvironmentVariables["MONO_IOMAP"] = "all";
					gate = Process.Start(psi);
					string line;
					while ((line = gate.StandardOutput.ReadLine()) != null && !line.StartsWith("WebGate listens"))
					{
					}
					Assert.NotNull(line);
					site = new WebSite("MobileWebSteward", gatePort);
					return Job(job, new SiteClient(site.Url), gate, mds.DbParams);
				}
				finally
				{
					if (site != null)
						site.Dispose();
					if (gate != null)
					{
						gate.Kill();
						gate.WaitForExit();
					}
					FbConnection.ClearAllPools();
					new MPBaseMediator().DeleteDatabase(prms);
				}
			}
		}

		private static string[] Job(string job, SiteClient waiter, Process gate, Hashtable mdsDb)
		{
			waiter.Get("/Default.aspx");
			// no licence installed: the host denied the plug-in, the log-on is refused
			waiter.Click("authenticateButton", "passwordTextBox", "1111");
			string refused = waiter.Text;
			// behind the check: the licences granted as the licence manager would
			gate.StandardInput.WriteLine("allow");
			string line;
			while ((line = gate.StandardOutput.ReadLine()) != null && line != "allowed")
			{
			}
			switch (job)
			{
				case "hall":
					waiter.Click("authenticateButton", "passwordTextBox", "9999");
					string wrong = waiter.Text;
					waiter.Click("authenticateButton", "passwordTextBox", "1111");
					string halls = waiter.Text;
					waiter.Link("Main hall");
					return new string[] { refused, wrong, halls, waiter.Text };
				case "order":
					return new string[] { NewOrder(waiter), Orders(mdsDb) };
				default:
					NewOrder(waiter);
					string[] r = new string[7];
					waiter.Link("Table 1");
					waiter.Link("грн.");
					waiter.Click("editItemButton");
					waiter.Link("Kefir");
					waiter.Click("$applyButton", "quantityTextBox", "3");
					waiter.Click("quantityEditModeApplyButton");
					r[0] = waiter.Text;
					r[1] = Orders(mdsDb);
					waiter.Click("removeItemButton");
					waiter.Link("Bread");
					r[2] = waiter.Text;
					waiter.Link("Guest refused");
					waiter.Click("deleteOrderItemsApplyButton");
					r[3] = waiter.Text;
					r[4] = Orders(mdsDb);
					waiter.Click("backToTableViewModeButton");
					waiter.Click("deleteOrderButton");
					waiter.Link("грн.");
					waiter.Click("deleteOrderApplyButton");
					r[5] = waiter.Text;
					waiter.Link("Waiter mistake");
					r[6] = Orders(mdsDb);
					return r;
			}
		}

		/// <summary>Log-on, hall, table 1: a new order; bread (then its quantity 2) and kefir from the group, confirmed.</summary>
		private static string NewOrder(SiteClient waiter)
		{
			waiter.Click("authenticateButton", "passwordTextBox", "1111");
			waiter.Link("Main hall");
			waiter.Link("Table 1");
			waiter.Link("Food");
			waiter.Link("Bread");
			waiter.Link("Kefir");
			waiter.Click("confirmModeButton");
			waiter.Link("Bread");
			waiter.Link("Количество");
			waiter.Click("$applyButton", "quantityTextBox", "2");
			waiter.Click("$applyButton");
			return waiter.Text;
		}

		[Fact]
		public void AWaiterLogsOnChoosesAHallAndSeesItsTables()
		{
			string[] r = Run("hall");

			Assert.Contains("Нет лицензий на работу официантов", r[0]);
			Assert.Contains("Неверный пароль", r[1]);
			Assert.Contains("Выбор зала", r[2]);
			Assert.Contains("Main hall", r[2]);
			Assert.Contains("Выбор стола", r[3]);
			Assert.Contains("Table 1", r[3]);
			Assert.Contains("Table 2", r[3]);
		}

		[Fact]
		public void AWaiterOrdersTwoArticlesOnATableAndTheRestaurantServiceKeepsTheOrder()
		{
			string[] r = Run("order");

			// confirmed: back to the hall's tables
			Assert.Contains("Выбор стола", r[0]);
			// bread 2 x 45.00 and kefir 80.00 on table 1
			Assert.Equal("table 1: 170.00; ", r[1]);
		}

		[Fact]
		public void AWaiterEditsAQuantityDeletesAnItemWithAReasonAndDeletesTheOrder()
		{
			string[] r = Run("edit");

			// kefir 3 x 80.00 with bread 2 x 45.00
			Assert.Contains("Kefir 3pc x 80,00", r[0]);
			Assert.Equal("table 1: 330.00; ", r[1]);
			Assert.Contains("Guest refused", r[2]);
			// the bread cancelled with its reason: kefir alone
			Assert.DoesNotContain("Bread", r[3]);
			Assert.Equal("table 1: 240.00; ", r[4]);
			Assert.Contains("Waiter mistake", r[5]);
			Assert.Equal(string.Empty, r[6]);
		}
	}
}
