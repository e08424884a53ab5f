using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CashDesk.Globals.Forms;
using QuaneRen.Tests.Firebird;
using QuaneRen.Tests.Globals;
using Example = QuaneRen.MP2003.Wrappers.Example.Program;
using Xunit;

namespace QuaneRen.Tests.PrinterUserReports
{
	/// <summary>
	/// The printer user reports menu (099) as the cash desk opens it: the domain's
	/// ShowUserPrinterReport through the example's host, which finds the IPrinterUserReports plug-in;
	/// keys are pressed as the cashier would. Needs a display (Xvfb).
	/// </summary>
	public class PrinterUserReportsTests
	{
		[Fact]
		public void MenuOpensTheReportScreensAndRefundNeedsASale()
		{
			string path = FirebirdTestDb.Create("userreports", "programs/CashDeskExample/CashDeskExample.sql");
			try
			{
				string[] result = ((string)FreshStart.Run(AppDomain.CurrentDomain.BaseDirectory, MenuJob, path)).Split('\n');
				// the emulator reads no receipt copies: the receipt view is not offered
				Assert.Equal("PrinterUserRepotrsForm: 1 - Отчет по товарам, 2 - Отчет по кассирам, 3 - Отчет по секциям, 5 - Возврат суммы", result[0]);
				Assert.Equal("ExtReportParamForm " + DateTime.Today.ToString("dd.MM.yyyy"), result[1]);
				Assert.Equal("PrinterUserRepotrsForm has the keyboard", result[2]);
				Assert.StartsWith("Warning: Для осуществления возврата требуется", result[3]);
				Assert.Equal("closed", result[4]);
			}
			finally
			{
				new QuaneRen.MP2003.DataProviders.MPBaseMediator().DeleteDatabase(FirebirdTestDb.Params(path));
			}
		}

		private static void MenuJob()
		{
			CashDeskDomainService domain = Example.Start(FirebirdTestDb.Params((string)FreshStart.Argument));
			List<string> seen = new List<string>();
			domain.ShowMessage += delegate(object sender, ShowMessageEventArgs e)
			{
				seen.Add(e.MessageType + ": " + e.Message);
			};
			Keys[] keys = { Keys.D1, Keys.Escape, Keys.D5, Keys.Left };
			int step = 0;
			Timer timer = new Timer();
			timer.Interval = 500;
			timer.Tick += delegate
			{
				Form top = Application.OpenForms[Application.OpenForms.Count - 1];
				string line = top.GetType().Name;
				if (step == 0)
				{
					List<string> buttons = new List<string>();
					foreach (Control c in top.Controls.Find("_panel1", false)[0].Controls)
						if (c is Button && c.Visible)
							buttons.Insert(0, c.Text);
					line += ": " + string.Join(", ", buttons.ToArray());
				}
				if (step == 1)
					line += " " + top.Controls.Find("_beginDateLabel", true)[0].Text.Split(' ')[0];
				// the date screen closed: the menu has the keyboard again (the cashier's next key reaches it)
				if (step == 2)
					line += top.ContainsFocus ? " has the keyboard" : " without the keyboard";
				if (step != 3)
					seen.Add(line);
				if (step == keys.Length)
				{
					timer.Stop();
					return;
				}
				// pressed after the tick: a screen that the key opens runs its own message loop
				KeyEventArgs key = new KeyEventArgs(keys[step++]);
				top.BeginInvoke((MethodInvoker)delegate
				{
					typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
						.Invoke(top, new object[] { key });
				});
			};
			timer.Start();
			Example.ShowPrinterUserReports(domain);
			timer.Stop();
			seen.Add("closed");
			FreshStart.Result = string.Join("\n", seen.ToArray());
		}
	}
}
