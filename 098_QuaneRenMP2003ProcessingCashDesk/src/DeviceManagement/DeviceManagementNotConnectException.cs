/*
 * Signals that a device could not be connected: BankTerminalHolder and IndicatorManager throw it
 * when a driver raises DeviceException, with the device name and the reason in the message. It
 * derives from MPException directly, so a catch for DeviceManagementException does not catch it.
 */
using System;
using System.Runtime.Serialization;

namespace QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement
{
    using Globals = QuaneRen.MP2003.Globals;
    public class DeviceManagementNotConnectException : Globals.MPException
    {
        public DeviceManagementNotConnectException(
        SerializationInfo si,
        StreamingContext ctx
        )
            : base( si, ctx )
        { }


        public DeviceManagementNotConnectException()
            : base()
        {
        }

        public DeviceManagementNotConnectException( String message )
            : base( message )
        {
        }

        public DeviceManagementNotConnectException( String message, Exception innerException )
            : base( message, innerException )
        {
        }
    }
}
