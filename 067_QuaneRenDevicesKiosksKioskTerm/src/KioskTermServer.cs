/*
 * Kiosk server for this terminal type. It reports a fixed identity and a default TCP port on
 * loopback, and keeps one Settings field behind Parameters. It passes that field to each
 * TermKioskClient it creates for a socket.
 */
using QuaneRen.Globals;
using QuaneRen.Devices.Kiosks;

namespace QuaneRen.Devices.Kiosks.KioskTerm {
	public sealed class KioskTermServer : KioskServer {
		Settings settings = new Settings();

		#region Свойства

		/// <summary>
		/// True only when the configured basket mode is ServerMode; KioskMode gives false.
		/// </summary>
		public override bool IsServerBasketMode {
			get { return settings.BasketMode == BasketMode.ServerMode; }
		}

		public override string DeviceName {
			get { return "A5EBD77C-9829-4c88-8737-C61BF63A6E36"; }
		}

		public override string DeviceFriendlyName {
			get { return CultureStrings.DeviceFriendlyName; }
		}

		public override Port DefaultPort {
			get {
				return new Port(PortType.Tcp, 51239, "127.0.0.1");
			}
		}

		public override Parameter[] Parameters {
			get { return settings.Parameters; }
			set { settings.Parameters = value; }
		}

		#endregion

		#region Методы

		/// <summary>
		/// Throws DeviceException for an unsupported port type; otherwise returns the current
		/// settings for any port type.
		/// </summary>
		public override Parameter[] GetParameters(PortType portType) {
			if (!IsPortSupported(portType)) {
				throw new DeviceException(
					string.Format(CultureStrings.PortNotSuppored, portType));
			}
			return settings.Parameters;
		}

		/// <summary>
		/// Makes the same port check but returns the static defaults, not the current settings.
		/// </summary>
		public override Parameter[] GetDefaultParameters(PortType portType) {
			if (!IsPortSupported(portType)) {
				throw new DeviceException(
					string.Format(CultureStrings.PortNotSuppored, portType));
			}
			return Settings.DefaultParameters;
		}

		/// <summary>
		/// Each client gets this server's settings field, so they see what the Parameters setter
		/// assigns.
		/// </summary>
		protected override KioskClient CreateKioskClient(SocketClient socketClient) {
			var kioskClient = new TermKioskClient(socketClient);
			kioskClient.Settings = settings;
			return kioskClient;
		}

		#endregion
	}
}
