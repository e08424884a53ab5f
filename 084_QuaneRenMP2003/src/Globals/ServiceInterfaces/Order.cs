using System;

namespace QuaneRen.MP2003.Globals.ServiceInterfaces
{
	/// <summary>
	/// Serializable order snapshot passed between the service and its clients.
	/// </summary>
	[Serializable]	
	public class Order
	{
		private byte[] orderData;
		private int place;
		private int hall;
		private int orderNum;
		private int cashierId;
		private QuaneRen.Globals.Units.Money orderSum;
		private QuaneRen.Globals.Units.Money orderDiscount;
		private int guestCount;
		private DateTime openTime;
		private DateTime changeTime;
        private string placeName;
        /// <summary>
        /// Bit field behind the flag properties: bit 0 is PrintOrder and bit 1 is TentativeOrder.
        /// Higher bits are kept untouched by the setters.
        /// </summary>
        private int orderStatus;

        #region Properties
        public int OrderStatus
        {
            get { return orderStatus; }
            set { orderStatus = value; }
        }
        public int CashierId
		{
			get{ return cashierId; }
			set{ cashierId = value; }
		}
		public QuaneRen.Globals.Units.Money OrderSum 
		{
			get{ return orderSum; }
			set{ orderSum = value; } 
		}
		public QuaneRen.Globals.Units.Money OrderDiscount                
		{
			get{ return orderDiscount; }
			set{ orderDiscount = value; } 
		}
		public int GuestCount 
		{
			get{ return guestCount; }
			set{ guestCount = value; } 
		}
		public bool PrintOrder
		{
			get{ return GetOrderStatus(0); }
			set{ SetOrderStatus(0, value); } 
		}
        public bool TentativeOrder
        {
            get { return GetOrderStatus(1); }
            set { SetOrderStatus(1, value); }
        }
		public DateTime OpenTime
		{
			get{ return openTime;  }
			set{ openTime = value; } 
		}
		public DateTime ChangeTime 
		{
			get{ return changeTime; }
			set{ changeTime = value; } 
		}
		public byte[] OrderData	
		{
			get{ return orderData; } 
		}
		public int Place
		{
			get{ return place; }
		}
		public int Hall 
		{
			get{ return hall; }
		}
		public int OrderNum
		{
			get{ return orderNum; }
			set{ orderNum = value; }
		}
        public string PlaceName 
        {
            get{ return placeName; }
            set{ placeName = value; } 
        }
        public string PrintOrderDescription
        {
            get
            {
                return PrintOrder ? CultureStrings.Yes : CultureStrings.No;
            }
        }
        #endregion

		/// <summary>
		/// Minimal constructor. Status, sums and times keep their defaults, so all flags start
		/// false.
		/// </summary>
		public Order(int place, int hall, int orderNum)
		{
			this.place = place;
			this.hall = hall;
			this.orderNum = orderNum;
		}
		/// <summary>
		/// Delegates to the eleven-argument constructor first, so PrintOrder is set before the
		/// tentative bit is added. Both bits end up in OrderStatus.
		/// </summary>
		public Order(
			byte[] orderData,
			int place,
			int hall,
			int orderNum,
			int cashierId,
			QuaneRen.Globals.Units.Money orderSum,
			QuaneRen.Globals.Units.Money orderDiscount,
			int guestCount,
			bool printOrder,
			DateTime openTime,
			DateTime changeTime,
            bool tentativeOrder
			): this(
            orderData,
            place,
            hall,
            orderNum,
            cashierId,
            orderSum,
            orderDiscount,
            guestCount,
            printOrder,
            openTime,
            changeTime)
		{
            TentativeOrder = tentativeOrder;
		}

        public Order(
            byte[] orderData,
            int place,
            int hall,
            int orderNum,
            int cashierId,
            QuaneRen.Globals.Units.Money orderSum,
            QuaneRen.Globals.Units.Money orderDiscount,
            int guestCount,
            bool printOrder,
            DateTime openTime,
            DateTime changeTime)
        {
            this.orderData = orderData;
            this.place = place;
            this.hall = hall;
            this.orderNum = orderNum;
            this.cashierId = cashierId;
            this.orderSum = orderSum;
            this.orderDiscount = orderDiscount;
            this.guestCount = guestCount;
            // Goes through the property rather than the field so only bit 0 changes.
            this.PrintOrder = printOrder;
            this.openTime = openTime;
            this.changeTime = changeTime;
        }

        /// <summary>
        /// Sets or clears one bit without touching the others. For example, status 0b01 with bit 1
        /// set becomes 0b11.
        /// </summary>
        private void SetOrderStatus(int bitNumber, bool value)
        {
            if (value)
               OrderStatus |= 0x01 << bitNumber;
            else
               OrderStatus &= ~(0x01 << bitNumber);
        }

        private bool GetOrderStatus(int bitNumber)
        {
            // Shift binds tighter than &, so this tests the single bit (OrderStatus & (1 <<
            // bitNumber)).
            return (OrderStatus & 0x01 << bitNumber) == 0 ? false : true;
        }
    }

}
