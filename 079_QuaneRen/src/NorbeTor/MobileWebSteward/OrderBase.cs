/*
 * Entity identified by hall, table and order number, all held in one composite key. It exposes the
 * order number and supports cloning, while content comparison throws.
 */
using System;
using QuaneRen.MP2003.CommonUnits.EntityBase;

namespace QuaneRen.NorbeTor.MobileWebSteward {
    public class OrderBase : EntityBaseObject<OrderBase>{
        //--------------------------------------------------------------------
        private OrderBase() {
        }
        //--------------------------------------------------------------------
        public OrderBase(int hallId,int tableId,int orderNumber) {
            // All three parts go into one key, and OrderNumber later reads from that key rather
            // than from a separate field.
            orderBasePrimaryKey = new OrderBasePrimaryKey(hallId,tableId,orderNumber);
        }
        //--------------------------------------------------------------------
        public OrderBasePrimaryKey OrderBasePrimaryKey {
            get { return orderBasePrimaryKey; }
        }
        //--------------------------------------------------------------------
        public int OrderNumber {
            get { return orderBasePrimaryKey.OrderNumber; }
        }
        //--------------------------------------------------------------------
        public override PrimaryKey PrimaryKey {
            get { return orderBasePrimaryKey; }
        }
        //--------------------------------------------------------------------
        public override void CloneTo(OrderBase target) {
            // Base state is copied first and the key is cloned afterwards, the reverse of the
            // entities that copy their own fields before the base.
            base.CloneTo(target);
            target.orderBasePrimaryKey = orderBasePrimaryKey.Clone();
        }
        //--------------------------------------------------------------------
        public override OrderBase Clone() {
            // The private constructor leaves the key unset until CloneTo supplies a cloned one.
            OrderBase target = new OrderBase();
            CloneTo(target);
            return target;
        }
        //--------------------------------------------------------------------
        public override bool EqualsByContent(OrderBase target) {
            // Every call throws a plain Exception, so orders cannot be compared by content.
            throw new Exception("The method or operation is not implemented.");
        }
        //--------------------------------------------------------------------
        #region Fields
        OrderBasePrimaryKey orderBasePrimaryKey;
        #endregion
    }
}
