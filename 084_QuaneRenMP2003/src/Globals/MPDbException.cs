/*
 * A database-related subtype of MPException with the standard three constructors; catching
 * MPException also catches it.
 */
using System;

namespace QuaneRen.MP2003.Globals
{
	/// <summary>
	/// Summary description for MPDbException.
	/// </summary>
	[Serializable]
	public class  MPDbException : MPException
	{
		public MPDbException() {}

		public MPDbException(string message) : base(message) {}

		public MPDbException(string message, Exception innerException)
			: base(message, innerException) {}
	}
}
