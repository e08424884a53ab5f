using System;
using System.Data;
using System.IO;
using QuaneRen.MP2003.CashDesk.CashDeskSys.OnlineArticleServices;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.CashDesk.Globals.OnlineArticleServices;
using Xunit;

namespace QuaneRen.Tests.OnlineArticleServices
{
	public class DemoDriverTests
	{
		[Fact]
		public void DomainFindsTheDemoServiceWhichChecksThePhoneNumberOfATopUp()
		{
			// the driver's settings file (relative name: the working folder), mode "top-up from the cash desk"
			DataTable settings = new DataTable("tbSettings");
			settings.Columns.Add("SettingsKey", typeof(string));
			settings.Columns.Add("SettingsValue", typeof(string));
			settings.Rows.Add("WorkModeKey", "ReFillFromSMarket");
			settings.Rows.Add("PhoneNumberMask", "+380XX-XXXXXXX");
			settings.WriteXml("demoMPSettings.xml");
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

		private static OnlineArticleTransactionParameter Phone(string value)
		{
			OnlineArticleTransactionParameter phone = new OnlineArticleTransactionParameter(1, "phone");
			phone.Value = value;
			return phone;
		}
	}
}
