/*
 * Empty form for the credit-loop screen; all of its behaviour comes from ChildBaseForm, typed with
 * the credit-loop controller and presenter interface.
 */
using System.Windows.Forms;

using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop
{
    public class OpenCreditLoopView1 : ChildBaseForm<OpenCreditLoopController, IOpenCreditLoopPresenter>
    {
        public OpenCreditLoopView1()
            : base()
        {
        }
    }
}
