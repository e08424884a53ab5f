using System;
using System.Reflection;
using System.Windows.Forms;
using QuaneRen.MP2003.CommonUnits.PresenterManagement;
using QuaneRen.MP2003.ProcessingCashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.CashProfileManagement;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Client;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Client;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Profile;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Reports;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;
using QuaneRen.MP2003.ProcessingCashDesk.SessionManagement;
using Xunit;

namespace QuaneRen.Tests.ProcessingCashDesk
{
	/// <summary>
	/// The payment types of the closed loop and the report printer (programs/ProcessingCashDesk/ProcessingCashDeskDevices.sql),
	/// the questionnaire's required question, and the cash profile saved from the administration menu, in the same start
	/// (PCashDeskProgramTests.Jobs; ProfileJob runs the main form's message loop and ends it: it comes last).
	/// </summary>
	public partial class PCashDeskProgramTests
	{
		[Fact]
		public void ChargeAndCreditCloseOfferCashAndTheCardOfTheBankTerminals()
		{
			Assert.Equal("payment types: charge 2 True True; credit close True True",
				Array.Find(Results.Value, s => s.StartsWith("payment types:")));
		}

		[Fact]
		public void FastReportPrintFindsTheReportPrinterOfTheProfile()
		{
			Assert.Equal("report printer: BDA1C227-3FE0-4156-8929-00B5AF8CC025",
				Array.Find(Results.Value, s => s.StartsWith("report printer:")));
		}

		[Fact]
		public void AnEmptyRequiredQuestionIsNamedInTheWarning()
		{
			Assert.Contains("Необходимо заполнить поле «Favourite goods»", Array.Find(Results.Value, s => s.StartsWith("question:")));
		}

		[Fact]
		public void CashProfileSavedFromTheAdministrationMenuEndsTheMainFormsLoopForARestart()
		{
			Assert.Equal("profile: restart True", Array.Find(Results.Value, s => s.StartsWith("profile:")));
		}

		// the payment types "Пополнить" and the credit close show: the card is the type the card button carries
		private static string PaymentTypesJob()
		{
			Session session = SessionManager.Instance.CurrentSession;
			ChargeLoopController charge = new ChargeLoopController(session);
			CloseCreditAccountController close = new CloseCreditAccountController(session);
			return "payment types: charge " + charge.EnabledPaymentList.Count + " " + charge.EnabledPaymentList.ContainsKey(PaymentType.Cash)
				+ " " + charge.EnabledPaymentList.ContainsKey(PaymentType.Card) + "; credit close "
				+ close.EnabledPaymentList.ContainsKey(PaymentType.Cash) + " " + close.EnabledPaymentList.ContainsKey(PaymentType.Card);
		}

		// the printer FastReportPrintView hands the report to when "Print" is answered yes
		private static string ReportPrinterJob()
		{
			return "report printer: " + new FastReportPrintController(SessionManager.Instance.CurrentSession).ReportPrinter;
		}

		// the questionnaire of client 1 with its required question emptied: OK asks to save (yes), then warns
		private static string QuestionJob()
		{
			AnswerMessages();
			int messages = Messages.Count;
			ClientController clients = null;
			foreach (IGuiController controller in MainFormController.Instance.MenuControllers)
				if (controller is ClientController) clients = (ClientController)controller;
			clients.Show();
			clients.SearchCard("7770000000001");
			clients.ShowFormList();
			FormListController formList = (FormListController)Call(clients, "get_FormListController");
			Timer answer = new Timer();
			answer.Interval = 500;
			answer.Tick += delegate
			{
				FormView form = OpenView<FormView>();
				if (form == null) return;
				answer.Stop();
				((StringParamPanel)form.Controls.Find("stringParamPanel1", true)[0]).StringValue = "";
				Click(form.Controls.Find("flatButtonOk", true)[0]);
				Click(form.Controls.Find("flatButtonCancel", true)[0]);
			};
			answer.Start();
			formList.ShowClientForm(formList.LoadClientForms()[0]);
			clients.Exit();
			return "question: " + string.Join(";", Messages.GetRange(messages, Messages.Count - messages).ToArray());
		}

		// the main form's message loop (Program.Main's Application.Run): the cash profile opened as the administration
		// menu opens it, OK on its screen, "Restart" to the question; a loop that does not end fails the whole start
		// (FreshStart's time limit)
		private static string ProfileJob()
		{
			AnswerMessages();
			Form mainForm = (Form)typeof(WinFormPresenterLocator).GetField("mainForm", BindingFlags.Instance | BindingFlags.NonPublic)
				.GetValue(PresentersLocator.Instance);
			Timer open = new Timer();
			open.Interval = 500;
			open.Tick += delegate
			{
				open.Stop();
				new PCashProfileController(SessionManager.Instance.CurrentSession).Show();
			};
			Timer ok = new Timer();
			ok.Interval = 300;
			ok.Tick += delegate
			{
				PCashProfileView profile = OpenView<PCashProfileView>();
				if (profile != null)
					((Button)profile.Controls.Find("OkButton", true)[0]).PerformClick();
			};
			LocalCompManagment.RestartApplication = false;
			open.Start();
			ok.Start();
			Application.Run(mainForm);
			ok.Stop();
			return "profile: restart " + LocalCompManagment.RestartApplication;
		}
	}
}
