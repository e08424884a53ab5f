using System;
using System.Data;
using QuaneRen.MP2003.CashDesk.CashDeskSys.OnlineServices;
using QuaneRen.MP2003.Globals;
using QuaneRen.Tests.MobileDataServer;
using QuaneRen.Tests.WebSites;
using Xunit;

namespace QuaneRen.Tests.OnlineServices
{
	public class AvansRecTests
	{
		/// <summary>
		/// A cash desk hands an advance receipt to the data server's AvansRec (through its 017 client, as the
		/// desk does) with a time a minute ago (the list ends strictly before now), finds it in the list of the last hour
		/// and reads it back; once deleted it is gone.
		/// </summary>
		[Fact]
		public void AdvanceReceiptIsKeptListedAndDeletedOnTheDataServer()
		{
			int port = WebSite.FreePort();
			using (MdsProgram mds = new MdsProgram("mds_avans", port, WebSite.FreePort(), ""))
			{
				mds.Start();
				Assert.Contains("online services", mds.WaitFor("online services"));

				AvansRecOnlineService desk = new AvansRecOnlineService("127.0.0.1:" + port, 30000);
				DataTable receipt = desk.AvansTable;
				receipt.Rows.Add(1, "Cashier", new byte[] { 1, 2, 3 }, 7, DateTime.Now.AddMinutes(-1).ToString("yyyyMMddHHmmss"), 1, 3, 2, (short)0, (short)0);
				desk.AddReceipt(receipt);

				DataTable list = desk.GetAllReceipts(TimeSpan.FromHours(1));
				Assert.Equal(1, list.Rows.Count);
				Assert.Equal("Cashier", list.Rows[0][SyncConst.AvansRec.CashierName]);
				Assert.Equal(new byte[] { 1, 2, 3 }, (byte[])desk.GetReceipt(7, 3, 2, 1).Rows[0][SyncConst.AvansRec.AvansRecData]);

				desk.DeleteReceipt(7, 3, 2, 1);
				Assert.Equal(0, desk.GetAllReceipts(TimeSpan.FromHours(1)).Rows.Count);
			}
		}
	}
}
