/*
 * Exception that carries an integer result code, which callers read back through the read-only
 * ResultCode property.
 */
using System;

namespace QuaneRen.NorbeTor.MobileWebSteward.DataAccess
{
	public class ResponseCodeException : Exception
	{
		private int resultCode;

		public ResponseCodeException(int eResultCode)
		{
			resultCode = eResultCode;
		}

		public int ResultCode
		{
			get
			{
				return resultCode;
			}
		}
	}
}
