/*
 * An MPException subtype for aborts, with the standard three constructors, so handlers catching
 * MPException also catch it.
 */
using System;

namespace QuaneRen.MP2003.Globals
{
	/// <summary>
	/// Summary description for AbortException.
	/// </summary>
	[Serializable]
	public class AbortException : MPException
	{
		public AbortException() {}

		public AbortException(string message) : base(message) {}

		public AbortException(string message, Exception innerException)
			: base(message, innerException) {}
	}
}
