using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using FirebirdSql.Data.FirebirdClient;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Services;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.Devices.BankTerminals;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Profile;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ReceiptManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.WorkDayManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.ProcessingCashDesk.OnlineServices;
using QuaneRen.MP2003.ProcessingCashDesk.Services.ActionDocumentServiceManagement;
using QuaneRen.MP2003.ProcessingCashDesk.SessionManagement;
using QuaneRen.MP2003.ProcessingCashDesk.WorkDayManagement;
using QuaneRen.Tests.Firebird;
using QuaneRen.Tests.Globals;
using Xunit;

namespace QuaneRen.Tests.ProcessingCashDesk
{
	/// <summary>
	/// Job 4, an invoice for a client, in the same start (Jobs): the closed-loop hub finds the client by card, its
	/// "Счета-фактуры" lists the receipts paid from his account, found by the account's documents on the processing
	/// center (programs/ProcessingCenter) and by the data server's RefundService (stubs/MobileDataServer), both on the
	/// cash desk's database and free ports; its "Вернуть позицию" refunds one item to the account.
	/// </summary>
	public partial class PCashDeskProgramTests
	{
		[Fact]
		public void InvoicesOfAClientFoundByCardListTheReceiptsPaidFromHisAccountAnItemIsRefundedToItAndAnUnknownCardIsRefused()
		{
			Assert.Equal("invoices: unknown False card True Invoice client | 901: 1001 Bread 1 45.00; 1002 Kefir 2 80.00; refund True"
				+ " | none chosen: open True True; bread: open False refund 45.00 printed True stored 2:0 4500 1:0 4500 0:1001 4500; account 14000, cancelled by document type 3"
				+ " | Card not found 0000000000000|Warning caption",
				Array.Find(Results.Value, s => s.StartsWith("invoices:")));
		}

		private static int FreePort()
		{
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			return port;
		}

		// the settings file of a program of the repository on the test database, with its own parameters (name, value, ...)
		private static string Settings(string db, params string[] parameters)
		{
			List<string> all = new List<string> { "dbType", "dbFirebird", "srvLocation", FirebirdTestDb.Server, "dbName", db, "login", "SYSDBA", "psw", FirebirdTestDb.Password };
			all.AddRange(parameters);
			StringBuilder xml = new StringBuilder("<SettingsDataset xmlns=\"http://tempuri.org/SettingsDataset.xsd\">");
			for (int i = 0; i < all.Count; i += 2)
				xml.AppendFormat("<Settings><Parameter>{0}</Parameter><Value>{1}</Value></Settings>", all[i], all[i + 1]);
			return xml.Append("</SettingsDataset>").ToString();
		}

		// a program of the repository in its own process; started when it has written the line beginning with ready
		private static Process StartProgram(string exe, string arguments, string ready)
		{
			ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments);
			psi.UseShellExecute = false;
			psi.RedirectStandardInput = true;
			psi.RedirectStandardOutput = true;
			psi.EnvironmentVariables["MONO_IOMAP"] = "all";
			Process process = Process.Start(psi);
			ManualResetEvent started = new ManualResetEvent(false);
			process.OutputDataReceived += delegate(object s, DataReceivedEventArgs e)
			{
				if (e.Data != null && e.Data.StartsWith(ready)) started.Set();
			};
			process.BeginOutputReadLine();
			if (!started.WaitOne(60000)) throw new InvalidOperationException(exe + " did not start");
			return process;
		}

