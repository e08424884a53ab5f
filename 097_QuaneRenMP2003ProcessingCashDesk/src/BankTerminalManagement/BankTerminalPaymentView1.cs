/*
 * An empty form class for bank-terminal payment, typed by its controller and presenter interface;
 * all of its behaviour comes from ChildBaseForm.
 */
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.BankTerminalManagement;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.BankTerminalManagement
{
    public class BankTerminalPaymentView1 : ChildBaseForm<BankTerminalPaymentController, IBankTerminalPaymentPresenter>
    {
        public BankTerminalPaymentView1()
            : base()
        {
        }
    }
}
