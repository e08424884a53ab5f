/*
 * Declares an executor derived from DbExecutor that adds no queries of its own and only passes its
 * constructor arguments to the base.
 */
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.DbExecutors
{
	public class SalesExtDbExecutor : DbExecutor
	{
		public SalesExtDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords)
			: base(contextManager, loadDeletedRecords)
		{}
	}
}
