/*
 * Shows a list of candidate refund receipts when a search finds more than one, and opens the
 * refund body for the one the cashier picks. ShowModal copies the captions and stores the dataset
 * and reason so that ChooseReceipt can pass them on. The flag it returns becomes true only when
 * the body form reports a finished refund, which lets the searching form close as well.
 */
using System.Collections.Generic;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Gateways;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.RefundManagement
{
    public class ChooseRefundController : GuiController<IChooseRefundPresenter>
    {
        private OfflineReceiptDataSet offlineDataSet;
        /// <summary>
        /// Refilled on every ShowModal call, so captions from an earlier search never remain.
        /// </summary>
        private List<RefundReceiptCaption> receipts = new List<RefundReceiptCaption>();
        private TxtBin refundReason;
        private bool hidePreviousForm;

        public ChooseRefundController(ISession session)
            :base(session)
        {
          
        }

        public bool ShowModal(OfflineReceiptDataSet offlineDataSet, ICollection<RefundReceiptCaption> captions, TxtBin refundReason)
        {
            receipts.Clear();
            receipts.AddRange(captions);

            this.offlineDataSet = offlineDataSet;
            this.refundReason = refundReason;
            // Reset before the form opens, so only a Hide(true) during this showing makes the
            // result true.
            hidePreviousForm = false;
            Presenter.ShowModal();
            return hidePreviousForm;
        }

        public RefundReceiptCaption[] Receipts
        {
            get
            {
                // ToArray returns a new array on each read, so callers get a copy and not the
                // stored list.
                return receipts.ToArray();
            }
        }

        public void ChooseReceipt(RefundReceiptCaption receipt)
        {
            RefundBodyController refundBodyController = new RefundBodyController(Session);

            if (refundBodyController.ShowModal(offlineDataSet, receipt, refundReason))
            {
                Hide(true);
            }
        }

        private void Hide(bool hidePreviousForm)
        {
            this.hidePreviousForm = hidePreviousForm;
            Hide();
        }
    }
}
