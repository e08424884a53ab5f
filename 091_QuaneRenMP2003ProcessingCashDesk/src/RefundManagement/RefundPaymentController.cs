/*
 * Runs the payment step of a refund receipt and reports back whether the refund was completed.
 * ShowModal switches the receipt into payment mode and opens the form. Payment pays until the
 * receipt no longer needs it and, once the receipt is closed, deletes the saved refund action
 * document. The result is true when the form closes through Close or after payment, and false when
 * Cancel takes the receipt out of payment mode.
 */
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.PaymentManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Services.ActionDocumentServiceManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.RefundManagement
{
    public class RefundPaymentController : GuiController<IRefundPaymentPresenter>
    {
        private PaymentController paymentController;
        private Receipt refundReceipt;
        private bool hidePreviousForm;
        private bool showOnlyClose;

        public RefundPaymentController(ISession session)
            : base(session)
        {
            paymentController = new PaymentController(session);
        }

        public bool ShowModal(Receipt refundReceipt)
        {
            this.refundReceipt = refundReceipt;
            refundReceipt.IsPaymentMode = true;
            hidePreviousForm = false;
            showOnlyClose = false;
            // The flag is read back after being set, so the form opens only if the receipt
            // accepted payment mode; otherwise false is returned at once.
            if (refundReceipt.IsPaymentMode)
            {
                Presenter.ShowModal();
            }
            return hidePreviousForm;
        }

        public Money RestSum
        {
            get
            {
                return refundReceipt.RestSum;
            }
        }

        public Money ChangeSum
        {
            get
            {
                return refundReceipt.ChangeSum;
            }
        }

        public Money PaymentedSum
        {
            get
            {
                return refundReceipt.PaymentedSum;
            }
        }

        public Money TotalSum
        {
            get
            {
                return refundReceipt.ReceiptSum;
            }
        }
        
        public Money SumForPayment
        {
            get
            {
                return refundReceipt.SumForPayment;
            }
        }

        public bool ShowOnlyClose
        {
            get
            {
                return showOnlyClose;
            }
        }        

        public void Payment(Money summa)
        {
            // Repeats the same payment call for as long as the receipt still reports NeedPayment.
            do
            {
                refundReceipt.Payment(summa, null, null, null);
            }
            while (refundReceipt.NeedPayment);

            if (!refundReceipt.IsOpen)
            {
                // Once the saved document is removed, RefundReceiptController no longer restores
                // this receipt on its next Show.
                DeleteActionDocument();

                // With this parameter on, the form stays open in close-only mode and waits for
                // Close to hide it with true.
                if (Profile.Parameters[CashPvg.PrintReceiptBodyAfterPaymentRefund])
                {
                    showOnlyClose = true;                    
                    return;
                }

                Hide(true);
            }
        }

        public bool BlockSumEnter
        {
            get
            {
                // True when the receipt says the sum need not be changed, so the presenter blocks
                // typing a sum.
                return !refundReceipt.IsNeedChangePaymentSum;
            }
        }

        public void Close()
        {
            Hide(true);
        }

        public void Cancel()
        {
            refundReceipt.CancelPayment();
            // If the receipt is still in payment mode after cancelling, the form stays open.
            if (!refundReceipt.IsPaymentMode)
            {
                Hide(false);
            }
        }

        private void Hide(bool hidePreviousForm)
        {
            this.hidePreviousForm = hidePreviousForm;
            Hide();
        }

        private void DeleteActionDocument()
        {
            (ActionDocumentService.UniqueInstance.RefundReceiptActionDocument as ActionDocumentHolder<Receipt>).Delete();
        }
    }
}
