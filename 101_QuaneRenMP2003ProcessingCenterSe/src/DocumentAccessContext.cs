/*
 * Holds a DocumentAccessManager lock on one Guid for the life of a using block, throwing
 * TimeoutException if it cannot be taken within LockWaitTimeout.
 */
using System;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
    internal sealed class DocumentAccessContext : IDisposable
    {
        private Guid? accountID = null;

        public DocumentAccessContext(Guid accountID)
        {
            if (!DocumentAccessManager.Instance.TryLock(accountID, Timeout.LockWaitTimeout))
            {
                throw new TimeoutException(CultureStrings.ObjectSyncTimeout);
            }
            this.accountID = accountID;
        }

        public void Dispose()
        {
            if (this.accountID.HasValue)
            {
                DocumentAccessManager.Instance.Release(accountID.Value);
            }
            // Reset to null so that repeated Dispose calls release only once.
            accountID = null;
        }
    }
}
