/*
 * Dialog form typed to the cashier login controller and presenter contract, with no members of its
 * own.
 */
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.CashierLogin;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.CashierLogin
{
    public class CashierLoginView1 : CashDeskGUI.GUIForms.DialogBoxBaseForm<CashierLoginController,
        ICashierLoginPresenter>
    {
    }
}
