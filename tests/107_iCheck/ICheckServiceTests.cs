using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.Tests.KioskTermService;
using QuaneRen.Tests.MobileDataServer;
using Xunit;

namespace QuaneRen.Tests.ICheckService
{
	public class ICheckServiceTests
	{
		/// <summary>
		/// With the MobileDataServer running the iCheck service (107) on the cash desk example's data,
		/// a kiosk speaking the iCheck protocol to the 059 driver on loopback scans kefir and is shown
		/// its name and price; an unknown barcode is answered that nothing was found; a discount card shows
		/// its client.
		/// </summary>
		[Fact]
		public void KioskIsShownThePriceOfAScannedArticle()
		{
			using (MdsProgram mds = new MdsProgram("mds_icheck", 5471, 5472, "0249D3C6-9CC4-49ae-AEF7-96BC5F53AAD3",
				"programs/CashDeskExample/CashDeskExample.sql"))
			{
				MPBaseMediator db = new MPBaseMediator();
				db.Open(mds.DbParams);
				try
				{
					foreach (string sql in new string[] {
						"insert into MDSICHECKCFG (CFGKEY, CFGVALUE) values (100, '5473')",
						"insert into MDSICHECKCFG (CFGKEY, CFGVALUE) values (101, '1')",
						"update MDSCFG set CFGVALUE = '9' where CFGKEY = 1",
						"insert into MDSCFG (CFGKEY, CFGVALUE) values (2, '0')",
						"insert into CASHPROFILEPVG (CASHPROFILEPVGKEY, CASHPROFILEID, CASHPROFILEPVGVALUE) values (473, 1, 1)" })
						db.ExecuteNonQuery(sql);
					QueryParamCollection pars = new QueryParamCollection();
					pars.Add(new QueryParam("MDSCLIENT", "MDSCLIENTID", "MDSCLIENTID", KioskTermServiceTests.LoopbackStationID()));
					db.ExecuteNonQuery(new PrepQuery(string.Format("insert into MDSCLIENT (MDSCLIENTID, CLIENTNAME, CLIENTSAREAID) values ({0}MDSCLIENTID, 'iCheck', 1)", QueryParam.ParamsPref), pars));
				}
				finally
				{
					db.Close();
				}
				mds.Start();
				string output = mds.WaitFor("service started");
				Assert.True(output.Contains("service started"), output);

				using (TcpClient kiosk = new TcpClient())
				{
					kiosk.Connect(IPAddress.Loopback, 5473);
					NetworkStream stream = kiosk.GetStream();
					stream.ReadTimeout = 20000;
					Send(stream, 3, new byte[] { 1 });   // CMD_F_REQ: the driver sets the kiosk up
					Assert.Equal("", Serve(stream));
					Assert.Equal("Kefir|Цена: 80.00", Scan(stream, "4600000000028"));
					Assert.Equal("Информация не найден|а. ", Scan(stream, "2999999999999"));
					Assert.StartsWith("Client", Scan(stream, "7770000000001"));   // the discount card's client (CLIENTNAME)
				}
			}
		}

		/// <summary>Scans the barcode (framed by '?') and returns the rows the kiosk shows, '|' between them.</summary>
		private static string Scan(NetworkStream stream, string barcode)
		{
			Send(stream, 65, Encoding.GetEncoding(866).GetBytes("?" + barcode + "?"));
			return Serve(stream);
		}

		/// <summary>
		/// Answers the driver as a kiosk with a 2x20 display until it shows a label response (or,
		/// during the set-up, turns the beeper on); returns the rows shown.
		/// </summary>
		private static string Serve(NetworkStream stream)
		{
			while (true)
			{
				byte[] packet = Read(stream);
				switch (packet[1])
				{
					case 1:   // ACK of a scan: the reply follows the kiosk's next command request
					case 10:  // the driver asks for the initiative
						Send(stream, 3, new byte[] { 0 });
						break;
					case 33:  // display configuration
						Send(stream, 36, Encoding.ASCII.GetBytes("2;866;0;2;20"));
						break;
					case 34:  // label response: ESC[line;colH before each row
						Send(stream, 1, new byte[0]);
						List<string> rows = new List<string>();
						string body = Encoding.GetEncoding(866).GetString(packet, 4, packet.Length - 4);
						foreach (string part in body.Split('\x1b'))
							if (part.Length > 4 && part[4] == 'H')
								rows.Add(part.Substring(5));
						return string.Join("|", rows.ToArray());
					default:
						Send(stream, 1, new byte[0]);
						if (packet[1] == 69)   // beeper on: the last set-up step
							return "";
						break;
				}
			}
		}

		private static void Send(NetworkStream stream, byte code, byte[] data)
		{
			byte[] packet = new byte[4 + data.Length];
			packet[0] = (byte)packet.Length;
			packet[1] = code;
			packet[2] = 4;
			data.CopyTo(packet, 4);
			stream.Write(packet, 0, packet.Length);
		}

		private static byte[] Read(NetworkStream stream)
		{
			byte[] packet = new byte[stream.ReadByte()];
			packet[0] = (byte)packet.Length;
			for (int n = 1; n < packet.Length; )
				n += stream.Read(packet, n, packet.Length - n);
			return packet;
		}
	}
}
