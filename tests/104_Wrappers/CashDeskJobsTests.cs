using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Wrappers;
using QuaneRen.Tests.Firebird;
using QuaneRen.Tests.Globals;
using Example = QuaneRen.MP2003.Wrappers.Example.Program;
using Cashier = QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway.Cashier;
using Xunit;

namespace QuaneRen.Tests.Wrappers
{
	/// <summary>
	/// The jobs of programs/CashDeskExample through 104 on a fresh cash desk database (schema and
	/// the example's data) and the 056 fiscal printer emulator. Each job runs in an AppDomain of its
	/// own, because the domain's holders (DataHolder, DeviceManager, the domain service) are singletons.
	/// The working day's session pumps WinForms messages, so the tests need a display (Xvfb).
	/// </summary>
	public class CashDeskJobsTests
	{
		/// <param name="changes">SQL run on the example's data before the job.</param>
		private static string Run(CrossAppDomainDelegate job, params string[] changes)
		{
			string path = FirebirdTestDb.Create("cashdesk", "programs/CashDeskExample/CashDeskExample.sql");
			try
			{
				MPBaseMediator db = new MPBaseMediator();
				db.Open(FirebirdTestDb.Params(path));
				foreach (string change in changes)
					db.ExecuteNonQuery(change);
				db.Close();
				return (string)FreshStart.Run(AppDomain.CurrentDomain.BaseDirectory, job, path);
			}
			finally
			{
				new MPBaseMediator().DeleteDatabase(FirebirdTestDb.Params(path));
			}
		}

		private static Hashtable DbParam
		{
			get { return FirebirdTestDb.Params((string)FreshStart.Argument); }
		}

		private static string Rows(string table, params string[] columns)
		{
			StringBuilder result = new StringBuilder();
			foreach (DataRow row in DataHolder.GetUniqueInstance().LocalDB.GetDir(table).Rows)
			{
				foreach (string column in columns)
					result.Append(row[column] is decimal ? ((decimal)row[column]).ToString("0") : Convert.ToString(row[column])).Append(' ');
				result.Append('|');
			}
			return result.ToString();
		}

		[Fact]
		public void SaleByCodeAndBarcodePaidInCashIsPrintedAndStoredAndUnknownBarcodeIsRefused()
		{
			string[] result = Run(SaleJob).Split('\n');
			Assert.Equal("12500", result[0]);
			Assert.Contains("1001 1 4500 0 |", result[1]);
			Assert.Contains("1002 1 8000 0 |", result[1]);
			Assert.Equal("False", result[2]);
			Assert.StartsWith("Товар не найден", result[3]);
		}

		private static void SaleJob()
		{
			CashDeskDomainService domain = Example.Start(DbParam);
			Money paid = Example.Sale(domain, DbParam, "1001", "4600000000028");
			SimpleReceipt unknown = Example.NewReceipt(domain, DbParam);
			unknown.Open();
			bool added = unknown.AddReceiptItem("2999999999999");
			FreshStart.Result = paid.DecimalAmount.ToString("0") + "\n"
				+ Rows("SALES", "SALESCODE", "FRECNUM", "SALESPRICE", "SALESTAG") + "\n"
				+ added + "\n" + unknown.LastMessage;
		}

		[Fact]
		public void XReportAndDayCloseGoThroughWorkDayAndThePrinter()
		{
			string[] result = Run(CloseDayJob).Split('\n');
			Assert.Equal("False", result[0]);
			Assert.Equal("1 1 |", result[1]);
			Assert.Equal("1 1 |", result[2]);
		}

		private static void CloseDayJob()
		{
			CashDeskDomainService domain = Example.Start(DbParam);
			domain.PrintReport(ReportType.XReport);
			domain.CloseSession();
			domain.CloseWorkDay();
			FreshStart.Result = domain.IsWorkDayOpen + "\n" + Rows("WORKDAYEND", "WORKDAYID", "CASHIERID") + "\n"
				+ Rows("ZREP", "WORKDAYID", "CASHIERID");
		}

		[Fact]
		public void CancelledReceiptIsClosedAndCashInAndOutAreStored()
		{
			string[] result = Run(CancelAndCashIOJob).Split('\n');
			Assert.Equal("True False", result[0]);
			Assert.Equal("1 50000 50000 |0 20000 -20000 |", result[1]);
		}

