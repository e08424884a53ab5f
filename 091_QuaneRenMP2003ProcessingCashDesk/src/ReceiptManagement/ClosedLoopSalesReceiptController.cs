/*
 * Takes card payments for a closed-loop sale by posting documents to a remote account service
 * instead of driving a bank terminal. BankTerminalPayment sends a refund to CancelPayment and
 * every other action to PaymentSum. CancelPayment cancels the earlier payment document whose Guid
 * is stored in TransactionInfo. PaymentSum posts a new payment document and returns parameters
 * that carry that document's Guid. Both calls run inside Presenter.ShowWait and reach the service
 * through the AccountService property, which creates the service on first use and then reuses it.
 * Printing follows the base flow, except that the primary receipt is marked non-fiscal.
 */
using System;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.Devices.BankTerminals;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.ReceiptManagement
{
    public class ClosedLoopSalesReceiptController : ReceiptController
    {
        /// <summary>
        /// Null until the first read of AccountService creates and caches the service.
        /// </summary>
        private MP2003.ProcessingCenter.Service.IAccountService accountService = null;
        private Account account = null;
        private DCard clientCard = null;

        /// <summary>
        /// The card supplies the card code that PaymentSum writes into each payment document and
        /// into the parameters it returns.
        /// </summary>
        public ClosedLoopSalesReceiptController(ISession session, Account account, DCard clientCard)
            : base(session)
        { 
            this.account = account;
            this.clientCard = clientCard;
        }

        /// <summary>
        /// A non-null payment with a zero sum returns at once and posts nothing. For a refund,
        /// TransactionInfo must hold the Guid that PaymentSum wrote for the original sale; a
        /// missing or malformed value becomes an MPControllerException. Any exception that reaches
        /// the outer catch is shown, logged and rethrown to the caller.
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
                if (paymentData.PaymentAction == QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.PaymentAction.Refund)
                {
                    Guid docIDToCancel;
                    if (paymentData.CardPaymentParameters == null ||
                        String.IsNullOrEmpty(paymentData.CardPaymentParameters.TransactionInfo))
                    {
                        // не указан параметр
                        throw new CommonUnits.ControllerManagement.MPControllerException(CultureStrings.NotInfoForRefundPayment);                    
                    }
                    try
                    {
                        // Text that does not parse as a Guid throws here; it is logged and
                        // rewrapped with the same message as a missing value.
                        docIDToCancel = new Guid(paymentData.CardPaymentParameters.TransactionInfo);
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, this);
                        // не указан параметр
                        throw new CommonUnits.ControllerManagement.MPControllerException(CultureStrings.NotInfoForRefundPayment, ex);
                    }
                    // docIDToCancel is definitely assigned by this point, because the catch above
                    // always throws.
                    Presenter.ShowWait(CultureStrings.ProcessingServerWait, () => CancelPayment(docIDToCancel));
                }
                else 
                {
                    // The returned parameters replace CardPaymentParameters. Their
                    // TransactionInfo, the new document's Guid, stays with the payment data and is
                    // what the refund branch above reads.
                    Presenter.ShowWait(CultureStrings.ProcessingServerWait, () => paymentData.CardPaymentParameters = PaymentSum(paymentData.Summa));
                }
            }
            catch (Exception ex)
            {
                MessageService.ShowAndLogException(ex);
                throw;
            }            
        }

        /// <summary>
        /// Returns null for a zero sum without contacting the service. Otherwise it needs both the
        /// profile's currency id and an integer TypeOfPaymentDocument parameter, used as the
        /// payment scheme. If either is missing, it throws before any document is built.
        /// </summary>
        private PaymentParameters PaymentSum(Money summa)
        {
            if (summa == new Money(0))
            {
                return null;
            }
            // The same id goes into the document and into the returned TransactionInfo, which
            // links a later refund to this payment.
            Guid docID = Guid.NewGuid();
            int paymentScheme;
            if (!this.Profile.CurrencyId.HasValue)
            {
                throw new CommonUnits.ControllerManagement.MPControllerException(CultureStrings.CurrencyNotSpecify);
            }
            if (!this.Profile.Parameters.GetIntParameter(CashPvg.TypeOfPaymentDocument).HasValue)
            {
                throw new CommonUnits.ControllerManagement.MPControllerException(CultureStrings.PaymentSchemeNotSpecify);
            }
            paymentScheme = this.Profile.Parameters.GetIntParameter(CashPvg.TypeOfPaymentDocument).Value;
            MP2003.ProcessingCenter.AccountManagement.PaymentDocument paymentDocument =
                new QuaneRen.MP2003.ProcessingCenter.AccountManagement.PaymentDocument(AccountDocSource.CashDesk,
                    docID, paymentScheme, this.Profile.CurrencyId.Value, clientCard.CardCode, summa.DecimalAmount);
            paymentDocument.SAreaID = this.Profile.SareaId;
            paymentDocument.SystemID = this.Profile.CashDeskId;
            // If this call throws, no parameters are returned, so CardPaymentParameters keeps its
            // previous value.
            AccountService.ProcessDocument(paymentDocument, false);
            // The acquirer response code, authorization code and holder name are left empty. Only
            // the sum, card code, Sale type and document Guid carry data.
            return new PaymentParameters(summa, "", // Расширенный код ответа от эквайера
                "", // Код авторизации
                clientCard.CardCode, // № карты
                "", // Имя держателя карты
                TransactionType.Sale) { TransactionInfo = docID.ToString() };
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
        /// Posts a CancelDocument with a fresh id of its own that references the original payment
        /// document's id.
        /// </summary>
        private void CancelPayment(Guid docIDToCancel)
        {
            CancelDocument cd = new CancelDocument(AccountDocSource.CashDesk, Guid.NewGuid(), docIDToCancel);
            cd.SAreaID = this.Profile.SareaId;
            cd.SystemID = this.Profile.CashDeskId;
            AccountService.ProcessDocument(cd, false);
        }

        /// <summary>
        /// Reads the timeout from AccountServiceTimeOut, falling back to 5 when it is absent, and
        /// the address from URLOnlineProcessing. The service is created on the first read only;
        /// later reads return the cached instance.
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
