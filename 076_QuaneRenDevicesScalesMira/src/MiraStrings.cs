/*
 * Looks up localized message texts in the assembly's MiraStrings resources, keyed by the decimal
 * text of a Message number.
 */
using System.Resources;
using System.Reflection;

namespace QuaneRen.Devices.Scales.Mira
{
	internal class MiraStrings
	{
		private static System.Resources.ResourceManager LocRM;

		static MiraStrings()
		{
			string ns = "QuaneRen.Devices.Scales.Mira.MiraStrings";
			LocRM = new ResourceManager(ns, Assembly.GetExecutingAssembly());
		}

		/// <summary>
		/// The key is the number as text, so Message.CorruptResponse (29) reads key "29";
		/// ResourceManager returns null for a missing key.
		/// </summary>
		public static string GetString(int msg)
		{
			return LocRM.GetString(msg.ToString());
		}

		/// <summary>
		/// Names the driver uses for the Message texts; each takes the number of its Message.
		/// </summary>
		internal enum KeysOfStrings
		{
			UnsupportedPortType = Message.PortTypeCorrupt,
			ConnectionNotEstablished = Message.NotConnect,
			/// <summary>
			/// Shares the value of ConnectionNotEstablished, so both yield the same text.
			/// </summary>
			ConnectionError = Message.NotConnect,
			PortNotOpened = Message.DeviceNotOpened,
			UnsupportedDir = Message.DirNotSupported,
			ScaleNumber = Message.ScaleNumber,
			ArticleIDOverflow = Message.ArtIdToMuch,
			PriceOverflow = Message.PriceToMuch,
			TareIDOverflow = Message.TareIdToMuch,
			ShelfLifeOverflow = Message.ShelfLifeToMuch,
			TareWeightOverflow = Message.TareWeigthToMuch,
			KeyNumberOverflow = Message.FixedKeyIdToMuch,
			InvalidDataReceived = Message.CorruptResponse,
			PackOfWeight = Message.Precision,
			ModelName = Message.DeviceFriendlyName
		}

		/// <summary>
		/// Converts the key to its number and uses the same lookup.
		/// </summary>
		public static string GetString(KeysOfStrings key)
		{
			return GetString((int)key);
		}
	}
}
