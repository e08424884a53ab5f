/*
 * Builds a refund receipt from a found sale, lets the cashier pick items and quantities, and
 * passes the receipt on to the refund payment form. ShowModal creates the receipt in the refund
 * action document's slot and loads the chosen sale into it, while RestoreActionDocument reopens a
 * receipt saved earlier. Accept opens RefundPaymentController. When that reports success, Accept
 * closes this form with a true result, and the calling chooser or search form uses it to close
 * itself.
 */
using System;
using System.Collections;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Gateways;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ReceiptManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.ProcessingCashDesk.Services.ActionDocumentServiceManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.RefundManagement
{
    public class RefundBodyController : GuiController<IRefundBodyPresenter>
    {
        private Receipt refundReceipt;
        private RefundPaymentController refundPaymentController;
        private bool hidePreviousForm;

        public RefundBodyController(ISession session)
            : base(session)
        {
            // A single payment controller serves every receipt this instance shows.
            refundPaymentController = new RefundPaymentController(session);
        }

        /// <summary>
        /// A restored receipt that already has payments goes straight to the payment step;
        /// otherwise the item form opens so selection can go on.
        /// </summary>
        public void RestoreActionDocument(Receipt refundReceipt)
        {
            this.refundReceipt = refundReceipt;
            if (refundReceipt.Payments.Length > 0)
            {
                Accept();
            }
            else
            {
                Presenter.ShowModal();
            }
        }

        public bool ShowModal(OfflineReceiptDataSet offlineDataSet, RefundReceiptCaption refundReceiptCaption, TxtBin refundReason)
        {
            try
            {
                // The same slot number goes to both the constructor and LoadOfflineData, so the
                // receipt and its loaded data share the refund action document's slot.
                refundReceipt = new Receipt(new ReceiptController(Session), Receipt.ReceiptType.Refund, (ActionDocumentService.UniqueInstance.RefundReceiptActionDocument as ActionDocumentHolder<Receipt>).SlotNumber, true, SystemType.CashDeskWork);
                if (refundReason != null)
                {
                    // Copies the four fields of the reason into a new TxtBinInfo rather than
                    // keeping the TxtBin itself.
                    refundReceipt.RefundReason = new TxtBinInfo(refundReason.TxtBinID, refundReason.TxtBinCls, refundReason.TxtBinKey, refundReason.TxtBinText);
                }
                refundReceipt.LoadOfflineData(offlineDataSet, refundReceiptCaption, (ActionDocumentService.UniqueInstance.RefundReceiptActionDocument as ActionDocumentHolder<Receipt>).SlotNumber);
            }
            catch (Exception ex)
            {
                // Any failure while building or loading the receipt is shown and logged, and
                // returning false keeps the caller's form open.
                MessageService.ShowAndLogException(ex);
                return false;
            }

            // Reset for each showing. Only Accept's Hide(true) makes the result true, while Exit
            // closes through the base Hide and leaves it false.
            hidePreviousForm = false;
            Presenter.ShowModal();
            return hidePreviousForm;
        }

        public Receipt RefundReceipt
        {
            get
            {
                return refundReceipt;
            }
        }

        public void ClearItems()
        {
            RefundReceipt.ClearRefundItems();
        }

        public void AddItems()
        {
            RefundReceipt.SetMaxAllRefundItems();
        }

        public void SetCount(Receipt.OfflineReceiptItem offlineReceiptItem)
        {            
            Quantity offlineCount = offlineReceiptItem.Count; 
           
            // An item with an empty count has nothing to refund, so no event is raised and no
            // quantity is asked for.
            if (offlineCount.IsEmpty)
            {
                return;
            }

            // One Hashtable carries the item, its counts and the receipt to the before, alert and
            // after events.
            Hashtable args = new Hashtable();

            args.Add(CashDeskEventInfo.ReceiptItemCount, offlineReceiptItem.Count);
            args.Add(CashDeskEventInfo.ReceiptItemSelectedCount, offlineReceiptItem.SelectedCount);
            args.Add(CashDeskEventInfo.Receipt, RefundReceipt);
            args.Add(CashDeskEventInfo.ReceiptItem, offlineReceiptItem);

            EventCenter.SendEvent(CashDeskEvents.BeforeSetRefundReceiptItemCount, args);

            if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.ChangeReceiptItemCount)))
            {
                args.Add(CashDeskEventInfo.Message, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.BeforeSetRefundReceiptItemCountAlert, args);
                return;
            }

            Quantity newCount;
            // The keyboard prompt starts at the count already selected, or at the full sold count
            // if none is selected, and also receives that full count. Example: sold 5 with nothing
            // selected, so the prompt starts at 5.
            if (KeyboardService.GetQuantity(out newCount, offlineReceiptItem.SelectedCount.IsEmpty ? offlineReceiptItem.Count : offlineReceiptItem.SelectedCount, offlineReceiptItem.Count))
            {
                // The after event fires only when the quantity actually changed; confirming the
                // same value raises nothing.
                if (offlineReceiptItem.SelectedCount !=  newCount)
                {
                    offlineReceiptItem.SelectedCount = newCount;
                    EventCenter.SendEvent(CashDeskEvents.AfterSetRefundReceiptItemCount, args);
                }
            }
        }

        public Receipt.OfflineReceiptItem SetReceiptItem(string artText)
        {
            int artCode;
            // Since && binds tighter than ||, an item matches when the text parses to its article
            // code or equals its barcode. Example: "123" matches article 123 or barcode "123",
            // while "A1" can match only by barcode. The first match in list order wins and gets
            // the quantity prompt.
            bool isArtCode = Int32.TryParse(artText, out artCode);

            foreach (Receipt.OfflineReceiptItem offlineReceiptItem in refundReceipt.RefundReceiptItems)
            {                
                if (isArtCode && offlineReceiptItem.ArticleCode == artCode || offlineReceiptItem.BarCode == artText)
                {
                    SetCount(offlineReceiptItem);
                    return offlineReceiptItem;                    
                }
            }

            // Null means no item matched the text.
            return null;
        }
        
        public void Accept()
        {
            // Without the refund payment permission, Accept returns silently, with no message and
            // no event.
            if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.RefundPayment)))
            {
                return;
            }

            if (refundReceipt != null && refundPaymentController.ShowModal(refundReceipt))
            {
                Hide(true);
            }
        }

        public void Exit()
        {
            // Frees the receipt's cash slot before closing. A failed delete is only logged, so the
            // form still closes.
            if (RefundReceipt != null)
            {
                try
                {
                    GetGateway<ICashSlotGateway>().Delete(RefundReceipt.ReceiptSlot);
                }
                catch (Exception e)
                {
                    Log.Write(e, this);
                }
            }
            Hide();
        }

        private void Hide(bool hidePreviousForm)
        {
            this.hidePreviousForm = hidePreviousForm;
            Hide();
        }
    }
}
