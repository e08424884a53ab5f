/*
 * Sales area record with its id, cash profile, firm, optional currency, PIN flag, name and price
 * level. The price level object is loaded lazily through an ISAreaLoader and cached, and until
 * then PrcLevelID reports the id given to the constructor.
 */
using System;
using QuaneRen.MP2003.CommonUnits.Entity;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Entities
{
	[Serializable]
	public class SArea
	{
		#region Fields

		private int sareaID;
		private int cashProfileID;
		private int firmID;
		private int? currencyID;

		private bool askPINCode;
		private string sareaName;

		private int prcLevelID;

		private PrcLevel priceLevel;

		/// <summary>
		/// Not serialized, so a deserialized area can only return a price level that was already
		/// loaded or set.
		/// </summary>
		[NonSerialized]
		private ISAreaLoader sareaLoader;

		#endregion

		#region Constructors

		public SArea(ISAreaLoader sareaLoader, int sareaID, int prcLevelID)
		{
			if (sareaLoader == null)
				throw new ArgumentNullException("sareaLoader");

			this.sareaLoader = sareaLoader;
			this.sareaID = sareaID;
			this.prcLevelID = prcLevelID;
		}

		#endregion

		#region Properties
		
		public string SAreaName
		{
			get{return sareaName;}
			set{sareaName = value;}
		}

		public bool AskPINCode
		{
			get{ return askPINCode;}
			set{ askPINCode = value;}
		}

		public int? CurrencyID
		{
			get { return currencyID; }
			set { currencyID = value; }
		}

		public int FirmID
		{
			get{ return firmID;}
			set{ firmID = value;}
		}

		public int CashProfileID
		{
			get{ return cashProfileID;}
			set{ cashProfileID = value;}
		}

		public int SAreaID
		{
			get{ return sareaID;}
		}

		public int PrcLevelID
		{
			// After a price level is loaded or set, its PrcLevelID replaces the constructor value.
			get { return this.priceLevel == null ? prcLevelID : priceLevel.PrcLevelID; }
		}

		public PrcLevel PriceLevel
		{
			get
			{
				if (this.priceLevel == null)
					this.priceLevel = this.sareaLoader.GetPiceLevel(this);
				return this.priceLevel;
			}

			set
			{
				this.priceLevel = value;
			}
		}

		#endregion	
	}
}
