using System;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.WorkDayManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Services;
using QuaneRen.MP2003.ProcessingCashDesk.SessionManagement;
using QuaneRen.MP2003.ProcessingCashDesk.WorkDayManagement;
using QuaneRen.MP2003.CommonUnits.ControllerManagement;
using Xunit;

namespace QuaneRen.Tests.ProcessingCashDesk
{
	/// <summary>The work day's end, run last in the program's start (PCashDeskProgramTests.Jobs): it closes the work day.</summary>
	public partial class PCashDeskProgramTests
	{
		[Fact]
		public void ReceiptCopyPrintedThenWorkDayClosedWithZReportAndASecondCloseRefused()
		{
			Assert.Equal("workday: copy printed; 1 1 False; refused: Work day not opened; calculator 3",
				Array.Find(Results.Value, s => s.StartsWith("workday:")));
		}

		// the cashier menu's receipt copy, then the exit form's "close work day" once the cashier said yes
		// (WorkDayController.EndWorkDay: the Z report on the emulator, ZREP and WORKDAYEND saved), then again
		private static string WorkDayJob()
		{
			ISession session = SessionManager.Instance.CurrentSession;
			int messages = Messages.Count;
			new ReceiptCopyController(session).Show();
			string result = "workday: " + (Messages.Count == messages ? "copy printed" : string.Join(";", Messages.ToArray()));
			WorkDayController workDay = new WorkDayController(session);
			// a shift the jobs before left open is closed first (the exit form's "close shift")
			if (WorkDayManager.GetUniqueInstance().IsSessionOpen)
				workDay.EndSession();
			workDay.EndWorkDay();
			IMPDataBase dataBase = DataBaseService.GetUniqueInstance().GetOpenedConnect();
			result += "; " + dataBase.GetDir("ZREP").Rows.Count + " " + dataBase.GetDir("WORKDAYEND").Rows.Count
				+ " " + WorkDayManager.GetUniqueInstance().IsWorkDayOpen;
			try
			{
				workDay.EndWorkDay();
			}
			catch (MPControllerException ex)
			{
				result += "; refused: " + ex.Message;
			}
			// the cash calculator: 1.5 typed on its keys times 2
			CashCalculatorController calculator = new CashCalculatorController(session);
			foreach (string key in new string[] { "1", ".", "5" })
				calculator.ProcessInput(key);
			calculator.ProcessOperation(CalcOperationType.Multiply);
			calculator.ProcessInput("2");
			calculator.Calculate(true);
			result += "; calculator " + calculator.ResultValue;
			return result;
		}
	}
}
