/*
 * Base for a request-handling module. The constructor links it to a ModuleExecutorBase, binds that
 * executor to the session whose GUID is looked up in the ServicesFactory's session storage, and
 * takes the executor's name and parameter set. Execute stores the request packet and runs the
 * subclass's StartExecution, logging any DataAccessException and rethrowing it as a
 * WebGateException. Helpers fill the parameter set from the request: URL parameters come from the
 * packet's UrlParameters, and body parameters come from the entity body decoded with the given
 * encoding and split by Parse. A missing mandatory parameter raises ParameterAbsenceException.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.CommonDataAccess;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.ApplicationLayer;
using QuaneRen.Globals;
using System.Collections.Generic;

namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.Execution {
	
	public abstract class CommonModule {

		protected Encoding bodyParameterEncoder;

		protected ParameterSet parameterSet;
		protected IHttpRequestPacket requestPacket;
		protected string name;
		protected ModuleExecutorBase baseModuleExecutor;
		private NameValueCollection bodyParameters;

		#region Services Accessors

		protected ServicesFactory servicesFactory;

		#endregion

		public Guid UserSessionGuid {
			get {
				return baseModuleExecutor.UserSessionGuid;
			}
		}

		public EncodingParameter EncodingParameter {
			get {
				return (EncodingParameter)parameterSet[EncodingParameter.CodingParameterName];
			}
		}

		protected abstract string StartExecution();

		protected CommonModule(ModuleExecutorBase eModuleExecutor, Guid eUserSessionGuid, ServicesFactory servicesFactory, Encoding bodyParameterEncoder) {
			this.servicesFactory = servicesFactory;
			this.bodyParameterEncoder = bodyParameterEncoder;

			this.baseModuleExecutor = eModuleExecutor;
			baseModuleExecutor.SetAuthentication(eUserSessionGuid, servicesFactory.GetUserSessionStorage());

			this.name = this.baseModuleExecutor.Name;

			// The executor's parameter set is fetched once here. ExecutionHandlerBase adds its
			// common parameters to this same set, and the parse helpers write values into its
			// parameters.
			this.parameterSet = eModuleExecutor.GetParameterSet();
		}

		/// <summary>
		/// Only DataAccessException is converted; any other exception from StartExecution passes
		/// through uncaught here. The success message is logged only when StartExecution returns.
		/// </summary>
		public virtual string Execute(IHttpRequestPacket eRequestPacket) {
			this.requestPacket = eRequestPacket;
			string response;

			try {
				response = StartExecution();
			}
			catch(CommonDataAccess.DataAccessException dae) {
				Log.Write(dae, Log.MessageType.Critical, this);
				throw new WebGateException(string.Format(ExecutionStrings.DataAccessLayerError, this.name), dae);
			}

			Log.Write(string.Format(ExecutionStrings.ModuleWasSuccessfullyExecuted, this.baseModuleExecutor.Name), Log.MessageType.Debug ,this);
			return response;

		}

		#region Url&Body methods
		protected virtual void ParseUrlParameters() {
			for(int i = 0; i < parameterSet.Count; i++) {
				if(parameterSet[i].IsUrlParameter) {
					RequestParameter parameter = parameterSet[i];
					ParseUrlParameter(parameter);
				}
			}
		}

		/// <summary>
		/// Any non-null value found in the URL is assigned, even an empty string. Only a missing
		/// name triggers the mandatory check, and an optional missing parameter keeps the value it
		/// already had.
		/// </summary>
		protected void ParseUrlParameter(RequestParameter parameter) {
			string parameterValue = GetUrlParameterValue(parameter.Name);

			if(parameterValue != null) {
				parameter.Value = parameterValue;
				return;
			}

			if(parameter.IsMandatory) {
				throw new ParameterAbsenceException(parameter);
			}
		}

		protected string GetUrlParameterValue(string parameterName) {
			if(requestPacket.UrlParameters == null) {
				return null;
			}
			
			string[] parameterValues = requestPacket.UrlParameters.GetValues(parameterName);

			// When a name repeats, only its first value is used. Null comes back if the URL
			// collection, the name or its values are absent.
			return parameterValues == null
				? null
				: parameterValues.Length <= 0
					? null
					: parameterValues[0];
		}

		/// <summary>
		/// The body is split first and each name and value URL-decoded after, so an encoded '&amp;'
		/// or '=' inside a value stays in the value.
		/// </summary>
		protected void ParseBodyParameters() {
			// With no entity body this returns without touching any body parameter, so the
			// mandatory checks for body parameters run only when a body is present.
			if(requestPacket.EntityBody != null) {
				string bodyString = bodyParameterEncoder.GetString(requestPacket.EntityBody);

				this.bodyParameters = Parse(bodyString);

				for(int i = 0; i < parameterSet.Count; i++) {
					if(!parameterSet[i].IsUrlParameter) {
						RequestParameter parameter = parameterSet[i];
						ParseBodyParameter(parameter);
					}
				}
			}
		}

		/// <summary>
		/// Relies on Parse having already filled bodyParameters. When a name repeats, only its
		/// first value is taken.
		/// </summary>
		private void ParseBodyParameter(RequestParameter parameter) {
			string[] parameters = this.bodyParameters.GetValues(parameter.Name);
			string parameterValue = parameters != null ? parameters[0] : null;

			if(parameterValue != null) {
				parameter.Value = parameterValue;
				return;
			}

			if(parameter.IsMandatory) {
				throw new ParameterAbsenceException(parameter);
			}
		}
		#endregion

		/// <summary>
		/// Example: "a=1&amp;b=&amp;=x&amp;c&amp;d=e=f" splits into five pieces. "b=" (separator
		/// last), "=x" (separator first) and "c" (no separator) are dropped, leaving a=1 and
		/// d="e=f", because only the first '=' divides name from value.
		/// </summary>
		private NameValueCollection Parse(string inputString) {
			NameValueCollection resultCollection = new NameValueCollection();

			char firstParametersSeparator = '&';
			char valuesSeparator = '=';

			List<string> substrings = new List<string>();
			int firstVarSeparatorIndex = inputString.IndexOf(firstParametersSeparator);

			string tempSubstring;

			while(firstVarSeparatorIndex >= 0) {
				tempSubstring = inputString.Substring(0, firstVarSeparatorIndex);
				inputString = inputString.Substring(firstVarSeparatorIndex + 1, inputString.Length - (firstVarSeparatorIndex + 1));
				substrings.Add(tempSubstring);
				firstVarSeparatorIndex = inputString.IndexOf(firstParametersSeparator);
			}
			substrings.Add(inputString);

			string tempName, tempValue;
			int indexOfValSep;
			foreach(string substring in substrings) {
				indexOfValSep = substring.IndexOf(valuesSeparator);
				if(!(indexOfValSep < 1 || indexOfValSep == substring.Length - 1)) {
					tempName = substring.Substring(0, indexOfValSep);
					tempValue = substring.Substring(indexOfValSep + 1, substring.Length - (indexOfValSep + 1));
					resultCollection.Add(System.Web.HttpUtility.UrlDecode(tempName, bodyParameterEncoder),
						System.Web.HttpUtility.UrlDecode(tempValue, bodyParameterEncoder));
				}
			}

			return resultCollection;
		}
	}
}
