/*
 * Defines the contract that a device-specific subclass fills in for scanner control, key buttons
 * and a station ID. Subclasses raise the scan notification event through OnScanNotify.
 * MobileDeviceFactory finds such a subclass and creates the one shared instance.
 */
using System;

namespace QuaneRen.Globals.Mobile
{
    /// <summary>
    /// Summary description for MobileDevice.
    /// </summary>
    public abstract class MobileDevice
    {
        public delegate void ScanNotifyEventHandler(object sender, ScanNotifyEventArgs args);
        /// <summary>
        /// Carries whether a scan succeeded, together with its text. Both values are fixed at
        /// construction and exposed read-only.
        /// </summary>
        public class ScanNotifyEventArgs : EventArgs
        {
            bool scanResult;
            string text;

            /// <summary>
            /// The default is a failed scan with empty text.
            /// </summary>
            public ScanNotifyEventArgs() : this(false, "")
            {}

            public ScanNotifyEventArgs(bool scanResult, string text)
            {
                this.scanResult = scanResult;
                this.text = text;
            }

            public bool ScanResult
            {
                get { return scanResult;}
            }

            public string Text
            {
                get {return text;}
            }
        }

        //SCANNER
        public abstract void InitScanner();
        public abstract void StartScanner();
        public abstract void StopScanner();
        public abstract void DisposeScanner();
        public abstract void TurnOnScanner();
        public abstract void TurnOffScanner();
        public abstract void PlayBeepError();
        public abstract bool ScannerStarted {get;}
        public abstract bool ScannerTurnedOn {get;}
        public abstract int BarcodeMaxLength {get; set;}

        //KEYBOARD
        public abstract int[] Buttons {get;}
        
        //COMMON PROPERTIES
        public abstract string StationID {get;}

        public event ScanNotifyEventHandler ScanNotifyEvent;

        /// <summary>
        /// Subclasses call this to raise ScanNotifyEvent, passing this device as sender. The null
        /// check skips the call when no handler is attached.
        /// </summary>
        protected virtual void OnScanNotify(ScanNotifyEventArgs args)
        {
            if(ScanNotifyEvent != null)
            {
                ScanNotifyEvent(this, args);
            }
        }
    }
}
