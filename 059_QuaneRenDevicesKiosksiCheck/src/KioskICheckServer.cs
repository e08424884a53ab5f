using QuaneRen.Devices;
using QuaneRen.Devices.Kiosks;
using QuaneRen.Devices.Kiosks.iCheck;
using QuaneRen.Globals;

namespace QuaneRen.Devices.Kiosks.iCheck
{
  /// <summary>
  /// Kiosk terminal server.
  /// </summary>
  public class KioskICheckServer : KioskServer
  {
    /// <summary>
    /// One instance is shared by every client this server creates, so a change to Parameters
    /// reaches all connected kiosks.
    /// </summary>
    Settings settings = new Settings();

    /// <summary>
    /// Gets a value indicating whether KioskServer implements basket mode.
    /// </summary>
    public override bool IsServerBasketMode
    {
      get { return false; }
    }

    /// <summary>
    /// Gets device name.
    /// </summary>
    public override string DeviceName
    {
      // This fixed identifier is the device name and must stay stable; the friendly name is what
      // gets shown.
      get { return "3D922A2B-E3C6-4a50-BD78-42D0EF6C1780"; }
    }
    /// <summary>
    /// Gets device friendly name
    /// </summary>
    public override string DeviceFriendlyName
    {
      get { return CultureStrings.DeviceFriendlyName; }
    }

    /// <summary>
    /// Gets default device port.
    /// </summary>
    public override Port DefaultPort
    {
      // Local Loopback port
      get { return new Port(PortType.ApplicationProtocol, 51238, "127.0.0.1"); }
    }

    /// <summary>
    /// Gets or sets the global settings for this device.
    /// </summary>
    public override Parameter[] Parameters
    {
      get { return settings.Parameters; }
      set { settings.Parameters = value; }
    }
    /// <summary>
    /// Reads the settings which are specific to the specified port (which might
    /// be empty).
    /// </summary>
    public override Parameter[] GetParameters(PortType portType)
    {
      // An unsupported port throws instead of returning an empty array.
      if (!IsPortSupported(portType))
        throw new DeviceException(string.Format(CultureStrings.PortNotSuppored, portType));

      // Ports have no settings of their own here, so any supported port gets the same global
      // parameters.
      return settings.Parameters;      
    }
    /// <summary>
    /// Returns the default values for the settings required by this device for
    /// the specified port (which might be none).
    /// </summary>
    public override Parameter[] GetDefaultParameters(PortType portType)
    {
      if (!IsPortSupported(portType))
        throw new DeviceException(string.Format(CultureStrings.PortNotSuppored, portType));

      // Defaults come from the static Settings.DefaultParameters, not from this instance, so edits
      // to Parameters never change them.
      return Settings.DefaultParameters;
    }

    protected override KioskClient CreateKioskClient(SocketClient socketClient)
    {
      WincorKioskClient client = new WincorKioskClient(socketClient);
      // The client gets the shared settings object itself rather than a copy, which keeps it in
      // step with later changes to Parameters.
      client.Settings = settings;
      return client;
    }
  }
}
