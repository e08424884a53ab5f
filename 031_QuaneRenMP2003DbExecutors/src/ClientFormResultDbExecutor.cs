using QuaneRen.MP2003.CommonUnits.DataAccess;

namespace QuaneRen.MP2003.DbExecutors
{
	/// <summary>
	/// SQL executor for ClientFormResult objects.
	/// </summary>
	public class ClientFormResultDbExecutor : DbExecutor
	{
        #region ctor(IDbContextManager contextManager)
        /// <summary>
        /// Creates new SQL executor.
        /// You must provide DB context manager for executor at construction time.
        /// </summary>
        /// <param name="contextManager">DB context manager that execuor will use for operation.</param>
        public ClientFormResultDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) 
            : 
            base(contextManager, loadDeletedRecords) {}
        #endregion              
	}
}
