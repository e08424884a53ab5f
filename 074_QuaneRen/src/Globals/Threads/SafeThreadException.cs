/*
 * Declares an exception type with the three usual constructors, plus a shared static message
 * string.
 */
namespace QuaneRen.Globals.Threads
{
	#region EXCEPTION

	public class SafeThreadException : System.Exception
	{
		#region Constructors

		public SafeThreadException() {}

		public SafeThreadException(string message) : base(message) {}

		public SafeThreadException(string message, System.Exception innerException) : base(message,innerException) {}
		#endregion

		#region Fields
		/// <summary>
		/// Read once when the type initializes, so later changes to the CultureStrings value are
		/// not reflected here.
		/// </summary>
		public static readonly string invalidThreadOperationOrder = QuaneRen.MP2003.Globals.CultureStrings.InvalidThreadOperationOrder;
		#endregion
	}

	#endregion
}
