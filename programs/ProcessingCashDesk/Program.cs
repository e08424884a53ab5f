// The start of the processing cash desk (PCashDesk): the settings file, the session manager with the
// program's gateways, the main form with its controller and the presenter locator, then
// MainFormController.Run (splash, database, profile, devices, work day, login) and the form's message loop.
using System;
using System.Reflection;
using System.Windows.Forms;
using QuaneRen.Globals;
using QuaneRen.MP2003.CommonUnits.PresenterManagement;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Globals;
using QuaneRen.MP2003.ProcessingCashDesk.Services;
using QuaneRen.MP2003.ProcessingCashDesk.SessionManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.Program
{
	/// <summary>
	/// Gateways (030, 093) and presenters (097) are all in the library beside the program.
	/// </summary>
	public class LibraryLoader : IGatewayLoader, IPresenterLoader
	{
		public Assembly[] GatewayAssemblies
		{
			get { return new Assembly[] { typeof(SessionManager).Assembly }; }
		}

		public Assembly[] PrisenterAssemblies
		{
			get { return new Assembly[] { typeof(MainFormView).Assembly }; }
		}
	}

	public static class Program
	{
		/// <summary>
		/// Arguments key=value are stored in the settings file (ProcessingCashDesk.exe.xml beside the
		/// program) before the start, e.g. dbNameFB=/var/lib/firebird/3.0/data/pcashdesk.fdb pswFB=...
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			FileSettingsService.Execute();
			foreach (string arg in args)
			{
				int i = arg.IndexOf('=');
				if (i > 0)
					FileSettings.SetParameter(arg.Substring(0, i), arg.Substring(i + 1));
			}

			LibraryLoader loader = new LibraryLoader();
			SessionManager.Initialize(loader);
			do
			{
				LocalCompManagment.RestartApplication = false;
				Session adminSession = SessionManager.Instance.AdminSession;
				MainFormView mainForm = new MainFormView();
				MainFormController controller = new MainFormController(adminSession);
				mainForm.Controller = controller;
				PresentersLocator.Initialize(new WinFormPresenterLocator(mainForm, loader));
				try
				{
					controller.Run();
				}
				catch (MPCashDeskAbortException ex)
				{
					Log.Write(ex, typeof(Program));
					return;
				}
				Application.Run(mainForm);
			}
			while (LocalCompManagment.RestartApplication);
		}
	}
}
