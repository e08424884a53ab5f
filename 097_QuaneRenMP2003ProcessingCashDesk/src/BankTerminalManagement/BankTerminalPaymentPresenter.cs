/*
 * Connects the bank-terminal payment controller to the cash-desk GUI. The constructor passes the
 * main form and the controller to the generic base presenter. The class then describes itself,
 * writes terminal status text to its view and reads the offline number back. It keeps no state of
 * its own: every value goes straight through to or from View.
 */
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.BankTerminalManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.BankTerminalManagement
{
    public class BankTerminalPaymentPresenter : PCashDeskPresenter<BankTerminalPaymentController, IBankTerminalPaymentPresenter, BankTerminalPaymentView>, IBankTerminalPaymentPresenter
    {
        public BankTerminalPaymentPresenter(MainFormView mainForm, BankTerminalPaymentController controller)
            : base(mainForm, controller)
        {
        }

        #region IGuiPresenter Members

        public ControllerInfo ControllerInfo
        {
            get
            {
                // A new object is built on every read, so callers never share one instance; the
                // same terminal image serves as both the large and the small picture.
                return new ControllerInfo
                {
                    Description = CultureStrings.BankTerminalPaymentControllerDesc,
                    Name = CultureStrings.BankTerminalPaymentControllerName,
                    Picture = PictureResources.BankTerminalPicture,
                    SmallPicture = PictureResources.BankTerminalPicture,
                };
            }
        }

        #endregion

        #region IBankTerminalPaymentPresenter Members

        public void SetTerminalStatusMessage(string message)
        {
            // The message, including null or empty text, reaches the view with no check.
            View.TerminalStatusMessage = message;
        }

        public string OfflineNumber
        {
            get { return View.OfflineNumber; }
        }

        #endregion
    }
}
