/*
 * Declares a serializable exception for data-provider failures, a sibling of the mapper and
 * gateway exceptions under MPDataAccessException, with no state beyond its base.
 */
using System;
using System.Runtime.Serialization;

namespace QuaneRen.MP2003.CommonUnits.DataAccess
{
	#region MPDataProviderException

	/// <summary>
	/// Summary description for MPDataProviderException.
	/// </summary>
	[Serializable]
	public class MPDataProviderException : MPDataAccessException
	{
		/// <summary>
		/// Required for a [Serializable] exception, because deserialization looks up this exact
		/// constructor signature and fails without it.
		/// </summary>
		public MPDataProviderException( SerializationInfo si, StreamingContext ctx ) : base( si, ctx ) {}
		public MPDataProviderException() : base() {}
		public MPDataProviderException( string message ) : base( message ) {}
		public MPDataProviderException( string message, System.Exception innerException ) : base( message, innerException ) {}
	}

	#endregion MPDataProviderException
}
