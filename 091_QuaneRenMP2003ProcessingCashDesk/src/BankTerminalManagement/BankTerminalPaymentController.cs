/*
 * Runs one bank-terminal transaction behind a modal view. Payment picks the terminal for the
 * payment's transaction type, asking the cashier when several match. It then shows the presenter
 * modally and starts a worker thread once the view reports it is shown. That thread calls the
 * device manager's RunTransaction with this controller as the callback, stores any exception and
 * hides the view, so ShowModal returns and Payment can rethrow the stored failure. During the
 * transaction the device side can ask for extra parameters, report status or errors, and hand over
 * the actions object that Accept and Cancel use to confirm or stop the payment.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using QuaneRen.MP2003.CommonUnits.ControllerManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;


namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.BankTerminalManagement
{
    public class BankTerminalPaymentController : GuiController<IBankTerminalPaymentPresenter>, IShowBankTerminalPayment
    {
        /// <summary>
        /// Created once in the constructor and reused for every payment that matches more than one
        /// terminal.
        /// </summary>
        ChoiceBankTerminalController choiceBankTerminalController;
        IBankTerminalPaymentActions bankTerminalPaymentActions;

        /// <summary>
        /// Per-payment state. It is set in Payment and cleared in its finally block, so terminal is
        /// non-null only between the terminal choice and the end of Payment.
        /// </summary>
        BankTerminal terminal;
        PaymentInfo payment;
        Thread runTransactionThread;
        /// <summary>
        /// Written by the worker thread and read on the calling thread after ShowModal returns.
        /// </summary>
        Exception runTransactionException;
        
        /// <summary>
        /// Caption values filled by SetGuiParameters. A transaction type without a case there
        /// leaves the values of the previous payment.
        /// </summary>
        Color captionColor;
        Color captionFontColor;
        string captionText;

        public BankTerminalPaymentController(ISession session) :
            base(session)
        {
            choiceBankTerminalController = new ChoiceBankTerminalController(session);
        }

        /// <summary>
        /// Synchronized locks on this instance for the whole call, so a second Payment from another
        /// thread waits until the first one's view has closed and its fields are reset.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void Payment(PaymentInfo payment)
        {
            SetGuiParameters(payment);
            terminal = null;
            this.payment = payment;
            // With zero terminals the payment fails here. With one, it is used without showing the
            // choice view. With two or more, the cashier picks one, and a null result ends in
            // TerminalNotSelected.
            BankTerminal[] bankTerminals = DeviceManager.BankTerminalManager.GetBankTerminals(payment.TransactionType);
            if (bankTerminals.Length == 0)
                throw new MPControllerException(CultureStrings.NotFoundTerminalForPaymentType);            
            if (bankTerminals.Length > 1)                
                terminal = choiceBankTerminalController.SelectTerminal(bankTerminals);
            else
                terminal = bankTerminals[0];
            if (terminal == null)
                throw new MPControllerException(CultureStrings.TerminalNotSelected);
            // The handler starts the worker thread, so the transaction begins only after the view
            // is on screen.
            Presenter.ViewShowed += new EventHandler(Presenter_ViewShowed);
            runTransactionException = null;
            try
            {
                // The thread is only created here. It copies the caller's UI culture so
                // culture-dependent text it produces matches the view, and it is a background
                // thread so it does not keep the process alive.
                runTransactionThread = new Thread(new ThreadStart(RunTransactionExecute));
                runTransactionThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                runTransactionThread.IsBackground = true;
                // Blocks until the view is hidden, which RunTransactionExecute does when the
                // transaction ends.
                Presenter.ShowModal();
                // A failure on the worker thread is rethrown here on the calling thread, wrapped
                // with its original message.
                if (runTransactionException != null)
                    throw new MPControllerException(runTransactionException.Message, runTransactionException);
            }
            finally
            {
                // Removing with a new delegate instance works because delegates compare equal by
                // target and method.
                Presenter.ViewShowed -= new EventHandler(Presenter_ViewShowed);                
                runTransactionThread = null;
                terminal = null;
                this.payment = null;
                runTransactionException = null;
            }
        }

        /// <summary>
        /// Reads terminal, so it is meaningful only while Payment is in progress.
        /// </summary>
        public bool IsOffline
        {
            get { return terminal.IsOffline; }
        }

        /// <summary>
        /// Confirms an offline payment with the number entered in the view. The same hashtable
        /// carries the terminal into the confirm, reject and accept events. Without the
        /// OfflineBankTerminal permission, only the reject event with its reason is sent, and the
        /// actions object is not called.
        /// </summary>
        public void Accept()
        {
            Hashtable parameters = new Hashtable();
            parameters.Add(CashDeskEventInfo.BankTerminal, terminal);
            EventCenter.SendEvent(CashDeskEvents.BankTerminalConfirm, parameters);
            if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.OfflineBankTerminal)))
            {
                parameters.Add(CashDeskEventInfo.Reason, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.BankTerminalConfirmReject, parameters);
                return;
            }
            bankTerminalPaymentActions.ConfirmPayment(Presenter.OfflineNumber);
            EventCenter.SendEvent(CashDeskEvents.BankTerminalConfirmAccept, parameters);
        }

        /// <summary>
        /// Stops the running payment by the same pattern as Accept, guarded by the
        /// StopBankTerminalPayment permission.
        /// </summary>
        public void Cancel()
        {
            Hashtable parameters = new Hashtable();
            parameters.Add(CashDeskEventInfo.BankTerminal, terminal);
            EventCenter.SendEvent(CashDeskEvents.BankTerminalCancel, parameters);
            if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.StopBankTerminalPayment)))
            {
                parameters.Add(CashDeskEventInfo.Reason, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.BankTerminalCancelReject, parameters);
                return;
            }
            bankTerminalPaymentActions.StopPayment(); 
            EventCenter.SendEvent(CashDeskEvents.BankTerminalCancelAccept, parameters);
        }

        public Color CaptionColor
        {
            get { return captionColor; }
        }

        public Color CaptionFontColor
        {
            get { return captionFontColor; }
        }

        public string CaptionText
        {
            get { return captionText; }
        }

        /// <summary>
        /// Runs on the worker thread. Hide is reached after both success and failure, because
        /// otherwise ShowModal in Payment would never return.
        /// </summary>
        void RunTransactionExecute()
        {
            {
                try
                {
                    DeviceManager.BankTerminalManager.RunTransaction(terminal, payment, this);
                }
                catch (Exception e)
                {
                    QuaneRen.Globals.Log.Write(e, this);
                    runTransactionException = e;
                }
                Hide();
            }
        }

        /// <summary>
        /// runTransactionThread is null outside Payment, so a ViewShowed raised at any other time
        /// starts nothing.
        /// </summary>
        void Presenter_ViewShowed(object sender, EventArgs e)
        {
            if (runTransactionThread != null)
                runTransactionThread.Start();
        }

        /// <summary>
        /// Payment types use the ControlPanel colours, and refund and cancel types use the
        /// RefundPanel colours. For example, RefundBonus gives the RefundPanel colours with the
        /// BonusRefund caption.
        /// </summary>
        void SetGuiParameters(PaymentInfo payment)
        {
            switch (payment.TransactionType)
            {
                case Devices.BankTerminals.TransactionType.PaymentCard:
                    captionColor = this.Profile.Colors[UserColors.ControlPanel];
                    captionFontColor = this.Profile.Colors[UserColors.ControlPanelFont];
                    captionText = CultureStrings.CardPayment; 
                    break;
                case Devices.BankTerminals.TransactionType.RefundCard:
                    captionColor = this.Profile.Colors[UserColors.RefundPanel];
                    captionFontColor = this.Profile.Colors[UserColors.RefundPanelFont];
                    captionText = CultureStrings.CardRefund;
                    break;
                case Devices.BankTerminals.TransactionType.CancelCard:
                    captionColor = this.Profile.Colors[UserColors.RefundPanel];
                    captionFontColor = this.Profile.Colors[UserColors.RefundPanelFont];
                    captionText = CultureStrings.CardCancel;
                    break;
                case Devices.BankTerminals.TransactionType.PaymentBonus:
                    captionColor = this.Profile.Colors[UserColors.ControlPanel];
                    captionFontColor = this.Profile.Colors[UserColors.ControlPanelFont];
                    captionText = CultureStrings.BonusPayment;
                    break;
                case Devices.BankTerminals.TransactionType.RefundBonus:
                    captionColor = this.Profile.Colors[UserColors.RefundPanel];
                    captionFontColor = this.Profile.Colors[UserColors.RefundPanelFont];
                    captionText = CultureStrings.BonusRefund;
                    break;
                case Devices.BankTerminals.TransactionType.CancelBonus:
                    captionColor = this.Profile.Colors[UserColors.RefundPanel];
                    captionFontColor = this.Profile.Colors[UserColors.RefundPanelFont];
                    captionText = CultureStrings.BonusCancel;
                    break;
            }
        }

        /// <summary>
        /// Opens a nested modal view over the payment view and reports true only when it closed
        /// with Ok.
        /// </summary>
        public bool FillExtParameters(Devices.BankTerminals.TransactionInfoParameter[] extParameters)
        {
            BankTerminalExtParamsController controller = new BankTerminalExtParamsController(Session);
            controller.BankTerminalExtParameters = extParameters;
            controller.ShowModal();
            return (controller.FormResult == FormResult.Ok);
        }

        public void ShowError(string message)
        {
            MessageService.ShowError(message);
        }

        /// <summary>
        /// Write-only. Accept and Cancel call through this object, so it must be set before either
        /// is used.
        /// </summary>
        public IBankTerminalPaymentActions BankTerminalPaymentActions
        {
            set { bankTerminalPaymentActions = value; }
        }

        /// <summary>
        /// Forwards status text from the device side to the open view.
        /// </summary>
        public void ShowPaymentStatus(string message)
        {
            Presenter.SetTerminalStatusMessage(message);
        }

        private delegate void RunTransactionDelegate();
    }
}
