using System.Data;

using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DbExecutors
{
	/// <summary>
	/// SQL executor for Cashier objects.
	/// </summary>
	public class CashierDbExecutor : DbExecutor
	{
        #region ctor(IDbContextManager contextManager)
        /// <summary>
        /// Creates new SQL executor.
        /// You must provide DB context manager for executor at construction time.
        /// </summary>
        /// <param name="contextManager">DB context manager that execuor will use for operation.</param>
        public CashierDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) 
            : 
            base(contextManager, loadDeletedRecords) {}
        #endregion              

        /// <summary>
        /// Поиск кассира по CashierKey
        /// </summary>
        public DataTable Load(string cashierKey)
        {
            string sql = string.Format("select * from {0}", SyncConst.Cashier.TableName);
            // Gives "<CashierKey column>=<prefix><CashierKey column>". The parameter below must
            // use the same column name for the placeholder to match.
            string filter = string.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, SyncConst.Cashier.CashierKey);

            QueryParamCollection qparams = new QueryParamCollection();
            qparams.Add(new QueryParam(SyncConst.Cashier.TableName, 
                SyncConst.Cashier.CashierKey, SyncConst.Cashier.CashierKey, cashierKey));
            
            // Nothing here enforces a single match, so callers get a table of zero or more rows.
            return ExecSql(sql, filter, qparams);
        }
	}
}
