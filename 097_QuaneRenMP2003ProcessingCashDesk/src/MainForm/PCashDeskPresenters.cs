/*
 * Provides the help form presenter and an empty dialog view class for it. The constructor passes
 * the main form and controller to the PCashDeskPresenter base. ControllerInfo returns a new object
 * set by an object initializer with localized text and help pictures.
 */
namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm
{
	using System.Windows.Forms;

	using QuaneRen.MP2003.Globals;
	using QuaneRen.MP2003.Globals.Controller;
	using QuaneRen.MP2003.Globals.CashDesk;
	using QuaneRen.MP2003.Globals.MainForm;
	using QuaneRen.MP2003.ProcessingCashDesk.CashierSys;
	using QuaneRen.MP2003.ProcessingCashDesk.SalesmanSys;
	using QuaneRen.MP2003.ProcessingCashDesk.Events;
	using QuaneRen.MP2003.ProcessingCashDesk.Events.MainForm;
	using QuaneRen.MP2003.ProcessingCashDesk.Events.Salesman;
	using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
	using QuaneRen.MP2003.ProcessingCashDesk.Controllers.MainForm;
	using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
	using CultureStrings = QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.CultureStrings;


#region Presenter

	public class HelpFormPresenter : 
		PCashDeskPresenter <HelpFormController,
		IHelpFormPresenter, HelpFormView>,
		IHelpFormPresenter
	{
		public HelpFormPresenter(MainFormView mainForm, HelpFormController controller) : 
			base (mainForm, controller) {}

		#region IPresenter Members

		public ControllerInfo ControllerInfo
		{
			get 
			{ 
				// Unlike the menu presenters, this getter never reads Profile, so FastKey is never
				// assigned here. Both picture slots use the small help picture.
				return new ControllerInfo()
				{
					Description = CultureStrings.HelpFormControllerDesc,
					Name = CultureStrings.HelpFormControllerName,
					Picture = PictureResources.HelpPictureSmall,
					SmallPicture = PictureResources.HelpPictureSmall
				}; 
			}		
		}

		#endregion
	}

#endregion

#region View

	/// <summary>
	/// Sets DialogBoxBaseForm's generic arguments to the help controller and its presenter
	/// interface.
	/// </summary>
	public class HelpFormView1 : DialogBoxBaseForm<HelpFormController, IHelpFormPresenter>
	{
		public HelpFormView1() {}
	}

#endregion

}
