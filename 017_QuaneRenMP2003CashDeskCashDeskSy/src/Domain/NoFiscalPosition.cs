/*
 * Plain mutable record for one line of a non-fiscal document: article code and system article
 * code, short name, price, count, unit, cost, offer description and sum, the line's share of the
 * receipt discount, and its tax group. No property derives or checks anything. Cost, for example,
 * is stored as given and not computed from Price and Count, so callers must keep these values
 * consistent themselves.
 */
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using static QuaneRen.MP2003.Globals.SyncConst;
using QuaneRen.Devices.Printers;
using TaxGrp = QuaneRen.Devices.Printers.TaxGrp;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
	public class NoFiscalPosition
	{
		int articleCode;
		string shortArticleName;
		Money price;
		string unitName;
		Money cost;
		string offerDescription;
		Money offerSum;
		Money receiptDiscountSum;
		TaxGrp tax;
		/// <summary>
		/// Kept separate from articleCode; an int field that is never assigned reads as 0.
		/// </summary>
		int systemArticleCode;
		Quantity count;

		public int ArticleCode
		{
			get { return articleCode; }
			set { articleCode = value; }
		}

		public string ShortArticleName
		{
			get { return shortArticleName; }
			set { shortArticleName = value; }
		}

		public Money Price
		{
			get { return price; }
			set { price = value; }
		}

		public Quantity Count
		{
			get { return count; }
			set { count = value; }
		}

		public string UnitName
		{
			get { return unitName; }
			set { unitName = value; }
		}

		public Money Cost
		{
			get { return cost; }
			set { cost = value; }
		}

		public string OfferDescription
		{
			get { return offerDescription; }
			set { offerDescription = value; }
		}

		public Money OfferSum
		{
			get { return offerSum; }
			set { offerSum = value; }
		}

		public Money ReceiptDiscountSum
		{
			get { return receiptDiscountSum; }
			set { receiptDiscountSum = value; }
		}

		public TaxGrp Tax
		{
			get { return tax; }
			set { tax = value; }
		}

		public int SystemArticleCode
		{
			get { return systemArticleCode; }
			set { systemArticleCode = value; }
		}
	}
}
