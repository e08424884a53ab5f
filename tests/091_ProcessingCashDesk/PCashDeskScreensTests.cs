using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.RefundManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Reports;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.ProcessingCashDesk.SessionManagement;
using Xunit;

namespace QuaneRen.Tests.ProcessingCashDesk
{
	/// <summary>The screens of the report menu and the main form's menu, run after the sale in the same start (PCashDeskProgramTests.Jobs).</summary>
	public partial class PCashDeskProgramTests
	{
		[Fact]
		public void SavedSalesReportOfTheReportMenuIsPrintedOnTheEmulatorWithoutAnError()
		{
			Assert.Equal("printed", Results.Value[4]);
		}

		[Fact]
		public void RefundButtonOfTheMainFormShowsItsFastKeyWithItsTexts()
		{
			Assert.Contains("fast key: 4 - Возврат; 4 - Найти чек для возврата", Results.Value);
		}

		// the main form's menu as MainFormController lists it: the refund button's key with its text (the button's
		// caption) and its extended text (a line of the help screen, the status line)
		private static string FastKeyJob()
		{
			foreach (IGuiController controller in MainFormController.Instance.MenuControllers)
			{
				if (controller is RefundReceiptController)
				{
					FastKey key = controller.ControllerInfo.FastKey;
					return string.Format("fast key: {0} - {1}; {0} - {2}", key.ShortDescription, key.Description, key.ExtDescription);
				}
			}
			return "fast key: no refund button";
		}

		private static readonly List<string> Messages = new List<string>();

		// 097's message form waits for the cashier (ShowDialog): a timer of the same thread confirms each
		// one as the cashier would (its visible yes or OK button) and keeps its texts
		private static void AnswerMessages()
		{
			Timer timer = new Timer();
			timer.Interval = 300;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form is MessageForm && form.Visible)
					{
						List<string> texts = new List<string>();
						Collect(form, texts);
						Messages.Add(string.Join("|", texts.ToArray()));
						Control[] yes = form.Controls.Find("yesButton", true);
						if (yes.Length == 0 || !yes[0].Visible) yes = form.Controls.Find("singleYesButton", true);
						// a click (PerformClick skips the flat buttons, which are not selectable)
						typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(yes[0], new object[] { EventArgs.Empty });
						break;
					}
				}
			};
			timer.Start();
		}

		private static void Collect(Control control, List<string> texts)
		{
			foreach (Control child in control.Controls)
			{
				if (child is Label && child.Text.Length > 0) texts.Add(child.Text);
				Collect(child, texts);
			}
		}

		// the report menu's saved sales: two dates, OK prints the range on the primary printer (the 056 emulator)
		private static string ReportJob()
		{
			ISession session = SessionManager.Instance.CurrentSession;
			AnswerMessages();
			new ReportPrintSavedSalesController(session).Print(DateTime.Today.AddDays(-1), DateTime.Today);
			return "printed" + string.Join(";", Messages.ToArray());
		}
	}
}
