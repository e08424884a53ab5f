using System;
using System.Collections.Generic;
using System.Threading;

namespace QuaneRen.MP2003.CommonUnits.MonitoredPoolSupport
{
    /// <summary>
    /// Represents a pool that keeps a bunch of connections and introduces some
    /// level of control over their lifetimes.
    /// </summary>
    public abstract class LeasePool<T> : IDisposable
    {
        #region Fields

        /// <summary>
        /// Stores the object that protects the access to items lists.
        /// </summary>
        private object itemsListsLocker = new object();

        /// <summary>
        /// Stores the idle items.
        /// </summary>
        private Stack<T> idleItems = new Stack<T>();

        /// <summary>
        /// Stores the items that are in use.
        /// </summary>
        private List<T> itemsInUse = new List<T>();

        /// <summary>
        /// Stores the pool size.
        /// </summary>
        private int poolSize = 10;

        /// <summary>
        /// Stores the timeout to wait for the connections to be released
        /// while disposing the pool.
        /// </summary>
        private TimeSpan timeoutForDisposeWait;

        /// <summary>
        /// Stores the timeout to wait for new connection from the pool
        /// before trying to create a new one.
        /// </summary>
        private TimeSpan timeoutForLeaseWait;

        /// <summary>
        /// Stores the autoreset event that is being used in order to synchronize
        /// threads that access the pool.
        /// </summary>
        private AutoResetEvent autoEvent = new AutoResetEvent(false);

        #endregion

        #region Protected Properties

        /// <summary>
        /// Access to the locker that protects the access to items lists.
        /// </summary>
        protected object ItemsListsLocker
        {
            get { return itemsListsLocker; }
        }

        /// <summary>
        /// Access to the idle items.
        /// </summary>
        protected Stack<T> IdleItems
        {
            get { return idleItems; }
        }

