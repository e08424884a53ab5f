/*
 * Lets the cashier pick one of several bank terminals in a modal view. SelectTerminal hands the
 * list to the presenter, shows the view and returns whatever SelectedBankTerminal holds once the
 * view closes. Accept records the choice and closes the view only with the SelectBankTerminal
 * permission. Otherwise the view stays open and only a reject event is sent. Show follows the same
 * event pattern under the ChangeBankTerminal permission.
 */
using System.Collections;
using System.Windows.Forms;

using QuaneRen.MP2003.CommonUnits.ControllerManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;
using QuaneRen.MP2003.Gateways;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.BankTerminalManagement
{
    public class ChoiceBankTerminalController : GuiController<IChoiceBankTerminalPresenter>
    {
        BankTerminal selectedBankTerminal;
        BankTerminal[] bankTerminals;

        public ChoiceBankTerminalController(ISession session) :
            base(session)
        {
        }

        /// <summary>
        /// When the permission is missing, base.Show is never reached and the view does not open.
        /// </summary>
        public override void Show()
        {
            Hashtable parameters = new Hashtable();
            EventCenter.SendEvent(CashDeskEvents.ChoiceBankTerminalShow, parameters);
            if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.ChangeBankTerminal)))
            {
                parameters.Add(CashDeskEventInfo.Reason, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.ChoiceBankTerminalShowReject, parameters);
                return;
            }
            base.Show();   
            EventCenter.SendEvent(CashDeskEvents.ChoiceBankTerminalShowAccept, parameters);
        }   

        public BankTerminal SelectedBankTerminal
        {
            get { return selectedBankTerminal; }
            set { selectedBankTerminal = value; }
        }

        public BankTerminal[] BankTerminals
        {
            get { return bankTerminals; }
            // Assigned by SelectTerminal before the view opens, so the presenter can read the list
            // to offer.
            internal set { bankTerminals = value; }
        }

        /// <summary>
        /// Cancel only hides the view, so the value returned is whatever SelectedBankTerminal held
        /// before, unchanged by this call.
        /// </summary>
        public BankTerminal SelectTerminal(BankTerminal[] bankTerminals)
        {
            BankTerminals = bankTerminals;
            Presenter.ShowModal();            
            return SelectedBankTerminal;
        }

        /// <summary>
        /// The reject and accept events both carry the terminal the cashier picked, because they
        /// share this hashtable.
        /// </summary>
        public void Accept(BankTerminal bankTerminal)
        {
            Hashtable parameters = new Hashtable();
            parameters.Add(CashDeskEventInfo.BankTerminal, bankTerminal); 
            EventCenter.SendEvent(CashDeskEvents.ChoiceBankTerminalAccept, parameters);
            if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.SelectBankTerminal)))
            {
                parameters.Add(CashDeskEventInfo.Reason, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.ChoiceBankTerminalAcceptReject, parameters);
                return;
            }
            SelectedBankTerminal = bankTerminal;
            EventCenter.SendEvent(CashDeskEvents.ChoiceBankTerminalAcceptAccept, parameters);
            Hide();            
        }

        /// <summary>
        /// Closes the view without touching SelectedBankTerminal.
        /// </summary>
        public void Cancel()
        {
            Hide();
        }
    }
}
