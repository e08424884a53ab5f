/*
 * Fetches the rows of the SArea table whose SAreaID equals the given ID. The select text and the
 * condition are kept apart and passed to the base ExecSql together with one parameter.
 */
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Entities.Helpers;
using MP2005Globals;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DbExecutors
{
    public class SAreaDbExecutor : DbExecutor
    {
        public SAreaDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) : base(contextManager, loadDeletedRecords)
        {
        }

        public DataTable Load(int sareaID)
        {
            string cmdText = string.Format("select * from {0}", SyncConst.SArea.TableName);
            // The parameter placeholder is ParamsPref directly followed by the SAreaID column
            // name. The QueryParam added next carries sareaID under those same table and column
            // constants.
            string condition = string.Format("{1}={0}{1}", QueryParam.ParamsPref, SyncConst.SArea.SAreaID);

            QueryParamCollection queryPars = new QueryParamCollection();
            queryPars.Add(new QueryParam(SyncConst.SArea.TableName, SyncConst.SArea.SAreaID, SyncConst.SArea.SAreaID, sareaID));

            return ExecSql(cmdText, condition, queryPars);
        }
    }
}
