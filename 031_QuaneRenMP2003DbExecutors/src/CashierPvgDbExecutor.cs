using System.Data;

using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DbExecutors
{
	/// <summary>
	/// SQL executor for CashierPvg objects.
	/// </summary>
	public class CashierPvgDbExecutor : DbExecutor
	{
        #region ctor(IDbContextManager contextManager)
        /// <summary>
        /// Creates new SQL executor.
        /// You must provide DB context manager for executor at construction time.
        /// </summary>
        /// <param name="contextManager">DB context manager that execuor will use for operation.</param>
        public CashierPvgDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) 
            : 
            base(contextManager, loadDeletedRecords) {}
        #endregion              

        /// <summary>
        /// Загрузка привилегий по CashierGrpId
        /// </summary>        
        public DataTable Load(int cashierGrpId)
        {
            string sql = string.Format("select * from {0}", SyncConst.CashierPvg.TableName);
            // The filter is on the group ID column of the privilege table. One call therefore
            // returns every privilege row of that group, not a single privilege.
            string filter = string.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, SyncConst.CashierPvg.CashierGrpId);

            QueryParamCollection qparams = new QueryParamCollection();
            // The parameter name repeats the CashierGrpId column so that it matches the
            // placeholder built in the filter.
            qparams.Add(new QueryParam(SyncConst.CashierPvg.TableName, 
                SyncConst.CashierPvg.CashierGrpId, SyncConst.CashierPvg.CashierGrpId, 
                cashierGrpId));
            
            return ExecSql(sql, filter, qparams);
        }
	}
}
