using System.Collections.Generic;
using System.Text;
using QuaneRen.MP2003.Globals.CashDesk;
using Xunit;

namespace QuaneRen.Tests.EventCenterClients
{
	public class ECCPrismaTests
	{
		[Fact]
		public void SoldReceiptReachesThePrismaLoggerFromOpeningToClose()
		{
			List<byte[]> packets = EventCenterSale.Run((int)CashPvg.UseExternalLogger, 0,
				(int)CashSPvg.LoggerRemoteServerAddress, "127.0.0.1", (int)CashSPvg.LoggerRemoteServerPort, "{port}");
			List<string> modes = new List<string>();
			foreach (byte[] packet in packets)
			{
				string[] fields = Encoding.ASCII.GetString(packet).Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
				Assert.Equal("KKM1", fields[0]);
				Assert.Equal("Cashier", fields[3]);
				modes.Add(fields[1]);
			}
			// receipt opened, its sum, the change, receipt closed
			Assert.Equal(new string[] { "4", "39", "50", "5" }, modes.ToArray());
		}
	}
}
