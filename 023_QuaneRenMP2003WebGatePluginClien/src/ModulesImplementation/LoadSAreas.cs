/*
 * Module that returns the id and name of every server-side area as a data set with the success
 * code. It does not check IsSessionRegistered, so it answers callers without a registered session.
 */
using System.Data;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
using QuaneRen.MP2003.CommonUnits.DataAccess;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ModulesImplementation
{
    internal class LoadSAreas : BaseModule
    {
        public LoadSAreas()
            : base(LoadSAreasConstants.ModuleName, false)
        {
        }

        public override DataSet ExecuteModule(ParameterSet parameterSet, IDbContextManager dbContextManager)
        {
            // Load server side areas from database
            string sql =
                "SELECT {0}, {1} FROM {2} WHERE {3}=0";
            // Column and table names come from SyncConst, not from the request. The WHERE clause
            // keeps only rows whose DelFlagField equals 0, and an empty result is still reported
            // as success.
            sql = string.Format(sql,
                                Globals.SyncConst.SArea.SAreaID,
                                Globals.SyncConst.SArea.SAreaName,
                                Globals.SyncConst.SArea.TableName,
                                Globals.SyncConst.DelFlagField);

            PrepQuery query = new PrepQuery(sql, new QueryParamCollection());

            DataSet serverSideAreasDataSet;
            // The access context is created for this call and disposed when the block ends, even
            // if ExecSql throws.
            using (IDbAccessContext dbAccessContext = dbContextManager.CreateContext())
            {
                DataTable serverSideAreasTable = dbAccessContext.ExecSql(query);
                serverSideAreasDataSet = PrepareDataSet(GlobalConstants.SuccessCode, serverSideAreasTable);
            }

            return serverSideAreasDataSet;
        }
    }
}
