/*
 * Holds the settings for one manual discount entry: the active input kind (percent unless the
 * constructor says otherwise), whether limits apply, the minimum and maximum percent and money
 * bounds, and the price levels that can be picked. Every member is plain get/set state, so nothing
 * here checks that a minimum stays below its maximum or that the bounds match the input kind. The
 * nested PriceLevel struct pairs a level id with its display name.
 */
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
	/// <summary>
	/// Описывает текущее значение ручной скидки.
	/// </summary>
	public class DiscManualInputValue
	{
		/// <summary>
		/// The initial values of inputType and isUnlimited are always overwritten by the
		/// constructor's arguments; the bounds below start at zero and the level list starts as an
		/// empty array, not null.
		/// </summary>
		private DiscountInputType inputType = DiscountInputType.Percent;
		private bool isUnlimited = true;
		private PriceLevel[] priceLevelValues = new PriceLevel[0];
		private Percent minPercent = new Percent(0);
		private Percent maxPercent = new Percent(0);
		private Money  minMoney = new Money(0);
		private Money  maxMoney = new Money(0);
		
		
		public DiscManualInputValue(DiscountInputType inputType, bool isUnlimited)
		{
			this.inputType = inputType;
			this.isUnlimited = isUnlimited;
		}

		public DiscountInputType InputType
		{
			get { return inputType; }
			set { inputType = value; }
		}
		
		public Money MaxMoney
		{
			get { return maxMoney; }
			set { maxMoney = value; }
		}
		
		public Money MinMoney
		{
			get { return minMoney; }
			set { minMoney = value; }
		}
		
		public Percent MaxPercent
		{
			get { return maxPercent; }
			set { maxPercent = value; }
		}
		
		public Percent MinPercent
		{
			get { return minPercent; }
			set { minPercent = value; }
		}
		
		public PriceLevel[] PriceLevelValues
		{
			get { return priceLevelValues; }
			set { priceLevelValues = value; }
		}
		
		public bool IsUnlimited
		{
			get { return isUnlimited; }
			set { isUnlimited = value; }
		}
		/// <summary>
		/// Описывает информацию об уровне цен.
		/// </summary>
		public struct PriceLevel
		{
			private int priceLevelId;
			private string priceLevelName;
			
			/// <summary>
			/// Конструктор структуры.
			/// </summary>
			/// <param name="priceLevelId">Идентификатор уровня цены.</param>
			public PriceLevel(int priceLevelId)
			{
				this.priceLevelId = priceLevelId;
				// The default name is "L" followed by the id, so id 3 gives "L3"; the setter can
				// replace it later. A default(PriceLevel) skips this constructor and has id 0 and
				// a null name.
				priceLevelName = "L" + priceLevelId.ToString();
			}
			
			/// <summary>
			/// Имя уровня цены.
			/// </summary>
			public string PriceLevelName
			{
				get { return priceLevelName; }
				set { priceLevelName = value; }
			}
			
			/// <summary>
			/// Идентификатор уровня цены.
			/// </summary>
			public int PriceLevelId
			{
				get { return priceLevelId; }
				set { priceLevelId = value; }
			}
		}
	}
}
