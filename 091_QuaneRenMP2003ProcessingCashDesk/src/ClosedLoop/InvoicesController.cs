/*
 * Shows refund receipts and refunds a single item from one of them. RefundPosition checks the
 * refund permission and settles the quantity. It then sets SelectedCount on the item and pays out
 * the receipt through RunActionDocument, which loops until the receipt is closed and then deletes
 * the stored invoice-refund action document. Success and permission denial are both reported
 * through EventCenter. RestoreActionDocument resumes paying out an interrupted receipt. Cancel
 * discards the stored document and closes. Show presets FormResult to Cancel, so a form closed
 * without a refund reports Cancel; ShowModal does not reset it.
 */
using System;
using System.Collections;

using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.ActionDocument;
using QuaneRen.MP2003.ProcessingCashDesk.Services;
using QuaneRen.MP2003.ProcessingCashDesk.Services.ActionDocumentServiceManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop
{
    /// <summary>
    /// 
    /// </summary>
    public class InvoicesController : GuiController<IInvoicesPresenter>
    {
        /// <summary>
        /// 
        /// </summary>
        private RefundReceiptCaption[] receipts = null;

        /// <summary>
        /// 
        /// </summary>
        private bool isRefundEnabled = true;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="session"></param>
        public InvoicesController(ISession session) : base(session)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        public RefundReceiptCaption[] Receipts
        {
            get
            {
                return receipts;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool IsRefundEnabled
        {
            get
            {
                return isRefundEnabled;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="receipts"></param>
        /// <param name="isRefundEnabled"></param>
        public void Show(RefundReceiptCaption[] receipts, bool isRefundEnabled)
        {
            this.receipts = receipts;
            this.isRefundEnabled = isRefundEnabled;

            FormResult = FormResult.Cancel;
            Show();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="receipts"></param>
        /// <param name="isRefundEnabled"></param>
        public void ShowModal(RefundReceiptCaption[] receipts, bool isRefundEnabled)
        {
            this.receipts = receipts;
            this.isRefundEnabled = isRefundEnabled;

            ShowModal();
        }

        /// <summary>
        /// 
        /// </summary>
        public void RefundPosition(RefundReceiptCaption receiptCaption, Receipt.OfflineReceiptItem receiptItem)
        {
            // A missing caption, receipt or item, or an item with an empty count, is ignored
            // without any message or event.
            if (receiptCaption == null || receiptCaption.Receipt == null || receiptItem == null
              || receiptItem.Count.IsEmpty) return;

            Hashtable args = new Hashtable();
            // When the refund permission is denied, a cancel event carrying a log message is sent
            // and nothing else changes.
            if (!Session.PermissionChecker.Check(
                CashDeskPermissions.GetPermission(CashierPermissions.EnableRefundPaymentKey)
                ))
            {
                args.Add(CashDeskEventInfo.LogMessage, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.CashDeskInvoicePaymentReturnCancel,
                                      args);
                return;
            }
            Receipt receipt = receiptCaption.Receipt;

            Quantity count;
            //если позиция штучная и одна, то берем ее кол-во,
            //иначе выбираем кол-во с клавиатуры
            if (
                receiptItem.Count.Type == Quantity.QuantityTypes.Pieces &&
                receiptItem.Count.Amount == 1)
            {
                count = receiptItem.Count;
            }
            else if (!KeyboardService.GetQuantity(out count, receiptItem.Count, receiptItem.Count))
            {
                // Leaving the keyboard prompt without a value ends the refund before FormResult or
                // the item is touched.
                return;
            }

            if (count.IsEmpty) return;
            // FormResult is set to Ok before payment, so it stays Ok even if RunActionDocument
            // needs several attempts.
            FormResult = FormResult.Ok;

            // The chosen quantity is recorded on the item before the receipt is paid out.
            receiptItem.SelectedCount = count;
            RunActionDocument(receipt);

            // The enter event goes out only after RunActionDocument returns, which happens once
            // the receipt is closed.
            args.Add(CashDeskEventInfo.Receipt, receipt);
            EventCenter.SendEvent(CashDeskEvents.CashDeskInvoicePaymentReturnEnter,
                args);

            Hide();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="receipt"></param>
        public void RestoreActionDocument(Receipt receipt)
        {
            RunActionDocument(receipt);
        }

        /// <summary>
        /// 
        /// </summary>
        public void Cancel()
        {
            DeleteActionDocument();

            Hide();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="receipt"></param>
        private void RunActionDocument(Receipt receipt)
        {
            // Pays out RestSum again and again while the receipt needs payment. Payment errors are
            // shown and logged but not rethrown. A closed receipt ends the loop and deletes the
            // stored document. While the receipt stays open, the cashier is asked: confirming
            // retries the payment, and declining tries CancelReceipt and then asks again. As a
            // result, the method returns only once the receipt is closed.
            while (true)
            {
                try
                {
                    do
                    {
                        receipt.Payment(receipt.RestSum, null, null, null);
                    }
                    while (receipt.NeedPayment);
                }
                catch (Exception ex)
                {
                    MessageService.ShowAndLogException(ex);
                }

                if (!receipt.IsOpen)
                {
                    DeleteActionDocument();
                    break;
                }

                // True from the confirm dialog leaves this inner loop, and the outer loop then
                // retries payment. False attempts to cancel the receipt.
                while (!MessageService.ShowErrorConfirm(CultureStrings.RefundReceiptNoCloseQuestion))
                {
                    try
                    {
                        receipt.CancelReceipt();
                        if (!receipt.IsOpen)
                        {
                            DeleteActionDocument();
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageService.ShowAndLogException(ex);
                    }
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        private void DeleteActionDocument()
        {
            // Removes the invoice-refund action document held by the ActionDocumentService
            // singleton, so it is not offered for restore again.
            ActionDocumentService.UniqueInstance.InvoiceRefundReceiptActionDocument.Delete();
        }
    }
}
