/*
 * Defines an exception for the database access layer that derives directly from System.Exception,
 * so a catch block for a project base exception type does not catch it.
 */
using System;

namespace QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping
{
	/// <summary>
	/// Summary description for DbAccessLayerException.
	/// </summary>
	public class DbAccessLayerException : Exception
	{
		
		#region Constructors
		public DbAccessLayerException() : base() {}
		public DbAccessLayerException( string message ) : base( message ) {}
		/// <summary>
		/// Keeps the original failure as InnerException so callers can still see the underlying
		/// cause.
		/// </summary>
		public DbAccessLayerException( string message, Exception innerException ) : base( message, innerException ) {}
		#endregion
	}
}
