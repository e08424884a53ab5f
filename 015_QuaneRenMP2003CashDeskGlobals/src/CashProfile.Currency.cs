namespace QuaneRen.MP2003.CashDesk.Globals
{
	public sealed partial class CashProfile
	{
		/// <summary>
		/// A currency of the cash desk (CURRENCY row): id, names, code and rate.
		/// </summary>
		public class CurrencyInfo
		{
			public int Id { get; set; }
			public string Name { get; set; }
			public string ShortName { get; set; }
			public string Abbreviature { get; set; }
			public decimal Rate { get; set; }
		}
	}
}
