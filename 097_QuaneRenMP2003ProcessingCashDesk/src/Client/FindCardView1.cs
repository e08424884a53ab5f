/*
 * A form class for card search that plugs FindCardController and IFindCardPresenter into
 * ChildBaseForm; it declares no members of its own, so all its behavior is inherited from the
 * base.
 */
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Client;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Common;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Reports;
using QuaneRen.MP2003.ProcessingCashDesk.Entities;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Client
{
    public class FindCardView1 : ChildBaseForm<FindCardController, IFindCardPresenter>
    {
        public FindCardView1()
        {
        }
    }
}
