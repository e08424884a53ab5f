using System;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.OnlineServices;
using QuaneRen.Tests.MobileDataServer;
using Xunit;

namespace QuaneRen.Tests.OnlineServices
{
	public class RefundServiceTests
	{
		/// <summary>
		/// A cash desk asks the data server for a sold receipt by its receipt barcode (sales area,
		/// desk, session and receipt number, four hex digits each) and gets its rows; a barcode of
		/// another length is refused.
		/// </summary>
		[Fact]
		public void ReceiptIsFoundByItsBarcode()
		{
			using (MdsProgram mds = new MdsProgram("mds_refund", 5144, 5145, ""))
			{
				MPBaseMediator db = new MPBaseMediator();
				db.Open(mds.DbParams);
				try
				{
					// two sold items of desk 2 in session 3, receipts 10 and 11
					foreach (int[] row in new int[][] { new int[] { 1, 10, 501 }, new int[] { 2, 11, 502 } })
					{
						QueryParamCollection pars = new QueryParamCollection();
						pars.Add(new QueryParam("SALES", "SALESNUM", "SALESNUM", row[0]));
						pars.Add(new QueryParam("SALES", "SRECNUM", "SRECNUM", row[1]));
						pars.Add(new QueryParam("SALES", "SALESCODE", "SALESCODE", row[2]));
						db.ExecuteNonQuery(new PrepQuery(string.Format("insert into SALES (SAREAID, SYSTEMID, SESSID, SALESTAG, SALESREFUND, SALESNUM, SRECNUM, SALESCODE) values (1, 2, 3, 0, 0, {0}SALESNUM, {0}SRECNUM, {0}SALESCODE)", QueryParam.ParamsPref), pars));
					}
				}
				finally
				{
					db.Close();
				}
				mds.Start();
				Assert.Contains("online services", mds.WaitFor("online services"));

				RefundService service = (RefundService)Activator.GetObject(typeof(RefundService), mds.Url("RefundService"));
				OfflineReceiptDataSet receipt = service.GetReceiptData("000100020003000A");
				Assert.Equal(1, receipt.SALES.Rows.Count);
				Assert.Equal(501, ((OfflineReceiptDataSet.SALESRow)receipt.SALES.Rows[0]).SALESCODE);
				Assert.ThrowsAny<Exception>(() => service.GetReceiptData("00010002000300"));
			}
		}
	}
}
