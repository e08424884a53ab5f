/*
 * Declares the administration menu view as an empty subclass of MenuBaseForm, bound to
 * AdministrationMenuController and IAdministrationMenuPresenter, whose constructor adds nothing of
 * its own.
 */
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ExtendedMenu;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Clients;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Local;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Properties;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ExtendedMenu
{
	public class AdministrationMenuView1 : MenuBaseForm<AdministrationMenuController, IAdministrationMenuPresenter>
	{
		public AdministrationMenuView1()
		{
		}
	}
}
