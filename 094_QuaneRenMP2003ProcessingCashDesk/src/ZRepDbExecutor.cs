/*
 * Declares a DbExecutor subclass for ZRep with no queries of its own; it only passes the context
 * manager and deleted-records flag to the base constructor.
 */
namespace QuaneRen.MP2003.ProcessingCashDesk.DBExecutors
{
    using QuaneRen.MP2003.CommonUnits.DataAccess;
    using QuaneRen.MP2003.DataProviders;

	/// <summary>
	/// Summary description for ZRepDbExecutor.
	/// </summary>
	public class ZRepDbExecutor : DbExecutor
	{
        #region Construction
        public ZRepDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) : base(contextManager, loadDeletedRecords)
        {
        }
        #endregion
	}
}
