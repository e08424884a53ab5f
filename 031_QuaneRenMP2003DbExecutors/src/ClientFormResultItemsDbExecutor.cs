using QuaneRen.MP2003.CommonUnits.DataAccess;

namespace QuaneRen.MP2003.DbExecutors
{
	/// <summary>
	/// SQL executor for ClientFormResultItems objects.
	/// </summary>
	public class ClientFormResultItemsDbExecutor : DbExecutor
	{
        #region ctor(IDbContextManager contextManager)
        /// <summary>
        /// Creates new SQL executor.
        /// You must provide DB context manager for executor at construction time.
        /// </summary>
        /// <param name="contextManager">DB context manager that execuor will use for operation.</param>
        public ClientFormResultItemsDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) 
            : 
            base(contextManager, loadDeletedRecords) {}
        #endregion              
	}
}
