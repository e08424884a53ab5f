using System.Globalization;
using System.Threading;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.Globals.CashDesk;
using Xunit;

namespace QuaneRen.Tests.CashDeskSys
{
	public class CashCalculatorTests
	{
		/// <summary>The calculator's keys give a point; a culture whose separator is a point reads 1.5 as one and a half.</summary>
		[Fact]
		public void DecimalTypedWithAPointIsAddedAsItsValueUnderAPointCulture()
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			try
			{
				CashCalculatorNewController calculator = new CashCalculatorNewController(new CashCalculatorData());
				foreach (string key in new string[] { "1", ".", "5" })
					calculator.ProcessInput(key);
				calculator.ProcessOperation(CalcOperationType.Sum);
				calculator.ProcessInput("1");
				calculator.Calculate(true);
				Assert.Equal("2.5", calculator.ResultValue);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}
	}
}
