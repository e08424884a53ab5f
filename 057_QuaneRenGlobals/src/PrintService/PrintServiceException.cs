/*
 * Exception for print-service errors, with the standard constructors and the serialization
 * constructor that deserialization needs.
 */
using System;

namespace QuaneRen.Globals.PrintService
{
	[Serializable]
	public class PrintServiceException : Exception
	{
		public PrintServiceException()
		{
		}

		public PrintServiceException(string message) : base(message)
		{
		}

		public PrintServiceException(string message, Exception inner) : base(message, inner)
		{
		}

		protected PrintServiceException(System.Runtime.Serialization.SerializationInfo info,
							System.Runtime.Serialization.StreamingContext context)
							: base(info, context)
		{
		}
	}
}
