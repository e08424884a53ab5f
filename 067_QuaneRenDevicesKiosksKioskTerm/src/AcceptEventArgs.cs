/*
 * Event data that carries the SocketClient of an accepted connection and exposes it read-only.
 */
using System;

namespace QuaneRen.Devices.Kiosks.KioskTerm {
	class AcceptEventArgs : EventArgs {
		SocketClient socketClient;

		public AcceptEventArgs(SocketClient socketClient) {
			this.socketClient = socketClient;
		}

		public SocketClient SocketClient {
			get { return socketClient; }
		}
	}
}
