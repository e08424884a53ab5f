using System.Collections.Generic;
using System.Text;
using QuaneRen.MP2003.Globals.CashDesk;
using Xunit;

namespace QuaneRen.Tests.EventCenterClients
{
	public class ECCCashControlTests
	{
		[Fact]
		public void OpenedReceiptReachesTheCashControlServerAsBeginDoc()
		{
			// the server listens on the configured port plus the cash desk number (1)
			List<byte[]> packets = EventCenterSale.Run((int)CashPvg.UseCashControl, 1,
				(int)CashSPvg.adrServerCashControl, "127.0.0.1", (int)CashSPvg.portCashControl, "{port}");
			Assert.Single(packets);
			string packet = Encoding.ASCII.GetString(packets[0]);
			Assert.StartsWith("#CREP;2000;", packet);
			Assert.Contains(";1;\"Cashier\";", packet);
		}
	}
}
