/*
 * Runs one plugin module for a single request. It parses URL parameters, and body parameters for
 * POST modules, then leases a database context from the shared pool for the module's ExecuteModule
 * call. The returned DataSet is turned into a response string by the response builder that the
 * services factory gives for this module name. Parameter errors become result-code responses
 * instead of exceptions, while data access and response-building failures are logged and rethrown.
 */
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.MonitoredPoolSupport;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ApplicationLayer;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.ApplicationLayer;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.Execution;
using QuaneRen.Globals;
using System.Data;
using System.Text;
using System;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ModulesImplementation
{
	/// <summary>
	/// Summary description for ExecutionHandler.
	/// </summary>
	internal class ExecutionHandler : CommonModule
	{
		#region Fields
        private BaseModule moduleExecutor;
		#endregion	

		#region Constructors
		public ExecutionHandler(BaseModule eModuleExecutor, System.Guid eUserSessionGuid, ServicesFactory servicesFactory, Encoding bodyParameterEncoder)
			: base(eModuleExecutor, eUserSessionGuid, servicesFactory, bodyParameterEncoder)
		{
            moduleExecutor = eModuleExecutor;
			// Added after the base constructor has run, so the encoding parameter joins the
			// parameter set the base built; its flag is true only for modules that are not POST
			// modules.
			parameterSet.Add(new EncodingParameter(!baseModuleExecutor.IsPostModule));
		}		
		#endregion	

		#region Protected Members
		protected override string StartExecution()
		{
			IResponseBuilder responseBuilder = servicesFactory.GetResponseBuilder(name);
			#region PartParameters
			try
			{
				// Parsing happens before any database work, so a bad or missing parameter returns
				// a result-code response without leasing a context.
				ParseUrlParameters();
				if (baseModuleExecutor.IsPostModule)
					ParseBodyParameters();
			}
			catch (ParameterParsingException pe)
			{
				Log.Write(string.Format(CultureStrings.ParameterParsingError, pe.RequestParameter.Name),
					Log.MessageType.Error, this);
				int resultCode = baseModuleExecutor.HandleParameterParsing(pe.RequestParameter);
				return responseBuilder.BuildPostResponse(resultCode, this.name);
			}
			catch(ParameterAbsenceException pa)
			{
				Log.Write(string.Format(CultureStrings.MandatoryParameterAbsence, pa.RequestParameter.Name), Log.MessageType.Error, this);
				int resultCode = baseModuleExecutor.HandleMandatoryParameterAbsence(pa.RequestParameter);
				return responseBuilder.BuildPostResponse(resultCode, this.name);
			}
			#endregion			

			DataSet resultDataSet = null;

            ContextManagerPool cmPool = ServicesLauncher.Instance.DbContextManagerPool;
			using(MonitoredLeasePoolBounder<DbContextManager> pi = cmPool.CreateMonitoredLeasePoolBounder())
			{
				try
				{
					resultDataSet = moduleExecutor.ExecuteModule(parameterSet, pi.MonitoredPooledItem);
				}
				catch(MPDataAccessException dae)
				{
					Log.Write(dae, this);
					// A context that failed with a data access error is flagged for removal from
					// the pool rather than kept for reuse; the exception then propagates to the
					// caller.
					pi.NeedToRemoveFromPool = true;
					throw;
				}
			}

			#region PartBuildResponse
			ParameterSet emptyParameterSet = null;
			try
			{
				// POST and GET modules use different builder methods; the GET path passes a null
				// parameter set.
				if (baseModuleExecutor.IsPostModule)
					return responseBuilder.BuildPostResponse(resultDataSet, this.name);
				else return responseBuilder.BuildGetResponse(resultDataSet, emptyParameterSet, this.name);
			}
			catch(Exception e)
			{
				Log.Write(string.Format(CultureStrings.ResponseCreatingError, this.name), Log.MessageType.Fault, this);
				// Any exception while building the response is wrapped in an MPException whose
				// message names the module.
				throw new MPException(string.Format(CultureStrings.ResponseCreatingError, this.name), e);
			}
            #endregion

		}
		#endregion
	}
}
