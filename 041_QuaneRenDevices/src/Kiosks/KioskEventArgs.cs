/*
 * Event argument classes for kiosk stations, plus the exception for kiosk packet errors. Every
 * event type except server shutdown carries a station ID, set once through the constructor. Most
 * members are read-only. KioskScannedEventArgs.HostResponse and KioskSumEventArgs.SumInfo can be
 * set, so a handler can write a value into the args that the raiser can read back after the
 * handlers return.
 */
using System;
using System.Runtime.Serialization;

namespace QuaneRen.Devices.Kiosks
{
    public class KioskConnectedEventArgs : EventArgs
    {
        private string stationID;

        public KioskConnectedEventArgs(string stationID)
        {
            this.stationID = stationID;
        }

        public string StationID
        {
            get { return stationID; }
        }
    }

    public class KioskDisconnectedEventArgs : EventArgs
    {
        private string stationID;

        public KioskDisconnectedEventArgs(string stationID)
        {
            this.stationID = stationID;
        }

        public string StationID
        {
            get { return stationID; }
        }
    }

    /// <summary>
    /// Pairs the station with the exception; both are stored as given, null included.
    /// </summary>
    public class KioskErrorEventArgs : EventArgs
    {
        private string stationID;
        private Exception ex;

        public KioskErrorEventArgs(string stationID, Exception ex)
        {
            this.stationID = stationID;
            this.ex = ex;
        }

        public string StationID
        {
            get { return stationID; }
        }

        public Exception Exception
        {
            get { return ex; }
        }
    }

    /// <summary>
    /// Scan event data. NumColumns and NumLines are nullable, so null stays distinct from zero, and
    /// the constructor stores whatever it receives.
    /// </summary>
    public class KioskScannedEventArgs : EventArgs
    {
        private string stationID;
        private string barcode;
        private int? numColumns = null;
        private int? numLines = null;

        /// <summary>
        /// Starts empty rather than null, so it reads as an empty string when no handler has set
        /// it.
        /// </summary>
        private string hostResponse = "";

        public KioskScannedEventArgs(string stationID, string barcode, int? numColumns, int? numLines)
        {
            this.stationID = stationID;
            this.barcode = barcode;
            this.numColumns = numColumns;
            this.numLines = numLines;
        }

        public string StationID
        {
            get { return stationID; }
        }

        public string Barcode
        {
            get { return barcode; }
        }

        public int? NumColumns
        {
            get { return numColumns; }
        }

        public int? NumLines
        {
            get { return numLines; }
        }

        /// <summary>
        /// The only writable member of the scan data.
        /// </summary>
        public string HostResponse
        {
            get { return hostResponse; }
            set { hostResponse = value; }
        }
    }

    public class KioskClearBasketEventArgs : EventArgs
    {
        private string stationID;

        public KioskClearBasketEventArgs(string stationID)
        {
            this.stationID = stationID;
        }
        public string StationID
        {
            get { return stationID; }
        }

    }

    public class KioskSumEventArgs : EventArgs
    {
		 private string stationID;
		 /// <summary>
		 /// Stays empty when the one-argument constructor is used.
		 /// </summary>
		 private string sumInfo = "";

        public KioskSumEventArgs(string stationID)
        {
            this.stationID = stationID;
        }

        /// <summary>
        /// Chains to the one-argument constructor for the station, then stores the text.
        /// </summary>
        public KioskSumEventArgs(string stationID, string sumInfo)
            : this(stationID)
        {
            this.sumInfo = sumInfo;
        }

        public string StationID
        {
            get { return stationID; }
        }

        public string SumInfo
        {
            get { return sumInfo; }
            set { sumInfo = value; }
        }

    }

    /// <summary>
    /// Unlike the other arguments it carries no station ID. IsError and Exception are stored
    /// separately, with no check that they agree.
    /// </summary>
    public class KioskServerShutdownEventArgs : EventArgs
    {
        private bool isError;
        private Exception ex;

        public KioskServerShutdownEventArgs(bool isError, Exception ex)
        {
            this.isError = isError;
            this.ex = ex;
        }

        public bool IsError
        {
            get { return isError; }
        }

        public Exception Exception
        {
            get { return ex; }
        }
    }
    
    /// <summary>
    /// Unlike the event arguments in this file, this type is marked Serializable and has the
    /// serialization constructor.
    /// </summary>
    [Serializable]
    public class KioskPacketException : DeviceException
    {
		public KioskPacketException() : base() {}
        public KioskPacketException(string message) : base(message) {}
        public KioskPacketException(string message, Exception innerException) : base(message, innerException) {}
        public KioskPacketException(SerializationInfo si, StreamingContext ctx) : base(si, ctx) { }
    }
}
