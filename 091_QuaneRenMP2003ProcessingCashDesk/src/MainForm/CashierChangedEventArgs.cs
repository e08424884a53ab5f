/*
 * Event data naming the cashier after a change. The constructor stores the name string unchanged,
 * and the read-only CashierName property returns it.
 */
using System;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.MainForm
{
    public class CashierChangedEventArgs : EventArgs
    {
        private string cashierName;

        public CashierChangedEventArgs(string cashierName)
        {
            this.cashierName = cashierName;
        }

        public string CashierName
        {
            get { return cashierName; }
        }
    }
}
