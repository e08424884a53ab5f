/*
 * Declares a serializable gateway exception under MPDataAccessException that adds no members, so
 * it differs from its siblings only by type, which is what catch blocks match on.
 */
using System;
using System.Runtime.Serialization;

namespace QuaneRen.MP2003.CommonUnits.DataAccess
{
	#region MPGatewayException

	/// <summary>
	/// Summary description for MPGatewayException.
	/// </summary>
	[Serializable]
	public class MPGatewayException : MPDataAccessException
	{
		public MPGatewayException( SerializationInfo si, StreamingContext ctx ) : base( si, ctx ) {}
		public MPGatewayException() : base() {}
		public MPGatewayException( string message ) : base( message ) {}
		public MPGatewayException( string message, System.Exception innerException ) : base( message, innerException ) {}
	}

	#endregion MPGatewayException
}
