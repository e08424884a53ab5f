using System.Resources;
using System.Reflection;

namespace QuaneRen.MP2003.CashDesk.Globals
{
	/// <summary>
	/// Localized strings of the cash desk globals (profile messages, fast key captions, key names),
	/// kept in CashDeskGlobalsStings.resx under their numbers.
	/// </summary>
	public class CashDeskGlobalsStings
	{
		private static ResourceManager LocRM;

		static CashDeskGlobalsStings()
		{
			LocRM = new ResourceManager("QuaneRen.MP2003.CashDesk.Globals.CashDeskGlobalsStings", Assembly.GetExecutingAssembly());
		}

		public static string GetString(int msg)
		{
			return LocRM.GetString(msg.ToString());
		}
	}
}
