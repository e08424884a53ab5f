using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Accounts;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Accounts;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Profile;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.WorkDayManagement;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.ProcessingCashDesk.OnlineServices;
using QuaneRen.MP2003.ProcessingCashDesk.Services.ActionDocumentServiceManagement;
using QuaneRen.MP2003.ProcessingCashDesk.SessionManagement;
using QuaneRen.MP2003.ProcessingCashDesk.WorkDayManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.ActionDocument;
using QuaneRen.Tests.Firebird;
using QuaneRen.Tests.Globals;
using Xunit;

namespace QuaneRen.Tests.ProcessingCashDesk
{
	/// <summary>
	/// Job 1, accounts and the closed loop, run after the report menu in the same start (Jobs): the
	/// closed-loop hub of the main form with the processing center (programs/ProcessingCenter on the
	/// cash desk's database, a free port), its forms reached from the hub and driven through their
	/// controllers as their buttons do.
	/// </summary>
	public partial class PCashDeskProgramTests
	{
		[Fact]
		public void ClosedLoopOpensChargesAndClosesADepositAndACreditAccountsScreenOpensAnAccountAndMovesMoneyThroughTheProcessingCenterAndMistakesAreRefused()
		{
			Assert.Equal("accounts: unknown False card True Client opened 100.00 charge True 150.00 close True 0.00"
				+ " list 4 Personal Депозит/Наличные 0.00 movement 4 Personal Депозит/Наличные 20.00"
				+ " | credit True 0.00 local True charge False list 3 Credit Кредит/Наличные 0.00 lent 3 Credit Кредит/Наличные 3000.00"
				+ " close True debt 3000.00 Too small payment sum paid True printed True -"
				+ " | Card not found 0000000000000|Warning caption;Is account open Client|Question caption;"
				+ "Incorrect operation sum|Warning caption;Incorrect operation sum|Warning caption;Is account charge 0.20 Rouble Personal Client|Question caption;"
				+ "Is account withdraw 1200.00 Rouble Credit Credit client|Question caption;Max credit exceeded|Warning caption;"
				+ "Is account withdraw 30.00 Rouble Credit Credit client|Question caption;Not load data from server question|Предупреждение",
				Array.Find(Results.Value, s => s.StartsWith("accounts:")));
		}

		private static T OpenView<T>() where T : Form
		{
			foreach (Form form in Application.OpenForms)
				if (form is T && form.Visible) return (T)form;
			return null;
		}

		private static string AccountsJob()
		{
			Session session = SessionManager.Instance.CurrentSession;
			string db = (string)FreshStart.Argument;
			int port = FreePort();
			string connection = string.Format("DataSource={0};Database={1};User=SYSDBA;Password={2};Charset=UTF8",
				FirebirdTestDb.Server, db, FirebirdTestDb.Password);
			RunScripts(connection, "ProcessingCashDeskClosedLoop.sql", "ProcessingCashDeskAccounts.sql");
			using (FbConnection con = new FbConnection(connection))
			{
				con.Open();
				using (FbCommand cmd = new FbCommand("UPDATE CASHPROFILESPVG SET CASHPROFILESPVGVALUE = @address WHERE CASHPROFILESPVGVALUE = '127.0.0.1:5340'", con))
				{
					cmd.Parameters.AddWithValue("@address", "127.0.0.1:" + port);
					cmd.ExecuteNonQuery();
				}
			}
			new PCashProfileController(session).LoadProfile();

			string settings = Path.Combine(Path.GetTempPath(), "pc091_" + Guid.NewGuid().ToString("N") + ".xml");
			File.WriteAllText(settings, Settings(db, "RootFlag", "1", "Port", port.ToString()));
			Process center = null;
			try
			{
				center = StartProgram(Path.Combine(FirebirdTestDb.RepoRoot, "programs/ProcessingCenter/bin/Debug/ProcessingCenter.exe"),
					"\"" + settings + "\"", "Processing center");
				return "accounts:" + ClosedLoopSteps(session, connection) + "\n" + MovementSteps(session) + "\n" + AccountKeySteps(session)
					+ "\n" + AccountListKeySteps(session) + "\n" + HubCardReaderSteps(session);
			}
			catch (Exception ex)
			{
				return "accounts: " + ex.ToString().Replace('\n', ' ');
			}
			finally
			{
				if (center != null)
				{
					center.StandardInput.WriteLine();
					if (!center.WaitForExit(20000)) center.Kill();
				}
				File.Delete(settings);
			}
		}

