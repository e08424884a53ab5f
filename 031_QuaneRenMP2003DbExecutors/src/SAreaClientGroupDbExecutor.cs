/*
 * Reads the SAreaClntGrp rows for one pair of SArea ID and client group ID through the base
 * ExecSql.
 */
#region
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
#endregion

namespace QuaneRen.MP2003.DbExecutors {
    public class SAreaClientGroupDbExecutor : DbExecutor {
        public SAreaClientGroupDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords)
            : base(contextManager, loadDeletedRecords) {
        }

        public DataTable Load(int sareaID, int clientGroupID) {
            string prepSql = string.Format("select * from {0}", SyncConst.SAreaClntGrp.TableName);
            // Both IDs must match, joined with and. Each placeholder is ParamsPref plus its column
            // name, so the two parameters below must carry the same columns of the same table.
            string sqlWhere = string.Format("{1}={0}{1} and {2}={0}{2}",
                                            QueryParam.ParamsPref, SyncConst.SAreaClntGrp.SAreaID,
                                            SyncConst.SAreaClntGrp.ClntGrpID);
            var queryParams = new QueryParamCollection();
            queryParams.Add(new QueryParam(SyncConst.SAreaClntGrp.TableName,
                                           SyncConst.SAreaClntGrp.SAreaID, SyncConst.SAreaClntGrp.SAreaID, sareaID));
            queryParams.Add(new QueryParam(SyncConst.SAreaClntGrp.TableName,
                                           SyncConst.SAreaClntGrp.ClntGrpID, SyncConst.SAreaClntGrp.ClntGrpID, clientGroupID));
            // The select and the where clause go to the base method as separate strings, with the
            // where clause lacking its keyword.
            return ExecSql(prepSql, sqlWhere, queryParams);
        }
    }
}
