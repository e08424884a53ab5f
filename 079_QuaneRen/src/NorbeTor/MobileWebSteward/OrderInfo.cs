/*
 * Order summary built on OrderBase. Beside the key of hall, table and order number, it keeps the
 * cashier id, total cost, discount, guest count, printed flag, opening time and item count. All
 * values are fixed by the constructor and read through getters.
 */
using System;
using QuaneRen.Globals.Units;

namespace QuaneRen.NorbeTor.MobileWebSteward {
    public class OrderInfo : OrderBase{
        //------------------------------------------------------------------------
        public OrderInfo(int hallId, int tableId, int orderNumber,
            int cashierId, Money totalCost, Money discount, int guestsCount,
            bool wasPrinted, DateTime openTime, int itemsCount)
            :base(hallId,tableId,orderNumber) {
            // Values are stored as given. The constructor doesn't check them against each other,
            // for example the discount against the total cost or the item count against the
            // guests.
            this.cashierId = cashierId;
            this.totalCost = totalCost;
            this.discount = discount;
            this.guestsCount = guestsCount;
            this.wasPrinted = wasPrinted;
            this.openTime = openTime;
            this.itemsCount = itemsCount;
        }
        //------------------------------------------------------------------------
        public int CashierId {
            get { return cashierId; }
        }
        //------------------------------------------------------------------------
        public Money TotalCost {
            get { return totalCost; }
        }
        //------------------------------------------------------------------------
        public Money Discount {
            get { return discount; }
        }
        //------------------------------------------------------------------------
        public int GuestsCount {
            get { return guestsCount; }
        }
        //------------------------------------------------------------------------
        public bool WasPrinted {
            get { return wasPrinted; }
        }
        //------------------------------------------------------------------------
        public DateTime OpenTime {
            get { return openTime; }
        }
        //------------------------------------------------------------------------
        public int ItemsCount {
            get { return itemsCount; }
        }
        //------------------------------------------------------------------------
        private int cashierId;
        private Money totalCost;
        private Money discount;
        private int guestsCount;
        private bool wasPrinted;
        private DateTime openTime;
        private int itemsCount;
    }
}
