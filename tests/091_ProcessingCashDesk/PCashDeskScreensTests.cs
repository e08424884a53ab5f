using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using QuaneRen.MP2003.CommonUnits.PresenterManagement;
using QuaneRen.MP2003.ProcessingCashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.RefundManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Reports;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ExtendedMenu;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;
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
		public void HelpScreenOfTheMainFormListsEachKeyWithItsText()
		{
			Assert.Equal("help: 2 - Клиенты, карты и анкеты; 4 - Найти чек для возврата; Alt+F11 - Открыть калькулятор Windows;"
				+ " Ctrl+F3 - Открыть выбор отчетных форм; Esc - Закрыть смену, день или выйти из программы; F1 - Справка по клавишам экрана;"
				+ " F11 - Открыть калькулятор кассы; Вправо - Открыть расширенное меню; fast key: 4 - Возврат", Array.Find(Results.Value, s => s.StartsWith("help:")));
		}

		// the help screen as the main form opens it (MainFormController.Run has the form set up first): a line "key - text"
		// a key of the main form and its menu; the
		// refund button's caption is its key's text
		private static string FastKeyJob()
		{
			MainFormView mainForm = (MainFormView)typeof(WinFormPresenterLocator).GetField("mainForm", BindingFlags.Instance | BindingFlags.NonPublic)
				.GetValue(PresentersLocator.Instance);
			typeof(MainFormView).GetMethod("InitMainForm", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(mainForm, null);
			HelpFormView help = new HelpFormView();
			string result = "help: " + help.Controls[help.Controls.Count - 1].Text.TrimEnd().Replace(Environment.NewLine, "; ");
			foreach (IGuiController controller in MainFormController.Instance.MenuControllers)
				if (controller is RefundReceiptController)
					result += "; fast key: " + controller.ControllerInfo.FastKey.ShortDescription + " - " + controller.ControllerInfo.FastKey.Description;
			return result;
		}

		[Fact]
		public void ExtendedMenuItemsCarryTheProfilesKeysAndItsDigitTwoOpensThePrintMenu()
		{
			Assert.Equal("menus: 1 - Меню кассира, 2 - Меню принтера, 3 - Отчеты, 4 - Сервис; print: 1 - Тестовый чек",
				Array.Find(Results.Value, s => s.StartsWith("menus:")));
		}

		// the extended menu as the main form opens it, its items' captions; keys as the cash desk keyboard hands them to the
		// main form (DeviceManager): 2 opens the print menu, Left goes back twice
		private static string MenusJob()
		{
			MainFormController.Instance.ShowExtendedMenu();
			string result = "menus: " + MenuItems(OpenView<ExtendedMenuView>());
			DeviceManager.GetUniqueInstance().OnFormKeyDown(new KeyEventArgs(Keys.D2));
			result += "; print: " + MenuItems(OpenView<PrinterMenuView>());
			DeviceManager.GetUniqueInstance().OnFormKeyDown(new KeyEventArgs(Keys.Left));
			DeviceManager.GetUniqueInstance().OnFormKeyDown(new KeyEventArgs(Keys.Left));
			return result;
		}

		private static string MenuItems(Form menu)
		{
			List<string> items = new List<string>();
			if (menu == null) return "not opened";
			foreach (Control item in menu.Controls.Find("pnlMenu", true)[0].Controls)
				if (item is Button) items.Insert(0, item.Text);
			return string.Join(", ", items.ToArray());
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
