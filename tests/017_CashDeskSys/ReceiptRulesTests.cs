using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Threading;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Wrappers;
using QuaneRen.Tests.Firebird;
using Xunit;

namespace QuaneRen.Tests.CashDeskSys
{
	/// <summary>
	/// The cash desk database of the example program (db/firebird and CashDeskExample.sql: bread 1001
	/// at 45, kefir 1002 / 4600000000028 at 80, the fiscal printer emulator as primary printer), which
	/// the wrappers (104) open as their shared data holder and device manager.
	/// </summary>
	public class CashDeskSaleFixture : IDisposable
	{
		public readonly Hashtable DbParam;
		private readonly MPBaseMediator db = new MPBaseMediator();

		public CashDeskSaleFixture()
		{
			string path = FirebirdTestDb.Create("receipt");
			DbParam = FirebirdTestDb.Params(path);
			string script = Path.Combine(FirebirdTestDb.RepoRoot, "programs/CashDeskExample/CashDeskExample.sql");
			ProcessStartInfo psi = new ProcessStartInfo("isql-fb", string.Format("-q -b -user SYSDBA -password {0} {1}:{2} -i \"{3}\"",
				FirebirdTestDb.Password, FirebirdTestDb.Server, path, script));
			psi.UseShellExecute = false;
			using (Process p = Process.Start(psi))
				p.WaitForExit();
			db.Open(DbParam);
			// the profile joins like items (CashPvg.JoinReceiptItems)
			db.ExecuteNonQuery("insert into CASHPROFILEPVG (CASHPROFILEPVGKEY, CASHPROFILEID, CASHPROFILEPVGVALUE) values (2, 1, 1)");
			// the host's settings file, which the cash profile reads the self-service place from
			if (!FileSettings.IsInitialized)
				FileSettings.Init(Path.Combine(Path.GetTempPath(), "quaneren-tests-settings.xml"));
		}

		public SimpleReceipt NewReceipt()
		{
			return new SimpleReceipt(1, 1, 1, 1, "Cashier", 1, DbParam, SystemType.CashDesk, 1);
		}

		/// <summary>Rows of the sales record of one receipt, header first, by SALESNUM.</summary>
		public DataRow[] Sales(int systemNumber)
		{
			QueryParamCollection pars = new QueryParamCollection();
			pars.Add(new QueryParam("SALES", "SRECNUM", "SRECNUM", systemNumber));
			return ((IMPDataBase)db).GetDir(new PrepQuery(string.Format("select * from SALES where SRECNUM={0}SRECNUM order by SALESNUM",
				QueryParam.ParamsPref), pars), true).Select();
		}

		public void Dispose()
		{
			db.Close();
			DataHolder.GetUniqueInstance().Disconnect();
			new MPBaseMediator().DeleteDatabase(DbParam);
		}
	}

	/// <summary>
	/// Rules of the receipt (017 Receipt) as the wrappers' callers meet them: the receipt sum follows
	/// the items' prices and quantities, like items join into one, a cancelled item leaves the sum but is stored as cancelled, a receipt is
	/// paid in one payment that covers it (the change is given back), then printed and stored with its sum.
	/// </summary>
	[CollectionDefinition("CashDesk")]
	public class CashDeskCollection : ICollectionFixture<CashDeskSaleFixture>
	{
	}

	[Collection("CashDesk")]
	public class ReceiptRulesTests
	{
		private readonly CashDeskSaleFixture fixture;

		public ReceiptRulesTests(CashDeskSaleFixture fixture)
		{
			this.fixture = fixture;
		}

		private static void WaitClosed(SimpleReceipt receipt)
		{
			for (int i = 0; i < 300 && receipt.IsOpen; i++)
				Thread.Sleep(100);
		}

