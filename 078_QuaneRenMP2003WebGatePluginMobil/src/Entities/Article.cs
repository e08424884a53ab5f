using System.Collections.Generic;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities
{
    /// <summary>
    /// Представляет сущность номенклатурной товарной позиции.
    /// </summary>
    public class Article
    {
        #region Variables
        private int articleID;
        private int groupID;
        private int packID;
        private Quantity.PartialTypes packQuantityMask;
        private string name = string.Empty;
        private string packName = string.Empty;
        /// <summary>
        /// Defaults to Exact and a default Money price until the mapper assigns them.
        /// </summary>
        private Quantity.QuantityTypes packType = Quantity.QuantityTypes.Exact;
        private Money packPrice = new Money();
        private Quantity quantity;
        /// <summary>
        /// Created here and exposed read-only, so callers add to this list but cannot replace it.
        /// </summary>
        private List<PackProperty> propertyList = new List<PackProperty>();
        #endregion Variables

        #region Constructors
        /// <summary>
        /// Инициализирует новый объект типа <see cref="Article"/> со значениями
        /// по умолчанию.
        /// </summary>
        /// <param name="articleID">
        /// Идентификатор номенклатурной товарной позиции.
        /// </param>
        /// <param name="groupID">
        /// Идентификатор группы.
        /// </param>
        public Article(int articleID, int groupID)
        {
            this.articleID = articleID;
            this.groupID = groupID;

            // Built from the defaults in place at construction time; setting PackType or
            // PackQuantityMask later does not change it.
            this.quantity = new Quantity(0, packType, this.packQuantityMask);
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Возвращает идентификатор номенклатурной товарной позиции.
        /// </summary>
        public int ArticleID
        {
            get { return this.articleID; }
        }

        /// <summary>
        /// Возвращает идентификатор группы.
        /// </summary>
        public int GroupID
        {
            get { return this.groupID; }
        }

        /// <summary>
        /// Возвращает или задает наименование.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Возвращает или задает идентификатор товарной единицы.
        /// </summary>
        public int PackID
        {
            get { return packID; }
            set { packID = value; }
        }

        /// <summary>
        /// Возвращает или задает наименование товарной единицы.
        /// </summary>
        public string PackName
        {
            get { return packName; }
            set { packName = value; }
        }

        /// <summary>
        /// Возвращает или задает тип измерения товарной единицы.
        /// </summary>
        public Quantity.QuantityTypes PackType
        {
            get { return packType; }
            set { packType = value; }
        }

        /// <summary>
        /// Возвращает или задает тип дробности товарной единицы.
        /// </summary>
        public Quantity.PartialTypes PackQuantityMask
        {
            get { return packQuantityMask; }
            set { packQuantityMask = value; }
        }

        /// <summary>
        /// Возвращает или задает цену товарной единицы.
        /// </summary>
        public Money PackPrice
        {
            get { return packPrice; }
            set { packPrice = value; }
        }

        /// <summary>
        /// Возвращает или задает количество выбранной товарной единицы.
        /// </summary>
        public Quantity ArtQuantity
        {
            get { return quantity; }
            set { quantity = value; }
        }

        /// <summary>
        /// Возвращает список дополнительных пользовательских свойств.
        /// </summary>
        public List<PackProperty> PropertyList
        {
            // The list itself is returned, so changes by callers show up in this article.
            get { return propertyList; }
        }
        #endregion Properties
    }
}