        /// <summary>
        /// Access to the items that are in use.
        /// </summary>
        protected List<T> ItemsInUse
        {
            get { return itemsInUse; }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Maximum pool size. Default is 10 connections.
        /// </summary>
        public int PoolSize
        {
            get { return poolSize; }
            set 
            {
                lock (itemsListsLocker)
                {
                    poolSize = value;
                }
            }
        }

        /// <summary>
        /// Number of idle connections in the pool.
        /// </summary>
        public int IdleItemsCount
        {
            get
            {
                int result;
                lock (itemsListsLocker)
                {
                    result = idleItems.Count;
                }
                return result;
            }
        }

        /// <summary>
        /// Number of connections that are in use.
        /// </summary>
        public int ItemsInUseCount
        {
            get
            {
                int result;
                lock (itemsListsLocker)
                {
                    result = itemsInUse.Count;
                }
                return result;
            }
        }

        /// <summary>
        /// Maximum interval period for the pool to wait for the connection
        /// to be released while disposing.
        /// </summary>
        public TimeSpan TimeoutForDisposeWait
        {
            get { return timeoutForDisposeWait; }
            set { timeoutForDisposeWait = value; }
        }

        /// <summary>
        /// Maximum interval period for the pool to wait for the connection
        /// to be released while creating a new connection.
        /// </summary>
        public TimeSpan TimeoutForLeaseWait
        {
            get { return timeoutForLeaseWait; }
            set { timeoutForLeaseWait = value; }
        }


        #endregion

        #region Constructor

        /// <summary>
        /// Initializes an instance of the class.
        /// </summary>
        public LeasePool()
        {
            // Both waits default to 100 ms.
            timeoutForDisposeWait = new TimeSpan(0, 0, 0, 0, 100);
            timeoutForLeaseWait = new TimeSpan(0, 0, 0, 0, 100);
        }

        #endregion

        #region Abstract Operations

        protected abstract T CreateNewItem();

        protected abstract void DisposeItem(T item);

        #endregion
        #region Operations

        /// <summary>
        /// Gets an item for use from the pool.
        /// Before releasing from use it should be return back to the pool
        /// with the ReleaseItem operation.
        /// </summary>
        /// <returns>An open item ready for use.</returns>
        public virtual T LeaseItem()
        {
            while (true)
            {
            lock (itemsListsLocker)
            {
                // Idle items are reused first. A new item is created only while the number in use
                // is below the pool size; otherwise the call waits.
                if (idleItems.Count == 0)
                {
                    // Lowering PoolSize does not shrink items already in use; it only blocks new
                    // creation.
                    if (itemsInUse.Count < poolSize)
                    {
                        T item = CreateNewItem();
                        itemsInUse.Add(item);
                        return item;
                    }
                }
                else
                {
                    T item = idleItems.Pop();
                    itemsInUse.Add(item);
                    return item;
                }
            }

            // Waits up to the lease timeout for a release signal, outside the lock, then tries
            // again. There is no retry limit, so a full pool with no releases keeps this looping.
            autoEvent.WaitOne(timeoutForLeaseWait, false);
            }
        }

        /// <summary>
        /// Returns back the item to the pool so that it could be used by
        /// other clients.
        /// </summary>
        /// <param name="item">Item being released.</param>
        public virtual void ReleaseItem(T item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            lock (itemsListsLocker)
            {
                // Only items currently leased may be released; anything else throws PoolException.
                if (!itemsInUse.Remove(item))
                {
                    throw new PoolException();
                }
                idleItems.Push(item);
            }

            // Wakes one waiting lease or dispose loop; since the event is auto-reset, only a
            // single waiter proceeds per Set.
            autoEvent.Set();
        }

        public virtual void RemoveFromIdleItems(T item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            lock (itemsListsLocker)
            {
                // ToArray lists the stack from top to bottom, so the list is reversed before
                // rebuilding the stack to keep the original order.
                List<T> idleItemsList = new List<T>(idleItems.ToArray());

                if (idleItemsList.Remove(item))
                {
                    idleItemsList.Reverse();
                    idleItems = new Stack<T>(idleItemsList);

                    // The item is disposed under the pool lock.
                    DisposeItem(item);
                }
                else
                {
                    throw new PoolException();
                }
            }
        }

        public virtual void RemoveFromItemsInUse(T item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            lock (itemsListsLocker)
            {
                if (itemsInUse.Remove(item))
                {
                    // The item is disposed and its slot freed, so a later lease may create a
                    // replacement.
                    DisposeItem(item);
                }
                else
                {
                    throw new PoolException();
                }
            }
        }

        public virtual void CreateLeasePoolBounder(CommonLeasePoolBounder<T> bounder)
        {
            // This may block until an item is free, because LeaseItem waits.
            T leasedItem = LeaseItem();
            bounder.Initialize(this, leasedItem);
        }

        public CommonLeasePoolBounder<T> CreateLeasePoolBounder()
        {
            CommonLeasePoolBounder<T> result =
                new CommonLeasePoolBounder<T>();

            CreateLeasePoolBounder(result);

            return result;
        }

        /// <summary>
        /// Disposes all the idle connections. Waits for the connections to be released
        /// and disposes them.
        /// </summary>
        public virtual void Dispose()
        {
            // Idle items are disposed at once; items in use are disposed later, by a background
            // thread, as they are released.
            lock (itemsListsLocker)
            {
                while (idleItems.Count > 0)
                {
                    DisposeItem(idleItems.Pop());
                }
            }

            Thread disposingThread = new Thread(
                delegate()
                {
                    try
                    {
                        // These counts are read outside the lock, and every exception is
                        // swallowed. The thread runs until no item is in use or idle.
                        while (itemsInUse.Count > 0 || idleItems.Count > 0)
                        {
                            autoEvent.WaitOne(timeoutForDisposeWait, false);

                            lock (itemsListsLocker)
                            {
                                while (idleItems.Count > 0)
                                {
                                    DisposeItem(idleItems.Pop());
                                }
                            }
                        }
                    }
                    catch { }
                });

            disposingThread.IsBackground = true;
            disposingThread.Start();
        }

        #endregion
    }
}
