/*
 * Builds a ReceiptInfo from a cash desk receipt. It copies identifiers, totals and status flags,
 * derives the client fields and the current item id, then maps each item through
 * ReceiptItemMapper. A null receipt gives null.
 */
using System;
using CashDeskSys = QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using Dto = QuaneRen.CashDesk.WebService.Environment.Domain;

namespace QuaneRen.CashDesk.WebService.Environment.Mapping
{
    public static class ReceiptMapper
    {
        public static Dto.ReceiptInfo GetDto(CashDeskSys.Receipt receipt)
        {
            if (receipt == null)
            {
                return null;
            }

            Dto.ReceiptInfo result = new Dto.ReceiptInfo();
            result.ReceiptNumber = receipt.SystemNumber.ToString();
            // Without a receipt discount there is no client to read, so the client name, card code
            // and card name become empty strings.
            result.ClientName = receipt.ReceiptDiscount == null ? String.Empty : receipt.ReceiptDiscount.Client.ClientName;
            result.CardCode = receipt.ReceiptDiscount == null ? String.Empty : receipt.ReceiptDiscount.Client.CardCode;
            result.CardName = receipt.ReceiptDiscount == null ? String.Empty : receipt.ReceiptDiscount.Client.CardName;
            result.CashierName = receipt.CashierName;
            result.CashierId = receipt.CurrentCashierId;
            result.PaymentSum = receipt.ReceiptSum;
            result.DiscountSum = receipt.TotalDiscount;
            result.BonusSum = receipt.TotalBonus;
            // -1 marks that no item is current; otherwise the current item's ItemId is used.
            result.CurrentItemID = receipt.CurrentReceiptItem == null ? -1 : receipt.CurrentReceiptItem.ItemId;
            result.SareaId = receipt.CurrentSareaId;
            result.SystemId = receipt.CurrentCashDeskId;
            result.SessId = receipt.DomainCommon.SessionInfo.SessId;
            result.IsClear = receipt.IsClear;
            result.IsOpen = receipt.IsOpen;
            result.IsPaymenting = receipt.IsPaymenting;
            result.IsPaymentMode = receipt.IsPaymentMode;
            result.IsPrinting = receipt.IsPrinting;

            // Items are appended in the receipt's order to the list that ReceiptInfo creates. A
            // null item would add a null entry, because ReceiptItemMapper returns null for it.
            foreach (CashDeskSys.Receipt.ReceiptItem item in receipt.ReceiptItems)
            {
                result.Items.Add(ReceiptItemMapper.GetDto(item));
            }

            return result;
        }
    }
}
