/*
 * Holds a lock on one or more client IDs for the life of a using block: the constructor acquires
 * it through the shared ClientAccountsAccessManager with the LockWaitTimeout, and Dispose releases
 * it.
 */
using System;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
    internal sealed class ClientAccountsAccessContext : IDisposable
    {
        private int[] clientIDList = null;

        public ClientAccountsAccessContext(int clientID)
        {
            if (!ClientAccountsAccessManager.Instance.TryLock(clientID, Timeout.LockWaitTimeout))
            {
                // On timeout nothing is held and the object is never constructed, so there is
                // nothing to dispose.
                throw new TimeoutException(CultureStrings.ObjectSyncTimeout);
            }
            this.clientIDList = new int[1] { clientID };
        }

        public ClientAccountsAccessContext(int[] clientIDList)
        {
            if (clientIDList.Length == 0)
            {
                throw new ArgumentOutOfRangeException("clientIDList length is zero");
            }
            if (!ClientAccountsAccessManager.Instance.TryLock(clientIDList, Timeout.LockWaitTimeout))
            {
                throw new TimeoutException(CultureStrings.ObjectSyncTimeout);
            }
            this.clientIDList = clientIDList;
        }

        public void Dispose()
        {
            if (this.clientIDList != null)
            {
                ClientAccountsAccessManager.Instance.Release(this.clientIDList);
            }
            // Clearing the list makes a second Dispose do nothing.
            this.clientIDList = null;
        }
    }
}
