/*
 * Holds the discount, bonus and sale offer that apply, each fixed by an id given at construction,
 * with display strings for each offer (name, value, condition, time, date). Code in the same
 * assembly writes those strings through the internal fields, while outside code only reads them.
 * It also keeps a manual discount entry (its type plus a percent, money or price-level value) and
 * an optional client. The three parser slots are not serialized, and after deserialization
 * InitAfterDeserialization has to be called so the client can reconnect to the domain.
 */
using System;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
	[Serializable]
	public class DiscValues
	{
		#region Domain

        /// <summary>
        /// Passes domainCommon on to the client so it can rebuild what it needs after
        /// deserialization; when no client is attached, nothing happens.
        /// </summary>
        internal void InitAfterDeserialization(IDomainCommon domainCommon)
        {
            if (client != null)
            {
                client.InitAfterDeserialization(domainCommon);
            }
        }
        #region OfferData

        /// <summary>
        /// These strings are internal fields, not properties, so assembly code assigns them
        /// directly; all of them start empty rather than null, so readers get "" for any offer that
        /// was never filled in.
        /// </summary>
        internal string offerName = "";
		internal string discName = "";
		internal string discValue = "";
		internal string discCondition = "";
		internal string discTime = "";
		internal string discDate = "";

		internal string bonusName = "";
		internal string bonusValue = "";
		internal string bonusCondition = "";
		internal string bonusTime = "";
		internal string bonusDate = "";

		internal string saleName = "";
		internal string saleValue = "";
		internal string saleCondition = "";
		internal string saleTime = "";
		internal string saleDate = "";
				
		internal string offerCode = "";

		#endregion

		#region ManualInput        
		private DiscountInputType manualInputType;
		private Money manualMoney = new Money(0);
		private Percent manualPercent = new Percent(0);
		private int manualPriceLevel = 0;
		#endregion

		/// <summary>
		/// Opaque cached objects. Because they are NonSerialized, they come back null after a
		/// serialization round trip, and whoever uses them must recreate them.
		/// </summary>
		[NonSerialized]
		object tmpDiscoutParser;
		[NonSerialized]
		object tmpBonusParser;
		[NonSerialized]
		object tmpSaleParser;

		/// <summary>
		/// The three ids are set only in the constructor and are read-only afterwards.
		/// </summary>
		private int discId;
		private int bonusId;
		private int saleId;

		internal Client client = null;

		/// <summary>
		/// Exposed read-only through ManualInput; only assembly code can raise this flag, and
		/// CopyManualInput does not touch it.
		/// </summary>
		internal bool manualInput = false;
		
		#endregion

		#region Constructor

		internal DiscValues(int discId, int bonusId, int saleId)
		{
			this.discId = discId;
			this.bonusId = bonusId;
			this.saleId = saleId;
		}
		#endregion

		public object TmpDiscoutParser
		{
			get
			{
				return tmpDiscoutParser;
			}
			set
			{
				tmpDiscoutParser = value;
			}
		}

		public object TmpBonusParser
		{
			get
			{
				return tmpBonusParser;
			}
			set
			{
				tmpBonusParser = value;
			}
		}

		public object TmpSaleParser
		{
			get
			{
				return tmpSaleParser;
			}
			set
			{
				tmpSaleParser = value;
			}
		}
		public int DiscId
		{
			get
			{
				return discId;
			}
		}

		public int BonusId
		{
			get
			{
				return bonusId;
			}
		}

		public int SaleId
		{
			get
			{
				return saleId;
			}
		}
		#region Methods


		/// <summary>
		/// Copies the source's input type, then only the value that type uses. For example, a
		/// Percent source copies ManualPercent and leaves this object's money and price level
		/// unchanged. A null source leaves everything as it was.
		/// </summary>
		internal void CopyManualInput(DiscValues manualDisc)
		{
			if (manualDisc == null) return;

			manualInputType = manualDisc.ManualInputType;
			// This switch reads the type that was just copied. Money and AbsMoney both copy
			// ManualMoney, and any other type copies nothing beyond the type itself.
			switch (ManualInputType)
			{
				case DiscountInputType.Percent :
					manualPercent = manualDisc.ManualPercent;
					break;
				case DiscountInputType.AbsMoney :
					manualMoney = manualDisc.ManualMoney;
					break;
				case DiscountInputType.Money :
					manualMoney = manualDisc.ManualMoney;
					break;
				case DiscountInputType.PriceLevel :
					manualPriceLevel = manualDisc.ManualPriceLevel;
					break;
			}
		}
		#endregion
		public int ManualPriceLevel
		{
			get
			{
				return manualPriceLevel;
			}
			set
			{
				manualPriceLevel = value;
			}
		}

		public Percent ManualPercent
		{
			get
			{
				return manualPercent;
			}
			set
			{
				manualPercent = value;
			}
		}

		public Money ManualMoney
		{
			get
			{
				return manualMoney;
			}
			set
			{
				manualMoney = value;
			}
		}

		public DiscountInputType ManualInputType
		{
			get
			{
				return manualInputType;
			}
			set
			{
				manualInputType = value;
			}
		}

		public bool ManualInput
		{
			get
			{
				return manualInput;
			}
		}


		#region OfferData

		public string OfferName
		{
			get
			{
				return offerName;
			}
		}

		public string OfferCode
		{
			get
			{
				return offerCode;
			}
		}

		public string DiscName
		{
			get
			{
				return discName;
			}
		}

		public string DiscValue
		{
			get
			{
				return discValue;
			}
		}

		public string DiscCondition
		{
			get
			{
				return discCondition;
			}
		}

		public string DiscTime
		{
			get
			{
				return discTime;
			}
		}

		public string DiscDate
		{
			get
			{
				return discDate;
			}
		}

		public Client Client
		{
			get
			{
				return client;
			}
		}

		public string BonusName
		{
			get
			{
				return bonusName;
			}
		}

		public string BonusValue
		{
			get
			{
				return bonusValue;
			}
		}

		public string BonusCondition
		{
			get
			{
				return bonusCondition;
			}
		}

		public string BonusTime
		{
			get
			{
				return bonusTime;
			}
		}

		public string BonusDate
		{
			get
			{
				return bonusDate;
			}
		}

		public string SaleName
		{
			get
			{
				return saleName;
			}
		}

		public string SaleValue
		{
			get
			{
				return saleValue;
			}
		}

		public string SaleCondition
		{
			get
			{
				return saleCondition;
			}
		}

		public string SaleTime
		{
			get
			{
				return saleTime;
			}
		}

		public string SaleDate
		{
			get
			{
				return saleDate;
			}
		}
		#endregion

	}
}
