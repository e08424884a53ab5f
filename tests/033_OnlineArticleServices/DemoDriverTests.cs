using System;
using System.Data;
using System.IO;
using QuaneRen.MP2003.CashDesk.CashDeskSys.OnlineArticleServices;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.CashDesk.Globals.OnlineArticleServices;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Wrappers;
using QuaneRen.Tests.EventCenterClients;
using QuaneRen.Tests.Firebird;
using QuaneRen.Tests.Globals;
using Example = QuaneRen.MP2003.Wrappers.Example.Program;
using Xunit;

namespace QuaneRen.Tests.OnlineArticleServices
{
	public class DemoDriverTests
	{
		[Fact]
		public void DomainFindsTheDemoServiceWhichChecksThePhoneNumberOfATopUp()
		{
			WriteSettings();
			try
			{
				IOnlineArticleService service = OnlineArticleService.GetUniqueInstance().GetService("Demo");
				OnlineArticleTransactionInfo wrong = new OnlineArticleTransactionInfo("1", new OnlineArticleTransactionParameter[] { Phone("+38050-12345") });
				Assert.Throws<MPCashDeskException>(() => service.CheckTransactionInfo(wrong));
				OnlineArticleTransactionInfo right = new OnlineArticleTransactionInfo("1", new OnlineArticleTransactionParameter[] { Phone("+38050-1234567") });
				service.CheckTransactionInfo(right);
				Assert.EndsWith(":+38050-1234567", right.IndicatorStrings[0]);
			}
			finally
			{
				File.Delete("demoMPSettings.xml");
			}
		}

		[Fact]
		public void OnlineArticleWithThePhoneAndSumEnteredIsAddedToAReceiptAndSold()
		{
			string path = FirebirdTestDb.Create("onlinearticle", "programs/CashDeskExample/CashDeskExample.sql");
			try
			{
				// article 1004, a top-up of 50.00 whose pack names the service (string properties NAME 53 "Demo",
				// SERVICE_CONTRACT_ITEM_EXTERNALID 55 "1")
				EventCenterSale.Execute(path, "INSERT INTO ART (ARTID, GRPID, TAXGRPID, ARTCODE, ARTNAME, ARTSNAME) VALUES (@k, 1, 1, 1004, 'Top-up', 'Top-up')", 4, null);
				EventCenterSale.Execute(path, "INSERT INTO PROPERTYGRP (PROPERTYGRPID, PROPERTYGRPNAME) VALUES (@k, 'Online')", 1, null);
				EventCenterSale.Execute(path, "INSERT INTO STRINGS (STRINGID, STRINGVALUE) VALUES (1, @k)", "Demo", null);
				EventCenterSale.Execute(path, "INSERT INTO STRINGS (STRINGID, STRINGVALUE) VALUES (2, @k)", "1", null);
				EventCenterSale.Execute(path, "INSERT INTO STRPROPERTY (STRPROPERTYKEY, PROPERTYGRPID, STRINGID) VALUES (@k, 1, 1)", 53, null);
				EventCenterSale.Execute(path, "INSERT INTO STRPROPERTY (STRPROPERTYKEY, PROPERTYGRPID, STRINGID) VALUES (@k, 1, 2)", 55, null);
				EventCenterSale.Execute(path, "INSERT INTO PACK (PACKID, ARTID, UNITID, PACKNAME, PACKQUANT, QUANTMASK, PACKDTYPE, ISDEFAULT, PROPERTYGRPID) VALUES (@k, 4, 1, 'Top-up', 1, 0, 1, 1, 1)", 4, null);
				EventCenterSale.Execute(path, "INSERT INTO PACKPRC (PRCLEVELID, PACKID, PACKPRICE, PACKMINPRICE, PACKBONUSMINPRICE) VALUES (1, @k, 5000, 0, 0)", 4, null);
				// the service's slip is printed on the secondary printer: the emulator is both
				EventCenterSale.Execute(path, "INSERT INTO LOCALCASHSYSTYPE (LOCALCASHDEVICEID, LOCALCASHSYSTYPEID) VALUES (1, @k)", "SecondaryPrinter", null);
				string[] result = ((string)FreshStart.Run(AppDomain.CurrentDomain.BaseDirectory, OnlineSaleJob, path)).Split('\n');
				Assert.Equal("1 +380XX-XXXXXXX, 2", result[0]);
				Assert.Equal("refused: Некорректно задан номер телефона", result[1]);
				Assert.Equal("added 50.00", result[2]);
				Assert.Equal("closed", result[3]);
				Assert.Equal("refused: Сумма платежа должна быть кратна 50 грн", result[4]);
				Assert.Equal("1004 5000 ", EventCenterSale.Query(path, "SELECT SALESCODE || ' ' || CAST(SALESSUM AS INTEGER) FROM SALES WHERE SALESTAG = 0"));
			}
			finally
			{
				new MPBaseMediator().DeleteDatabase(FirebirdTestDb.Params(path));
			}
		}

