/*
 * Defines two empty view forms, one tied to the close-deposit-account controller and presenter
 * interface and one to the close-credit-account pair, so all their behavior comes from the generic
 * ChildBaseForm they specialize.
 */
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop
{
	public class CloseDepositAccountView1: ChildBaseForm<CloseDepositAccountController, ICloseDepositAccountPresenter>
	{
        public CloseDepositAccountView1()
		{
		}
	}

    public class CloseCreditAccountView1: ChildBaseForm<Controllers.ClosedLoop.CloseCreditAccountController, Controllers.ClosedLoop.ICloseCreditAccountPresenter>
    {
        public CloseCreditAccountView1()
        {
        }
    }
}
