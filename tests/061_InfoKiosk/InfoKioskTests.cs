using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using QuaneRen.MP2003.MobileDataServer.InfoKioskMK1100;
using QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy;
using QuaneRen.MP2003.MobileDataServer.StandIn;
using QuaneRen.Tests.Globals;
using QuaneRen.Tests.WebSites;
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
				FreshStart.Run(FreshStart.CopyOfBaseFolder("InfoKiosk"), Scan, dir));
		}

		static void Scan()
		{
			string dir = (string)FreshStart.Argument;
			int port = WebSite.FreePort();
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

		/// <summary>
		/// The screen saver on in the MobileDataServer's settings (time 1 minute, the least the kiosk
		/// counts in; a picture every second): the kiosk takes the server's picture into its ScrSaver
		/// folder and, a minute after the receipt without a scan, the slide show hands that picture.
		/// </summary>
		[Fact]
		public void SlideShowStartsAfterItsTime()
		{
			string dir = Path.Combine(Path.GetTempPath(), "quaneren-kiosk-" + Guid.NewGuid().ToString("N"));
			string pictures = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ScrSaver");
			Directory.CreateDirectory(dir);
			Directory.CreateDirectory(pictures);
			string picture = Path.Combine(pictures, "kiosk-test.png");
			using (Bitmap bitmap = new Bitmap(40, 30))
				bitmap.Save(picture, System.Drawing.Imaging.ImageFormat.Png);
			int port = WebSite.FreePort();
			File.WriteAllText(Path.Combine(dir, "MobileDataServer.xml"), "<SettingsDataset xmlns=\"http://tempuri.org/SettingsDataset.xsd\">" +
				"<Settings><Parameter>remotingPort</Parameter><Value>" + WebSite.FreePort() + "</Value><Crypt>false</Crypt></Settings>" +
				"<Settings><Parameter>scrSaverShow</Parameter><Value>true</Value><Crypt>false</Crypt></Settings>" +
				"<Settings><Parameter>scrSaverTime</Parameter><Value>1</Value><Crypt>false</Crypt></Settings>" +
				"<Settings><Parameter>scrSaverInterval</Parameter><Value>1</Value><Crypt>false</Crypt></Settings></SettingsDataset>");
			ProcessStartInfo psi = new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\" \"{3}\"", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MobileDataServer.exe"),
				port, Path.Combine(dir, "MobileDataServer.sdf"), Path.Combine(dir, "MobileDataServer.xml")));
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			using (Process server = Process.Start(psi))
			{
				try
				{
					string output;
					while ((output = server.StandardOutput.ReadLine()) != null && !output.StartsWith("online services"))
						;
					Assert.Equal("40x30 after 1 min", FreshStart.Run(FreshStart.CopyOfBaseFolder("InfoKiosk"), SlideShow, port));
				}
				finally
				{
					server.Kill();
					File.Delete(picture);
				}
			}
		}

		static void SlideShow()
		{
			File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "InfoKioskMK1100.xml"), string.Format(
				"<SettingsDataset xmlns=\"http://tempuri.org/SettingsDataset.xsd\">" +
				"<Settings><Parameter>ServerPort</Parameter><Value>{0}</Value><Crypt>false</Crypt></Settings></SettingsDataset>", FreshStart.Argument));
			DateTime shown = DateTime.MaxValue;
			string slide = "no slide";
			AutoResetEvent next = new AutoResetEvent(false);
			ApplicationLogic logic = ApplicationLogic.GetUniqueInstance();
			logic.ReceiptShowStartedEvent += delegate { shown = DateTime.Now; };
			logic.ErrStartEvent += delegate(object sender, string message) { slide = message; };
			logic.SlideShowNextBitmapEvent += delegate(object sender, Bitmap bitmap)
			{
				slide = bitmap == null ? "no picture" : bitmap.Width + "x" + bitmap.Height + (DateTime.Now - shown >= TimeSpan.FromMinutes(1) ? " after 1 min" : " too early");
				next.Set();
			};
			logic.SetState(ApplicationLogic.State.eInitSett, null);
			next.WaitOne(120000);
			FreshStart.Result = slide;
		}
	}
}
