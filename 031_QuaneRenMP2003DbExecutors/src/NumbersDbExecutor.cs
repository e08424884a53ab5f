/*
 * Reads the number properties of one property group with their number rows, joined in a single
 * query that runs on a context created for the call.
 */
#region
using System;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

#endregion

namespace QuaneRen.MP2003.DbExecutors {
    public class NumbersDbExecutor : DbExecutor {
        public NumbersDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords)
            : base(contextManager, loadDeletedRecords) {
        }

        public DataTable Load(int propertyGrpID) {
            // The LEFT OUTER JOIN keeps every property row of the group whose delete flag is 0. If
            // the matching number row is missing or flagged deleted, that row's number columns are
            // empty, because the number table's flag test sits in ON, not WHERE.
            string sql = String.Format("SELECT {2}.*, {3}.* FROM {2} " +
                                       "LEFT OUTER JOIN {3} " +
                                       " ON {2}.{4} = {3}.{5} AND {3}.{1} = 0 " +
                                       " WHERE {2}.{6} = {0}{6} AND {2}.{1} = 0 ",
                                       QueryParam.ParamsPref,
                                       DataMapperHelper.DelFlag,
                                       SyncConst.NumProperty.TableName, SyncConst.Numbers.TableName,
                                       SyncConst.NumProperty.NumberID, SyncConst.Numbers.NumberID,
                                       SyncConst.NumProperty.PropertyGrpID);
            var queryParams = new QueryParamCollection();
            // Only the group ID is bound, since both delete flags are written into the SQL as a
            // literal 0.
            queryParams.Add(new QueryParam(SyncConst.NumProperty.TableName,
                                           SyncConst.NumProperty.PropertyGrpID,
                                           SyncConst.NumProperty.PropertyGrpID, propertyGrpID));
            var prepQuery = new PrepQuery(sql, queryParams);
            using (IDbAccessContext context = ContextManager.CreateContext()) {
                return context.ExecSql(prepQuery);
            }
        }
    }
}
