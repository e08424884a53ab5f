/*
 * Declares a serializable exception for controller-management failures that derives from the
 * project's MPException, so handlers that catch MPException also catch it.
 */
using System;
using System.Runtime.Serialization;

using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CommonUnits.ControllerManagement
{
	#region MPControllerException

	/// <summary>
	/// Summary description for MPControllerException.
	/// </summary>
	[Serializable]
	public class MPControllerException : MPException 
	{
		/// <summary>
		/// Deserialization constructor: the formatter calls it to rebuild the exception from
		/// SerializationInfo.
		/// </summary>
		public MPControllerException( SerializationInfo si, StreamingContext ctx ) : base( si, ctx ) {}
		/// <summary>
		/// Implicitly chains to MPException's parameterless constructor.
		/// </summary>
		public MPControllerException() {}
		public MPControllerException( string message ) : base( message ) {}
		public MPControllerException( string message, System.Exception innerException ) : base( message, innerException ) {}
	}

	#endregion MPControllerException
}
