/*
 * Reads the string properties of one property group with their string rows in one joined query, on
 * a context opened and disposed inside the call.
 */
#region
using System;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

#endregion

namespace QuaneRen.MP2003.DbExecutors {
    public class StringsDbExecutor : DbExecutor {
        public StringsDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords)
            : base(contextManager, loadDeletedRecords) {
        }

        public DataTable Load(int propertyGrpID) {
            // Placeholders map to the arguments below by index: {2} and {3} are the property and
            // string tables, {4} and {5} the join columns, and {6} the group column. A property
            // whose string row is missing or flagged deleted still comes back, with empty string
            // columns, because the joined table's flag test sits in ON.
            string sql = String.Format("SELECT {2}.*, {3}.* FROM {2} " +
                                       "LEFT OUTER JOIN {3} " +
                                       " ON {2}.{4} = {3}.{5} AND {3}.{1} = 0 " +
                                       " WHERE {2}.{6} = {0}{6} AND {2}.{1} = 0 ",
                                       QueryParam.ParamsPref,
                                       DataMapperHelper.DelFlag,
                                       SyncConst.StrProperty.TableName, SyncConst.Strings.TableName,
                                       SyncConst.StrProperty.StringID, SyncConst.Strings.StringID,
                                       SyncConst.StrProperty.PropertyGrpID);

            var queryParams = new QueryParamCollection();
            // The only bound value is the group ID. Its name must equal ParamsPref plus the group
            // column so that it fills {0}{6}.
            queryParams.Add(new QueryParam(SyncConst.StrProperty.TableName,
                                           SyncConst.StrProperty.PropertyGrpID,
                                           SyncConst.StrProperty.PropertyGrpID,
                                           propertyGrpID));
            var prepQuery = new PrepQuery(sql, queryParams);
            using (IDbAccessContext context = ContextManager.CreateContext()) {
                return context.ExecSql(prepQuery);
            }
        }
    }
}
