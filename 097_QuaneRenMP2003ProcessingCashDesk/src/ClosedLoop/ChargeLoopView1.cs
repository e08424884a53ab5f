/*
 * Child form typed to the charge-loop controller and presenter contract. It declares nothing
 * beyond the generic base.
 */
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop {
    public class ChargeLoopView1 : ChildBaseForm<ChargeLoopController, IChargeLoopPresenter> {
    }
}
