/*
 * Reads client groups whose delete flag is 0, either one by ID or all of them. Each call opens and
 * disposes its own context.
 */
#region
using System;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
#endregion

namespace QuaneRen.MP2003.DbExecutors {
    public class ClientGroupDbExecutor : DbExecutor {
        public ClientGroupDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords)
            : base(contextManager, loadDeletedRecords) {
        }

        public DataTable LoadByID(int groupID) {
            // {1} = 0 keeps only rows whose delete flag is 0. The ID is compared with a parameter
            // named ParamsPref plus the ID column, which must match the parameter added below.
            string sql = String.Format("select * from {2} where {3} = {0}{3} and {1} = 0 ",
                                       QueryParam.ParamsPref, DataMapperHelper.DelFlag,
                                       SyncConst.ClntGrp.TableName, SyncConst.ClntGrp.ClntGrpID);
            var queryParams = new QueryParamCollection();
            queryParams.Add(new QueryParam(SyncConst.ClntGrp.TableName,
                                           SyncConst.ClntGrp.ClntGrpID, SyncConst.ClntGrp.ClntGrpID, groupID));

            var prepQuery = new PrepQuery(sql, queryParams);
            using (IDbAccessContext context = ContextManager.CreateContext()) {
                return context.ExecSql(prepQuery);
            }
        }

        public DataTable LoadAll() {
            string sql = String.Format("select * from {1} where {0} = 0 ",
                                       DataMapperHelper.DelFlag, SyncConst.ClntGrp.TableName);
            // An empty parameter collection is passed because this query has no placeholders.
            var prepQuery = new PrepQuery(sql, new QueryParamCollection());
            // The context is disposed on return or on an exception, while the returned DataTable
            // stays in memory for the caller.
            using (IDbAccessContext context = ContextManager.CreateContext()) {
                return context.ExecSql(prepQuery);
            }
        }
    }
}