		private static void CancelAndCashIOJob()
		{
			CashDeskDomainService domain = Example.Start(DbParam);
			SimpleReceipt receipt = Example.NewReceipt(domain, DbParam);
			receipt.Open();
			receipt.AddReceiptItem("1001");
			bool cancelled = receipt.CancelReceipt();
			domain.CashIO(new Money(50000), true, new TxtBinInfo(0, TxtBinCls.CashIO, 0, ""));
			domain.CashIO(new Money(20000), false, new TxtBinInfo(0, TxtBinCls.CashIO, 0, ""));
			FreshStart.Result = cancelled + " " + receipt.IsOpen + "\n" + Rows("CASHIO", "CASHIOINP", "CASHIOSUM", "CASHIOFINAL");
		}

		[Fact]
		public void XReportNeedsItsRightOrACashierWithItFromTheInterface()
		{
			string result = Run(XReportRightsJob,
				"delete from CASHIERPVG where CASHIERPVGKEY = 263",  // CashierPermissions.P42, the X report
				"insert into CASHIERGRP (CASHIERGRPID, CASHIERGRPNAME, CASHIERGRPDISABLED) values (2, 'Seniors', 0)",
				"insert into CASHIER (CASHIERID, CASHIERGRPID, CASHIERNAME, CASHIERDISABLED, CASHIERKEY, CASHIERSAREACONTROL) values (2, 2, 'Senior', 0, '2222', 0)",
				"insert into SAREACASHIER (CASHIERID, SAREAID) values (2, 1)",
				"insert into CASHIERPVG (CASHIERPVGKEY, CASHIERGRPID, CASHIERPVGVALUE) values (263, 2, 1)");
			Assert.Equal("refused, then printed", result);
		}

		private static void XReportRightsJob()
		{
			CashDeskDomainService domain = Example.Start(DbParam);
			string refused = "";
			try
			{
				domain.PrintReport(ReportType.XReport);
			}
			catch (MPDomainException ex)
			{
				refused = ex.Message == CashDeskSysStrings.GetString(17) ? "refused" : ex.Message;
			}
			domain.RunAction += delegate(object sender, RunActionEventArgs e)
			{
				if (e.Action == DomainActions.RisePermissions)
					e.Result = new object[] { new Cashier(domain.DataHolder, domain.CurrentCashProfile, "2222") };
			};
			domain.PrintReport(ReportType.XReport);
			FreshStart.Result = refused + ", then printed";
		}

		[Fact]
		public void ReceiptOpenedForAnotherCashierIsThatCashiers()
		{
			Assert.Equal("2 Senior", Run(OtherCashierJob));
		}

		private static void OtherCashierJob()
		{
			CashDeskDomainService domain = Example.Start(DbParam);
			SimpleReceipt receipt = Example.NewReceipt(domain, DbParam);
			receipt.Open(2, "Senior");
			FreshStart.Result = receipt.OpenCashierID + " " + receipt.OpenCashierName;
		}

		[Fact]
		public void OpenReceiptIsKeptInItsSlotWhenTheProfileSavesSlots()
		{
			Assert.Equal("1", Run(SlotJob,
				"insert into CASHPROFILEPVG (CASHPROFILEPVGKEY, CASHPROFILEID, CASHPROFILEPVGVALUE) values (310, 1, 1)"));  // CashPvg.SavingCashSlot
		}

		private static void SlotJob()
		{
			CashDeskDomainService domain = Example.Start(DbParam);
			SimpleReceipt receipt = Example.NewReceipt(domain, DbParam);
			receipt.Open();
			receipt.AddReceiptItem("1001");
			FreshStart.Result = DataHolder.GetUniqueInstance().LocalDB.GetDir("CASHSLOT").Rows.Count.ToString();
		}

		/// <summary>An order of bread (1001) as the waiter's back end keeps it, made by a wrapper of its own.</summary>
		private static byte[] OrderBytes()
		{
			SimpleRestaurantReceipt order = new SimpleRestaurantReceipt(1, 1, 1, 1, "Cashier", 1, DbParam, SystemType.CashDesk, Example.CashProfileId);
			order.Open();
			order.AddReceiptItem("1001");
			return order.SerializeReceipt();
		}

