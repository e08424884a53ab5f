/*
 * Looks up localized text by numeric id from the assembly's embedded resources through one shared
 * ResourceManager created once.
 */
using System.Resources;
using System.Reflection;


namespace QuaneRen.MP2003.CashDesk.Discount
{
	internal class DiscountStrings
	{				
		private static ResourceManager		LocRM;

		static DiscountStrings()
		{
			string resourceFileName = "QuaneRen.MP2003.CashDesk.Discount.CashDeskStrings";
			LocRM = new ResourceManager(resourceFileName, Assembly.GetExecutingAssembly());
		}

		/// <summary>
		/// Return string from id
		/// </summary>
		/// <param name="msg">Id</param>
		/// <returns>Return string</returns>
		public static string GetString(int msg)
		{
			// Id 42 is read under key "42"; ResourceManager returns null when no such key exists.
			return	(LocRM.GetString(msg.ToString()));
		}

	}
}
