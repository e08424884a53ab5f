using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Accounts;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Keyboards;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Accounts;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Keyboards;
using QuaneRen.MP2003.ProcessingCashDesk.Services;
using QuaneRen.MP2003.ProcessingCashDesk.SessionManagement;
using Xunit;

namespace QuaneRen.Tests.ProcessingCashDesk
{
	/// <summary>
	/// The receipts' numbers, the quantity keyboard and the move between accounts, in the same start (Jobs): the
	/// receipts of the sale, the closed loop, the refunds and the invoices are each kept in SALES under numbers of their
	/// own (one counter of SALES rows, one of system receipt numbers, whichever part writes the receipt).
	/// </summary>
	public partial class PCashDeskProgramTests
	{
		[Fact]
		public void EveryReceiptOfTheHubAndOfTheSalesIsKeptInSalesUnderASystemNumberOfItsOwn()
		{
			Assert.Equal("receipts: 1 2 3 5 6 7 8 901", Array.Find(Results.Value, s => s.StartsWith("receipts:")));
		}

		// the receipt headers in SALES by their system numbers (4 is the sale the deposit's close form shows, not stored)
		private static string ReceiptsJob()
		{
			IMPDataBase dataBase = DataBaseService.GetUniqueInstance().GetOpenedConnect();
			List<int> numbers = new List<int>();
			foreach (DataRow row in dataBase.GetDir("SALES").Rows)
				if (Convert.ToInt32(row["SALESTAG"]) == 2)
					numbers.Add(Convert.ToInt32(row["SRECNUM"]));
			numbers.Sort();
			return "receipts: " + string.Join(" ", numbers.ConvertAll(n => n.ToString()).ToArray());
		}

		[Fact]
		public void QuantityKeyboardTakesTheCountTypedOnItsKeys()
		{
			Assert.Equal("quantity: True 1", Array.Find(Results.Value, s => s.StartsWith("quantity:")));
		}

		private static void Press(Control view, string key)
		{
			Control button = (Control)view.GetType().GetField(key, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(button, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
		}

		// the count of an item to refund as the invoices' "Вернуть позицию" asks it (2 at most): C, 1, OK on the keyboard
		private static string QuantityJob()
		{
			Session session = SessionManager.Instance.CurrentSession;
			Timer cashier = new Timer();
			cashier.Interval = 300;
			cashier.Tick += delegate
			{
				QuantityKeyboardView view = OpenView<QuantityKeyboardView>();
				if (view == null) return;
				cashier.Stop();
				Press(view, "label2");
				Press(view, "flatButton12");
				Press(view, "label3");
			};
			cashier.Start();
			Quantity count;
			try
			{
				bool ok = new QuantityKeyboardController(session).GetQuantity(out count, new Quantity(2), new Quantity(2));
				return "quantity: " + ok + " " + count.Amount;
			}
			catch (Exception ex)
			{
				return "quantity: " + ex.ToString().Replace('\n', ' ');
			}
			finally
			{
				cashier.Stop();
			}
		}

		[Fact]
		public void MoveBetweenAccountsListsTheClientsOtherAccountAndPostsTheSumFromIt()
		{
			Assert.Equal("movement: listed Personal moved 5 Personal Депозит/Наличные 0.00, 5 Savings Депозит/Наличные 20.00", Array.Find(Results.Value, s => s.StartsWith("movement:")));
		}

		// the accounts screen after AccountsJob's steps (the processing center running, client 1's personal account
		// holding 20): a savings account opened, "MoveMoneyBetweenAccounts" on it lists the personal one, the sum moved from it
		private static string MovementSteps(Session session)
		{
			AccountsController accounts = new AccountsController(session);
			accounts.Show();
			accounts.SearchCard("7770000000001");
			OpenCashAccount(accounts, 6);
			ChooseAccount(accounts, 6);
			accounts.ShowShiftingAccountForm();
			MovementAccountView movement = OpenView<MovementAccountView>();
			if (movement == null) return "movement: no form";
			BindingSource list = (BindingSource)typeof(MovementAccountView).GetField("bindingSource", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(movement);
			string result = "movement: listed";
			foreach (Account account in list) result += " " + account.AccountTypeName;
			movement.Controller.ExecuteOperation(new Money(20m), (Account)list.Current);
			accounts.SearchCard("7770000000001");
			result += " moved " + ChooseAccount(accounts, 5) + ", " + ChooseAccount(accounts, 6);
			accounts.Exit();
			return result;
		}
	}
}
