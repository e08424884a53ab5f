using System.Collections.Generic;
using System.Text;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Globals.CashDesk;
using Xunit;

namespace QuaneRen.Tests.EventCenterClients
{
	public class ECCPOSIntellectTests
	{
		[Fact]
		public void SoldReceiptReachesThePosIntellectServer()
		{
			// the server listens on the configured port plus the cash desk number (1)
			List<byte[]> packets = EventCenterSale.Run((int)CashPvg.UsePOSIntellect, 1,
				(int)CashSPvg.POSIntellectIPAddress, "127.0.0.1", (int)CashSPvg.POSIntellectPort, "{port}");
			StringBuilder all = new StringBuilder();
			foreach (byte[] packet in packets)
				all.Append(Encoding.UTF8.GetString(packet));
			Assert.Contains("<FunctionNumber>" + (int)CashDeskEvents.OpenReceipt + "</FunctionNumber>", all.ToString());
			Assert.Contains("<FunctionNumber>" + (int)CashDeskEvents.AddReceiptAfterAdd + "</FunctionNumber>", all.ToString());
			Assert.Contains("<CashierName>Cashier</CashierName>", all.ToString());
			// the article added (051's AddArticle) and the payment (its PaymentReceipt) with their data
			Assert.Contains("<ArticleCode>1001</ArticleCode>", all.ToString());
			Assert.Contains("<Price>" + new Money(8000).ToString("N") + "</Price>", all.ToString());
			Assert.Contains("<Summa>" + new Money(12500).ToString("N") + "</Summa>", all.ToString());
			Assert.Contains("<ReceiptSum>" + new Money(12500).ToString("N") + "</ReceiptSum>", all.ToString());
		}
	}
}
