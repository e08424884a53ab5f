/*
 * Adds no members to DbExecutor; the constructor only forwards the context manager and
 * deleted-records flag to the base.
 */
using QuaneRen.MP2003.CommonUnits.DataAccess;
namespace QuaneRen.MP2003.ProcessingCashDesk.DBExecutors
{
	public class CashIODbExecutor : DbExecutor
	{
        public CashIODbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) :
			base(contextManager, loadDeletedRecords)
		{
		}
    }
}