		private static string InvoicesJob()
		{
			Session session = SessionManager.Instance.CurrentSession;
			string db = (string)FreshStart.Argument;
			int centerPort = FreePort();
			int dataPort = FreePort();
			string connection = string.Format("DataSource={0};Database={1};User=SYSDBA;Password={2};Charset=UTF8",
				FirebirdTestDb.Server, db, FirebirdTestDb.Password);
			// the closed loop's data is there: AccountsJob of the same start ran ProcessingCashDeskClosedLoop.sql
			RunScripts(connection, "ProcessingCashDeskInvoices.sql");
			using (FbConnection con = new FbConnection(connection))
			{
				con.Open();
				using (FbCommand cmd = new FbCommand("UPDATE CASHPROFILESPVG SET CASHPROFILESPVGVALUE = @address WHERE CASHPROFILESPVGKEY BETWEEN 59 AND 70", con))
				{
					cmd.Parameters.AddWithValue("@address", "127.0.0.1:" + centerPort);
					cmd.ExecuteNonQuery();
				}
				using (FbCommand cmd = new FbCommand("UPDATE LOCALCASHPROFILE SET DATASERVERNAME = @address", con))
				{
					cmd.Parameters.AddWithValue("@address", "127.0.0.1:" + dataPort);
					cmd.ExecuteNonQuery();
				}
			}
			new PCashProfileController(session).LoadProfile();
			// as MainFormController.Run starts the online services
			OnlineServiceManager.GetUniqueInstance().Init(PCashProfile.UniqueInstance);

			string dir = Path.Combine(Path.GetTempPath(), "pc091inv_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "center.xml"), Settings(db, "RootFlag", "1", "Port", centerPort.ToString()));
			File.WriteAllText(Path.Combine(dir, "data.xml"), Settings(db, "remotingPort", dataPort.ToString()));
			Process center = null;
			Process data = null;
			try
			{
				center = StartProgram(Path.Combine(FirebirdTestDb.RepoRoot, "programs/ProcessingCenter/bin/Debug/ProcessingCenter.exe"),
					"\"" + Path.Combine(dir, "center.xml") + "\"", "Processing center");
				data = StartProgram(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MobileDataServer.exe"), FreePort() + " \"" +
					Path.Combine(dir, "data.sdf") + "\" \"" + Path.Combine(dir, "data.xml") + "\"", "online services");
				return "invoices:" + InvoicesSteps(session);
			}
			catch (Exception ex)
			{
				return "invoices: " + ex.ToString().Replace('\n', ' ');
			}
			finally
			{
				if (data != null) data.Kill();
				if (center != null)
				{
					center.StandardInput.WriteLine();
					if (!center.WaitForExit(20000)) center.Kill();
				}
				Directory.Delete(dir, true);
			}
		}

		// the hub's card search, then its "Счета-фактуры": the receipts and items the invoice form lists
		private static string InvoicesSteps(Session session)
		{
			int answered = Messages.Count;
			if (!WorkDayManager.GetUniqueInstance().IsSessionOpen)
				Call(new WorkDayController(session), "OpenSession", new Money(0));
			ActionDocumentService.Init(session.GetGateway<ICashSlotGateway>());
			ClosedLoopController hub = new ClosedLoopController(session);
			hub.Show();
			string result = " unknown " + hub.SearchCard("0000000000000");
			result += " card " + hub.SearchCard("7770000000002") + " " + hub.CurrentClient.ClientName + " |";
			hub.ShowInvoices();
			InvoicesView view = OpenView<InvoicesView>();
			StringBuilder lines = new StringBuilder();
			foreach (RefundReceiptCaption caption in view.Controller.Receipts)
			{
				lines.Append(' ').Append(caption.SRecNum).Append(':');
				foreach (Receipt.OfflineReceiptItem item in caption.Receipt.RefundReceiptItems)
					lines.AppendFormat(" {0} {1} {2} {3};", item.ArticleCode, item.ArticleName, item.Count.Amount, item.Price.ToString("F"));
			}
			result += lines + " refund " + view.Controller.IsRefundEnabled;
			// "Вернуть позицию": nothing chosen (no item) does nothing; the bread of receipt 901 (one piece, no keyboard)
			// is refunded: a refund receipt of it printed and stored, its sum back on the client's deposit account
			RefundReceiptCaption receipt = view.Controller.Receipts[0];
			string printedBefore = DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.LastRecNum;
			view.Controller.RefundPosition(receipt, null);
			result += " | none chosen: open " + view.Visible + " " + receipt.Receipt.IsOpen;
			view.Controller.RefundPosition(receipt, receipt.Receipt.RefundReceiptItems[0]);
			string printed = DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.LastRecNum;
			result += "; bread: open " + view.Visible + " refund " + receipt.Receipt.ReceiptSum.ToString("F") + " printed " + (printed != printedBefore) + " stored";
			IMPDataBase dataBase = DataBaseService.GetUniqueInstance().GetOpenedConnect();
			foreach (DataRow row in dataBase.GetDir("SALES").Rows)
				if (Convert.ToString(row["SALESREFUND"]) == "1" && Convert.ToInt32(row["SRECNUM"]) == receipt.Receipt.SystemNumber)
					result += " " + row["SALESTAG"] + ":" + row["SALESCODE"] + " " + Convert.ToDecimal(row["SALESSUM"]).ToString("0");
			foreach (DataRow row in dataBase.GetDir("ACCOUNT").Rows)
				if (Convert.ToString(row["ACCOUNTID1"]) == "1911")
					result += "; account " + Convert.ToDecimal(row["ACCOUNTSUM"]).ToString("0");
			// the refund's payment cancelled, as a cancel of its receipt does: its parameters name the refund document
			// (the account document whose parent is the sale's payment document), and a cancel document goes against it
			string refundDoc = "", payment = Convert.ToString(GuidHelper.ToGuid(1902, 1));
			PaymentData cancel = new PaymentData(receipt.Receipt.ReceiptSum, QuaneRen.MP2003.Globals.CashDesk.CashDeskPaymentType.BankCard, null,
				PaymentAction.Cancel, Receipt.ReceiptType.Refund, null, null);
			foreach (DataRow row in dataBase.GetDir("ACCOUNTDOC").Rows)
				if (!(row["PARENTDOCID1"] is DBNull) && GuidHelper.ToGuid(Convert.ToInt64(row["PARENTDOCID1"]), Convert.ToInt64(row["PARENTDOCID2"])).ToString() == payment)
					refundDoc = GuidHelper.ToGuid(Convert.ToInt64(row["ACCOUNTDOCID1"]), Convert.ToInt64(row["ACCOUNTDOCID2"])).ToString();
			cancel.CardPaymentParameters = new PaymentParameters(receipt.Receipt.ReceiptSum, "", "", "", "", TransactionType.OperationCancel) { TransactionInfo = refundDoc };
			new InvoiceReceiptController(session).BankTerminalPayment(cancel);
			foreach (DataRow row in dataBase.GetDir("ACCOUNTDOC").Rows)
				if (!(row["PARENTDOCID1"] is DBNull) && GuidHelper.ToGuid(Convert.ToInt64(row["PARENTDOCID1"]), Convert.ToInt64(row["PARENTDOCID2"])).ToString() == refundDoc)
					result += ", cancelled by document type " + row["ACCOUNTDOCTYPE"];
			if (view.Visible) view.Controller.Cancel();
			hub.Hide();
			return result + " | " + string.Join(";", Messages.GetRange(answered, Messages.Count - answered).ToArray());
		}
	}
}
