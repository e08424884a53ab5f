/*
 * Price record for one pack at one price level: the pack and level ids are fixed at construction,
 * while the regular, minimum and bonus minimum prices start at Money(0) and can be changed.
 */
using System;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.Entities
{
	/// <summary>
	/// Summary description for PackPrc.
	/// </summary>
	[Serializable]
	public class PackPrc
	{
		private int packID;
		private int prcLevelID;
		private Money packPrice = new Money(0);
		private Money packMinPrice = new Money(0);
		private Money packBonusMinPrice = new Money(0);
		private int? trfSchemeID;
		/// <summary>
		/// Nullable, so it stays null until set, unlike the other prices that default to Money(0).
		/// </summary>
		private Money? packExtMinPrice;
		/// <summary>
		/// Not tied to prcLevelID: setting PriceLevel leaves PrcLevelID unchanged.
		/// </summary>
		private PrcLevel priceLevel;

	
		public PackPrc(int packID, int prcLevelID)
		{
			this.packID = packID;
			this.prcLevelID = prcLevelID;
		}

		public int PackID
		{
			get{return packID;}
		}

		public int PrcLevelID
		{
			get{return prcLevelID;}
		}

		public int? TrfSchemeID
		{
			get { return trfSchemeID; }
			set { trfSchemeID = value; }
		}

		public Money PackPrice
		{
			get{ return packPrice;}
			set{ packPrice = value;}
		}
	
		public Money PackMinPrice
		{
			get{ return packMinPrice;}
			set{ packMinPrice = value;}
		}

		public Money PackBonusMinPrice
		{
			get{ return packBonusMinPrice;}
			set{ packBonusMinPrice = value;}
		}

		public Money? PackExtMinPrice
		{
			get{return packExtMinPrice;}
			set{packExtMinPrice = value;}
		}

		public PrcLevel PriceLevel
		{
			get { return priceLevel; }
			set { priceLevel = value; }
		}
	}
}
