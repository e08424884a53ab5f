using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using QuaneRen.MP2003.MobileDataServer.InfoKioskMK1100;
using QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy;
using QuaneRen.MP2003.MobileDataServer.StandIn;
using QuaneRen.Tests.Globals;
using Xunit;

namespace QuaneRen.Tests.InfoKiosk
{
	public class InfoKioskTests
	{
		/// <summary>
		/// The kiosk starts with an empty receipt from the MobileDataServer; a scanned barcode comes
		/// back as the receipt with the goods and their price; an unknown barcode shows the server's
		/// error instead.
		/// </summary>
		[Fact]
		public void ScanShowsTheReceipt()
		{
			string dir = Path.Combine(Path.GetTempPath(), "quaneren-kiosk-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			Assert.Equal("0|Молоко 2,5% 1 л 65.90 65.90|Товар не найден: 4600000000099",
				FreshStart.Run(AppDomain.CurrentDomain.BaseDirectory, Scan, dir));
		}

		static void Scan()
		{
			string dir = (string)FreshStart.Argument;
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Server.Start(port, Path.Combine(dir, "MobileDataServer.sdf"));
			File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "InfoKioskMK1100.xml"), string.Format(
				"<SettingsDataset xmlns=\"http://tempuri.org/SettingsDataset.xsd\">" +
				"<Settings><Parameter>PDTID</Parameter><Value>7</Value><Crypt>false</Crypt></Settings>" +
				"<Settings><Parameter>ServerAddress</Parameter><Value>127.0.0.1</Value><Crypt>false</Crypt></Settings>" +
				"<Settings><Parameter>ServerPort</Parameter><Value>{0}</Value><Crypt>false</Crypt></Settings></SettingsDataset>", port));

			ArrayList receipts = new ArrayList();
			string error = null;
			AutoResetEvent shown = new AutoResetEvent(false);
			ApplicationLogic logic = ApplicationLogic.GetUniqueInstance();
			logic.ReceiptShowStartedEvent += delegate(object sender, ApplicationLogic.ReceiptShowParam param)
			{
				receipts.Add(param.Receipt);
				shown.Set();
			};
			logic.ErrStartEvent += delegate(object sender, string message)
			{
				error = message;
				shown.Set();
			};
			logic.SetState(ApplicationLogic.State.eInitSett, null);
			shown.WaitOne(30000);
			string empty = receipts.Count > 0 ? ((ArrayList)receipts[0]).Count.ToString() : "no receipt " + error;

			// the scanner is armed right after the receipt is shown
			Thread.Sleep(500);
			Symbol.Barcode.Reader.Trigger("4600000000011");
			shown.WaitOne(30000);
			string line = "no receipt";
			if (receipts.Count > 1)
			{
				OperClientReceipt.ReceiptItem item = (OperClientReceipt.ReceiptItem)((ArrayList)receipts[1])[0];
				line = item.ArticleName + " " + item.Price + " " + item.ReceiptSum;
			}

			Thread.Sleep(500);
			Symbol.Barcode.Reader.Trigger("4600000000099");
			shown.WaitOne(30000);
			FreshStart.Result = empty + "|" + line + "|" + error;
		}
	}
}
