/*
 * Defines two presenters, one for the report menu and one for the printer menu, plus an empty menu
 * view class for each. Each presenter gets its controller, presenter interface and view type from
 * the PCashDeskPresenter base, and its constructor passes the main form and the controller
 * straight to that base. The only member each presenter adds is a ControllerInfo getter. It fills
 * in localized text and pictures and, when a profile is loaded, a fast key read from the profile's
 * key table.
 */
namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ExtendedMenu
{
	using CultureStrings = QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.CultureStrings;
	using QuaneRen.MP2003.Globals;
	using QuaneRen.MP2003.Globals.Controller;
	using QuaneRen.MP2003.Globals.MainForm;
	using QuaneRen.MP2003.Globals.CashDesk;
	using QuaneRen.MP2003.ProcessingCashDesk.Events;
	using QuaneRen.MP2003.ProcessingCashDesk.CashierSys;
	using QuaneRen.MP2003.ProcessingCashDesk.SalesmanSys;
	using QuaneRen.MP2003.ProcessingCashDesk.Events.MainForm;
	using QuaneRen.MP2003.ProcessingCashDesk.Events.Salesman;
	using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
	using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ExtendedMenu;
	using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
	using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;

	#region Presenter
	
	public class ReportMenuPresenter : PCashDeskPresenter<ReportMenuController,
		IReportMenuPresenter, ReportMenuView>,
		IReportMenuPresenter
	{

		public ReportMenuPresenter(MainFormView mainForm, ReportMenuController controller) : 
			base (mainForm, controller) {}

		#region IPresenter Members

		/// <summary>
		/// The getter builds a new ControllerInfo on every read, so edits made to a returned
		/// instance are not kept for the next caller.
		/// </summary>
		public ControllerInfo ControllerInfo
		{
			get 
			{
				ControllerInfo ci = new ControllerInfo();
				ci.Description = CultureStrings.ReportMenuControllerDesc;
				ci.Name = CultureStrings.ReportMenuControllerName;
				ci.Picture = PictureResources.ReportPicture;
				ci.SmallPicture = PictureResources.ReportPictureSmall;
				// FastKeys is indexed only when Profile is set, so with no profile FastKey keeps
				// whatever value a new ControllerInfo starts with.
				if (Profile != null)
				{
					ci.FastKey = Profile.FastKeys[FastKeys.ReportMenu];
				}
				return ci;		
			}
		}

		#endregion
	}

	public class PrinterMenuPresenter : PCashDeskPresenter<PrinterMenuController,
		IPrinterMenuPresenter, PrinterMenuView>,
		IPrinterMenuPresenter
	{

		public PrinterMenuPresenter(MainFormView mainForm, PrinterMenuController controller) : 
			base (mainForm, controller) {}

		#region IPresenter Members

		/// <summary>
		/// Follows the report presenter's pattern but uses the print strings, the printer pictures
		/// and the FastKeys.PrintMenu key.
		/// </summary>
		public ControllerInfo ControllerInfo
		{
			get 
			{
				ControllerInfo ci = new ControllerInfo();
				ci.Description = CultureStrings.PrintMenuControllerDesc;
				ci.Name = CultureStrings.PrintMenuControllerName;
				ci.Picture = PictureResources.PrinterPicture;
				ci.SmallPicture = PictureResources.PrinterPictureSmall;
				if (Profile != null)
				{
					ci.FastKey = Profile.FastKeys[FastKeys.PrintMenu];
				}
				return ci;		
			}
		}

		#endregion
	}

	#endregion

	#region View

	/// <summary>
	/// Only fixes MenuBaseForm's generic arguments to the report menu controller and presenter
	/// interface, adding no behaviour of its own.
	/// </summary>
	public class ReportMenuView1 : MenuBaseForm<ReportMenuController, IReportMenuPresenter>
	{
		public ReportMenuView1() {}
	}

	/// <summary>
	/// Does the same for the printer menu controller and its presenter interface.
	/// </summary>
	public class PrintMenuView1 : MenuBaseForm<PrinterMenuController, IPrinterMenuPresenter>
	{
		public PrintMenuView1() {}
	}

	#endregion
}
