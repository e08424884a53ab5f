/*
 * A request module that loads one client group by its id. It declares a single integer parameter,
 * reads that value, and queries through ClientGroupDbExecutor using the caller's context manager.
 * It then wraps the resulting table together with a success code.
 */
using System.Collections.Generic;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants;
using QuaneRen.MP2003.DbExecutors;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ModulesImplementation
{
    sealed class LoadClientGroup : BaseModule
    {
        public LoadClientGroup() : base(LoadClientGroupConstants.ModuleName, false)
        {
        }


        public override ParameterSet GetParameterSet()
        {
            List<RequestParameter> paramList = new List<RequestParameter>();

            paramList.Add(new IntegerParameter(LoadClientGroupConstants.GroupIdParameterName,
                RequestSet.All, true, true));

            return new ParameterSet(paramList);
        }

        public override DataSet ExecuteModule(ParameterSet parameterSet, IDbContextManager dbContextManager)
        {
            // Despite the name clientId, this holds the group id parameter's value, which is
            // passed unchanged to LoadByID.
            int clientId = parameterSet[LoadClientGroupConstants.GroupIdParameterName].AsInteger.IntValue;

            ClientGroupDbExecutor executor = new ClientGroupDbExecutor(dbContextManager, false);

            DataTable table = executor.LoadByID(clientId);

            // The table's row count is not checked here, so the success code is returned even when
            // the table has no rows.
            return PrepareDataSet(GlobalConstants.SuccessCode, table);
        }
    }
}
