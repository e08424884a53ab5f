/*
 * Root of the program's own exception types, derived from Exception. MPBaseManagerException below
 * derives from it, as do MPDbException and AbortException.
 */
using System;

namespace QuaneRen.MP2003.Globals
{
	/// <summary>
	/// Summary description for MPException.
	/// </summary>
	[Serializable]
	public class  MPException : Exception
	{
		public MPException() {}

		public MPException(string message) : base(message) {}

		public MPException(string message, Exception innerException)
			: base(message, innerException) {}

		/// <summary>
		/// Serialization constructor, which lets this [Serializable] type be rebuilt from
		/// SerializationInfo when deserialized.
		/// </summary>
		protected MPException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context) {}
	}

	/// <summary>
	/// Summary description for MPBaseManagerException.
	/// </summary>
	[Serializable]
	public class  MPBaseManagerException : MPException
	{
		public MPBaseManagerException() {}

		public MPBaseManagerException(string message) : base(message) {}

		public MPBaseManagerException(string message, Exception innerException)
			: base(message, innerException) {}
	}
}
