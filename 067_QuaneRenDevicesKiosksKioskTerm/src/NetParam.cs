/*
 * Value type that holds an IP address and port pair for a kiosk and another for a server.
 */
using System.Net;

namespace QuaneRen.Devices.Kiosks.KioskTerm {
	struct NetParam {
		public IPAddress KioskIP;
		public ushort KioskPort;

		public IPAddress ServerIP;
		public ushort ServerPort;
	}
}
