using System;

namespace QuaneRen.MP2003.CommonUnits.MonitoredPoolSupport
{
    /// <summary>
    /// This class represents the bounder between a pool item and a casual item
    /// leased from the pool.
    /// </summary>
    public class CommonLeasePoolBounder<T> : IDisposable
    {
        #region Constructor

        protected internal CommonLeasePoolBounder()
        {
        }

        #endregion

        #region Operations

        /// <summary>
        /// Binds the wrapper to one leased item. Both values must be non-null, and Dispose relies
        /// on this having been called first.
        /// </summary>
        internal void Initialize(LeasePool<T> pool, T pooledItem)
        {
            if (pool == null)
            {
                throw new ArgumentNullException("pool");
            }
            if (pooledItem == null)
            {
                throw new ArgumentNullException("pooledItem");
            }

            this.pool = pool;
            this.pooledItem = pooledItem;
        }

        #endregion

        #region Fields

        /// <summary>
        /// The pool that has leased the item.
        /// </summary>
        private LeasePool<T> pool;

        /// <summary>
        /// The item leased from the pool.
        /// </summary>
        private T pooledItem;

        /// <summary>
        /// Indicates whether the item should be removed from the pool.
        /// </summary>
        private bool needToRemoveFromPool;

        #endregion

        #region Properties

        /// <summary>
        /// Access to a pooled item.
        /// </summary>
        public T PooledItem
        {
            get { return pooledItem; }
        }

        /// <summary>
        /// If set to "true", then the item does not have to return to the pool,
        /// but should be removed from it.
        /// </summary>
        public bool NeedToRemoveFromPool
        {
            get { return needToRemoveFromPool; }
            set { needToRemoveFromPool = value; }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases the object from use. Returns back the item to the pool
        /// so that other clients could use it.
        /// </summary>
        public void Dispose()
        {
            // Removing the item disposes it, while releasing puts it back on the idle stack.
            // Either way the item must still be in use, or the pool throws PoolException.
            if (needToRemoveFromPool)
            {
                pool.RemoveFromItemsInUse(pooledItem);
            }
            else
            {
                // Disposing twice would release the same item twice, and the second release throws
                // because the item is no longer in use.
                pool.ReleaseItem(pooledItem);
            }
        }

        #endregion
    }
}
