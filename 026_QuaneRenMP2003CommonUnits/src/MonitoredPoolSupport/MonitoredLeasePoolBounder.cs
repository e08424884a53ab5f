/*
 * Narrows the pool bounder to monitored items: MonitoredPooledItem unwraps the value inside the
 * leased item, while Dispose in the base class returns it to the pool.
 */
namespace QuaneRen.MP2003.CommonUnits.MonitoredPoolSupport
{
    public class MonitoredLeasePoolBounder<T> :
        CommonLeasePoolBounder<MonitoredLeasePoolItem<T>>
    {
        #region Constructor

        protected internal MonitoredLeasePoolBounder()
        {

        }

        #endregion

        #region Properties

        public T MonitoredPooledItem
        {
            get { return PooledItem.Item; }
        } 

        #endregion
    }
}
