using QuaneRen.MP2003.CommonUnits.EntityBase;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.NorbeTor.MobileWebSteward
{
    /// <summary>
    /// первичный ключ заказа
    /// </summary>
    public class OrderBasePrimaryKey : PrimaryKey, QuaneRen.MP2003.CommonUnits.EntityBase.ICloneableTo<OrderBasePrimaryKey>
    {
        #region POLA
        /// <summary>
        /// The order number has no shared constant, so the key name is defined here and must match
        /// between AddItem and GetItem.
        /// </summary>
        private static readonly string orderNumberKey = "OrderNumber";
        #endregion 

        private OrderBasePrimaryKey(): base(){}

        /// <summary>
        /// создаёт ключ заказа
        /// </summary>
        /// <param name="hallId">код зала</param>
        /// <param name="tableId">код стола</param>
        /// <param name="orderNumber">номер заказа</param>
        public OrderBasePrimaryKey(int hallId, int tableId, int orderNumber)
        {
            // The hall and table codes use the shared column names, so they read back under the
            // same names the table key uses.
            this.AddItem(QuaneRen.MP2003.Globals.SyncConst.Hall.HallId, hallId);
            this.AddItem(QuaneRen.MP2003.Globals.SyncConst.Place.PlaceId, tableId);
            this.AddItem(orderNumberKey, orderNumber);
        }

        #region properties
        /// <summary>
        /// код зала
        /// </summary>
        public int HallId
        {
            get
            {
                return GetItem<int>(SyncConst.Hall.HallId);
            }
        }

        /// <summary>
        /// первичный ключ зала
        /// </summary>
        public HallPrimaryKey HallPrimaryKey
        {
            get
            {
                // A new key object is built on every read; compare it with Equals, not by
                // reference.
                return new HallPrimaryKey(HallId);
            }
        }

        /// <summary>
        /// код стола
        /// </summary>
        public int TableId
        {
            get
            {
                return GetItem<int>(SyncConst.Place.PlaceId);
            }
        }

        /// <summary>
        /// первичный ключ стола
        /// </summary>
        public TablePrimaryKey TablePrimaryKey
        {
            get
            {
                // Argument order is table then hall, matching the TablePrimaryKey constructor.
                return new TablePrimaryKey(TableId, HallId);
            }
        }

        /// <summary>
        /// номер заказа
        /// </summary>
        public int OrderNumber
        {
            get
            {
                return GetItem<int>(orderNumberKey);
            }
        }
        #endregion

        /// <summary>
        /// клонирует ключ в целевой объект
        /// </summary>
        /// <param name="target">целевой объект</param>
        public new void CloneTo(OrderBasePrimaryKey target)
        {
            base.CloneTo(target);
        }

        /// <summary>
        /// создаёт копию ключа
        /// </summary>
        /// <returns>новый экземпляр</returns>
        public new OrderBasePrimaryKey Clone()
        {
            // The private empty constructor gives an item-less key that the base CloneTo fills.
            OrderBasePrimaryKey copy = new OrderBasePrimaryKey();
            this.CloneTo(copy);
            return copy;
        }
    }
}
