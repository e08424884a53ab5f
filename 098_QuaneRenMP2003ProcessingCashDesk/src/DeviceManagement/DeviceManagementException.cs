/*
 * Exception raised by device management code for errors such as a missing terminal driver or unset
 * payment parameters; it derives from MPException and offers the usual four constructors.
 */
using System;
using System.Runtime.Serialization;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement
{
	public class DeviceManagementException : MPException
	{
		public DeviceManagementException(
			SerializationInfo si,
			StreamingContext ctx
			)
			: base( si, ctx )
		{ }


		public DeviceManagementException()
			: base()
		{
		}

		public DeviceManagementException( String message )
			: base( message )
		{
		}


		public DeviceManagementException( String message, Exception innerException )
			: base( message, innerException )
		{
		}
	}
}
