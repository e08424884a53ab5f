/*
 * Serializable payload that holds one receipt item id as an int, 0 until assigned.
 */
using System;

namespace QuaneRen.CashDesk.WebService.Environment.Domain
{
    [Serializable]
    public sealed class SetCurrentReceiptItemData
    {
        private int receiptItemId;
        public int ReceiptItemId
        {
            get { return receiptItemId; }
            set { receiptItemId = value; }
        }
    }
}
