/*
 * Declares a serializable WebGateException subclass that adds no state; each constructor passes
 * its arguments unchanged to the matching base constructor.
 */
using System;
using System.Runtime.Serialization;

namespace QuaneRen.MP2003.WebGate
{
	[Serializable]
	public class WebGateBadRequestException: WebGateException 
	{
		public WebGateBadRequestException()
		{
		}

		public WebGateBadRequestException(string message): base(message)
		{
		}

		public WebGateBadRequestException(string message, Exception innerException): base(message, innerException)
		{
		}

		/// <summary>
		/// Deserialization constructor that rebuilds the exception from serialized data.
		/// </summary>
		public WebGateBadRequestException(SerializationInfo si, StreamingContext ctx): base(si,ctx)
		{
		}
	}
}
