/*
 * Reads the binary properties of one property group together with their binary data rows. It does
 * this in one joined query, run on a new context taken from the base class's ContextManager.
 */
#region
using System;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

#endregion

namespace QuaneRen.MP2003.DbExecutors {
    public class BinaryDataDbExecutor : DbExecutor {
        public BinaryDataDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords)
            : base(contextManager, loadDeletedRecords) {
        }

        public DataTable Load(int propertyGrpID) {
            // Each placeholder maps by index to a constant below. For example, {2}.{6} = {0}{6}
            // becomes the property table's group column compared with ParamsPref plus that column
            // name. The data table's delete-flag test sits inside ON rather than WHERE. Because of
            // that, a property row whose data row is missing or flagged deleted is still returned,
            // with empty data columns.
            string sql = String.Format("SELECT {2}.*, {3}.* FROM {2} " +
                                       "LEFT OUTER JOIN {3} " +
                                       " ON {2}.{4} = {3}.{5} AND {3}.{1} = 0 " +
                                       " WHERE {2}.{6} = {0}{6} AND {2}.{1} = 0 ",
                                       QueryParam.ParamsPref,
                                       DataMapperHelper.DelFlag,
                                       SyncConst.BinaryProperty.TableName, SyncConst.BinaryData.TableName,
                                       SyncConst.BinaryProperty.BinaryID, SyncConst.BinaryData.BinaryDataId,
                                       SyncConst.BinaryProperty.PropertyGrpID);

            var queryParams = new QueryParamCollection();
            queryParams.Add(new QueryParam(SyncConst.BinaryProperty.TableName,
                                           SyncConst.BinaryProperty.PropertyGrpID,
                                           SyncConst.BinaryProperty.PropertyGrpID,
                                           propertyGrpID));
            var prepQuery = new PrepQuery(sql, queryParams);
            using (IDbAccessContext context = ContextManager.CreateContext()) {
                return context.ExecSql(prepQuery);
            }
        }
    }
}
