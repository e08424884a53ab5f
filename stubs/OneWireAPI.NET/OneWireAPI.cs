// Stand-in for the 1-Wire API (com.dalsemi.onewire) that the code calls. It has no driver behind it:
// getAdapter finds no adapter and throws, so no 1-Wire device or iButton ROM id is ever read.
using System;

namespace com.dalsemi.onewire
{
	public class OneWireException : Exception
	{
		public OneWireException(string message) : base(message)
		{
		}
	}

	public class OneWireAccessProvider
	{
		public static adapter.DSPortAdapter getAdapter(string adapterName, string portName)
		{
			throw new OneWireException(string.Format("1-Wire adapter {0} on port {1} not found", adapterName, portName));
		}
	}
}

namespace com.dalsemi.onewire.adapter
{
	public abstract class DSPortAdapter
	{
		public const int SPEED_REGULAR = 0;

		public abstract bool beginExclusive(bool blocking);
		public abstract void endExclusive();
		public abstract void freePort();
		public abstract void setSpeed(int speed);
		public abstract void targetAllFamilies();
		public abstract container.OneWireContainer getFirstDeviceContainer();
	}
}

namespace com.dalsemi.onewire.container
{
	public abstract class OneWireContainer
	{
		public abstract string getName();
		public abstract string getAddressAsString();
	}
}
