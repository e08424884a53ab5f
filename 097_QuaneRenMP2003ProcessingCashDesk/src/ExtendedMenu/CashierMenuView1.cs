/*
 * Declares an empty cashier menu view that takes its behaviour from MenuBaseForm, bound to
 * CashierMenuController and ICashierMenuPresenter.
 */
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ExtendedMenu;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ExtendedMenu
{
	public class CashierMenuView1 : MenuBaseForm<CashierMenuController, ICashierMenuPresenter>
	{
		public CashierMenuView1()
		{
		}
	}
}
