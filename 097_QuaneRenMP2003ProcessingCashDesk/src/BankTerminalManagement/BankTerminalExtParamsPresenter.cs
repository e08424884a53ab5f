/*
 * Supplies the presenter for the bank terminal extended-parameters controller. Its only addition
 * to the shared cash desk presenter base is a description of that controller built from localized
 * text.
 */
using System.Windows.Forms;

using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.BankTerminalManagement;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.BankTerminalManagement
{
	public class BankTerminalExtParamsPresenter : PCashDeskPresenter<BankTerminalExtParamsController,IBankTerminalExtParamsPresenter,BankTerminalExtParamsView>, IBankTerminalExtParamsPresenter
	{
		public BankTerminalExtParamsPresenter(MainFormView mainForm, BankTerminalExtParamsController controller) : base(mainForm,controller)
		{
		}
		public ControllerInfo ControllerInfo
		{
			get
			{
				// A new ControllerInfo is built on every read, with its name and description taken
				// from CultureStrings and no pictures set.
				return new ControllerInfo()
				{
					Description=CultureStrings.BankTerminalExtParamsControllerDesc,
					Name=CultureStrings.BankTerminalExtParamsControllerName,
					Picture=null,
					SmallPicture=null
				};
			}
		}

	}
}
