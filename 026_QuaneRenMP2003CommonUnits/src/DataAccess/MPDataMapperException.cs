/*
 * Declares a serializable data-mapper exception under MPDataAccessException, so one catch for that
 * base type covers mapper failures along with provider and gateway ones.
 */
using System;
using System.Runtime.Serialization;

namespace QuaneRen.MP2003.CommonUnits.DataAccess
{
	#region MPDataMapperException

	/// <summary>
	/// Summary description for MPDataMapperException.
	/// </summary>
	[Serializable]
	public class MPDataMapperException : MPDataAccessException
	{
		public MPDataMapperException( SerializationInfo si, StreamingContext ctx ) : base( si, ctx ) {}
		public MPDataMapperException() : base() {}
		public MPDataMapperException( string message ) : base( message ) {}
		/// <summary>
		/// Wraps the lower-level exception as InnerException so its type and stack trace stay
		/// available.
		/// </summary>
		public MPDataMapperException( string message, System.Exception innerException ) : base( message, innerException ) {}
	}

	#endregion MPDataMapperException
}
