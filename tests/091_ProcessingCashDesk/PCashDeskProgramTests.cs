using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ReceiptManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.WorkDayManagement;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.Globals;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.PresenterManagement;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.CashierLogin;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Profile;
using QuaneRen.MP2003.ProcessingCashDesk.Globals;
using QuaneRen.MP2003.ProcessingCashDesk.Services;
using QuaneRen.MP2003.ProcessingCashDesk.SessionManagement;
using QuaneRen.MP2003.ProcessingCashDesk.WorkDayManagement;
using QuaneRen.Tests.Firebird;
using QuaneRen.Tests.Globals;
using Xunit;
using Session = QuaneRen.MP2003.ProcessingCashDesk.SessionManagement.Session;
using Const = QuaneRen.MP2003.ProcessingCashDesk.Globals.Const;

namespace QuaneRen.Tests.ProcessingCashDesk
{
	/// <summary>The program's loader: gateways and presenters are in the library.</summary>
	public class PCashDeskProgramLoader : IGatewayLoader, IPresenterLoader
	{
		public Assembly[] GatewayAssemblies
		{
			get { return new[] { typeof(SessionManager).Assembly }; }
		}

		public Assembly[] PrisenterAssemblies
		{
			get { return new[] { typeof(MainFormView).Assembly }; }
		}
	}

	public partial class PCashDeskProgramTests
	{
		private static string Run(CrossAppDomainDelegate job)
		{
			string path = FirebirdTestDb.Create("pcashdesk091", "programs/CashDeskExample/CashDeskExample.sql",
				"programs/ProcessingCashDesk/ProcessingCashDesk.sql", "programs/ProcessingCashDesk/ProcessingCashDeskDevices.sql", "programs/ProcessingCashDesk/ProcessingCashDeskClients.sql", "programs/ProcessingCashDesk/ProcessingCashDeskRefund.sql");
			try
			{
				return (string)FreshStart.Run(AppDomain.CurrentDomain.BaseDirectory, job, path);
			}
			finally
			{
				new MPBaseMediator().DeleteDatabase(FirebirdTestDb.Params(path));
			}
		}

		/// <summary>
		/// What programs/ProcessingCashDesk does before MainFormController.Run shows anything: settings,
		/// the session manager, the main form with its controller and the presenter locator; then the
		/// database check and the profile as Run loads them.
		/// </summary>
		private static Session Start()
		{
			FileSettingsService.Execute();
			FileSettings.SetParameter(Const.FileSetting.dbTypeCashDesk, "FB");
			FileSettings.SetParameter(Const.FileSetting.srvLocationFB, FirebirdTestDb.Server);
			FileSettings.SetParameter(Const.FileSetting.dbNameFB, (string)FreshStart.Argument);
			FileSettings.SetParameter(Const.FileSetting.loginFB, "SYSDBA");
			FileSettings.SetParameter(Const.FileSetting.pswFB, FirebirdTestDb.Password);
			PCashDeskProgramLoader loader = new PCashDeskProgramLoader();
			SessionManager.Initialize(loader);
			Session admin = SessionManager.Instance.AdminSession;
			MainFormView mainForm = new MainFormView();
			mainForm.Controller = new MainFormController(admin);
			PresentersLocator.Initialize(new WinFormPresenterLocator(mainForm, loader));
			// MainFormController.Run makes itself the application's controller first
			typeof(MainFormController).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, mainForm.Controller);
			DataBaseService.GetUniqueInstance().Execute();
			new PCashProfileController(admin).LoadProfile();
			return admin;
		}

		// WinForms of Mono starts once a process: the jobs run in one fresh start (FreshStart.Run, a process of its own), in
		// the program's order (login, then the shift and the sale, then the screens of PCashDeskScreensTests.cs).
		private static readonly Lazy<string[]> Results = new Lazy<string[]>(() => Run(Jobs).Split('\n'));

		private static void Jobs()
		{
			string login = LoginJob();
			FreshStart.Result = login + "\n" + SaleJob() + "\n" + ReportJob() + "\n" + FastKeyJob() + "\n" + AccountsJob() + "\n" + DevicesJob() + "\n" + ClientsJob()
				+ "\n" + RefundJob() + "\n" + InvoicesJob()
				+ "\n" + QuantityJob() + "\n" + ReceiptsJob()
				+ "\n" + WorkDayJob()
				+ "\n" + PaymentTypesJob() + "\n" + ReportPrinterJob() + "\n" + QuestionJob() + "\n" + MenusJob() + "\n" + ProfileJob();
		}

