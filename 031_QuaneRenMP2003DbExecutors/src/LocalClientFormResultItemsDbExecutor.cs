/*
 * Adds no queries of its own. The constructor only passes the context manager and deleted-records
 * flag on to DbExecutor.
 */
#region
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
#endregion

namespace QuaneRen.MP2003.DbExecutors {
    public class LocalClientFormResultItemsDbExecutor : DbExecutor {
        public LocalClientFormResultItemsDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) : base(contextManager, loadDeletedRecords) {
        }
    }
}
