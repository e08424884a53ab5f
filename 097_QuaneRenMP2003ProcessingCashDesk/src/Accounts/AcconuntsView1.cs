/*
 * Defines the accounts view as a child form bound to the accounts controller and presenter, adding
 * no members of its own.
 */
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Accounts;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using Entities;
using MP2005.Entities.Sys;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Accounts
{
    public class AcconuntsView1 : ChildBaseForm<AccountsController, IAccountsPresenter>
    {
        public AcconuntsView1()
        {
        }
    }
}
