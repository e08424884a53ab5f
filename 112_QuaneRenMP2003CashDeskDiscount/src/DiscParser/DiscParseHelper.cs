/*
 * Checks for outer round brackets and strips them, so "(a,b)" gives "a,b". On failure, range keeps
 * the input.
 */
namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser
{
	internal static class DiscParseHelper
	{
		public static bool GetRange(string data, out string range)
		{
            range = data;

            if (data.Length < 2)
				return false;
			
            if (data[0] != DiscountDelimiters.BeginRange 
                || data[data.Length -1] != DiscountDelimiters.EndRange)
				return false;
			
			range = data.Substring(1,data.Length -2);
			
			return true;	
		}
	}
}
