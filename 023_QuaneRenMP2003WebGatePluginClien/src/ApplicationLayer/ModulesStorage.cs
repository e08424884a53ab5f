/*
 * Maps a module name from a request to a ready-to-run command object: each recognised name gets a
 * fresh module instance wrapped in an ExecutionHandler that carries the caller's session id, the
 * shared services factory from ServicesLauncher.Instance and the encoding used for body
 * parameters. A new handler and module are built on every call, so no request state is kept in
 * this class between calls. A name that matches no entry causes an ArgumentException, so callers
 * must deal with unknown module names themselves.
 */
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.Execution;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ModulesImplementation;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ApplicationLayer
{
	/// <summary>
	/// Summary description for ModulesStorage.
	/// </summary>
	internal static class ModulesStorage
	{		
		/// <summary>
		/// Returns the handler for moduleName; userSession and bodyParameterEncoder are passed
		/// unchanged to the ExecutionHandler constructor and are not checked here. For example, a
		/// name equal to LogInConstants.ModuleName yields an ExecutionHandler around a new LogIn
		/// instance.
		/// </summary>
		public static CommonModule GetModuleExecutor(string moduleName,
			System.Guid userSession, System.Text.Encoding bodyParameterEncoder)
		{
			#region Argument Validation
			// A null name is rejected up front with an ArgumentException that names the parameter,
			// before any comparison runs; an empty string is not rejected here and falls through
			// to the final else.
			if (moduleName == null) throw new System.ArgumentException("moduleName");
			#endregion

			// Names are compared with the string == operator, which is ordinal and case-sensitive,
			// and are tested top to bottom, so the first match wins. GetSales is the one entry
			// keyed by a name held on the module class itself rather than on a constants class. A
			// new module becomes reachable only once a branch for its name is added to this chain.
			if (moduleName == GetAllClientsConstants.ModuleName)
				return new ExecutionHandler(new GetAllClients(), userSession,
					ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
			else if (moduleName == LogInConstants.ModuleName)
				return new ExecutionHandler(new LogIn(), userSession,
					ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
			else if (moduleName == LoadClientConstants.ModuleName)
				return new ExecutionHandler(new LoadClient(), userSession,
					ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
			else if (moduleName == UpdateClientConstants.ModuleName)
				return new ExecutionHandler(new UpdateClient(), userSession,
					ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
			else if (moduleName == CreateClientWithCardConstants.ModuleName)
				return new ExecutionHandler(new CreateClientWithCard(), userSession,
					ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
			else if (moduleName == LoadClientGroupConstants.ModuleName)
				return new ExecutionHandler(new LoadClientGroup(), userSession,
					ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
			else if (moduleName == GetCardsConstants.ModuleName)
				return new ExecutionHandler(new GetCards(), userSession,
					ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
			else if (moduleName == SetCardConstants.ModuleName)
				return new ExecutionHandler(new SetCard(), userSession,
					ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);		
			else if (moduleName == LoadClientFormsConstants.ModuleName)
				return new ExecutionHandler(new LoadClientForms(), userSession,
					ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
			else if (moduleName == LoadClientFormItemsConstants.ModuleName)
				return new ExecutionHandler(new LoadClientFormItems(), userSession,
					ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
			else if (moduleName == SaveClientFormItemConstants.ModuleName)
				return new ExecutionHandler(new SaveClientFormItem(), userSession,
					ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
			else if(moduleName == LogOutConstants.ModuleName)
				return new ExecutionHandler(new LogOut(), userSession,
					ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
			else if(moduleName == LoadAccountsConstants.ModuleName)
				return new ExecutionHandler(new LoadAccounts(), userSession,
					ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
			else if(moduleName == LoadSAreasConstants.ModuleName)
				return new ExecutionHandler(new LoadSAreas(), userSession,
					ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
			else if (moduleName == CheckCardCodeConstants.ModuleName)
				return new ExecutionHandler(new CheckCardCode(), userSession,
					ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
			else if (moduleName == CheckClientEmailConstants.ModuleName)
				return new ExecutionHandler(new CheckClientEmail(), userSession,
					ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
			else if (moduleName == CheckClientPhoneConstants.ModuleName)
				return new ExecutionHandler(new CheckClientPhone(), userSession,
					ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
			else if (moduleName == GetSales.GetSalesName)
				return new ExecutionHandler(new GetSales(), userSession,
					ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
			else throw new System.ArgumentException	("Such module doesn't exist in plugin!");
		}
	}
}