		private static void OnlineSaleJob()
		{
			System.Collections.Hashtable dbParam = FirebirdTestDb.Params((string)FreshStart.Argument);
			WriteSettings();
			CashDeskDomainService domain = Example.Start(dbParam);
			SimpleReceipt receipt = Example.NewReceipt(domain, dbParam);
			receipt.Open();
			// the first call asks the service's parameters, the second sends them filled in
			OnlineItemActionResult asked = receipt.TryAddOnlineReceiptItem(4, 1, null);
			string result = asked.Parameters[0].Id + " " + asked.Parameters[0].Description + ", " + asked.Parameters[1].Id + "\n";
			asked.Parameters[0].Value = "+38050-12345";
			asked.Parameters[1].Value = "50";
			result += (receipt.TryAddOnlineReceiptItem(4, 1, asked.Parameters).IsAddItemError ? "refused: " : "added: ") + receipt.LastMessage + "\n";
			asked.Parameters[0].Value = "+38050-1234567";
			// a fractional sum typed with a dot, in a culture whose decimal separator is the dot: 75.00 is no multiple of 50.00
			System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
			asked.Parameters[1].Value = "75.00";
			string fractional = (receipt.TryAddOnlineReceiptItem(4, 1, asked.Parameters).IsAddItemError ? "refused: " : "added: ") + receipt.LastMessage;
			asked.Parameters[1].Value = "50";
			result += (receipt.TryAddOnlineReceiptItem(4, 1, asked.Parameters).IsAddItemError ? "refused: " : "added ") + receipt.ReceiptSum + "\n";
			// paid: the service's transaction runs, its slip is printed after the receipt
			receipt.Payment(receipt.ReceiptSum);
			for (int i = 0; i < 300 && receipt.IsOpen; i++)
				System.Threading.Thread.Sleep(100);
			result += (receipt.IsOpen ? "open: " + receipt.LastMessage : "closed") + "\n" + fractional;
			File.Delete("demoMPSettings.xml");
			DeviceManager.GetUniqueInstance().Exit();
			FreshStart.Result = result;
		}

		/// <summary>
		/// The driver's settings file (relative name: the working folder), mode "top-up from the cash desk".
		/// </summary>
		private static void WriteSettings()
		{
			DataTable settings = new DataTable("tbSettings");
			settings.Columns.Add("SettingsKey", typeof(string));
			settings.Columns.Add("SettingsValue", typeof(string));
			settings.Rows.Add("WorkModeKey", "ReFillFromSMarket");
			settings.Rows.Add("PhoneNumberMask", "+380XX-XXXXXXX");
			settings.WriteXml("demoMPSettings.xml");
		}

		private static OnlineArticleTransactionParameter Phone(string value)
		{
			OnlineArticleTransactionParameter phone = new OnlineArticleTransactionParameter(1, "phone");
			phone.Value = value;
			return phone;
		}
	}
}