		private static void RunScripts(string connection, params string[] files)
		{
			using (FbConnection con = new FbConnection(connection))
			{
				con.Open();
				foreach (string file in files)
				{
					string script = File.ReadAllText(Path.Combine(FirebirdTestDb.RepoRoot, "programs/ProcessingCashDesk/" + file));
					foreach (string sql in script.Substring(script.IndexOf("*/") + 2).Split(';'))
						if (sql.Trim().Length > 0)
							using (FbCommand cmd = new FbCommand(sql, con))
							{
								try
								{
									cmd.ExecuteNonQuery();
								}
								catch (FbException ex) when (ex.ErrorCode == 335544665)
								{
									// the row is there already: another job's data of the same start set it
								}
							}
				}
			}
		}

		private static string Accounts(ClosedLoopController hub)
		{
			return hub.BasicAccount == null ? "-" : hub.BasicAccount.AccountSum.DecimalAmount.ToString("0.00");
		}

		// the account list of the accounts screen: picks the client's account of the type, gives the count, the type
		// and kind the screen shows and its balance
		private static string ChooseAccount(AccountsController accounts, int type)
		{
			accounts.ShowFindAccountForm();
			FindAccountView find = OpenView<FindAccountView>();
			Account[] list = find.Controller.LoadClientAccounts();
			find.Controller.SetSelectedAccount(Array.Find(list, a => a.AccountTypeID == type));
			AccountsView screen = OpenView<AccountsView>();
			return list.Length + " " + accounts.CurrentAccount.AccountTypeName + " " + screen.Controls.Find("labelType", true)[0].Text
				+ "/" + screen.Controls.Find("labelKind", true)[0].Text + " " + accounts.CurrentAccount.AccountSum.DecimalAmount.ToString("0.00");
		}

