using System;

namespace QuaneRen.Parsers.Binary
{
	/// <summary>
	/// A packet or field that cannot be built or parsed.
	/// </summary>
	[Serializable]
	public class ParserException : Exception
	{
		public ParserException(string message) : base(message)
		{
		}
	}
}
