// Stand-in for the Datalogic terminal SDK that the Datalogic Memor driver (035) calls. There is no
// laser engine on this machine: the scanner enables and disables, but no good read ever comes;
// the beeper is silent and the serial number is the machine name.
using System;

namespace datalogic.datacapture
{
	public abstract class ScannerEngine : IDisposable
	{
		public delegate void LaserEventHandler(ScannerEngine sender);

		public event LaserEventHandler GoodReadEvent;

		private bool scannerEnabled;
		private string barcodeData = "";

		public bool ScannerEnabled
		{
			get { return scannerEnabled; }
			set { scannerEnabled = value; }
		}

		public string BarcodeDataAsText { get { return barcodeData; } }

		/// <summary>
		/// Raises GoodReadEvent for a read, as the engine does after a good read.
		/// </summary>
		protected void OnGoodRead(string data)
		{
			barcodeData = data;
			if (GoodReadEvent != null)
				GoodReadEvent(this);
		}

		public virtual void Dispose() { }
	}

	public class Laser : ScannerEngine
	{
		private int scanTimeout;
		private bool triggerPressed;

		public int ScanTimeout
		{
			get { return scanTimeout; }
			set { scanTimeout = value; }
		}

		public void Init() { }

		public void DeInit() { ScannerEnabled = false; }

		public void PressTrigger() { triggerPressed = ScannerEnabled; }

		public void ReleaseTrigger() { triggerPressed = false; }
	}
}

namespace datalogic.device
{
	public class Device
	{
		public bool GetSerialNumber(out string serialNumber)
		{
			serialNumber = Environment.MachineName;
			return true;
		}
	}

	public class Beeper
	{
		public void Beep(int frequency, int duration) { }
	}
}
