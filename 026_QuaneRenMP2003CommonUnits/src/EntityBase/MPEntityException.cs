/*
 * Declares a serializable exception for entity-layer errors, derived from the project's
 * MPException like the controller exception, so both can be caught through that shared base.
 */
using System;
using System.Runtime.Serialization;

using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CommonUnits.EntityBase
{
	#region MPEntityException

	/// <summary>
	/// Summary description for MPEntityException.
	/// </summary>
	[Serializable]
	public class MPEntityException : MPException
	{
		public MPEntityException( SerializationInfo si, StreamingContext ctx ) : base( si, ctx ) {}
		/// <summary>
		/// Implicitly chains to MPException's parameterless constructor.
		/// </summary>
		public MPEntityException() {}
		public MPEntityException( string message ) : base( message ) {}
		public MPEntityException( string message, System.Exception innerException) : base( message, innerException ) {}
	}

	#endregion MPEntityException
}
