/*
 * Declares an empty child form typed to the fast-report controller and presenter interface,
 * relying on ChildBaseForm for behaviour.
 */
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Reports;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Reports
{
    public class ChooseFastReportView1 : ChildBaseForm<ChooseFastReportController, IChooseFastReportPresenter>
    {
        public ChooseFastReportView1()
        {
        }
    }
}
