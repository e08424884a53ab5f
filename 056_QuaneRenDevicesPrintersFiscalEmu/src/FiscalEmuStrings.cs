/*
 * Looks up the emulator's localized text in an embedded resource table, using the number of a
 * Message value as the key.
 */
using System.Resources;
using System.Reflection;

namespace QuaneRen.Devices.Printers.FiscalEmu
{
	enum Message
	{
		DeveceNotOpen			= 1,
		FiscalPrinterEmuFriendlyName = 2,
	}

	/// <summary>
	/// Localized strings of the fiscal printer emulator.
	/// </summary>
	class FiscalEmuStrings
	{
		private static ResourceManager LocRM;

		static FiscalEmuStrings()
		{
			string className = "QuaneRen.Devices.Printers.FiscalEmu.FiscalEmuStrings";
			LocRM = new ResourceManager(className, Assembly.GetExecutingAssembly());
		}

		public static string GetString(int msg)
		{
			// The key is the decimal form of the number, so Message.DeveceNotOpen (1) reads the
			// entry named "1".
			return LocRM.GetString(msg.ToString());
		}
	}
}
