/*
 * Empty form for the deposit-loop screen; all of its behaviour comes from ChildBaseForm, typed
 * with the deposit-loop controller and presenter interface.
 */
using System.Windows.Forms;

using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop
{
    public class OpenDepositLoopView1 : ChildBaseForm<OpenDepositLoopController, IOpenDepositLoopPresenter>
    {
        public OpenDepositLoopView1()
            : base()
        {
        }
    }
}
