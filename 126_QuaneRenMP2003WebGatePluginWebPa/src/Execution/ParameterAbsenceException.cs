/*
 * Raised when a mandatory request parameter is missing from the URL or the body. The message names
 * the parameter, and the parameter is kept so ExecutionHandlerBase can pass it to the executor's
 * absence handler.
 */
using System;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;

namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.Execution {
	public class ParameterAbsenceException : Exception {
		private RequestParameter requestedParameter;

		public ParameterAbsenceException(RequestParameter eRequestedParameter)
			: base(string.Format(ExecutionStrings.MandatoryParameterAbsence, eRequestedParameter.Name)) {
			requestedParameter = eRequestedParameter;
		}

		public RequestParameter RequestParameter {
			get { return requestedParameter; }
		}
	}
}
