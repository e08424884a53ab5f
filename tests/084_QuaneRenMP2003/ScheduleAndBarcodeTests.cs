using System;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using Xunit;

namespace QuaneRen.Tests.MP2003Globals
{
	public class ScheduleAndBarcodeTests
	{
		[Fact]
		public void NextDailyRunKeepsThePeriodAndTheTimeOfDay()
		{
			ScheduleParam param = new ScheduleParam();
			param.PeriodTp = PeriodType.Day;
			param.PeriodVal = 3;
			param.DayStartFrom = DateTime.Today.AddDays(-10);
			param.StartAtTime = new DateTime(2000, 1, 1, 2, 30, 0);

			DateTime next = SchedulerCalculator.CalculateNextArcSession(param);

			Assert.True(next >= DateTime.Now && next < DateTime.Now.AddDays(3));
			Assert.Equal(new TimeSpan(2, 30, 0), next.TimeOfDay);
			Assert.Equal(0, (next.Date - param.DayStartFrom.Date).Days % 3);
		}

		[Fact]
		public void NextWeeklyRunFallsOnTheChosenDay()
		{
			ScheduleParam param = new ScheduleParam();
			param.PeriodTp = PeriodType.Week;
			param.PeriodVal = 1;
			param.DayStartFrom = DateTime.Today.AddDays(-20);
			param.StartAtDay = 7;
			param.StartAtTime = new DateTime(2000, 1, 1, 23, 0, 0);

			DateTime next = SchedulerCalculator.CalculateNextArcSession(param);

			Assert.Equal(DayOfWeek.Sunday, next.DayOfWeek);
			Assert.True(next >= DateTime.Now && next < DateTime.Now.AddDays(7));
		}

		[Fact]
		public void ReceiptBarcodeReadsBackAndRejectsOtherText()
		{
			string barcode = CashDeskHelper.CreateReceiptBarcode(1, 2, 300, 15);
			Assert.Equal("00010002012C000F", barcode);

			int sareaId, systemId, sessionId, systemNumber;
			Assert.True(CashDeskHelper.TryParseReceiptBarcode(barcode, out sareaId, out systemId, out sessionId, out systemNumber));
			Assert.Equal(new int[] { 1, 2, 300, 15 }, new int[] { sareaId, systemId, sessionId, systemNumber });
			Assert.False(CashDeskHelper.TryParseReceiptBarcode("4820000000001", out sareaId, out systemId, out sessionId, out systemNumber));
			Assert.False(CashDeskHelper.TryParseReceiptBarcode("00010002012C00ZZ", out sareaId, out systemId, out sessionId, out systemNumber));
		}
	}
}
