/*
 * Reads the TxtBin rows of one class that are linked to a given SArea, joining through the
 * SAreaTxtBin link table and sorting the result by key. The link filter, the class filter and both
 * delete-flag tests all sit in one query. That query runs on a context created and disposed within
 * the call.
 */
#region
using System;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;

#endregion

namespace QuaneRen.MP2003.DbExecutors {
    public class TxtBinDbExecutor : DbExecutor {
        public TxtBinDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords)
            : base(contextManager, loadDeletedRecords) {
        }

        public DataTable Load(int sareaID, TxtBinCls txtBinCls) {
            // The inner join drops TxtBin rows that have no link, or only deleted links, to the
            // SArea. A row linked more than once to that SArea appears once per link. Only TxtBin
            // columns are selected, and the rows are ordered by TxtBinKey.
            string sql = String.Format("select {2}.* from {2} " +
                                       "inner join {3} " +
                                       "   on {2}.{4} = {3}.{5} and {3}.{1} = 0 " +
                                       " where {2}.{1} = 0 and {3}.{6} = {0}{6} and {2}.{7} = {0}{7} " +
                                       " order by {2}.{8} ",
                                       QueryParam.ParamsPref,
                                       DataMapperHelper.DelFlag,
                                       SyncConst.TxtBin.TableName, SyncConst.SAreaTxtBin.TableName,
                                       SyncConst.TxtBin.TxtBinID, SyncConst.SAreaTxtBin.TxtBinID,
                                       SyncConst.SAreaTxtBin.SAreaID,
                                       SyncConst.TxtBin.TxtBinCls, SyncConst.TxtBin.TxtBinKey);
            var queryParams = new QueryParamCollection();
            queryParams.Add(new QueryParam(SyncConst.SAreaTxtBin.TableName,
                                           SyncConst.SAreaTxtBin.SAreaID,
                                           SyncConst.SAreaTxtBin.SAreaID, sareaID));
            // The enum is bound as its int value so that it can be compared with the class column.
            queryParams.Add(new QueryParam(SyncConst.TxtBin.TableName,
                                           SyncConst.TxtBin.TxtBinCls,
                                           SyncConst.TxtBin.TxtBinCls, (int)txtBinCls));
            var prepQuery = new PrepQuery(sql, queryParams);
            using (IDbAccessContext context = ContextManager.CreateContext()) {
                return context.ExecSql(prepQuery);
            }
        }
    }
}
