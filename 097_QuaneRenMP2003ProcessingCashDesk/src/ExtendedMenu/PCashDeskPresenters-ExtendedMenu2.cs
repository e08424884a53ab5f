/*
 * Provides the presenter for the extended menu and an empty view class for it. The presenter works
 * like the other menu presenters: its constructor passes the main form and controller to
 * PCashDeskPresenter. Its ControllerInfo getter builds a new description object on each read,
 * using the "next" pictures and the ExtendedMenu fast key.
 */
namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ExtendedMenu
{
	using CultureStrings = QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.CultureStrings;
	using QuaneRen.MP2003.Globals;
	using QuaneRen.MP2003.Globals.Controller;
	using QuaneRen.MP2003.Globals.MainForm;
	using QuaneRen.MP2003.Globals.CashDesk;
	using QuaneRen.MP2003.ProcessingCashDesk.CashierSys;
	using QuaneRen.MP2003.ProcessingCashDesk.SalesmanSys;
	using QuaneRen.MP2003.ProcessingCashDesk.Events;
	using QuaneRen.MP2003.ProcessingCashDesk.Events.MainForm;
	using QuaneRen.MP2003.ProcessingCashDesk.Events.Salesman;
	using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
	using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ExtendedMenu;
	using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
	using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;

	#region Presenter
	
	public class ExtendedMenuPresenter : PCashDeskPresenter<ExtendedMenuController,
		IExtendedMenuPresenter,ExtendedMenuView>,
		IExtendedMenuPresenter
	{

		public ExtendedMenuPresenter(MainFormView mainForm, ExtendedMenuController controller) : 
			base (mainForm, controller) {}

		#region IPresenter Members

		public ControllerInfo ControllerInfo
		{
			get 
			{
				ControllerInfo ci = new ControllerInfo();
				ci.Description = CultureStrings.ExtendedMenuControllerDesc;
				ci.Name = CultureStrings.ExtendedMenuControllerName;
				ci.Picture = PictureResources.NextPicture;
				ci.SmallPicture = PictureResources.NextPictureSmall;
				// The fast key is looked up only when a profile is present, so the indexer is
				// never used while Profile is null.
				if (Profile != null)
				{
					ci.FastKey = Profile.FastKeys[FastKeys.ExtendedMenu];
				}			
				return ci;		
			}
		}

		#endregion
	}

	#endregion

	#region View

	/// <summary>
	/// Sets MenuBaseForm's generic arguments to the extended menu controller and presenter
	/// interface, with no behaviour added.
	/// </summary>
	public class ExtendedMenuView1 : MenuBaseForm<ExtendedMenuController, IExtendedMenuPresenter>
	{
		public ExtendedMenuView1() {}
	}

	#endregion

}
