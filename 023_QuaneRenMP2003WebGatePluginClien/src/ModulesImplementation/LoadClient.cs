/*
 * Returns the database row of the session's own client, looked up by UserIdentifier. An
 * unregistered session gets only AuthenticationIsNeeded.
 */
using System.Data;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ApplicationLayer;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ModulesImplementation
{
	internal sealed class LoadClient : BaseModule 
	{
        public LoadClient()
            : base(LoadClientConstants.ModuleName, false)
		{
		}

		public override DataSet ExecuteModule(WebPartCore.EntityUnits.ParameterSet parameterSet, IDbContextManager dbContextManager)
		{
            if (!IsSessionRegistered)
            {
                return PrepareDataSet(GlobalConstants.AuthenticationIsNeeded);
            }
            int clientId = UserIdentifier;
            ClientDbExecutor executor = new ClientDbExecutor(dbContextManager, false);
            // The id is never taken from the request, so this module takes no parameters.
            DataTable dt = executor.LoadByID(clientId);
            return PrepareDataSet(GlobalConstants.SuccessCode, dt);
		}
	}
}