		private static string ClosedLoopSteps(Session session, string connection)
		{
			AnswerMessages();
			int answered = Messages.Count;
			if (!WorkDayManager.GetUniqueInstance().IsSessionOpen)
			{
				WorkDayController workDay = new WorkDayController(session);
				Call(workDay, "OpenSession", new Money(0));
			}
			// the operations' action documents, as MainFormController.Run starts them
			ActionDocumentService.Init(session.GetGateway<ICashSlotGateway>());
			ClosedLoopController hub = new ClosedLoopController(session);
			hub.Show();
			string result = " unknown " + hub.SearchCard("0000000000000");
			result += " card " + hub.SearchCard("7770000000001") + " " + hub.CurrentClient.ClientName;

			hub.ShowOpenLoopForm();
			QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop.OpenDepositLoopView open =
				OpenView<QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop.OpenDepositLoopView>();
			open.Controller.OpenAccounts(new Money(100m), "", PaymentType.Cash);
			open.Controller.Exit();
			result += " opened " + Accounts(hub);

			hub.ShowChargeLoopForm();
			QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop.ChargeLoopView charge =
				OpenView<QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop.ChargeLoopView>();
			result += " charge " + (charge != null);
			if (charge != null)
			{
				charge.Controller.ChargeAccount(new Money(50m), PaymentType.Cash);
				// resumed as after a failure between the server's credit and the saved flag: no second credit
				ChargeAccountActionDocument charged = (ChargeAccountActionDocument)typeof(ChargeLoopController)
					.GetField("actionDocument", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(charge.Controller);
				charged.BasicAccountCharged = false;
				charge.Controller.ChargeAccount(new Money(50m), PaymentType.Cash);
				charge.Controller.Exit();
			}
			result += " " + Accounts(hub);

			hub.ShowCloseLoopForm();
			QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop.CloseDepositAccountView close =
				OpenView<QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop.CloseDepositAccountView>();
			result += " close " + (close != null);
			if (close != null)
				close.Controller.CloseAccounts();
			result += " " + Accounts(hub);
			hub.Hide();

			// the accounts screen: the client by card, the list of his accounts, a movement form
			AccountsController accounts = new AccountsController(session);
			accounts.Show();
			accounts.SearchCard("7770000000001");
			OpenCashAccount(accounts, 5);
			result += " list " + ChooseAccount(accounts, 5);
			accounts.ShowChargeAccountForm();
			MovementAccountView movement = OpenView<MovementAccountView>();
			movement.Controller.ExecuteOperation(new Money(0), null);
			movement.Controller.ExecuteOperation(new Money(-20m), null);
			movement.Controller.ExecuteOperation(new Money(20m), null);
			accounts.SearchCard("7770000000001");
			result += " movement " + ChooseAccount(accounts, 5);
			accounts.Exit();
			result += CreditSteps(session, connection, hub, accounts);
			return result + " | " + string.Join(";", Messages.GetRange(answered, Messages.Count - answered).ToArray());
		}

		// the closed loop on credit (ProcessingCashDeskCredit.sql): the hub opens the credit, the accounts screen
		// lends on it (over the limit refused), the hub closes it, the debt paid in cash (too small a sum refused)
		private static string CreditSteps(Session session, string connection, ClosedLoopController hub, AccountsController accounts)
		{
			RunScripts(connection, "ProcessingCashDeskCredit.sql");
			new PCashProfileController(session).LoadProfile();
			// the online services as MainFormController.Run starts them (the data server of the local profile)
			OnlineServiceManager.GetUniqueInstance().Init(PCashProfile.UniqueInstance);
			hub.Show();
			hub.SearchCard("7770000000020");
			hub.ShowOpenLoopForm();
			QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop.OpenCreditLoopView open =
				OpenView<QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop.OpenCreditLoopView>();
			string result = " | credit " + (open != null);
			if (open != null)
				open.Controller.OpenAccounts("");
			result += " " + Accounts(hub) + " local " + hub.IsLocalBasicAccount();
			// a local credit account takes no top-up: its debt is paid when it is closed
			hub.ShowChargeLoopForm();
			result += " charge " + (OpenView<QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop.ChargeLoopView>() != null);
			hub.Hide();

			accounts.Show();
			accounts.SearchCard("7770000000020");
			result += " list " + ChooseAccount(accounts, 2);
			accounts.ShowWithdrawAccountForm();
			MovementAccountView movement = OpenView<MovementAccountView>();
			movement.Controller.ExecuteOperation(new Money(120000m), null);
			movement.Controller.ExecuteOperation(new Money(3000m), null);
			accounts.SearchCard("7770000000020");
			result += " lent " + ChooseAccount(accounts, 2);
			accounts.Exit();

			hub.Show();
			hub.SearchCard("7770000000020");
			hub.ShowCloseLoopForm();
			QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop.CloseCreditAccountView close =
				OpenView<QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop.CloseCreditAccountView>();
			result += " close " + (close != null);
			if (close != null)
			{
				result += " debt " + close.Controller.ReceiptSum.DecimalAmount.ToString("0.00");
				try
				{
					close.Controller.Payment(PaymentType.Cash, new Money(0));
				}
				catch (Exception ex)
				{
					result += " " + ex.Message;
				}
				string printed = DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.LastRecNum;
				result += " paid " + close.Controller.Payment(PaymentType.Cash, close.Controller.RestSum)
					+ " printed " + (DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.LastRecNum != printed);
			}
			result += " " + Accounts(hub);
			hub.Hide();
			// the jobs after this one work on the deposit: the main account type back to it
			using (FbConnection con = new FbConnection(connection))
			{
				con.Open();
				using (FbCommand cmd = new FbCommand("UPDATE CASHPROFILEPVG SET CASHPROFILEPVGVALUE = @type WHERE CASHPROFILEPVGKEY IN (402, 414)", con))
				{
					cmd.Parameters.AddWithValue("@type", 1);
					cmd.ExecuteNonQuery();
				}
			}
			new PCashProfileController(session).LoadProfile();
			return result;
		}

		// a cash-kind account of the given type opened for client 1 on the accounts screen
		private static void OpenCashAccount(AccountsController accounts, int accountTypeID)
		{
			accounts.ShowOpenAccountForm();
			AccountParams account = new AccountParams();
			account.CurrencyID = 1;
			account.AccountTypeID = accountTypeID;
			account.SumValue = new Money(0);
			account.LimitValue = new Money(0);
			account.Comment = "";
			OpenView<OpenAccountView>().Controller.Save(account);
			// the saved account clears the screen: the card is read again
			accounts.SearchCard("7770000000001");
		}

		[Fact]
		public void OpenAccountKeyOfTheAccountsScreenIsInsertAndOpensItsForm()
		{
			Assert.Equal("account key: Insert Insert - Открыть счет open True", Array.Find(Results.Value, s => s.StartsWith("account key:")));
		}

		// the accounts screen with a client found by card: the profile's key of OpenAccount, handed on as the program's
		// window hands on a key (DeviceManager to the main form, which passes it down to the screen), opens the form
		private static string AccountKeySteps(Session session)
		{
			AccountsController accounts = new AccountsController(session);
			accounts.Show();
			accounts.SearchCard("7770000000001");
			Keys key = PCashProfile.UniqueInstance.FastKeys[FastKeys.OpenAccount].Key;
			DeviceManager.GetUniqueInstance().OnFormKeyDown(new KeyEventArgs(key));
			OpenAccountView open = OpenView<OpenAccountView>();
			string result = "account key: " + key + " " + OpenView<AccountsView>().Controls.Find("flatButtonOpenAccount", true)[0].Text + " open " + (open != null);
			if (open != null) open.Controller.Cancel();
			accounts.Exit();
			return result;
		}

		[Fact]
		public void ClosedLoopHubFindsTheClientOfACardReadByTheCardReader()
		{
			Assert.Equal("hub card reader: True Client", Array.Find(Results.Value, s => s.StartsWith("hub card reader:")));
		}

		// the hub shown from the main form: a card code read by a card reader (a 062 barcode reader of the Discount
		// subsystem), handed on as 098 DeviceManager hands on such a reader's code (DiscountMessage)
		private static string HubCardReaderSteps(Session session)
		{
			ClosedLoopController hub = new ClosedLoopController(session);
			hub.Show();
			Device reader = new Device(6, "1CD0EAD0-A3F6-4dbc-B8B9-E841B021E6C1", QuaneRen.Devices.DeviceType.BarCodeScaner,
				new QuaneRen.Devices.Port(QuaneRen.Devices.PortType.COM, 1));
			EventHandler<StringMessageEventArgs> discount = (EventHandler<StringMessageEventArgs>)typeof(DeviceManager)
				.GetField("DiscountMessage", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(DeviceManager.GetUniqueInstance());
			discount(null, new StringMessageEventArgs("7770000000001", false, reader));
			string result = "hub card reader: " + (OpenView<QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop.ClosedLoopView>() != null)
				+ " " + (hub.CurrentClient == null ? "-" : hub.CurrentClient.ClientName);
			hub.Hide();
			return result;
		}

		[Fact]
		public void AccountListOfTheAccountsScreenChoosesTheSecondAccountWithDownAndEnter()
		{
			Assert.Equal("account list keys: 5 chosen True closed True", Array.Find(Results.Value, s => s.StartsWith("account list keys:")));
		}

		// the accounts screen's list of the client's accounts opened by its key (Alt+F7), Down and Enter handed on as the
		// program's window hands on a key: the second account of the list is the screen's account and the list closes
		private static string AccountListKeySteps(Session session)
		{
			AccountsController accounts = new AccountsController(session);
			accounts.Show();
			accounts.SearchCard("7770000000001");
			DeviceManager.GetUniqueInstance().OnFormKeyDown(new KeyEventArgs(PCashProfile.UniqueInstance.FastKeys[FastKeys.ChangeAccount].Key));
			Account[] list = OpenView<FindAccountView>().Controller.LoadClientAccounts();
			DeviceManager.GetUniqueInstance().OnFormKeyDown(new KeyEventArgs(PCashProfile.UniqueInstance.FastKeys[FastKeys.Down].Key));
			DeviceManager.GetUniqueInstance().OnFormKeyDown(new KeyEventArgs(PCashProfile.UniqueInstance.FastKeys[FastKeys.Enter].Key));
			string result = "account list keys: " + list.Length + " chosen " + (accounts.CurrentAccount.AccountID == list[1].AccountID)
				+ " closed " + (OpenView<FindAccountView>() == null);
			accounts.Exit();
			return result;
		}
	}
}
