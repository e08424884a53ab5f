// What the cashier chooses from when an article has several packages: the packages and the
// arguments of the AddReceiptItem call that is repeated with the chosen one.
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
	[System.Serializable]
	public class PackagesChooseInfo
	{
		public PackagesChooseInfo(Article.Package[] packages, CashProfile.Device device, bool isModificator,
			int? hallId, int? placeId, Quantity? count, decimal? decimalCount, Money? customPrice)
		{
			Packages = packages;
			Device = device;
			IsModificator = isModificator;
			HallId = hallId;
			PlaceId = placeId;
			Count = count;
			DecimalCount = decimalCount;
			CustomPrice = customPrice;
		}

		public Article.Package[] Packages { get; private set; }
		public CashProfile.Device Device { get; private set; }
		public bool IsModificator { get; private set; }
		public int? HallId { get; private set; }
		public int? PlaceId { get; private set; }
		public Quantity? Count { get; private set; }
		public decimal? DecimalCount { get; private set; }
		public Money? CustomPrice { get; private set; }
	}
}
