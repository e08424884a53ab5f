/*
 * Takes payments for invoice receipts by reversing earlier documents on the remote account
 * service; no new payment document is posted here. BankTerminalPayment requires
 * CardPaymentParameters.TransactionInfo to hold the Guid of the document to reverse. Inside
 * Presenter.ShowWait it then either cancels that document through CancelPayment or posts a partial
 * refund through RefundSum. RefundSum writes the refund document's own Guid back into
 * TransactionInfo. The service is created once per controller by the AccountService property, and
 * printing marks the primary receipt non-fiscal before the base print flow runs.
 */
using System;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.Devices.BankTerminals;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.ReceiptManagement
{
    public class InvoiceReceiptController : ReceiptController
    {
        /// <summary>
        /// Null until the first read of AccountService creates and caches the service.
        /// </summary>
        private MP2003.ProcessingCenter.Service.IAccountService accountService = null;

        public InvoiceReceiptController(ISession session)
            : base(session)
        { 
            
        }

        /// <summary>
        /// A non-null payment with a zero sum returns at once. Every other call, whatever its
        /// PaymentAction, needs a Guid in TransactionInfo. A null payment, missing parameters or
        /// empty TransactionInfo throws MPControllerException, which the outer catch shows, logs
        /// and rethrows.
        /// </summary>
        public override void BankTerminalPayment(QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.PaymentData paymentData)
        {
            if (paymentData != null && 
                paymentData.Summa == new Money(0))
            {
                return;
            }
            try
            {
                if (paymentData != null && paymentData.CardPaymentParameters != null &&
                    !String.IsNullOrEmpty(paymentData.CardPaymentParameters.TransactionInfo))
                {
                    Guid docIDToRefund;
                    try
                    {
                        // A string such as "abc" fails to parse here; it is logged and rewrapped
                        // with the same message as a missing value.
                        docIDToRefund = new Guid(paymentData.CardPaymentParameters.TransactionInfo);
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, this);
                        // не указан GUID возвращаемого документа
                        throw new CommonUnits.ControllerManagement.MPControllerException(CultureStrings.NotInfoForRefundPayment, ex);
                    }
                    Presenter.ShowWait(CultureStrings.ProcessingServerWait, () =>
                    {
                        // A cancel action, or a refund that cancels the payment (the receipt marks a refund
                        // of its whole sum on the same work day so), cancels the referenced document
                        // entirely. Any other refund posts a partial refund of Summa against it.
                        if (paymentData.PaymentAction == QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.PaymentAction.Cancel ||
                            paymentData.CardPaymentParameters.IsCancelPayment)
                        {
                            CancelPayment(docIDToRefund);
                        }
                        else
                        {
                            // RefundSum overwrites TransactionInfo with the refund document's
                            // Guid. After a partial refund, the parameters point at the refund
                            // document, not at the original payment.
                            RefundSum(paymentData.CardPaymentParameters, docIDToRefund, paymentData.Summa);
                        }
                    });
                }
                else
                {
                    // не указан GUID возвращаемого документа
                    throw new CommonUnits.ControllerManagement.MPControllerException(CultureStrings.NotInfoForRefundPayment);
                }
            }
            catch (Exception ex)
            {
                MessageService.ShowAndLogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Clears IsFiscal on the primary receipt before the base class prints it. The secondary
        /// receipt and the later steps are unchanged.
        /// </summary>
        protected override void PrintDocuments(QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.IReceiptPrint receipt, ProcessingCashDesk.Entities.DocumentPrint.DocumentForPrint primaryReceipt, ProcessingCashDesk.Entities.DocumentPrint.DocumentForPrint secondaryReceipt)
        {
            if (primaryReceipt != null)
            {
                primaryReceipt.IsFiscal = false;
            }
            base.PrintDocuments(receipt, primaryReceipt, secondaryReceipt);
        }

        /// <summary>
        /// A zero sum returns without posting and leaves TransactionInfo unchanged. Otherwise it
        /// posts a PaymentRefundDocument for money.DecimalAmount against docIDToRefund.
        /// </summary>
        private void RefundSum(PaymentParameters paymentParameters, Guid docIDToRefund, Money money)
        {
            if (money == new Money(0))
            {
                return;
            }
            Guid docID = Guid.NewGuid();
            MP2003.ProcessingCenter.AccountManagement.PaymentRefundDocument paymentRefundDocument =
                new QuaneRen.MP2003.ProcessingCenter.AccountManagement.PaymentRefundDocument(AccountDocSource.CashDesk,
                            docID, docIDToRefund, money.DecimalAmount);
            paymentRefundDocument.SAreaID = this.Profile.SareaId;
            paymentRefundDocument.SystemID = this.Profile.CashDeskId;
            AccountService.ProcessDocument(paymentRefundDocument, false);
            // This runs only after ProcessDocument returns, so a failed post keeps the original
            // document's Guid in TransactionInfo.
            paymentParameters.TransactionInfo = docID.ToString();
        }

        /// <summary>
        /// Posts a CancelDocument with its own new id that references docIDToCancel.
        /// </summary>
        private void CancelPayment(Guid docIDToCancel)
        {
            CancelDocument cd = new CancelDocument(AccountDocSource.CashDesk, Guid.NewGuid(), docIDToCancel);
            cd.SAreaID = this.Profile.SareaId;
            cd.SystemID = this.Profile.CashDeskId;
            AccountService.ProcessDocument(cd, false);
        }

        /// <summary>
        /// Created on first read from the AccountServiceTimeOut parameter, with 5 when it is
        /// absent, and the URLOnlineProcessing address. It is then cached for the controller's
        /// lifetime.
        /// </summary>
        private MP2003.ProcessingCenter.Service.IAccountService AccountService
        {
            get
            {
                if (accountService == null)
                {
                    int timeOut;
                    if (this.Profile.Parameters.GetIntParameter(CashPvg.AccountServiceTimeOut).HasValue)
                    {
                        timeOut = this.Profile.Parameters.GetIntParameter(CashPvg.AccountServiceTimeOut).Value;
                    }
                    else
                    {
                        timeOut = 5;
                    }
                    accountService = MP2003.ProcessingCenter.Service.AccountFactory.CreateRemoteService(
                        this.Profile.Parameters[CashSPvg.URLOnlineProcessing], timeOut);
                }
                return accountService;
            }
        }
    }
}
