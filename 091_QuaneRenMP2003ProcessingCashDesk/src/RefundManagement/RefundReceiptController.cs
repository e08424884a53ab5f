/*
 * Entry point of the refund flow. After workDayController.CheckOpenSession passes, it either
 * resumes a refund receipt kept in the refund action document or starts a new search. A resumed
 * receipt goes straight to the body or payment step and skips the search form.
 */
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.WorkDayManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Services.ActionDocumentServiceManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.RefundManagement
{
    public class RefundReceiptController : GuiController<IRefundReceiptPresenter>
    {
        private FindRefundReceiptController findRefundReceiptController;
        private RefundBodyController refundBodyController;
        private WorkDayController workDayController;

        public RefundReceiptController(ISession session)
            : base(session)
        {            
            // The child controllers live as long as this one and are reused on each Show.
            findRefundReceiptController = new FindRefundReceiptController(session);
            refundBodyController = new RefundBodyController(session);
            workDayController = new WorkDayController(session);
        }

        public override void Show()
        {
            if (!workDayController.CheckOpenSession())
            {
                return;
            }
            Receipt refundReceipt = LoadSavedReceipt();

            // No saved document means no refund is in progress, so the search form opens.
            if (refundReceipt == null)
            {
                findRefundReceiptController.Show();
            }
            else
            {
                refundBodyController.RestoreActionDocument(refundReceipt);                
            }
        }

        private Receipt LoadSavedReceipt()
        {            
            return (ActionDocumentService.UniqueInstance.RefundReceiptActionDocument as ActionDocumentHolder<Receipt>).CurrentDocument;
        }
    }
}