		[Fact]
		public void ReceiptSumFollowsPricesAndQuantities()
		{
			SimpleReceipt receipt = fixture.NewReceipt();
			Assert.True(receipt.Open());
			Assert.True(receipt.AddReceiptItem("1001"), receipt.LastMessage);
			Assert.True(receipt.AddReceiptItem("4600000000028"), receipt.LastMessage);
			Assert.Equal(new Money(12500), receipt.ReceiptSum);

			SimpleReceiptItem bread = receipt.GetReceiptItems()[0];
			Assert.True(receipt.SetItemQuantity(bread.ItemID, new Quantity(3m, bread.Quantity.Type, bread.Quantity.PartialType)), receipt.LastMessage);
			Assert.Equal(new Money(13500), receipt.GetReceiptItem(bread.ItemID).TotalCost);
			Assert.Equal(new Money(21500), receipt.ReceiptSum);
			Assert.Equal(new Money(21500), receipt.ReceiptRestSum);
			receipt.CancelReceipt();
		}

		[Fact]
		public void LikeItemsJoinIntoOneItem()
		{
			SimpleReceipt receipt = fixture.NewReceipt();
			Assert.True(receipt.Open());
			Assert.True(receipt.AddReceiptItem("1001"), receipt.LastMessage);
			Assert.True(receipt.AddReceiptItem("4600000000011"), receipt.LastMessage);   // bread by its barcode

			SimpleReceiptItem[] items = receipt.GetReceiptItems();
			Assert.Single(items);
			Assert.Equal(new Quantity(2m, items[0].Quantity.Type, items[0].Quantity.PartialType), items[0].Quantity);
			Assert.Equal(new Money(9000), receipt.ReceiptSum);
			receipt.CancelReceipt();
		}

		[Fact]
		public void CancelledItemLeavesTheSumButStaysInTheRecord()
		{
			SimpleReceipt receipt = fixture.NewReceipt();
			Assert.True(receipt.Open());
			Assert.True(receipt.AddReceiptItem("1001"), receipt.LastMessage);
			Assert.True(receipt.AddReceiptItem("1002"), receipt.LastMessage);
			int bread = receipt.GetReceiptItems()[0].ItemID;
			SimpleReceiptItem kefir = receipt.GetReceiptItems()[1];

			Assert.True(receipt.CancelReceiptItem(kefir.ItemID), receipt.LastMessage);

			// the profile does not show cancelled items; the receipt keeps it for its record
			SimpleReceiptItem[] items = receipt.GetReceiptItems();
			Assert.Equal(1, items.Length);
			Assert.Equal(bread, items[0].ItemID);
			Assert.Equal(new Money(4500), receipt.ReceiptSum);
			int number = receipt.SystemNumber;

			receipt.Payment(new Money(4500));
			WaitClosed(receipt);

			DataRow[] sales = fixture.Sales(number);
			Assert.Equal(4, sales.Length);                       // header, payment, two items
			Assert.Equal(4500m, Convert.ToDecimal(sales[0]["SALESSUM"]));
			Assert.Equal(1, Convert.ToInt32(sales[3]["SALESCANC"]));
			Assert.Equal(0m, Convert.ToDecimal(sales[3]["SALESSUM"]));
		}

		[Fact]
		public void AnUnderpaymentIsRefusedAndAnOverpaymentClosesTheReceipt()
		{
			SimpleReceipt receipt = fixture.NewReceipt();
			Assert.True(receipt.Open());
			Assert.True(receipt.AddReceiptItem("1001"), receipt.LastMessage);
			Assert.True(receipt.AddReceiptItem("1002"), receipt.LastMessage);
			int number = receipt.SystemNumber;

			Exception refused = Assert.Throws<Exception>(() => receipt.Payment(new Money(10000)));
			Assert.Equal("Сумма оплаты не может быть меньше остатка к оплате", refused.Message);
			Assert.True(receipt.IsOpen);
			Assert.Equal(new Money(12500), receipt.ReceiptRestSum);

			receipt.Payment(new Money(15000));                   // 150 for 125: 25 change
			WaitClosed(receipt);
			Assert.False(receipt.IsOpen);

			DataRow[] sales = fixture.Sales(number);
			Assert.Equal(4, sales.Length);                       // header, payment, two items
			Assert.Equal(12500m, Convert.ToDecimal(sales[0]["SALESSUM"]));
			Assert.Equal(15000m, Convert.ToDecimal(sales[1]["SALESSUM"]));
		}
	}
}
