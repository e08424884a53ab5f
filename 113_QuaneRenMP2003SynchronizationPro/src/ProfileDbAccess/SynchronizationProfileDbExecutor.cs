/*
 * Builds and runs two queries: one reads all profile rows and one reads all profile field rows
 * whose deleted-flag column equals zero. Each query runs through a fresh database context. Both
 * methods return the raw DataTable for the mapper to convert.
 */
using System;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.SynchronizationProfileSupport.ProfileDbAccess
{
	public sealed class SynchronizationProfileDbExecutor
	{
        public SynchronizationProfileDbExecutor()
        {
        }

        public DataTable LoadAllProfileRecords(IDbContextManager contextManager)
        {
            // With table T and flag field F, the text becomes "SELECT * FROM T WHERE F=" followed
            // by the parameter prefix and F, so the parameter is named after the field and its
            // value is the zero added below.
            string queryText = String.Format("SELECT * FROM {0} WHERE {1}={2}{1}",
                SyncConst.SAMgrAction.TableName, SyncConst.DelFlagField, QueryParam.ParamsPref);

            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(SyncConst.SAMgrAction.TableName, SyncConst.DelFlagField, SyncConst.DelFlagField, 0));

            PrepQuery query = new PrepQuery(queryText, parameters);

            // The context is disposed as soon as ExecSql returns its table.
            using (IDbAccessContext context = contextManager.CreateContext())
            {
                return context.ExecSql(query);
            }
        }

        public DataTable LoadAllRestrictionRecords(IDbContextManager contextManager)
        {
            string queryText = String.Format("SELECT * FROM {0} WHERE {1}={2}{1}",
                SyncConst.SAMgrActionFields.TableName, SyncConst.DelFlagField, QueryParam.ParamsPref);

            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(SyncConst.SAMgrActionFields.TableName, SyncConst.DelFlagField, SyncConst.DelFlagField, 0));

            PrepQuery query = new PrepQuery(queryText, parameters);

            using (IDbAccessContext context = contextManager.CreateContext())
            {
                return context.ExecSql(query);
            }
        }
    }
}
