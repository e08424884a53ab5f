/*
 * Runs one cash-desk module request. It parses URL parameters, and body parameters for POST
 * modules, then executes the module on a database context leased from the plugin's context-manager
 * pool. The resulting DataSet is turned into XML by the response builder chosen for the module
 * name. Parse errors and missing mandatory parameters are logged and answered with a code-only
 * response whose code the module executor picks, so such requests never reach the database. A
 * data-access failure flags the pooled item for removal and is rethrown. Any failure while
 * building the response is logged and wrapped in MPException.
 */
using System;
using System.Data;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport
{
	#region using

	using QuaneRen.Globals;
	using CultureStrings = QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.CultureStrings;
	using QuaneRen.MP2003.CommonUnits.DataAccess;
	using QuaneRen.MP2003.Globals;
	using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ApplicationLayer;
	using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.ApplicationLayer;
	using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
	using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.Execution;

	#endregion

	internal class MPCashDeskExecutionHandler : CommonModule
	{
		private MPCashDeskModuleExecutor moduleExecutor;

		public MPCashDeskExecutionHandler(MPCashDeskModuleExecutor eModuleExecutor, Guid eUserSessionGuid, 
			ServicesFactory servicesFactory, System.Text.Encoding bodyParameterEncoder) : base(eModuleExecutor, eUserSessionGuid, servicesFactory, bodyParameterEncoder)
		{
			this.moduleExecutor = eModuleExecutor;
			// The encoding flag is true for GET modules and false for POST modules.
			this.parameterSet.Add(new EncodingParameter(!this.moduleExecutor.IsPostModule));
		}

		protected override string StartExecution()
		{
			// The builder is fetched before parsing so that the error branches below can use it.
			var responseBuilder = this.servicesFactory.GetResponseBuilder(this.name);
            try
            {
                this.ParseUrlParameters();

                if (this.moduleExecutor.IsPostModule)
                {
                    this.ParseBodyParameters();
                }
            }
            catch (ParameterParsingException e)
            {
                Log.Write(string.Format(CultureStrings.ParameterParsingError, e.RequestParameter.Name), Log.MessageType.Error, this);
                var responseCode = this.moduleExecutor.HandleParameterParsing(e.RequestParameter);
                // Even a GET module gets a code-only POST-style response here.
                return responseBuilder.BuildPostResponse(responseCode, this.name);
            }
            catch (ParameterAbsenceException e)
			{
                Log.Write(string.Format(CultureStrings.MandatoryParameterAbsence, e.RequestParameter.Name), Log.MessageType.Error, this);
                var responseCode = this.moduleExecutor.HandleMandatoryParameterAbsence(e.RequestParameter);
                return responseBuilder.BuildPostResponse(responseCode, this.name);
			}
			
            DataSet resultDataSet;

            var pool = Plugin.WebGateCashDeskPlugin.ApplicationLayer.ServicesLauncher.Instance.ContextManagerPool;
            // The context is disposed before the lease, since the inner using ends first.
            using (var item = pool.CreateMonitoredLeasePoolBounder())
			{
                using (var connection = item.MonitoredPooledItem.CreateContext())
				{
					try
					{
                        resultDataSet = this.moduleExecutor.ExecuteModule(this.parameterSet, connection, item.MonitoredPooledItem);
					}
					catch (MPDataAccessException e)
					{
						Log.Write(e, this);
						// The flag is set before the rethrow, so it is already in place when the
						// using blocks dispose the context and the lease.
						item.NeedToRemoveFromPool = true;
						throw;
					}
				}
			}

			// This set stays null, and that null is what BuildGetResponse receives.
			ParameterSet additionalParameterSet = null;
				
			try
			{
				if (this.moduleExecutor.IsPostModule)
				{
					return responseBuilder.BuildPostResponse(resultDataSet, this.name);
				}
				else
				{
					return responseBuilder.BuildGetResponse(resultDataSet, additionalParameterSet, this.name);
				}
			}
			catch (Exception e)
			{
                Log.Write(string.Format(CultureStrings.ResponseCreatingError, this.name), Log.MessageType.Warning, this);
				// The original exception is kept as the inner exception of the MPException.
				throw new MPException(string.Format(CultureStrings.ResponseCreatingError, this.name), e);
			}
		}
	}
}
