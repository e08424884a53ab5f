using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using QuaneRen.Devices.Kiosks;
using QuaneRen.Devices.Kiosks.KioskTerm;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.Tests.MobileDataServer;
using Xunit;

namespace QuaneRen.Tests.KioskTermService
{
	public class KioskTermServiceTests
	{
		/// <summary>
		/// With the MobileDataServer running the KioskTerm service (108) on the cash desk example's
		/// data, the 067 kiosk emulator scans a barcode and is shown the price; an unknown barcode
		/// finds nothing, a discount card shows its client; after the cashier's postpone code ($ and
		/// password) two articles go into a basket, the sum request postpones it, and its receipt
		/// barcode then finds it again.
		/// </summary>
		[Fact]
		public void KioskGetsPricesPostponesABasketAndFindsItByItsReceiptBarcode()
		{
			using (MdsProgram mds = new MdsProgram("mds_kiosk", 5461, 5462, "D6F3B256-5354-49ac-B9BE-5261F0742A12",
				"programs/CashDeskExample/CashDeskExample.sql"))
			{
				MPBaseMediator db = new MPBaseMediator();
				db.Open(mds.DbParams);
				try
				{
					foreach (string sql in new string[] {
						"insert into MDSKIOSKTERMNETCFG (CFGKEY, CFGVALUE) values (100, '5463')",
						"insert into MDSKIOSKTERMNETCFG (CFGKEY, CFGVALUE) values (101, '127.0.0.1:5461')",
						"insert into MDSKIOSKTERMNETCFG (CFGKEY, CFGVALUE) values (102, '$')",
						"insert into MDSKIOSKTERMNETCFG (CFGKEY, CFGVALUE) values (103, '1')",
						"update MDSCFG set CFGVALUE = '9' where CFGKEY = 1",
						"insert into MDSCFG (CFGKEY, CFGVALUE) values (2, '0')",
						"insert into CASHPROFILEPVG (CASHPROFILEPVGKEY, CASHPROFILEID, CASHPROFILEPVGVALUE) values (480, 1, 1)" })
						db.ExecuteNonQuery(sql);
					QueryParamCollection pars = new QueryParamCollection();
					pars.Add(new QueryParam("MDSCLIENT", "MDSCLIENTID", "MDSCLIENTID", LoopbackStationID()));
					db.ExecuteNonQuery(new PrepQuery(string.Format("insert into MDSCLIENT (MDSCLIENTID, CLIENTNAME, CLIENTSAREAID) values ({0}MDSCLIENTID, 'Kiosk', 1)", QueryParam.ParamsPref), pars));
				}
				finally
				{
					db.Close();
				}
				mds.Start();
				string output = mds.WaitFor("service started");
				Assert.True(output.Contains("service started"), output);

				TermNetEmulator kiosk = new TermNetEmulator();
				List<string> shown = new List<string>();
				kiosk.Message += (s, e) => { lock (shown) shown.Add(e.Message); };
				int lastPacket = 0;
				kiosk.PacketProcessed += (s, e) => lastPacket = Environment.TickCount;
				try
				{
					kiosk.Start(IPAddress.Loopback, 5463);
					for (int i = 0; i < 100 && (lastPacket == 0 || Environment.TickCount - lastPacket < 700); i++)
						Thread.Sleep(100);

					Assert.Contains("Kefir; цена: 8000", Scan(kiosk, shown, "4600000000028"));
					Assert.Contains("не найден", Scan(kiosk, shown, "2999999999999"));
					Assert.StartsWith("Client ", Scan(kiosk, shown, "7770000000001"));   // the discount card's client (PROF13_CL_NAME)

					kiosk.ClearBasket();
					Thread.Sleep(500);
					kiosk.SendBarcode("$1111");   // the cashier's postpone code opens a basket
					Thread.Sleep(1000);
					Assert.Contains("4500", Scan(kiosk, shown, "4600000000011"));
					Assert.Contains("8000", Scan(kiosk, shown, "4600000000028"));
					int before = Count(shown);
					kiosk.RequestSum();
					for (int i = 0; i < 100 && Count(shown) == before; i++)
						Thread.Sleep(100);
					string postponed = Last(shown);
					Assert.Contains("12500", postponed);
					Assert.Contains("itemsCount:2", postponed);
					string receiptBarcode = postponed.Substring(postponed.Length - 16);
					Assert.Contains("125", Scan(kiosk, shown, receiptBarcode));
				}
				finally
				{
					kiosk.Stop();
				}
			}
		}

		/// <summary>The station ID the kiosk driver gives a kiosk connected over loopback.</summary>
		internal static string LoopbackStationID()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			using (TcpClient client = new TcpClient())
			{
				client.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
				using (Socket accepted = listener.AcceptSocket())
				{
					listener.Stop();
					return new SocketClient(accepted).RemoteMACAddress;
				}
			}
		}

		/// <summary>Scans the barcode on the kiosk and returns what the kiosk shows next.</summary>
		private static string Scan(TermNetEmulator kiosk, List<string> shown, string barcode)
		{
			int before = Count(shown);
			kiosk.SendBarcode(barcode);
			for (int i = 0; i < 100 && Count(shown) == before; i++)
				Thread.Sleep(100);
			return Last(shown);
		}

		private static int Count(List<string> shown)
		{
			lock (shown) return shown.Count;
		}

		private static string Last(List<string> shown)
		{
			lock (shown) return shown.Count == 0 ? "" : shown[shown.Count - 1];
		}
	}
}
