/*
 * Declares a child form typed to the closed-loop controller and presenter, adding nothing beyond
 * the ChildBaseForm base.
 */
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop
{
    public class ClosedLoopView1 : ChildBaseForm<ClosedLoopController, IClosedLoopPresenter>
    {
        public ClosedLoopView1()
            : base()
        {

        }
    }
}
