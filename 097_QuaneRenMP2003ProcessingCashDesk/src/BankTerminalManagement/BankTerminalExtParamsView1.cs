/*
 * Empty dialog form bound to the bank terminal extended-parameters controller and presenter,
 * getting all its behaviour from DialogBoxBaseForm.
 */
using System.Windows.Forms;

using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.BankTerminalManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.BankTerminalManagement
{
	public class BankTerminalExtParamsView1 : DialogBoxBaseForm<BankTerminalExtParamsController,IBankTerminalExtParamsPresenter>
	{

		public BankTerminalExtParamsView1()
		{}
	}
}
