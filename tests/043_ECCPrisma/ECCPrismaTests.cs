using System.Collections.Generic;
using System.Text;
using QuaneRen.Globals.Units;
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
			List<string> sums = new List<string>();
			foreach (byte[] packet in packets)
			{
				string text = Encoding.ASCII.GetString(packet);
				string[] fields = text.Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
				Assert.Equal("KKM1", fields[0]);
				Assert.Equal("Cashier", fields[3]);
				// every packet of the sale, the payment's too, carries the receipt's number
				Assert.Equal("1", text.Substring(63, 10).Trim());
				modes.Add(fields[1]);
				// mode, then the goods sum and the receipt sum of the fixed-width record
				sums.Add(fields[1] + " " + text.Substring(179, 15).Trim() + " " + text.Substring(194, 15).Trim());
			}
			// receipt opened, the two items, the payment, its sum, the change, receipt closed
			modes.Sort();
			Assert.Equal(new string[] { "37", "39", "4", "5", "50", "6", "6" }, modes.ToArray());
			Assert.Contains("6 " + M(4500) + " " + M(0), sums);
			Assert.Contains("6 " + M(8000) + " " + M(0), sums);
			Assert.Contains("37 " + M(12500) + " " + M(0), sums);
			Assert.Contains("39 " + M(0) + " " + M(12500), sums);
		}

		private static string M(int value)
		{
			return new Money(value).ToString("F");
		}
	}
}
