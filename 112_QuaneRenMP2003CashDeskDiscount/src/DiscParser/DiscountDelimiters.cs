/*
 * Single-character markers used in the stored discount text. They cover the letters that start a
 * condition, value or date entry, the weekday yes/no flags, and the punctuation for ranges,
 * parameters and article sets.
 */
namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser
{
	internal class DiscountDelimiters
	{
		/// <summary>
		/// Separates one discount from the next inside each DiscountDBData field.
		/// </summary>
		public const char Delimiter = ';';

        public const char ClientSummaConditional = 'C';

        public const char SummaConditional = 'S';

        public const char QuantityConditional = 'Q';

        public const char RandomConditional = 'R';

        public const char GroupClientConditional = 'G';

        public const char HappyBirthdayCondition = 'H';

        public const char TotalSummaConditional = 'T';

        public const char ArticleSetConditional = 'N';

        public const char CashDeskConditional = 'D';

        public const char GamesCountConditional = 'K';
        
        public const char ClientFormPropertyConditional = 'A';

        public const char BarcExtDataConditional = 'B';

        public const char MbyNCondition = 'M';

        public const char DiscountClientIdCondition = 'J';

        public const char DiscountArtIdCondition = 'L';

		/// <summary>
		/// Value letters are read only by DiscValue and date letters only by DiscDate. A letter can
		/// therefore repeat across groups, such as 'P' for price and for period.
		/// </summary>
		public const char PercentValue = '%';

        public const char SummaValue = '$';

        public const char AbsoluteSummaValue = 'A';

        public const char PriceValue = 'P';

        public const char PrcLevelValue = 'L';

        public const char NoSaleValue = 'N';

        public const char BonusAbsoluteSummaValue = 'B'; 

        public const char BonusPercentValue = 'С';

		public const char DayDate = 'I';

        public const char DayDateYes = '1';

        public const char DayDateNo = '0';

		public const char PeriodDate = 'P';

		public const char BeginRange = '(';

		public const char EndRange = ')';

		/// <summary>
		/// Separates the entries inside one pair of range brackets: two for a period or time, seven
		/// for weekdays.
		/// </summary>
		public const char RangeDelimiter = ',';

        public const char ParametrDelimiter = ':';

        public const char BeginParametr = '{';

        public const char EndParametr = '}';

        public const char ArtSetPartial = 'P';

        public const char ArtSetWhole = 'W';

        public const char ArtSetCodeTypeGroup = 'G';
	}
}
