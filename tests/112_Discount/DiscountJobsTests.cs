using System;
using System.Collections;
using System.Data;
using System.Text;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Wrappers;
using QuaneRen.Tests.Firebird;
using QuaneRen.Tests.Globals;
using Example = QuaneRen.MP2003.Wrappers.Example.Program;
using Xunit;

namespace QuaneRen.Tests.Discount
{
	/// <summary>
	/// Discounts of 112 (StdDiscount, loaded by 104's DomainCommon as the profile's IDiscount) on
	/// receipts of the cash desk example, printed on the 056 emulator and stored in SALES.
	/// Each run has an AppDomain of its own (the domain's singletons); needs a display (Xvfb).
	/// </summary>
	public class DiscountJobsTests
	{
		/// <summary>
		/// Runs the job on a fresh database; returns its result and, after a new line, the printed lines
		/// (FRECNUM set, SALESTAG 0) of SALES, read on a connection of the test's own once the job's
		/// domain is gone: code, sum, discount.
		/// </summary>
		private static string Run(CrossAppDomainDelegate job, params string[] dataScripts)
		{
			string[] scripts = new string[dataScripts.Length + 1];
			scripts[0] = "programs/CashDeskExample/CashDeskExample.sql";
			dataScripts.CopyTo(scripts, 1);
			string path = FirebirdTestDb.Create("discount", scripts);
			try
			{
				string result = (string)FreshStart.Run(AppDomain.CurrentDomain.BaseDirectory, job, path);
				MPBaseMediator db = new MPBaseMediator();
				db.Open(FirebirdTestDb.Params(path), false);
				StringBuilder printed = new StringBuilder();
				foreach (DataRow row in db.GetDir("SALES").Rows)
				{
					if (Convert.ToInt32(row["SALESTAG"]) == 0 && !Convert.IsDBNull(row["FRECNUM"]))
						printed.AppendFormat("{0} {1:0} {2:0}|", row["SALESCODE"], row["SALESSUM"], row["SALESDISC"]);
				}
				db.Close();
				return result + "\n" + printed;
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

		[Fact]
		public void OfferAndCardDiscountsArePrintedAndUnknownCardIsRefused()
		{
			string[] result = Run(OfferAndCardJob).Split('\n');
			Assert.Equal("18000 22275", result[0]);
			Assert.Equal("False", result[1]);
			Assert.StartsWith("Дисконтная карта не найдена", result[2]);
			// cheese 200.00 -10 % (the offer beats the card's 5 %), bread 45.00 -5 % by the card
			Assert.Equal("1003 18000 2000|1003 18000 2000|1001 4275 225|", result[3]);
		}

		private static void OfferAndCardJob()
		{
			CashDeskDomainService domain = Example.Start(DbParam);
			Money offer = Example.Sale(domain, DbParam, "1003");
			Money card = Example.Sale(domain, DbParam, "1003", "1001", "7770000000001");
			SimpleReceipt unknown = Example.NewReceipt(domain, DbParam);
			unknown.Open();
			bool loaded = unknown.AddDiscountCard("7779999999999");
			FreshStart.Result = offer.DecimalAmount.ToString("0") + " " + card.DecimalAmount.ToString("0") + "\n"
				+ loaded + "\n" + unknown.LastMessage;
		}

		[Fact]
		public void RuleValuesDatesAndMinimumPrice()
		{
			// 2001: the year-2000 rule is skipped, the next one (10 %) applies; 2002: 5.00 off;
			// 2003: price 30.00 held at the minimum price 40.00
			Assert.Equal("225.00\n2001 9000 1000|2002 9500 500|2003 4000 6000|",
				Run(RulesJob, "tests/112_Discount/DiscountRules.sql"));
		}

		private static void RulesJob()
		{
			CashDeskDomainService domain = Example.Start(DbParam);
			FreshStart.Result = Example.Sale(domain, DbParam, "2001", "2002", "2003").ToString();
		}
	}
}
