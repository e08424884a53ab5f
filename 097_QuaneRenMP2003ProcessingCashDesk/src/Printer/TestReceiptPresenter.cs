/*
 * Provides the presenter for the test receipt controller. It passes the main form and controller
 * to the PCashDeskPresenter base. Its ControllerInfo getter supplies localized text, the test
 * receipt button image and, when a profile is loaded, the TestReceiptPrint fast key.
 */
namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Printer
{
	using CultureStrings = QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.CultureStrings;
	using QuaneRen.MP2003.Globals;
	using QuaneRen.MP2003.Globals.Controller;
	using QuaneRen.MP2003.Globals.MainForm;
	using QuaneRen.MP2003.Globals.CashDesk;
	using QuaneRen.MP2003.Globals.Plugin;
	using QuaneRen.MP2003.ProcessingCashDesk.Utility;
	using QuaneRen.MP2003.ProcessingCashDesk.SalesmanSys;
	using QuaneRen.MP2003.ProcessingCashDesk.Events;
	using QuaneRen.MP2003.ProcessingCashDesk.Events.MainForm;
	using QuaneRen.MP2003.ProcessingCashDesk.Events.Salesman;
	using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
	using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Printer;
	using QuaneRen.MP2003.ProcessingCashDesk.Controllers.PCPlugin;
	using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
	using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;

	#region Presenter

	/// <summary>
	/// The view type argument is ChildBaseForm itself, given the test receipt controller and
	/// presenter interface, not a separate view class.
	/// </summary>
	public class TestReceiptPresenter : PCashDeskPresenter<TestReceiptController,
		ITestReceiptPresenter, ChildBaseForm<TestReceiptController, ITestReceiptPresenter>>,
		ITestReceiptPresenter
	{
		public TestReceiptPresenter(MainFormView mainForm,TestReceiptController controller) : 
			base (mainForm, controller) {}

		#region IPresenter Members

		public ControllerInfo ControllerInfo
		{
			get 
			{
				ControllerInfo ci = new ControllerInfo();
				ci.Description = CultureStrings.TestReceiptControllerDesc;
				ci.Name = CultureStrings.TestReceiptControllerName;
				ci.Picture = PictureResources.TestReceiptButton;
				// The same image is used for both the normal and the small picture.
				ci.SmallPicture = PictureResources.TestReceiptButton;
				// The profile's fast key table is read only when Profile is not null, so the
				// getter also works before a profile is loaded.
				if (Profile != null)
				{
					ci.FastKey = Profile.FastKeys[FastKeys.TestReceiptPrint];
				}
				return ci;		
			}
		}

		#endregion
	}

	#endregion
}
