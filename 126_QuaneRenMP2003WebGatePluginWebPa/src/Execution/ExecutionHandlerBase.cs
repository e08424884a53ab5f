/*
 * Adds the common request parameters to a module and drives its execution. It parses URL
 * parameters, and body parameters too for POST modules, then passes the filled parameter set to
 * the subclass's ProceedDataBaseExecuting. The response is built by the IResponseBuilder obtained
 * for the module's name. Parsing and absence errors are logged and answered with a result-code
 * POST response, using the code returned by the executor's handler.
 */
using System;
using System.Data;
using System.Text;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.ApplicationLayer;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.Execution {

	public abstract class ExecutionHandlerBase : CommonModule {

		#region Common module parameters

		private SetParameter setParameter;
		private OrderParameter orderParameter;

		#endregion

		/// <summary>
		/// Every module gets an EncodingParameter. Only GET modules get SetParameter and
		/// OrderParameter, so these fields stay null for POST modules, and the GET-only steps below
		/// must keep checking IsPostModule.
		/// </summary>
		public ExecutionHandlerBase(ModuleExecutor eModuleExecutor, Guid eUserSessionGuid, ServicesFactory servicesFactory, Encoding bodyParameterEncoder)
			: base(eModuleExecutor, eUserSessionGuid, servicesFactory, bodyParameterEncoder) {

			// Common parameters :
			parameterSet.Add(new EncodingParameter(!this.baseModuleExecutor.IsPostModule));

			// Common GET parameters :
			if(!this.baseModuleExecutor.IsPostModule) {
				setParameter = new SetParameter();
				orderParameter = new OrderParameter();

				parameterSet.Add(setParameter);
				parameterSet.Add(orderParameter);
			}
		}

		protected override string StartExecution() {
			IResponseBuilder responseBuilder = this.servicesFactory.GetResponseBuilder(this.name);

			try {
				ParseUrlParameters();

				if(baseModuleExecutor.IsPostModule) {
					ParseBodyParameters();
				}
			}
			catch(ParameterParsingException ec) {
				Log.Write(string.Format(ExecutionStrings.ParameterParsingError, ec.RequestParameter.Name), Log.MessageType.Error, this);

				// Even for a GET module, this error path builds a POST-style response that carries
				// only the result code, which is 1 unless the executor overrides its handler.
				int resultCode = baseModuleExecutor.HandleParameterParsing(ec.RequestParameter);
				return responseBuilder.BuildPostResponse(resultCode, this.name);
			}
			catch(ParameterAbsenceException ec) {
				Log.Write(string.Format(ExecutionStrings.MandatoryParameterAbsence, ec.RequestParameter.Name), Log.MessageType.Error, this);
				
				int resultCode = baseModuleExecutor.HandleMandatoryParameterAbsence(ec.RequestParameter);
				return responseBuilder.BuildPostResponse(resultCode, this.name);
			}

			DataSet dataSetResult = ProceedDataBaseExecuting(parameterSet);

			ParameterSet requestParameters = null;
			if(!this.baseModuleExecutor.IsPostModule) {
				// The set chosen through SetParameter decides which parameters are passed on to
				// BuildGetResponse.
				RequestSet requestSet = setParameter.Set;
				requestParameters = parameterSet.GetSetParameters(requestSet);
			}

			try {
				return baseModuleExecutor.IsPostModule
					? responseBuilder.BuildPostResponse(dataSetResult, this.name)
					: responseBuilder.BuildGetResponse(dataSetResult, requestParameters, this.name);
			}
			catch(Exception ec) {
				Log.Write(string.Format(ExecutionStrings.ResponseCreatingError, this.name), Log.MessageType.Critical, this);
				throw new MPException(string.Format(ExecutionStrings.ResponseCreatingError, this.name), ec);
			}

		}

		protected abstract DataSet ProceedDataBaseExecuting(ParameterSet parameterSet);
	}
}
