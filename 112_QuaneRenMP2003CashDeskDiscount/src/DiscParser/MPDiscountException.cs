/*
 * Exception for corrupt discount text and mismatched value types. The SerializationInfo
 * constructor lets this serializable type be rebuilt after serialization.
 */
using System;
using System.Runtime.Serialization;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser
{
	[Serializable]
	public class MPDiscountException:MPException
	{

		public MPDiscountException(SerializationInfo si,
			StreamingContext ctx) : base(si,ctx)
		{
		}

		public MPDiscountException() : base()
		{
		}

		public MPDiscountException(string message) : base(message)
		{
		}

		public MPDiscountException(string message,Exception innerException):
			base(message,innerException)
		{}
	}
}
