/*
 * Runs a top-up of a closed-loop account at the cash desk. A charge action document holds the
 * accounts, the client, the payment mode, the sums and the progress flags, and every step reads
 * and writes it. Show starts a fresh document and RestoreActionDocument resumes a given one.
 * ChargeAccount sets the sum, may add a bonus and runs the document, which takes the payment,
 * posts the basic and bonus account documents, prints the receipt and then deletes itself. The
 * document is saved after each finished step, so a rerun skips the steps already done, and Cancel
 * picks its path from the saved and cancellable state.
 */
using System;
using System.Collections;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.ProcessingCenter.Service;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;

using QuaneRen.MP2003.Entities;

using QuaneRen.MP2003.ProcessingCashDesk.Controllers.PaymentManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Services.ActionDocumentServiceManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.ActionDocument;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Gateways;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;


namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop
{
	using Client = QuaneRen.MP2003.Entities.Client;

    public class ChargeLoopController: GuiController<IChargeLoopPresenter>
    {
        #region Private members

        /// <summary>
        /// Created up front so the property accessors have a document to work on before the first
        /// Show; Show and RestoreActionDocument replace it.
        /// </summary>
        private ChargeAccountActionDocument actionDocument =
            new ChargeAccountActionDocument();

        private IAccountService accountService;
        /// <summary>
        /// Only the keys are used, as the set of payment types the profile allows; every value is
        /// null.
        /// </summary>
        private Hashtable enabledPaymentList;

        private PaymentController paymentController;

        private CommonOpenLoopController commonOpenLoopController;
        #endregion
        #region Public members

        public ChargeLoopController(ISession session)
            : base(session)
        {
            paymentController = new PaymentController(session);
            commonOpenLoopController = new CommonOpenLoopController(session);
        }

        public PaymentType PaymentMode
        {
            get
            {
                return actionDocument.PaymentMode;
            }
            internal set
            {
                actionDocument.PaymentMode = value;
            }

        }
        

        /// <summary>
        /// Built on the first read from the profile flags and cached after that, so later changes
        /// to the profile are not picked up.
        /// </summary>
        public Hashtable EnabledPaymentList
        {
            get
            {
                if (enabledPaymentList == null)
                {
                    InitPaymentList();
                }

                return enabledPaymentList;
            }
        }

        #endregion

        #region FormController Members

        /// <summary>
        /// The parameterless override throws; the controller closes itself through the private
        /// Hide(FormResult), which calls base.Hide directly.
        /// </summary>
        public override void Hide()
        {
            throw new Exception("The method is not implemented.");
        }


        #endregion

        #region Public methods

        public void Show(Account basicAccount, Account bonusAccount, Client currentClient)
        {
            // A fresh document each time, so the saved, charged and printed flags of an earlier
            // top-up do not carry over.
            actionDocument = new ChargeAccountActionDocument();

            BasicAccount = basicAccount;
            BonusAccount = bonusAccount;
            actionDocument.Client = currentClient;

            Show();
        }


        /// <summary>
        /// An unsaved document just closes. A saved one that can be cancelled is cancelled and
        /// deleted only if the user confirms. Otherwise the user must either finish or delete it.
        /// </summary>
        public void Cancel()
        {

            if (!actionDocument.DocumentSaved)
            {
                Hide(FormResult.Cancel);
                return;
            }

            if (actionDocument.IsCanCancel)
            {
                if (MessageService.ShowQuestion(CultureStrings.CancelActionDocumentQuestion))
                {
                    CancelActionDocument();
                    Hide(FormResult.Cancel);
                }

                return;
            }

            // Declining both prompts asks again, so the form cannot close while a saved document
            // that cannot be cancelled stays unresolved.
            while (true)
            {
                if (MessageService.ShowWarningConfirm(CultureStrings.ActionDocumentNotClosed))
                {
                    RunActionDocument();
                    return;
                }

                if (MessageService.ShowWarningConfirm(CultureStrings.ClearActionDocumenQuestion))
                {
                    DeleteActionDocument();
                    Hide(FormResult.Cancel);
                    return;
                }
            }
        }


        public void Exit()
        {
            Hide(FormResult.Ok);
        }

        /// <summary>
        /// The document is taken with its progress flags as they are, so a later RunActionDocument
        /// resumes at the first step not yet done.
        /// </summary>
        public void RestoreActionDocument(ChargeAccountActionDocument actionDocument)
        {
            this.actionDocument = actionDocument;

            ShowModal();
        }

        /// <summary>
        /// True only for a personal account whose balance is below the sum: a balance of 100 and a
        /// charge of 150 gives true, and other account types always give false.
        /// </summary>
        public bool CheckDeptExcess(Money chargeSum)
        {
            return BasicAccount.AccountTypeValue == 
                AccountTargetType.PersonalAccount && BasicAccount.AccountSum < chargeSum;
        }

        /// <summary>
        /// A non-local personal account starts with its current balance as the suggested sum; every
        /// other case starts at zero.
        /// </summary>
        public Money GetInitSum()
        {
            if (BasicAccount.AccountTypeValue ==
                AccountTargetType.PersonalAccount && !BasicAccount.IsLocal)
            {
                return BasicAccount.AccountSum;
            }

            return new Money(0);
        }

        /// <summary>
        /// Операция зачисляет средства на лицевой счет держателя карты
        /// </summary>
        public void ChargeAccount(Money sum, PaymentType paymentType)
        {
            // The mode is stored even when the sum is zero and nothing else happens.
            PaymentMode = paymentType;

            if (sum == new Money(0))
            {
                return;
            }

            actionDocument.PaymentSum = sum;

            // This if governs the whole try/catch, so a bonus is computed only for deposit account
            // types. Any failure there is logged, and the charge goes on with whatever BonusSum
            // the document already had.
            if (BasicAccount.AccountType.IsTypeDeposit)
            try
            {
                if (ApplicationConroller.DiscountLib != null &&
                   actionDocument.Client != null &&
                   actionDocument.Client.ClientGroup != null)
                {
                    Bonus bonusField = null;

                    // A bonus set for the client group in the current sales area takes precedence;
                    // the group's own Bonus is only the fallback.
                    SAreaClientGroup sClientGroup = GetGateway<ISAreaClientGroupGateway>().Load(Profile.SareaId, actionDocument.Client.ClientGroup.ClientGroupID);
                    if (sClientGroup != null)
                    {
                        if (sClientGroup.BonusID.HasValue)
                            bonusField = GetGateway<IBonusGateway>().Load(sClientGroup.BonusID.Value);
                    }
                    if (bonusField == null)
                        bonusField = actionDocument.Client.ClientGroup.Bonus;

                    if (bonusField != null)
                        actionDocument.BonusSum = ApplicationConroller.DiscountLib.
                            CalcClosedLoopBonus(bonusField, new ClosedLoopBonusData(actionDocument.PaymentSum,
                                                                                actionDocument.Client,
                                                                                Profile.CashDeskId));
                }

            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
            }

            // Checked after the bonus is computed but before any payment, so a blocked account
            // leaves the document unsaved and nothing charged.
            if (BasicAccount.IsBlocked)
            {
                MessageService.ShowWarning(CultureStrings.AccountIsBlocked);
                return;
            }
            RunActionDocument();

        }


        public bool IsPaymentTypeChangeEnabled()
        {
            return Session.PermissionChecker.Check(
                CashDeskPermissions.GetPermission(
                CashierPermissions.SwitchPaymentTypeOnOperation));
        }


        #endregion

        #region Private parts

        private Account BasicAccount
        {
            get
            {
                return actionDocument.BasicAccount;
            }
            set
            {
                actionDocument.BasicAccount = value;
            }
        }

        private Account BonusAccount
        {
            get
            {
                return actionDocument.BonusAccount;
            }
            set
            {
                actionDocument.BonusAccount = value;
            }
        }

        private IAccountService AccountService
        {
            get
            {
                if (accountService == null)
                {

                    // The timeout falls back to 5 when the profile parameter is not set; the
                    // service is created once and reused.
                    accountService = AccountFactory.CreateRemoteService(
                    Profile.Parameters[CashSPvg.AccountServiceURL], Profile.Parameters.GetIntParameter(CashPvg.ServiceTimeoutInMilliSec).HasValue ? Profile.Parameters.GetIntParameter(CashPvg.ServiceTimeoutInMilliSec).Value : 5);
                }

                return accountService;
            }
        }

        private void InitPaymentList()
        {
            // Capacity 5 matches the five payment types that can be added below.
            enabledPaymentList = new Hashtable(5);

            if (Profile.Parameters[CashPvg.UseCash])
            {
                // Adding through the property does not rebuild the list, because the field is
                // already non-null at this point.
                EnabledPaymentList.Add(PaymentType.Cash, null);
            }

            if (Profile.Parameters[CashPvg.UseCashlessPayment])
            {
                EnabledPaymentList.Add(PaymentType.Cashless, null);
            }

            if (Profile.Parameters[CashPvg.UseOnlinePaymentPayment])
            {
                EnabledPaymentList.Add(PaymentType.OnlinePayment, null);
            }

            if (Profile.Parameters[CashPvg.UseCombinedPayment])
            {
                EnabledPaymentList.Add(PaymentType.Combined, null);
            }

            if (Profile.Parameters[CashPvg.EnableCodPayment])
            {
                EnabledPaymentList.Add(PaymentType.Cod, null);
            }
        }

        private void DeleteActionDocument()
        {
            // Delete takes no argument, so it removes the one stored charge document rather than
            // this instance; the flag is cleared to match.
            ActionDocumentService.UniqueInstance.ChargeAccountActionDocument.Delete();
            actionDocument.DocumentSaved = false;
        }


        private void SaveActionDocument()
        {
            ActionDocumentService.UniqueInstance.ChargeAccountActionDocument.Save(actionDocument);
            actionDocument.DocumentSaved = true;
        }

        private void RunActionDocument()
        {
            // Payment is taken only once, and the document is saved at once, so a rerun or a
            // cancel sees the payment that was already taken.
            if (actionDocument.Payment == null)
            {
                actionDocument.Payment =
                paymentController.Payment(actionDocument.PaymentSum, actionDocument.PaymentMode, PrintDocType.AccountRefill);

                SaveActionDocument();
            }

            // The event data is captured here because the document is deleted before the event is
            // sent.
            Hashtable param = new Hashtable();
            
            param.Add(CashDeskEventInfo.Account, BasicAccount);
            param.Add(CashDeskEventInfo.RefillClosedLoopSum, actionDocument.PaymentSum.DecimalAmount);

            Presenter.ShowWait(CultureStrings.ProcessingServerWait, delegate
            {
                // The document ids are kept in the saved action document, so a rerun after a failure
                // between the server's processing and the saved flag sends the same document, which
                // the server does not post twice.
                if (!actionDocument.BasicAccountCharged)
                {
                    AddDocument addDocument = 
                        new AddDocument(AccountDocSource.clickkassa, actionDocument.BasicDocID, BasicAccount.AccountID, actionDocument.PaymentSum.DecimalAmount);

                    addDocument.SAreaID=Profile.SareaId;
                    addDocument.SystemID = Profile.CashDeskId;
                    AccountService.ProcessDocument(addDocument, false);
                    // The flag is set and saved only after ProcessDocument returns; if it throws,
                    // the flag stays false and a rerun posts this document again.
                    actionDocument.BasicAccountCharged = true;
                    SaveActionDocument();
                }

                // A bonus is posted only when it is positive and a bonus account was supplied.
                if (!actionDocument.BonusAccountCharged &&
                    actionDocument.BonusSum > new Money(0) && BonusAccount!=null)
                {
                    AddDocument addDocument =
                        new AddDocument(AccountDocSource.clickkassa, actionDocument.BonusDocID, BonusAccount.AccountID, actionDocument.BonusSum.DecimalAmount);

                    addDocument.SAreaID = Profile.SareaId;
                    addDocument.SystemID = Profile.CashDeskId;
                    AccountService.ProcessDocument(addDocument, false);
                    actionDocument.BonusAccountCharged = true;
                    SaveActionDocument();
                }
            });

            // The receipt is printed at most once per document; the flag tells the printer whether
            // the account is a deposit account.
            if (!actionDocument.ReceiptPrinted)
            {
                commonOpenLoopController.PrintChargeAccountDocument(actionDocument.PaymentSum, actionDocument.Payment,
                    BasicAccount.AccountTypeValue == AccountTargetType.DepositAccount);

                actionDocument.ReceiptPrinted = true;
                SaveActionDocument();
            }

            // The document is deleted only after every step succeeds, and the event is sent last.
            DeleteActionDocument();

            QuaneRen.MP2003.CashDesk.CashDeskSys.EventCenter.SendEvent(CashDeskEvents.ActionDocumentRunned, param);
        }

        private void CancelActionDocument()
        {
            // A payment is cancelled only if one was taken; the document is deleted either way.
            if (actionDocument.Payment != null)
            {
                paymentController.CancelPayment(actionDocument.Payment, PrintDocType.AccountRefill);
            }

            DeleteActionDocument();
        }

        private void Hide(FormResult formResult)
        {
            // FormResult is set before closing so that whoever opened the form reads the right
            // result.
            FormResult = formResult;

            base.Hide();
        }

        #endregion
    }
}
