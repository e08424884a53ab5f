/*
 * Opens deposit accounts for a client who pays at the cash desk. An action document is persisted
 * between steps so an interrupted operation can be resumed. Show(Client) creates the document with
 * the client and pawning sum. OpenAccounts checks the amount, splits it into pawning and account
 * parts, and computes a bonus. RunActionDocument takes the payment and saves, opens the accounts
 * through CommonOpenLoopController, prints the charge document once, and then deletes the stored
 * document. The Payment, DocumentSaved and ReceiptPrinted values let a rerun skip steps already
 * done. The public Hide throws, so closing uses Hide(FormResult).
 */
using System;
using System.Collections;

using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CommonUnits.ControllerManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Gateways;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.PaymentManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.ActionDocument;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;
using QuaneRen.MP2003.ProcessingCashDesk.Services.ActionDocumentServiceManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop
{
	using Client = QuaneRen.MP2003.Entities.Client;

    /// <summary>
    /// 
    /// </summary>
    public class OpenDepositLoopController : GuiController<IOpenDepositLoopPresenter>
    {
        /// <summary>
        /// 
        /// </summary>
        private CommonOpenLoopController commonOpenLoopController;

        /// <summary>
        /// 
        /// </summary>
        private PaymentController paymentController;

        /// <summary>
        /// 
        /// </summary>
        private OpenDepositActionDocument actionDocument;

        /// <summary>
        /// 
        /// </summary>
        private Hashtable enabledPaymentList;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="session"></param>
        public OpenDepositLoopController(ISession session)
            : base(session)
        {
            // One PaymentController is kept per controller and used both to take the payment and
            // to cancel it.
            paymentController = new PaymentController(session);
        }

        /// <summary>
        /// 
        /// </summary>
        public PaymentType PaymentMode
        {
            get 
            {
                // Reads actionDocument without a null check, so it is valid only after Show or
                // RestoreActionDocument.
                return actionDocument.PaymentMode;
            }
            internal set
            {
                actionDocument.PaymentMode = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool IsEnterEnabled
        {
            get
            {
                // Entry is allowed only until a payment is taken. After that, OpenAccounts ignores
                // new amounts and only resumes the document.
                return actionDocument.Payment == null;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public Money PaymentedSum
        {
            get
            {
                // Unlike the other properties, this one tolerates a missing document and reports
                // 0.
                return actionDocument == null ? new Money(0) : actionDocument.PaymentSum;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public Hashtable EnabledPaymentList
        {
            get
            {
                // Built from profile parameters on first read and cached for the controller's
                // lifetime.
                if (enabledPaymentList == null)
                {
                    InitPaymentList();
                }

                return enabledPaymentList;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public override void Hide()
        {
            throw new Exception("The method is not implemented.");
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="accountSum"></param>
        /// <param name="comment"></param>
        /// <param name="paymentType"></param>
        public void OpenAccounts(Money accountSum, string comment, PaymentType paymentType)
        {
            // With a payment already on the document, as after a restore, the arguments are
            // ignored and only RunActionDocument runs.
            if (IsEnterEnabled)
            {
                // For example, accountSum 1000 with PawningSum 200 gives Summa 800 and PaymentSum
                // 1000. accountSum 150 throws before any field changes.
                if (accountSum < actionDocument.PawningSum)
                {
                    throw new MPControllerException(string.Format(CultureStrings.NotEnoughPawningSum, this.actionDocument.PawningSum));
                }

                actionDocument.Summa = accountSum - actionDocument.PawningSum;
                actionDocument.PaymentSum = accountSum;
                actionDocument.PaymentMode = paymentType;
                actionDocument.Comment = comment;

                try
                {
                    #region Начисление бонусов

                    // The bonus comes from the client group record for Profile.SareaId when that
                    // record has a BonusID. Otherwise it comes from the client group's own Bonus.
                    // It is computed on Summa, so the pawning part earns nothing. Any failure here
                    // is only logged, and opening continues without BonusSum.
                    if (ApplicationConroller.DiscountLib != null &&
                        actionDocument.Client != null &&
                        actionDocument.Client.ClientGroup != null)
                    {
                        Bonus bonus = null;
                        SAreaClientGroup cs =
                            this.GetGateway<ISAreaClientGroupGateway>().Load(Profile.SareaId,
                                                                             actionDocument.Client.ClientGroup.ClientGroupID);
                        if (cs != null)
                        {
                            if (cs.BonusID.HasValue)
                                bonus = this.GetGateway<IBonusGateway>().Load(cs.BonusID.Value);
                        }

                        if (bonus == null)
                            bonus = actionDocument.Client.ClientGroup.Bonus;

                        if (bonus != null)
                            actionDocument.BonusSum = ApplicationConroller.DiscountLib.CalcClosedLoopBonus(bonus,
                                                                                                           new QuaneRen.MP2003.Entities.ClosedLoopBonusData(
                                                                                                               actionDocument.
                                                                                                                   Summa,
                                                                                                               actionDocument.
                                                                                                                   Client,
                                                                                                               Profile.
                                                                                                                   CashDeskId));
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                }

                PaymentMode = paymentType;
            }

            RunActionDocument();
        }

        /// <summary>
        /// 
        /// </summary>
        public void Cancel()
        {
            // When a saved document can still be cancelled, the cashier may reverse it; answering
            // no leaves the form open. Otherwise the same warning loop as for credit applies:
            // finish the document, clear it, or be asked again. An unsaved document just closes
            // with Cancel.
            if (actionDocument.DocumentSaved)
            {
                if (actionDocument.IsCanCancel)
                {
                    if (MessageService.ShowQuestion(CultureStrings.CancelActionDocumentQuestion))
                    {
                        CancelActionDocument();
                        Hide(FormResult.Cancel);
                    }
                    return;
                }
                while (!MessageService.ShowWarningConfirm(CultureStrings.ActionDocumentNotClosed))
                {
                    if (MessageService.ShowWarningConfirm(CultureStrings.ClearActionDocumenQuestion))
                    {
                        DeleteActionDocument();
                        Hide(FormResult.Cancel);
                        return;
                    }
                }
                RunActionDocument();
            }
            else
            {
                Hide(FormResult.Cancel);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="actionDocument"></param>
		public void RestoreActionDocument(OpenDepositActionDocument actionDocument)
        {
            // A restored document is shown modally instead of being run at once. The cashier
            // resumes it through OpenAccounts, which skips entry once a payment exists.
            this.actionDocument = actionDocument;
            ShowModal();
        }

        /// <summary>
        /// 
        /// </summary>
        public void Exit()
        {
            // The only public way to close with an Ok result.
            Hide(FormResult.Ok);
        }

        /// <summary>
        /// 
        /// </summary>
        public bool IsPaymentTypeChangeEnabled()
        {
            // Controls whether the cashier may switch payment type, using the session's permission
            // checker.
            return Session.PermissionChecker.Check(
                CashDeskPermissions.GetPermission(CashierPermissions.EnablePaymentTypeChange)
                );
        }

        /// <summary>
        /// 
        /// </summary>
        private void CancelActionDocument()
        {
            // The payment is reversed, with a printed receipt, only if one was taken. The stored
            // document is deleted in both cases.
            if (actionDocument.Payment!=null)
                paymentController.CancelPayment(actionDocument.Payment, PrintDocType.PrintReceipt);

            DeleteActionDocument();
        }

        /// <summary>
        /// 
        /// </summary>
        private CommonOpenLoopController CommonOpenLoopController
        {
            get
            {
                if (commonOpenLoopController == null)
                {
                    commonOpenLoopController = new CommonOpenLoopController(Session);
                }

                return commonOpenLoopController;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        private void InitPaymentList()
        {
            // Capacity 5 covers the five possible types. Entries go through the property, which is
            // safe because the field is already non-null here, so InitPaymentList is not
            // re-entered. Values are null, and only the keys matter.
            enabledPaymentList = new Hashtable(5);
            if(Profile.Parameters[CashPvg.CashAllowed])
                EnabledPaymentList.Add(PaymentType.Cash, null);
            if(Profile.Parameters[CashPvg.AllowElectrAmountPayment])
                EnabledPaymentList.Add(PaymentType.CashLessClient, null);
            if(Profile.Parameters[CashPvg.AllowChequeAmountPayment])
                EnabledPaymentList.Add(PaymentType.MoneyCard, null);
            if(Profile.Parameters[CashPvg.AllowElectrAmountPaymentWithCoupon])
                EnabledPaymentList.Add(PaymentType.CashLessClientCoupon, null);
            if (Profile.Parameters[CashPvg.ChequeCashPayments])
                EnabledPaymentList.Add(PaymentType.CreditCard, null);
        }

        /// <summary>
        /// 
        /// </summary>
        private void DeleteActionDocument()
        {
            ActionDocumentService.UniqueInstance.OpenDepositActionDocument.Delete();

            actionDocument.DocumentSaved = false;
        }

        /// <summary>
        /// 
        /// </summary>
        private void SaveActionDocument()
        {
            // DocumentSaved is set only after the save call returns, so a failed save leaves the
            // flag unchanged.
            ActionDocumentService.UniqueInstance.OpenDepositActionDocument.Save(actionDocument);

            actionDocument.DocumentSaved = true;
        }

        /// <summary>
        /// 
        /// </summary>
        private Money PawningSum
        {
            get
            {
                return (actionDocument.Client.ClientTypeValue == QuaneRen.MP2003.ProcessingCenter.AccountManagement.ClientGrpType.Regular) ?
                    new Money(0) : CommonOpenLoopController.PawningSum; 
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="formResult"></param>
        private void Hide(FormResult formResult)
        {
            FormResult = formResult;

            base.Hide();
        }

        /// <summary>
        /// 
        /// </summary>
        private void RunActionDocument()
        {
            // Checked again here because a restored document reaches this point without passing
            // through OpenAccounts.
            if (actionDocument.PaymentSum < actionDocument.PawningSum)
            {
                throw new MPControllerException(string.Format(CultureStrings.NotEnoughPawningSum, this.actionDocument.PawningSum));
            }

            // Payment is taken at most once, and the document is saved right after, so a later
            // failure resumes without charging again.
            if (actionDocument.Payment == null)
            {
                actionDocument.Payment = paymentController.Payment(actionDocument.PaymentSum, actionDocument.PaymentMode, PrintDocType.PrintReceipt);

                SaveActionDocument();
            }

            CommonOpenLoopController.OpenAccounts(actionDocument);
            // ReceiptPrinted is saved right after printing, so a rerun after this point does not
            // print the charge document twice.
            if(!actionDocument.ReceiptPrinted)
            {
                CommonOpenLoopController.PrintChargeAccountDocument(actionDocument.PaymentSum, actionDocument.Payment, true);
                actionDocument.ReceiptPrinted = true;
                SaveActionDocument();
            }

            // The stored document is removed only after every step succeeds. An exception earlier
            // leaves it saved for Cancel or a later restore.
            DeleteActionDocument();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="currentClient"></param>
        internal void Show(Client currentClient)
        {
            actionDocument = new OpenDepositActionDocument();
            actionDocument.Client = currentClient;
            // Computed after Client is set, because PawningSum reads actionDocument.Client.
            actionDocument.PawningSum = PawningSum;
            Show();
        }
    }
}
