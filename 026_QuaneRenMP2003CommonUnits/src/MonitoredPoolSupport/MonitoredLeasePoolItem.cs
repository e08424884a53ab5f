using System;

namespace QuaneRen.MP2003.CommonUnits.MonitoredPoolSupport
{
    /// <summary>
    /// Represents an item stored in a pool marked with 
    /// characteristics of using the item.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class MonitoredLeasePoolItem<T>
    {
        #region Fields

        /// <summary>
        /// Wraps a pooled item with its creation time and last lease time so the pool can age out
        /// items.
        /// </summary>
        T item;
        DateTime creationTime;
        /// <summary>
        /// Stays DateTime.MinValue until UpdateLastUseTime is first called, so OutOfUsePeriod is
        /// huge for a never-used item.
        /// </summary>
        DateTime lastUseTime;

        #endregion

        #region Ctor

        /// <summary>
        /// Creates a MonitoredLeasePoolItem instance
        /// </summary>
        /// <param name="item"></param>
        public MonitoredLeasePoolItem(T item)
        {
            // Cast to object so the null check compiles for any T; value types never fail it.
            if ((object)item == null)
            {
                throw new ArgumentNullException("item");
            }

            this.item = item;
            creationTime = DateTime.Now;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// A wrapped item
        /// </summary>
        public T Item
        {
            get { return item; }
        }

        /// <summary>
        /// Time of creation
        /// </summary>
        public DateTime CreationTime
        {
            get { return creationTime; }
        }

        /// <summary>
        /// For how long the item exists
        /// </summary>
        public TimeSpan LifeTime
        {
            // Uses local time, so a clock or daylight-saving change can shift the result.
            get { return DateTime.Now - creationTime; }
        }

        /// <summary>
        /// For how long the item hasn't been in user
        /// </summary>
        public TimeSpan OutOfUsePeriod
        {
            get { return DateTime.Now - lastUseTime; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Call this method each time you are going to 
        /// move the item out of pool
        /// </summary>
        public void UpdateLastUseTime()
        {
            lastUseTime = DateTime.Now;
        }
        #endregion
    }
}
