/*
 * Returns client data to a caller: without a registered session it answers only with the
 * authentication-needed code, otherwise it loads the record whose ID is the session's user
 * identifier and wraps it with the success code.
 */
using System.Data;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ModulesImplementation
{
	internal sealed class GetAllClients : BaseModule
	{
		public GetAllClients()
            : base(GetAllClientsConstants.ModuleName, false)
		{
		}

		public override DataSet ExecuteModule(WebPartCore.EntityUnits.ParameterSet parameterSet, IDbContextManager dbContextManager)
		{
            // This check comes before any database access, so an unregistered caller never creates
            // or queries a ClientDbExecutor.
            if (!IsSessionRegistered)
            {
                return PrepareDataSet(GlobalConstants.AuthenticationIsNeeded);
            }
            // A session is a client's own: it is answered with that client's record only.
            ClientDbExecutor executor = new ClientDbExecutor(dbContextManager, false);
            DataTable dt = executor.LoadByID(UserIdentifier);
			return PrepareDataSet(GlobalConstants.SuccessCode, dt);
		}
    }
}
