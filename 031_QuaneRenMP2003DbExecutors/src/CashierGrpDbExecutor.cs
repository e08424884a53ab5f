using System.Data;

using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DbExecutors
{
	/// <summary>
	/// SQL executor for CashierGrp objects.
	/// </summary>
	public class CashierGrpDbExecutor : DbExecutor
	{
        #region ctor(IDbContextManager contextManager)
        /// <summary>
        /// Creates new SQL executor.
        /// You must provide DB context manager for executor at construction time.
        /// </summary>
        /// <param name="contextManager">DB context manager that execuor will use for operation.</param>
        public CashierGrpDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) 
            : 
            base(contextManager, loadDeletedRecords) {}
        #endregion              

        /// <summary>
        /// Загрузка CashierGrp
        /// </summary>        
        public DataTable Load(int cashierGrpId)
        {
            string sql = string.Format("select * from {0}", SyncConst.CashierGrp.TableName);
            // The placeholder name is the prefix plus the CashierGrpId column name, and the
            // parameter below repeats that name.
            string filter = string.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, SyncConst.CashierGrp.CashierGrpId);

            QueryParamCollection qparams = new QueryParamCollection();
            // The column name appears twice, once as the column and once as the parameter name.
            // Both must match the one used in the filter text.
            qparams.Add(new QueryParam(SyncConst.CashierGrp.TableName, 
                SyncConst.CashierGrp.CashierGrpId, SyncConst.CashierGrp.CashierGrpId, 
                    cashierGrpId));
            
            return ExecSql(sql, filter, qparams);
        }
	}
}