		[Fact]
		public void CashierLogsInWithHisPasswordAndAWrongPasswordIsRefused()
		{
			Assert.Equal("refused: Фактический кассир не найден; Cashier; raised by the administrator", Results.Value[0]);
		}

		private static string LoginJob()
		{
			Session admin = Start();
			CashierLoginController login = new CashierLoginController(admin);
			string result = "";
			try
			{
				login.Authorization("9999", null);
			}
			catch (MPGatewayException ex)
			{
				result = "refused: " + ex.Message + "; ";
			}
			login.Authorization("1111", null);
			result += SessionManager.Instance.CurrentSession.Cashier.Name;

			// the permission-raise window asked for the supervisor's permission: the administrator's login (CashSPvg 62)
			// grants it as the main login's administrator holds it
			((IMPDbCommandExecuter)DataBaseService.GetUniqueInstance().GetOpenedConnect()).ExecuteNonQuery(
				"INSERT INTO CASHPROFILESPVG (CASHPROFILESPVGKEY, CASHPROFILEID, CASHPROFILESPVGVALUE) VALUES (62, 1, '9090')");
			new PCashProfileController(admin).LoadProfile();
			CashierRisePermissionController rise = new CashierRisePermissionController(admin);
			typeof(CashierRisePermissionController).GetField("permission", BindingFlags.Instance | BindingFlags.NonPublic)
				.SetValue(rise, CashDeskPermissions.GetPermission(CashierPermissions.Supervisor));
			try
			{
				rise.Authorization("9090", null);
				return result + "; raised by the administrator";
			}
			catch (PermissionException ex)
			{
				return result + "; " + ex.Message;
			}
		}
	
		[Fact]
		public void ShiftOpenedTwoArticlesSoldForCashThroughTheReceiptControllerAndShiftClosedWithXReport()
		{
			Assert.Equal("12500 1", Results.Value[1]);
			Assert.Contains("1001 4500 |", Results.Value[2]);
			Assert.Contains("1002 8000 |", Results.Value[2]);
			Assert.Equal("1 False", Results.Value[3]);
		}

		private static object Call(object controller, string method, params object[] args)
		{
			return controller.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(controller, args);
		}

		private static string SaleJob()
		{
			Session session = SessionManager.Instance.CurrentSession;
			// devices and the cash desk domain as MainFormController.Run starts them
			DeviceManager.GetUniqueInstance().Init(PCashProfile.UniqueInstance);
			IMPDataBase dataBase = DataBaseService.GetUniqueInstance().GetOpenedConnect();
			DataHolder.GetUniqueInstance().Connect(dataBase);
			CashProfile.GetUniqueInstance().LoadSettings(dataBase);

			// the shift: WorkDayController.BeginSession without its login and wait screens
			WorkDayController workDay = new WorkDayController(session);
			Money cashIn = (Money)Call(workDay, "OpenWorkDay");
			Call(workDay, "OpenSession", cashIn);

			// a sale as AdditionalServicesController runs it: article code, then barcode, paid in cash
			Receipt receipt = new Receipt(new ReceiptController(session), Receipt.ReceiptType.Sale, 0, true,
				QuaneRen.MP2003.Globals.SystemType.Cashdesk);
			receipt.AddReceiptItem("1001", default(CashProfile.Device), null, false, false);
			receipt.AddReceiptItem("4600000000028", default(CashProfile.Device), null, false, false);
			receipt.CurrentPaymentType = CashDeskPaymentType.Cash;
			Money sum = receipt.RestSum;
			do
			{
				receipt.Payment(receipt.RestSum, null, null, null);
			} while (receipt.NeedPayment);
			string printed = DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.LastRecNum;

			Call(workDay, "CloseSession");

			StringBuilder sales = new StringBuilder();
			foreach (DataRow row in dataBase.GetDir("SALES").Rows)
				sales.Append(row["SALESTAG"]).Append(':').Append(row["SALESCODE"]).Append(' ').Append(row["SALESPRICE"]).Append(" |");
			return sum.DecimalAmount.ToString("0") + " " + printed + "\n" + sales + "\n"
				+ dataBase.GetDir("SESSEND").Rows.Count + " " + WorkDayManager.GetUniqueInstance().IsSessionOpen;
		}
	}
}
