/*
 * Presents the bank-terminal choice controller in the cash-desk GUI. The constructor passes the
 * main form and the controller to the generic base presenter. Beyond that wiring, the class adds
 * only descriptive metadata and no methods of its own.
 */
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.BankTerminalManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.BankTerminalManagement
{
    public class ChoiceBankTerminalPresenter : PCashDeskPresenter<ChoiceBankTerminalController, IChoiceBankTerminalPresenter, ChoiceBankTerminalView>, IChoiceBankTerminalPresenter
    {
        public ChoiceBankTerminalPresenter(MainFormView mainForm, ChoiceBankTerminalController controller)
            : base(mainForm, controller)
        {
        }

        #region IGuiPresenter Members

        public ControllerInfo ControllerInfo
        {
            get
            {
                // Each read gives a fresh ControllerInfo from CultureStrings and PictureResources,
                // using the same terminal picture as the payment presenter for both sizes.
                return new ControllerInfo
                {
                    Description = CultureStrings.ChoiceBankTerminalControllerDesc,
                    Name = CultureStrings.ChoiceBankTerminalControllerName,
                    Picture = PictureResources.BankTerminalPicture,
                    SmallPicture = PictureResources.BankTerminalPicture,
                };
            }
        }

        #endregion
    }
}