		/// <summary>The same receipt with a Hashtable, a type no receipt holds, among its business variables.</summary>
		private static byte[] WithOtherType(byte[] receipt)
		{
			BinaryFormatter formatter = new BinaryFormatter();
			Receipt copy = (Receipt)formatter.Deserialize(new MemoryStream(receipt));
			copy.ReceiptEnvironment.Add(Guid.Empty, new Hashtable());
			MemoryStream result = new MemoryStream();
			formatter.Serialize(result, copy);
			return result.ToArray();
		}

		[Fact]
		public void OrderBytesOpenInTheWrappersAndBytesHoldingAnotherTypeAreRefused()
		{
			Assert.Equal("4500 SerializationException SerializationException", Run(OrderBytesJob));
		}

		private static void OrderBytesJob()
		{
			Example.Start(DbParam);
			byte[] order = OrderBytes();
			string result = new SimpleRestaurantReceipt(1, 1, 1, 1, "Cashier", 1, order, DbParam, SystemType.CashDesk, Example.CashProfileId)
				.ReceiptSum.DecimalAmount.ToString("0");
			foreach (bool restaurant in new bool[] { true, false })
			{
				try
				{
					if (restaurant)
						new SimpleRestaurantReceipt(1, 1, 1, 1, "Cashier", 1, WithOtherType(order), DbParam, SystemType.CashDesk, Example.CashProfileId);
					else
						new SimpleReceipt(1, 1, 1, 1, "Cashier", 1, WithOtherType(order), DbParam, SystemType.CashDesk, Example.CashProfileId);
				}
				catch (Exception ex)
				{
					result += " " + ex.GetType().Name;
				}
			}
			FreshStart.Result = result;
		}

		[Fact]
		public void PostponedOrderLoadsIntoTheDomainAndOneHoldingAnotherTypeIsRefused()
		{
			Assert.Equal("True False True False", Run(PostponedOrderJob,
				"insert into CASHPROFILEPVG (CASHPROFILEPVGKEY, CASHPROFILEID, CASHPROFILEPVGVALUE) values (52, 1, 1)",     // CashPvg.UseRestaurant
				"insert into CASHPROFILEPVG (CASHPROFILEPVGKEY, CASHPROFILEID, CASHPROFILEPVGVALUE) values (256, 1, 1)"));  // CashPvg.UseOfflineMode
		}

		private static void PostponedOrderJob()
		{
			CashDeskDomainService domain = Example.Start(DbParam);
			byte[] order = OrderBytes();
			FreshStart.Result = domain.Restaurant.LoadPostponedReceipt(order, "1") + " " + domain.Restaurant.LoadPostponedReceipt(WithOtherType(order), "2")
				+ " " + domain.Market.LoadPostponedReceipt(order, "3") + " " + domain.Market.LoadPostponedReceipt(WithOtherType(order), "4");
		}

		[Fact]
		public void ArticleSearchInAllGroupsFindsEachArticleOnce()
		{
			Assert.Equal("Bread Kefir ", Run(SearchJob,
				"insert into EXTGRP (EXTGRPID, SAREAID, EXTGRPNAME) values (1, 1, 'Food')",
				"insert into EXTGRP (EXTGRPID, SAREAID, PARENTEXTGRPID, EXTGRPNAME) values (2, 1, 1, 'Dairy')",
				"insert into ARTEXTGRP (EXTGRPID, ARTID) values (1, 1)",
				"insert into ARTEXTGRP (EXTGRPID, ARTID) values (2, 2)"));
		}

		private static void SearchJob()
		{
			CashDeskDomainService domain = Example.Start(DbParam);
			System.Collections.Generic.List<ArtFullScoInfo> arts = new System.Collections.Generic.List<ArtFullScoInfo>();
			domain.LoadFindArtsFromExtGroup(null, "e", arts);
			StringBuilder names = new StringBuilder();
			foreach (ArtFullScoInfo art in arts)
				names.Append(art.ArtName).Append(' ');
			FreshStart.Result = names.ToString();
		}
	}
}
