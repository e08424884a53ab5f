/*
 * Thrown when a request parameter's incoming value cannot be parsed. The message holds the
 * parameter's name and the raw value, and the parameter object is kept for handlers to inspect.
 */
using System;

namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits {
	public class ParameterParsingException : ArgumentException {
		private RequestParameter requestParameter;


		public ParameterParsingException(RequestParameter eRequestParameter, string eIncomingValue)
			: base(string.Format(EntityUnitsStrings.UnableToParseParameterFromValue, eRequestParameter.Name, eIncomingValue)) {
			requestParameter = eRequestParameter;		
		}

		public RequestParameter RequestParameter {
			get { return requestParameter; }
		}
	}
}
