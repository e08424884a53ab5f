/*
 * Empty child form bound to the bank terminal choice controller and presenter, getting all its
 * behaviour from ChildBaseForm.
 */
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.BankTerminalManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.BankTerminalManagement
{
	public class ChoiceBankTerminalView1 : ChildBaseForm<ChoiceBankTerminalController, IChoiceBankTerminalPresenter>
	{
		public ChoiceBankTerminalView1()
		{
		}
	}
}
