using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.Devices.BankTerminals;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.BankTerminalManagement;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.CashProfileManagement;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.PaymentManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Printer;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Profile;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;
using QuaneRen.MP2003.ProcessingCashDesk.Services;
using QuaneRen.MP2003.ProcessingCashDesk.SessionManagement;
using Xunit;

namespace QuaneRen.Tests.ProcessingCashDesk
{
	/// <summary>
	/// The cash profile (admin password, profile screen), the printer menu's test receipt (056 emulator) and a card
	/// payment on the 012 bank terminal emulator (programs/ProcessingCashDesk/ProcessingCashDeskDevices.sql), run after
	/// the report menu in the same start (PCashDeskProgramTests.Jobs).
	/// </summary>
	public partial class PCashDeskProgramTests
	{
		[Fact]
		public void CashProfileOpensAfterAWrongAdminPasswordTestReceiptAndCardPaymentRunOnTheEmulators()
		{
			Assert.Equal("devices: password asked 2; saved Касса 1 (тест); test receipt; card 1250 A123; ",
				Array.Find(Results.Value, s => s.StartsWith("devices:")));
		}

		// the cashier's answers to the forms of this job: a wrong administrator's password, then the right one
		// (CashSPvg 3 of the profile), the cash desk's name changed on the profile screen and OK; of the two bank
		// terminals the offline one, its authorization code and OK
		private static void AnswerDeviceForms(Queue<string> passwords, List<string> asked)
		{
			Timer timer = new Timer();
			timer.Interval = 300;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					if (!form.Visible) continue;
					if (form is AdminPasswordView)
					{
						asked.Add(form.Text);
						foreach (Control c in form.Controls)
							if (c is TextBox) c.Text = passwords.Dequeue();
						form.DialogResult = DialogResult.OK;
						break;
					}
					if (form is PCashProfileView)
					{
						form.Controls.Find("cashDeskName", true)[0].Text = "Касса 1 (тест)";
						((Button)form.Controls.Find("OkButton", true)[0]).PerformClick();
						break;
					}
					if (form is ChoiceBankTerminalView)
					{
						foreach (Control c in form.Controls.Find("terminal", true))
							if (c.Text.Contains(new OfflineBankTerminal().DeviceFriendlyName)) Click(c);
						break;
					}
					if (form is BankTerminalPaymentView)
					{
						((StringParamPanel)form.Controls.Find("offlineNumberPanel", true)[0]).StringValue = "A123";
						Click(form.Controls.Find("flatButtonOk", true)[0]);
						break;
					}
				}
			};
			timer.Start();
		}

		// 097's flat buttons take no focus, so a click is what the mouse gives them
		private static void Click(Control button)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });
		}

		private static string DevicesJob()
		{
			ISession session = SessionManager.Instance.CurrentSession;
			List<string> asked = new List<string>();
			AnswerDeviceForms(new Queue<string>(new[] { "0000", "7777" }), asked);
			Messages.Clear();

			// the cash profile as the start opens it (space on the splash): the administrator's password first
			new PCashProfileController(session).Show(true, false);
			IMPDataBase dataBase = DataBaseService.GetUniqueInstance().GetOpenedConnect();
			string result = "devices: password asked " + asked.Count + "; saved "
				+ dataBase.GetDir("LOCALCASHPROFILE").Rows[0]["CASHDESKNAME"] + "; ";

			// the printer menu's test receipt on the primary printer
			new TestReceiptController(session).Show();
			result += "test receipt" + string.Join(";", Messages.ToArray()) + "; ";

			// a card payment: of the two terminals the offline one is chosen, the bank terminal's payment screen runs its
			// transaction, which waits for the authorization code typed on that screen
			PaymentInfo payment = new PaymentController(session).Payment(new Money(1250), PaymentType.Card, PrintDocType.Sale);
			result += "card " + payment.PaymentParameters.Summa.DecimalAmount.ToString("0") + " " + payment.PaymentParameters.ACode + "; ";
			return result + string.Join(";", Messages.ToArray());
		}
	}
}
