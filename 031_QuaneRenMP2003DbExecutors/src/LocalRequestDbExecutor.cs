/*
 * Adds no queries to DbExecutor; its constructor only forwards the context manager and the flag
 * for loading deleted records to the base class.
 */
using QuaneRen.MP2003.CommonUnits;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Entities.Helpers;
using QuaneRen.MP2003.Entities.Interfaces;

namespace QuaneRen.MP2003.DbExecutors
{
    public class LocalRequestDbExecutor : DbExecutor
    {
        public LocalRequestDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) : base(contextManager, loadDeletedRecords)
        {
        }
    }
}
