using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities
{
    /// <summary>
    /// Представляет пункт чека.
    /// </summary>
    public class ReceiptItem
    {
        #region Variables
        /// <summary>
        /// Set only by the constructor; the mapper fills it from the article code column of the
        /// receipt line row.
        /// </summary>
        private int articleCode;
        private int packID;
        private string articleName = string.Empty;
        private string articleShortName = string.Empty;
        private string unitName = string.Empty;
        /// <summary>
        /// Kept exactly as built by the caller, with its own type and mask, so no unit conversion
        /// is done here.
        /// </summary>
        private Quantity positionQuantity;
        /// <summary>
        /// Starts as a default Money rather than null, so callers can read the sums before the
        /// mapper sets them.
        /// </summary>
        private Money discountSum = new Money();
        private Money positionSum = new Money();
        #endregion Variables

        #region Constructors
        /// <summary>
        /// Инициализирует новый экземпляр <see cref="T:ReceiptItem"/> со
        /// значениями по умолчанию.
        /// </summary>
        /// <param name="articleCode">
        /// Код номенклатурной позиции.
        /// </param>
        /// <param name="packID">
        /// Идентификатор номенклатурной позиции.
        /// </param>
        /// <param name="quantity">
        /// Количество товаров.
        /// </param>
        public ReceiptItem(int articleCode, int packID, Quantity quantity)
        {
            // Name, short name and unit stay empty strings until set; only code, pack and quantity
            // are fixed here.
            this.articleCode = articleCode;
            this.packID = packID;
            this.positionQuantity = quantity;
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Возвращает код номенклатурной позиции.
        /// </summary>
        public int ArticleCode
        {
            get { return articleCode; }
        }

        /// <summary>
        /// Возвращает идентификатор товарной единицы.
        /// </summary>
        public int PackID
        {
            get { return packID; }
        }

        /// <summary>
        /// Возвращает количество товаров.
        /// </summary>
        public Quantity PositionQuantity
        {
            get { return positionQuantity; }
        }

        /// <summary>
        /// Возвращает или задает наименование номенклатурной позиции.
        /// </summary>
        public string ArticleName
        {
            get { return articleName; }
            set { articleName = value; }
        }

        /// <summary>
        /// Возвращает или задает краткое наименование номенклатурной позиции.
        /// </summary>
        public string ArticleShortName
        {
            get { return this.articleShortName; }
            set { this.articleShortName = value; }
        }

        /// <summary>
        /// Возвращает или задает наименование единицы измерения.
        /// </summary>
        public string UnitName
        {
            get { return unitName; }
            set { unitName = value; }
        }

        /// <summary>
        /// Возвращает или задает сумму скидки.
        /// </summary>
        public Money DiscountSum
        {
            // The mapper always sets this, falling back to a default Money when the column is null
            // or unparsable.
            get { return discountSum; }
            set { discountSum = value; }
        }

        /// <summary>
        /// Возвращает или задает общую сумму по позиции.
        /// </summary>
        public Money PositionSum
        {
            // Sum for the whole line, as read from the row; nothing here recomputes it from
            // quantity and price.
            get { return positionSum; }
            set { positionSum = value; }
        }
        #endregion Properties
    }
}
