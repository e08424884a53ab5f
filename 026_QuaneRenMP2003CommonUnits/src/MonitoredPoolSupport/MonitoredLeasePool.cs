using System;
using System.Collections.Generic;
using System.Threading;

namespace QuaneRen.MP2003.CommonUnits.MonitoredPoolSupport
{
    public abstract class MonitoredLeasePool<T> : LeasePool<MonitoredLeasePoolItem<T>>,
        IDisposable
    {
        #region Fields

        /// <summary>
        /// Access to the item that has been out of use for more than this value
        /// will be disposed.
        /// </summary>
        private TimeSpan itemOutOfUseLimit;

        /// <summary>
        /// Period between checking for out of use items.
        /// </summary>
        private TimeSpan timerPeriod;

        /// <summary>
        /// Stores the timer used to check out of use connections.
        /// </summary>
        private Timer timer;

        /// <summary>
        /// Used to lock timer so that it won't fire at coincidental moment.
        /// </summary>
        private object timerLocker = new object();

        #endregion

        #region Properties

        /// <summary>
        /// Access to the period TimeSpan after which the item is being considered
        /// out of use.
        /// </summary>
        public TimeSpan ItemOutOfUseLimit
        {
            get { return itemOutOfUseLimit; }
            set
            {
                lock (timerLocker)
                {
                    itemOutOfUseLimit = value;
                }
            }
        }

        /// <summary>
        /// Access to the time period between checking for out of use items.
        /// </summary>
        public TimeSpan TimerPeriod
        {
            get { return timerPeriod; }
            set
            {
                lock (timerLocker)
                {
                    timerPeriod = value;
                }
            }
        }

        /// <summary>
        /// Returns true if the timer controlling the length of inactive items
        /// in the pool is running.
        /// </summary>
        public bool IsTimerRunning
        {
            get
            {
                bool result;
                lock (timerLocker)
                {
                    result = (timer != null);
                }
                return result;
            }
        }

        #endregion

        #region Constructor

        public MonitoredLeasePool()
        {
            // By default, idle items older than 10 minutes are disposed, checked once a minute.
            itemOutOfUseLimit = new TimeSpan(0, 10, 0);
            timerPeriod = new TimeSpan(0, 1, 0);
        }

        #endregion

        #region Abstract Operations

        protected abstract T CreateNewMonitoredItem();

        protected abstract void DisposeMonitoredItem(T item);

        #endregion

        #region Operations

        public T LeaseMonitoredItem()
        {
            // Goes through the override below, so the last-use time is refreshed.
            return LeaseItem().Item;
        }

        public void ReleaseMonitoredItem(T item)
        {
            // The pool lock is re-entrant on the same thread, so ReleaseItem can take it again
            // inside this one.
            lock (ItemsListsLocker)
            {
                MonitoredLeasePoolItem<T> monitoredLeasePoolItem = null;
                foreach (MonitoredLeasePoolItem<T> itemInUse in ItemsInUse)
                {
                    // Items are matched by reference, not by Equals.
                    if (object.ReferenceEquals(item, itemInUse.Item))
                    {
                        monitoredLeasePoolItem = itemInUse;
                        break;
                    }
                }

                if (monitoredLeasePoolItem == null)
                {
                    throw new PoolException();
                }

                ReleaseItem(monitoredLeasePoolItem);
            }
        }

        #endregion
        public MonitoredLeasePoolBounder<T> CreateMonitoredLeasePoolBounder()
        {
            MonitoredLeasePoolBounder<T> result =
                new MonitoredLeasePoolBounder<T>();

            CreateLeasePoolBounder(result);

            return result;
        }

        public override MonitoredLeasePoolItem<T> LeaseItem()
        {
            MonitoredLeasePoolItem<T> result = base.LeaseItem();

            result.UpdateLastUseTime();

            return result;
        }

        public override void ReleaseItem(MonitoredLeasePoolItem<T> item)
        {
            // The idle time is counted from the moment of release.
            item.UpdateLastUseTime();

            base.ReleaseItem(item);
        }



        #region LeasePool<MonitoredLeasePoolItem<T>> Members

        protected override MonitoredLeasePoolItem<T> CreateNewItem()
        {
            T monitoredItem = CreateNewMonitoredItem();

            return new MonitoredLeasePoolItem<T>(monitoredItem);
        }

        protected override void DisposeItem(MonitoredLeasePoolItem<T> item)
        {
            DisposeMonitoredItem(item.Item);
        }

        #endregion

        #region Public Timer Methods

        /// <summary>
        /// Starts the timer controlling the length of inactive items in the pool.
        /// </summary>
        public void StartTimer()
        {
            lock (timerLocker)
            {
                // Restarting replaces any running timer. A new TimerPeriod only takes effect on
                // the next StartTimer.
                StopTimer();

                timer = new Timer(TimerCallbackMethod, null, timerPeriod, timerPeriod);
            }
        }

        /// <summary>
        /// Stops the timer controlling the length of inactive items in the pool.
        /// </summary>
        public void StopTimer()
        {
            lock (timerLocker)
            {
                if (timer != null)
                {
                    timer.Dispose();
                    timer = null;
                }
            }
        }

        #endregion

        #region Timer Callback Method

        /// <summary>
        /// Timer callback procedure.
        /// </summary>
        private void TimerCallbackMethod(object state)
        {
            // Only idle items are checked. Items in use are never disposed by the timer, however
            // old they are.
            lock (ItemsListsLocker)
            {
                List<MonitoredLeasePoolItem<T>> itemsList =
                    new List<MonitoredLeasePoolItem<T>>(IdleItems.ToArray());

                List<MonitoredLeasePoolItem<T>> itemsToDispose =
                    new List<MonitoredLeasePoolItem<T>>();

                foreach (MonitoredLeasePoolItem<T> item in itemsList)
                {
                    // Compared with the limit strictly, so an item idle exactly as long as the
                    // limit is kept.
                    if (item.OutOfUsePeriod > itemOutOfUseLimit)
                    {
                        itemsToDispose.Add(item);
                    }
                }

                foreach (MonitoredLeasePoolItem<T> item in itemsToDispose)
                {
                    // Disposal is done after the scan, so the stack is not changed while it is
                    // being enumerated.
                    ProceedOutOfUseItem(item);
                }
            }
        }

        #endregion

        #region Operations

        protected virtual void ProceedOutOfUseItem(MonitoredLeasePoolItem<T> item)
        {
            base.RemoveFromIdleItems(item);
        }

        /// <summary>
        /// Disposes all the objects in the pool.
        /// </summary>
        public override void Dispose()
        {
            // The timer is stopped first, so no idle check runs on items that disposal is
            // removing.
            StopTimer();

            base.Dispose();
        }

        #endregion
    }
}
