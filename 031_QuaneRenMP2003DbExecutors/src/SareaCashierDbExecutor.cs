/*
 * Loads the SAreaCashier rows that belong to one cashier. It filters on the CashierID column
 * rather than on an area key, and it leaves execution to the inherited ExecSql.
 */
using System.Data;
using MP2005Globals;
using QuaneRen.MP2003.CommonUnits;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Entities.Helpers;
using QuaneRen.MP2003.Entities.Interfaces;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DbExecutors
{
    public class SareaCashierDbExecutor : DbExecutor
    {
        public SareaCashierDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) : base(contextManager, loadDeletedRecords)
        {
        }

        /// <summary>
        /// The filter is on CashierID, so the resulting DataTable holds every SAreaCashier row that
        /// has this cashier ID. It is not limited to one row per area.
        /// </summary>
        public DataTable Load(int cashierId)
        {
            string cmdText = string.Format("select * from {0}", SyncConst.SAreaCashier.TableName);
            string condition = string.Format("{1}={0}{1}", QueryParam.ParamsPref, SyncConst.SAreaCashier.CashierID);

            QueryParamCollection queryPars = new QueryParamCollection();
            // The table, column and parameter name all come from SyncConst.SAreaCashier, matching
            // the placeholder built in the condition.
            queryPars.Add(new QueryParam(SyncConst.SAreaCashier.TableName, SyncConst.SAreaCashier.CashierID, SyncConst.SAreaCashier.CashierID, cashierId));

            return ExecSql(cmdText, condition, queryPars);
        }
    }
}
