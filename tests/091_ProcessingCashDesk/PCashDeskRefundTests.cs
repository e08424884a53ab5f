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
		public void SoldReceiptIsFoundByItsNumberForARefundAndAnUnknownNumberIsNotFound()
		{
			string result = Array.Find(Results.Value, s => s.StartsWith("refund:"));
			Assert.Equal("refund: not found: Receipt not found|Информация; body 1001 1002 125.00", result);
		}

		// the main form's refund button (RefundReceiptController) opens the search: a number no receipt of the
		// work day has is not found, the sale's number opens its body with the sold items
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
			bool chosen = false;
			Timer cashier = new Timer();
			cashier.Interval = 300;
			cashier.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					// the number is also that of a receipt of a later shift: the cashier takes the first, the sale's
					ChooseRefundView choose = form as ChooseRefundView;
					if (choose != null && choose.Visible && !chosen)
					{
						chosen = true;
						choose.BeginInvoke((MethodInvoker)delegate { choose.Controller.ChooseReceipt(choose.Controller.Receipts[0]); });
						return;
					}
					if (choose != null && choose.Visible && log.Length > 0)
					{
						choose.Controller.Hide();
						return;
					}
					RefundBodyView body = form as RefundBodyView;
					if (body != null && body.Visible && log.Length == 0)
					{
						foreach (Receipt.OfflineReceiptItem item in body.Controller.RefundReceipt.RefundReceiptItems)
							log.Append(item.ArticleCode).Append(' ');
						log.Append(body.Controller.RefundReceipt.ReceiptSum.ToString("F"));
						body.Controller.Exit();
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
			find.SystemNumber = number + 100;
			find.FindRefundReceipt();
			string notFound = String.Join(";", Messages.GetRange(messages, Messages.Count - messages).ToArray());
			find.SystemNumber = number;
			find.FindRefundReceipt();
			cashier.Stop();

			return "refund: not found: " + notFound + "; body " + log;
		}
	}
}
