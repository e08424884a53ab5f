/*
 * Turns each Message value into localized text from the assembly's embedded resources. The name of
 * the enum member is the resource key, so a renamed member needs a matching resource entry.
 * InputDevicesStrings only forwards to the nested Strings class, whose static constructor builds
 * the ResourceManager once, on first use.
 */
using System;
using System.Globalization;
using System.Text;
using System.Reflection;
using System.Resources;

namespace QuaneRen.Devices.InputDevices{
	#region enum for String resources

	internal enum Message {
		DeviceParamOutOfRange=1,
		DeviceParamTypeCorrupt,
		PortTypeCorrupt,
		DeveceNotOpen,
		BaudrateDescription,
		DatabitsDescription,
		FlowControlDescription,
		StopBitsDescription,
		ParityDescription,
		IButtonDriverNotFound,
		Track1StartDescription,
		Track2StartDescription,
		Track3StartDescription,
		TrackEndDescription,
		UseTrack1Description,
		UseTrack2Description,
		UseTrack3Description,
		PostFixDescription,
		StandartKeyboardFriendlyName,
		StdCardReaderFriendlyName,
		StdBarcodeReaderFriendlyName,
		MetrologicDriverName,
		MagistripeMMSRDriverName,
		iButtonDriverName,
		ProximityGP20DriverName,
        PosUaCardReaderDriverName,
		OutputModeOneTrack,
		OutputModeFullData,
		OutputModeAllTracks,
		OutputModeDescription,
		OutputModeCorrupt,
		PostfixDescription,
		OutputModeAllTracksFormat,
        SmartCardReaderDriverName,
		SmartCardReaderDeviceName,
		Yes,
		No,
        Iso14443A
	}

	#endregion


	internal partial class InputDevicesStrings{

		#region Singleton Methods

		/// <summary>
		/// Private, so the class is used only through its static method.
		/// </summary>
		private InputDevicesStrings() {}

		static public string GetString(Message message){
			return Strings.GetString(message);
		}

		#endregion

		#region ResourceManager

		private  class Strings{
			static private ResourceManager manager;
			static private CultureInfo esperanto;

			static Strings(){
				Assembly executingAssembly=Assembly.GetExecutingAssembly();
				manager=new ResourceManager("QuaneRen.Devices.InputDevices.Strings", executingAssembly);
				// Every lookup uses this fixed culture, so the current thread culture never
				// affects the text. Runtimes without "eo-UY" (Mono) take the neutral resources,
				// which that culture falls back to anyway.
				try {
					esperanto=new CultureInfo("eo-UY");
				} catch(CultureNotFoundException) {
					esperanto=CultureInfo.InvariantCulture;
				}
			}

			/// <summary>
			/// Example: Message.PortTypeCorrupt is looked up under the key "PortTypeCorrupt". A
			/// missing key throws instead of returning null, and the exception names the key and
			/// the culture, which shows where the resources have a gap.
			/// </summary>
			static public string GetString(Message message) {
				Type type=typeof(Message);
				string name=Enum.GetName(type, message);
				string ret=manager.GetString(name, esperanto);
				if(ret==null)
					throw new MissingManifestResourceException(name+" "+esperanto.Name);
				return ret;
			}
		}

		#endregion

	}
}
