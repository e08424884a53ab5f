/*
 * A kiosk server device that raises events for connection, disconnection, server shutdown, scans,
 * errors, basket-sum requests and basket clearing, and reports IsServerBasketMode.
 */
using System;

namespace QuaneRen.Devices.Kiosks
{
	public interface IKioskServer : IDevice
	{
		event EventHandler<KioskConnectedEventArgs> Connected;
		event EventHandler<KioskDisconnectedEventArgs> Disconnected;
		event EventHandler<KioskServerShutdownEventArgs> ServerShutdown;
		event EventHandler<KioskScannedEventArgs> Scanned;
		event EventHandler<KioskErrorEventArgs> Error;
		event EventHandler<KioskSumEventArgs> RequestBasketSum;
		event EventHandler<KioskClearBasketEventArgs> ClearBasket;

		bool IsServerBasketMode { get; }
	}

}
