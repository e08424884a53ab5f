using System.Collections.Generic;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals.CashDesk.MessageService;
using QuaneRen.Tests.EventCenterClients;
using QuaneRen.Tests.Firebird;
using QuaneRen.Tests.Globals;
using Xunit;
using Example = QuaneRen.MP2003.Wrappers.Example.Program;

namespace QuaneRen.Tests.MessageCenterClients
{
	public class ReceiptSumMessageTests
	{
		[Fact]
		public void SumReachedByTheSaleShowsTheMessageOnTheBottomLine()
		{
			// the receipt sum client (069), its bottom line message from 100.00 on;
			// bread (45.00) stays below the sum, kefir brings the receipt to 125.00
			Assert.Equal(new string[] { "Receipt 125.00: ask for the discount card" },
				Shown("bfc1aa53-2820-4e44-a185-d8834093db7f", "10000", "Receipt {Sum}: ask for the discount card"));
		}

		[Fact]
		public void ArticleFoundShowsItsMessageWhenTheArticleIsAdded()
		{
			// the article found client (069), its bottom line message for kefir (1002), added by its barcode
			Assert.Equal(new string[] { "Found: Kefir" }, Shown("58eb7ad7-a21b-41b2-a6f6-98dfd5edbfe4", "1002", "Found: {Article}"));
		}

		[Fact]
		public void LineOutsideTheIncludedGroupsIsLeftOutOfTheSum()
		{
			// bread (article 1) is excluded by T!=, kefir (80.00) is in no group of C=2:
			// nothing counts toward the 40.00 threshold
			Assert.Empty(Shown("bfc1aa53-2820-4e44-a185-d8834093db7f", "4000;T!=1;C=2", "Receipt {Sum}"));
		}

		/// <summary>The bottom line messages of the example's sale with one client's message (condition, text) active.</summary>
		private static string[] Shown(string clientId, string condition, string text)
		{
			string path = FirebirdTestDb.Create("msgcenter", "programs/CashDeskExample/CashDeskExample.sql");
			try
			{
				EventCenterSale.Execute(path, "INSERT INTO MSGSUB (MSGSUBID, MSGSUBCONDID, ISACTIVE) VALUES (@k, 1, 1)", clientId, null);
				EventCenterSale.Execute(path, "INSERT INTO MSGSUBPARAM (MSGSUBPARAMID, MSGSUBCONDID, CASHMSGSUBID, PARAMCOND, PARAMTEXT, ISACTIVE) "
					+ "VALUES (1, 1, 'BottomLine', @k, @v, 1)", condition, text);
				return (string[])FreshStart.Run(System.AppDomain.CurrentDomain.BaseDirectory, SaleJob, path);
			}
			finally
			{
				new MPBaseMediator().DeleteDatabase(FirebirdTestDb.Params(path));
			}
		}

		private static void SaleJob()
		{
			System.Collections.Hashtable dbParam = FirebirdTestDb.Params((string)FreshStart.Argument);
			CashDeskDomainService domain = Example.Start(dbParam);
			List<string> shown = new List<string>();
			domain.BottomLineMessages.MessageRecived += delegate(object sender, MessageRecivedEventArgs e) { shown.Add(e.Message); };
			Example.Sale(domain, dbParam, "1001", "4600000000028");
			DeviceManager.GetUniqueInstance().Exit();
			FreshStart.Result = shown.ToArray();
		}
	}
}
