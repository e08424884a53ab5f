namespace QuaneRen.MP2003.Globals
{
	/// <summary>
	/// Summary description for DayOfWeekText.
	/// </summary>
	public class DayOfWeekText
	{
		/// <summary>
		/// Instances carry no state; the names are static fields.
		/// </summary>
		public DayOfWeekText()
		{
		}

		#region Localizable members

		/// <summary>
		/// Day of week "Monday" text
		/// </summary>
		public static readonly string Monday = CultureStrings.Monday;
		/// <summary>
		/// Day of week "Tuesday" text
		/// </summary>
		public static readonly string Tuesday = CultureStrings.Tuesday;
		/// <summary>
		/// Day of week "Wednesday" text
		/// </summary>
		public static readonly string Wednesday = CultureStrings.Wednesday;
		/// <summary>
		/// Day of week "Thursday" text
		/// </summary>
		public static readonly string Thursday = CultureStrings.Thursday;
		/// <summary>
		/// Day of week "Friday" text
		/// </summary>
		public static readonly string Friday = CultureStrings.Friday;
		/// <summary>
		/// Day of week "Saturday" text
		/// </summary>
		public static readonly string Saturday = CultureStrings.Saturday;
		/// <summary>
		/// Day of week "Sunday" text
		/// </summary>
		public static readonly string Sunday = CultureStrings.Sunday;

		#endregion
	}
}
