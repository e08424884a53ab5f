/*
 * Turns an item's string value into an int or a DateTime. Each Can method tries the parse and
 * reports success, and each Convert method does the parse and lets any failure reach the caller.
 */
namespace QuaneRen.MP2003.Entities.RequestEntities {
	using System;

	using QuaneRen.Globals;

	public static class SAMRequestItemHelper {

		#region CanBeConvertedToInt

		/// <summary>
		/// Any exception from int.Parse gives false, whether the text has a bad format or is out of
		/// int range, such as "3000000000".
		/// </summary>
		public static bool CanBeConvertedToInt(SAMRequestItem item) {
			if(item == null)
				throw new ArgumentNullException("item");

			try {
				int.Parse(item.Value);
			} catch {
				return false;
			}

			return true;
		}

		/// <summary>
		/// Unlike the probe above, a parse failure here is thrown to the caller.
		/// </summary>
		public static int ConvertToInt(SAMRequestItem item) {
			if(item == null)
				throw new ArgumentNullException("item");

			return int.Parse(item.Value);
		}
		#endregion


		#region CanBeConvertedToDateTime

		/// <summary>
		/// Any exception that LogToDate throws for the text is reported as false.
		/// </summary>
		public static bool CanBeConvertedToDateTime(SAMRequestItem item) {
			if(item == null)
				throw new ArgumentNullException("item");

			try {
				QuaneRen.Globals.DateTimeHelper.LogToDate(item.Value);
			} catch {
				return false;
			}

			return true;
		}

		public static DateTime ConvertToDateTime(SAMRequestItem item) {
			if(item == null)
				throw new ArgumentNullException("item");

			return QuaneRen.Globals.DateTimeHelper.LogToDate(item.Value);
		}

		#endregion
	}
}
