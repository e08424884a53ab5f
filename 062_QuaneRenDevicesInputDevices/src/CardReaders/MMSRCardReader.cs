/*
 * Card reader variant built on StdCardReader that keeps the same serial line settings but exposes
 * only the track, postfix and output-mode settings for editing. The Parameters getter and
 * GetParameters both build the same nine entries from the inherited fields. Assignment still goes
 * through the base setter, so reading and writing share the SettingsParameter keys.
 */
using System.Collections.Generic;
using System.Text;
using QuaneRen.Devices.IO;
using System.IO.Ports;
using Parity = System.IO.Ports.Parity;
using StopBits = System.IO.Ports.StopBits;
using QuaneRen.Globals;
using QuaneRen.Devices;

#pragma warning disable 67

namespace QuaneRen.Devices.InputDevices.CardReaders
{
    public class MMSRCardReader : StdCardReader
    {
        /// <summary>
        /// Assigns exactly the values the StdCardReader constructor already set, so the port opens
        /// at 9600 baud, 8 data bits, no parity and one stop bit.
        /// </summary>
        public MMSRCardReader() : base()
        {
            this.baudrate = 9600;
            this.databits = 8;
            this.flowControl = FlowControl.None;
            this.parity = Parity.None;
            this.stopbits = StopBits.One;
            this.timeouts = new SerialTimeouts(0, 0, 0x64, 0, 0);
        }

        public override string DeviceName
        {
            get { return "94D50170-B8C7-478b-9AE4-949E9F493A3D"; }
        }

        public override string DeviceFriendlyName
        {
            get { return InputDevicesStrings.GetString(23); }
        }

        /// <summary>
        /// Unlike the base getter, this lists no baud rate, data bits, flow control, stop bits or
        /// parity entries, so a settings editor that only round-trips this list leaves those fields
        /// at their constructor values.
        /// </summary>
        public override Globals.Parameter[] Parameters
        {
            get
            {
                List<Globals.Parameter> prms = new List<Globals.Parameter>();
                prms.Add(new Globals.Parameter((int)SettingsParameter.UseTrack1, this.useTrack1 ? YesNo.Yes.ToString() : YesNo.No.ToString(), new string[] { YesNo.Yes.ToString(), YesNo.No.ToString() }, InputDevicesStrings.GetString(15)));
                prms.Add(new Globals.Parameter((int)SettingsParameter.UseTrack2, this.useTrack2 ? YesNo.Yes.ToString() : YesNo.No.ToString(), new string[] { YesNo.Yes.ToString(), YesNo.No.ToString() }, InputDevicesStrings.GetString(16)));
                prms.Add(new Globals.Parameter((int)SettingsParameter.UseTrack3, this.useTrack3 ? YesNo.Yes.ToString() : YesNo.No.ToString(), new string[] { YesNo.Yes.ToString(), YesNo.No.ToString() }, InputDevicesStrings.GetString(17)));
                prms.Add(new Globals.Parameter((int)SettingsParameter.Track1Start, new string(this.track1Start, 1), 1, 1, InputDevicesStrings.GetString(11)));
                prms.Add(new Globals.Parameter((int)SettingsParameter.Track2Start, new string(this.track2Start, 1), 1, 1, InputDevicesStrings.GetString(12)));
                prms.Add(new Globals.Parameter((int)SettingsParameter.Track3Start, new string(this.track3Start, 1), 1, 1, InputDevicesStrings.GetString(13)));
                // A missing end sentinel is shown as an empty string, and the base setter turns an
                // empty value back into null, so the round trip keeps the mode without an end
                // sentinel.
                prms.Add(new Globals.Parameter((int)SettingsParameter.TrackEnd, this.trackEnd.HasValue ? new string(this.trackEnd.Value, 1) : string.Empty, 0, 1, InputDevicesStrings.GetString(14)));
                // The postfix is shown with carriage return and line feed written as backslash
                // escapes, which the base setter converts back.
                prms.Add(new Globals.Parameter((int)SettingsParameter.Postfix, PostfixToString(this.postfix), 0, 4, InputDevicesStrings.GetString(32)));
                prms.Add(new Globals.Parameter((int)SettingsParameter.OutputMode, OutputModeToString(this.outputMode), this.OutputModeStrings, InputDevicesStrings.GetString(30)));
                return prms.ToArray();
            }

            // The base setter accepts every SettingsParameter key, so serial entries supplied by a
            // caller are still applied even though this getter never lists them.
            set { base.Parameters = value; }
        }

        /// <summary>
        /// The port type is not consulted: the same list is returned for serial and keyboard wedge
        /// ports, whereas the base version adds serial entries for serial port types.
        /// </summary>
        public override QuaneRen.Globals.Parameter[] GetParameters(QuaneRen.Devices.PortType portType)
        {
            List<Globals.Parameter> prms = new List<Globals.Parameter>();
            prms.Add(new Globals.Parameter((int)SettingsParameter.UseTrack1, this.useTrack1 ? YesNo.Yes.ToString() : YesNo.No.ToString(), new string[] { YesNo.Yes.ToString(), YesNo.No.ToString() }, InputDevicesStrings.GetString(15)));
            prms.Add(new Globals.Parameter((int)SettingsParameter.UseTrack2, this.useTrack2 ? YesNo.Yes.ToString() : YesNo.No.ToString(), new string[] { YesNo.Yes.ToString(), YesNo.No.ToString() }, InputDevicesStrings.GetString(16)));
            prms.Add(new Globals.Parameter((int)SettingsParameter.UseTrack3, this.useTrack3 ? YesNo.Yes.ToString() : YesNo.No.ToString(), new string[] { YesNo.Yes.ToString(), YesNo.No.ToString() }, InputDevicesStrings.GetString(17)));
            prms.Add(new Globals.Parameter((int)SettingsParameter.Track1Start, new string(this.track1Start, 1), 1, 1, InputDevicesStrings.GetString(11)));
            prms.Add(new Globals.Parameter((int)SettingsParameter.Track2Start, new string(this.track2Start, 1), 1, 1, InputDevicesStrings.GetString(12)));
            prms.Add(new Globals.Parameter((int)SettingsParameter.Track3Start, new string(this.track3Start, 1), 1, 1, InputDevicesStrings.GetString(13)));
            prms.Add(new Globals.Parameter((int)SettingsParameter.TrackEnd, this.trackEnd.HasValue ? new string(this.trackEnd.Value, 1) : string.Empty, 0, 1, InputDevicesStrings.GetString(14)));
            prms.Add(new Globals.Parameter((int)SettingsParameter.Postfix, PostfixToString(this.postfix), 0, 4, InputDevicesStrings.GetString(32)));
            prms.Add(new Globals.Parameter((int)SettingsParameter.OutputMode, OutputModeToString(this.outputMode), this.OutputModeStrings, InputDevicesStrings.GetString(30)));
            return prms.ToArray();
        }
    }
}
