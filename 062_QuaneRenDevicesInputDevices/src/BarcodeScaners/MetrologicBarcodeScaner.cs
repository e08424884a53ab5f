/*
 * Serial barcode reader variant that fixes the line to 9600 baud, 7 data bits, space parity, one
 * stop bit and no flow control, and reports its own device identifier and localized display name.
 */
using System.Text;
using QuaneRen.Devices.IO;
using System.IO.Ports;
using Parity = System.IO.Ports.Parity;
using StopBits = System.IO.Ports.StopBits;
using QuaneRen.Globals;
using QuaneRen.Devices;

#pragma warning disable 67

namespace QuaneRen.Devices.InputDevices.BarcodeScaners
{
    public class MetrologicBarcodeScaner : StdBarcodeReader
    {
        public MetrologicBarcodeScaner()
            : base()
        {
            // These assignments run after the base constructor, so they replace whatever defaults
            // it set.
            this.baudrate = 9600;
            this.databits = 7;
            this.flowControl = FlowControl.None;
            this.parity = Parity.Space;
            this.stopbits = StopBits.One;
            this.timeouts = new SerialTimeouts(0, 0, 0x64, 0, 0);
        }

        public override string DeviceName
        {
            get { return "10825BB0-A4EE-44f3-8A4C-D2310CA35304"; }
        }

        public override string DeviceFriendlyName
        {
            get { return InputDevicesStrings.GetString(22); }
        }
    }
}
