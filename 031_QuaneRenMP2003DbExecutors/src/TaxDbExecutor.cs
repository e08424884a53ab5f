/*
 * Loads the taxes that belong to one tax group. Unlike the single-key executors, it writes the
 * full WHERE clause itself, including a deleted-flag test. It then runs the query through a
 * context it opens and disposes, instead of calling the base ExecSql.
 */
using System.Data;
using QuaneRen.MP2003.CommonUnits;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Entities.Helpers;
using QuaneRen.MP2003.Entities.Interfaces;
using MP2005Globals;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DbExecutors
{
    public class TaxDbExecutor : DbExecutor
    {
        public TaxDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) : base(contextManager, loadDeletedRecords)
        {
        }

        public DataTable LoadByGroupID(int taxGroupID)
        {
            // In the format string, {2} is the tax table, {3} is the group column, used both as
            // the column and, behind {0} ParamsPref, as the placeholder, and {1} is DelFlag. The
            // DelFlag = 0 test is fixed text, so the constructor's loadDeletedRecords value plays
            // no part in this filter.
            const string condition = "SELECT * FROM {2}  WHERE {3} = {0}{3} AND {1} = 0 ";
            string cmdText = string.Format(condition,
                                           QueryParam.ParamsPref,
                                           DataMapperHelper.DelFlag,
                                           SyncConst.TAX.TableName,
                                           SyncConst.TAX.TaxGrpID);

            QueryParamCollection queryPars = new QueryParamCollection();
            queryPars.Add(new QueryParam(SyncConst.TAX.TableName, SyncConst.TAX.TaxGrpID, SyncConst.TAX.TaxGrpID, taxGroupID));
            PrepQuery query = new PrepQuery(cmdText, queryPars);

            // The context is created per call and disposed when the using block ends, after
            // ExecSql has returned its table.
            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                return context.ExecSql(query);
            }
        }
    }
}
