/*
 * Carries the SocketClient of a newly accepted connection to Accept handlers; the reference is
 * fixed at construction.
 */
using System;

namespace QuaneRen.Devices.Kiosks {
	public class AcceptEventArgs : EventArgs {
		private SocketClient socketClient;
		
		public AcceptEventArgs(SocketClient socketClient) {
			this.socketClient = socketClient;
		}
		
		public SocketClient SocketClient {
			get {
				return socketClient;
			}
		}
    }
}
