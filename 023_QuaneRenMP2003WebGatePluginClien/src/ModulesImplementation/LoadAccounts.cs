/*
 * Loads the accounts of the session's client from a remote account service and returns them as a
 * table. An unregistered session gets only AuthenticationIsNeeded.
 */
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.ProcessingCenter.Service;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants.Entities;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ApplicationLayer;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ModulesImplementation
{
	internal sealed class LoadAccounts : BaseModule
	{
		public LoadAccounts()
            : base(LoadAccountsConstants.ModuleName, false)
		{
		}

		public override DataSet ExecuteModule(WebPartCore.EntityUnits.ParameterSet parameterSet, IDbContextManager dbContextManager)
		{
            if (!IsSessionRegistered)
            {
                return PrepareDataSet(GlobalConstants.AuthenticationIsNeeded);
            }

            // The client id comes from UserIdentifier rather than from a request parameter; this
            // module declares no parameters of its own.
            int clientId = UserIdentifier;
            int timeout = ServicesLauncher.Instance.ProfileController.RemoteServerTimeout;
            string remoteServerPath = ServicesLauncher.Instance.ProfileController.RemoteServerPath;
            #region Create instance of remote core service
            // A new remote service is created on every call, using the profile's current server
            // path and timeout.
            IAccountService remoteService = AccountFactory.CreateRemoteService(remoteServerPath, timeout);
            #endregion
            // The returned accounts are copied into a List before ClientAccountMapper turns them
            // into the result table; the second argument is passed as true.
            List<Account> accounts = new List<Account>(remoteService.LoadAccounts(clientId, true));
            DataTable dt = ClientAccountMapper.CreateTable(accounts);
			return PrepareDataSet(GlobalConstants.SuccessCode, dt);
		}
	}
}
