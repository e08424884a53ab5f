// Stand-in for the Symbol terminal SDK that the MK1100 driver (077) calls. There is no reader or
// audio device on this machine: reads are armed and complete only when the program hands the
// scan engine a code (Reader.Trigger, as typed into the InfoKiosk's scan box), no audio device is
// listed, and each key maps to its own button code.
using System;
using System.Collections.Generic;

namespace Symbol
{
	public enum Results { SUCCESS, CANCELED, FAILURE }
}

namespace Symbol.MKSeries
{
	public enum RasterModes { None, Break, Smart }

	public enum ButtonIDs { Left, Right, Up, Down, Ok, Scan, Power, Face2, Star, Red, D0, D1, D2, D5, D7 }

	public class ReaderParameters
	{
		public RasterModes RasterMode;
		public bool ContinuousTrigger;
	}

	public class ButtonMapping
	{
		public int this[ButtonIDs id] { get { return (int)id; } }
	}

	public class MKButtons
	{
		private ButtonMapping mapping = new ButtonMapping();
		public ButtonMapping Mapping { get { return mapping; } }
	}

	public class Platform
	{
		private ReaderParameters readerParams = new ReaderParameters();
		private MKButtons mkButton = new MKButtons();

		public ReaderParameters ReaderParams { get { return readerParams; } }
		public MKButtons MKButton { get { return mkButton; } }
	}
}

namespace Symbol.Barcode
{
	public enum ReaderDataTypes { Text, Binary }

	public class ReaderData
	{
		internal Results result = Results.CANCELED;
		internal string text = "";

		public ReaderData(ReaderDataTypes type, int bufferSize) { }

		public Results Result { get { return result; } }
		public string Text { get { return text; } }
	}

	public class ReaderActions
	{
		private bool enabled;
		internal readonly Queue<ReaderData> Pending = new Queue<ReaderData>();

		public void Enable() { enabled = true; }
		public void Disable() { enabled = false; Pending.Clear(); }
		public void Flush() { Pending.Clear(); }
		public void Read(ReaderData data) { if (enabled) { data.result = Results.CANCELED; Pending.Enqueue(data); } }
		public void CancelRead(ReaderData data) { Pending.Clear(); }
	}

	public class Reader : IDisposable
	{
		private static readonly List<Reader> readers = new List<Reader>();
		private ReaderActions actions = new ReaderActions();

		public event EventHandler ReadNotify;

		public Reader()
		{
			lock (readers) readers.Add(this);
		}

		/// <summary>
		/// The scan engine reads a code: the armed read of each open reader completes with it.
		/// </summary>
		public static void Trigger(string code)
		{
			List<Reader> armed = new List<Reader>();
			lock (readers)
				foreach (Reader reader in readers)
					if (reader.actions.Pending.Count > 0)
						armed.Add(reader);
			foreach (Reader reader in armed)
			{
				ReaderData data = reader.actions.Pending.Peek();
				data.result = Results.SUCCESS;
				data.text = code;
				EventHandler notify = reader.ReadNotify;
				if (notify != null)
					notify(reader, EventArgs.Empty);
			}
		}

		public ReaderActions Actions { get { return actions; } }

		public ReaderData GetNextReaderData()
		{
			return actions.Pending.Count > 0 ? actions.Pending.Dequeue() : new ReaderData(ReaderDataTypes.Text, 0);
		}

		public void Dispose()
		{
			ReadNotify = null;
			lock (readers) readers.Remove(this);
		}
	}
}

namespace Symbol.Audio
{
	public class Device
	{
		public static Device[] AvailableDevices { get { return new Device[0]; } }
	}

	public class StandardAudio
	{
		public StandardAudio(Device device) { }
		public void PlayAudio(int duration, int frequency) { }
	}
}
