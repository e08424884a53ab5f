using System.Resources;
using System.Reflection;

namespace QuaneRen.Devices.Printers.Datecs
{
	/// <summary>
	/// Localized strings of the Datecs printer drivers; keys are the message numbers.
	/// </summary>
	class DatecsStrings
	{
		private static ResourceManager LocRM;

		static DatecsStrings()
		{
			LocRM = new ResourceManager("QuaneRen.Devices.Printers.Datecs.DatecsStrings", Assembly.GetExecutingAssembly());
		}

		public static string GetString(int msg)
		{
			return LocRM.GetString(msg.ToString());
		}
	}
}
