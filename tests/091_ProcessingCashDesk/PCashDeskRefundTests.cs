using System;
using System.Data;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.RefundManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.RefundManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.ProcessingCashDesk.Services.ActionDocumentServiceManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.WorkDayManagement;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;
using QuaneRen.MP2003.ProcessingCashDesk.SessionManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Services;
using QuaneRen.MP2003.ProcessingCashDesk.WorkDayManagement;
using Xunit;

namespace QuaneRen.Tests.ProcessingCashDesk
{
	/// <summary>The refund of the sale of SaleJob, found by its number, in the same start (PCashDeskProgramTests.Jobs).</summary>
	public partial class PCashDeskProgramTests
	{
		[Fact]
		public void SoldReceiptFoundByItsNumberIsRefundedInCashPrintedAndStoredAndAnUnknownNumberIsNotFound()
		{
			string result = Array.Find(Results.Value, s => s.StartsWith("refund:"));
			Assert.Equal("refund: not found: Receipt not found|Информация; body 1001 1002 0.00; none selected: Не выбраны позиции для чека|Ошибка; pay 125.00; stored 2:0 12500 | printed True |1:0 12500 |0:1001 4500 |0:1002 8000 |", result);
		}

		// the main form's refund button (RefundReceiptController) opens the search: a number no receipt of the
		// work day has is not found, the sale's number opens its body with the sold items; payment with no item
		// selected is refused, with all items selected the refund is paid in cash, printed and stored
		private static string RefundJob()
		{
			Session session = SessionManager.Instance.CurrentSession;
			IMPDataBase dataBase = DataBaseService.GetUniqueInstance().GetOpenedConnect();
			int number = 0;
			// the receipt of SaleJob: the one that sold kefir (1002)
			foreach (DataRow row in dataBase.GetDir("SALES").Rows)
				if (Convert.ToString(row["SALESCODE"]) == "1002")
					number = Convert.ToInt32(row["SRECNUM"]);
			// the unfinished operations as MainFormController.Run loads them (the refund's slot)
			ActionDocumentService.Init(session.GetGateway<ICashSlotGateway>());
			new ActionDocumentController(session).LoadSavedDocument();
			// the shift was closed by SaleJob (the jobs after it may have opened it again)
			if (!WorkDayManager.GetUniqueInstance().IsSessionOpen)
				typeof(WorkDayController).GetMethod("OpenSession", BindingFlags.Instance | BindingFlags.NonPublic)
					.Invoke(new WorkDayController(session), new object[] { new Money(0) });

			StringBuilder log = new StringBuilder();
			bool paying = false;
			int refundNumber = 0;
			Timer cashier = new Timer();
			cashier.Interval = 300;
			cashier.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					// the sum to refund is paid out in cash (OK of the payment form with the sum it proposes)
					RefundPaymentView payment = form as RefundPaymentView;
					if (payment != null && payment.Visible && !paying)
					{
						paying = true;
						log.Append("; pay ").Append(payment.Controller.TotalSum.ToString("F"));
						payment.BeginInvoke((MethodInvoker)delegate { payment.Controller.Payment(payment.Controller.SumForPayment); });
						return;
					}
					RefundBodyView body = form as RefundBodyView;
					if (body != null && body.Visible && log.Length == 0)
					{
						Receipt refund = body.Controller.RefundReceipt;
						refundNumber = refund.SystemNumber;
						foreach (Receipt.OfflineReceiptItem item in refund.RefundReceiptItems)
							log.Append(item.ArticleCode).Append(' ');
						log.Append(refund.ReceiptSum.ToString("F"));
						// payment with no item to refund is refused; then all items go to payment
						body.BeginInvoke((MethodInvoker)delegate
						{
							body.Controller.ClearItems();
							int before = Messages.Count;
							body.Controller.Accept();
							log.Append("; none selected: ").Append(String.Join(";", Messages.GetRange(before, Messages.Count - before).ToArray()));
							body.Controller.AddItems();
							body.Controller.Accept();
						});
						return;
					}
				}
			};
			cashier.Start();

			new RefundReceiptController(session).Show();
			FindRefundReceiptController find = null;
			foreach (Form form in Application.OpenForms)
				if (form is FindRefundReceiptView && form.Visible)
					find = ((FindRefundReceiptView)form).Controller;
			int messages = Messages.Count;
			string printedBefore = DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.LastRecNum;
			find.SystemNumber = number + 100;
			find.FindRefundReceipt();
			string notFound = String.Join(";", Messages.GetRange(messages, Messages.Count - messages).ToArray());
			find.SystemNumber = number;
			find.FindRefundReceipt();
			cashier.Stop();

			// the refund as the cash desk stores it (SALESREFUND 1): header, payment, items; its fiscal number is the printer's
			string printed = DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.LastRecNum;
			StringBuilder stored = new StringBuilder();
			foreach (DataRow row in dataBase.GetDir("SALES").Rows)
				if (Convert.ToInt32(row["SRECNUM"]) == refundNumber && Convert.ToString(row["SALESREFUND"]) == "1")
				{
					stored.Append(row["SALESTAG"]).Append(':').Append(row["SALESCODE"]).Append(' ').Append(Convert.ToDecimal(row["SALESSUM"]).ToString("0")).Append(" |");
					if (Convert.ToInt32(row["SALESTAG"]) == 2)
						stored.Append(" printed ").Append(printed != printedBefore && Convert.ToString(row["FRECNUM"]) == printed).Append(" |");
				}
			return "refund: not found: " + notFound + "; body " + log + "; stored " + stored;
		}
	}
}
