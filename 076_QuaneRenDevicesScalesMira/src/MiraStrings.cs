using System.Resources;
using System.Reflection;

namespace QuaneRen.Devices.Scales.Mira
{
	internal class MiraStrings
	{
		/// <summary>
		/// Resource keys are the numeric values of Message, for example "3" for PortDataCorrupt.
		/// </summary>
		private static System.Resources.ResourceManager LocRM;

		static MiraStrings()
		{
			string ns = "QuaneRen.Devices.Scales.Mira.MiraStrings";
			LocRM = new ResourceManager(ns, Assembly.GetExecutingAssembly());
		}

		public static string GetString(int msg)
		{
			return LocRM.GetString(msg.ToString());
		}
	}
}
