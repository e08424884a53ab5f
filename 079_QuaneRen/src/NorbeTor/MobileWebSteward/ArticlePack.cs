using System;
using QuaneRen.MP2003.CommonUnits.EntityBase;

namespace QuaneRen.NorbeTor.MobileWebSteward
{
    /// <summary>
    /// сущьность - пакет номенклатуры
    /// </summary>
    public class ArticlePack : Article, QuaneRen.MP2003.CommonUnits.EntityBase.ICloneableTo<ArticlePack>
    {
        private PackPrimaryKey packPrimaryKey;

        /// <summary>
        /// название пакета
        /// </summary>
        private string packName;

        /// <summary>
        /// цена пакета
        /// </summary>
        private QuaneRen.Globals.Units.Money packPrice;

        /// <summary>
        /// полное описание пакета
        /// </summary>
        private string description;

        /// <summary>
        /// обработчик ленивой загрузки описания
        /// </summary>
        private NorbeTor.MobileWebSteward.Base.LazyLoadHandler<string> descriptionLoadHandler;

        /// <summary>
        /// типа кво
        /// </summary>
        QuaneRen.Globals.Units.Quantity.QuantityTypes quantityType;

        /// <summary>
        /// тип партиальности
        /// </summary>
        QuaneRen.Globals.Units.Quantity.PartialTypes partialType;

        /// <summary>
        /// коснтруктор экземпляра класса по умолчанию
        /// </summary>
        protected ArticlePack()
        {
        }

        /// <summary>
        /// создаёт новый экземпляр объекта
        /// </summary>
        /// <param name="artId">код позиции номенклатуры</param>
        /// <param name="eName">короткое название позиции номенклатуры</param>
        /// <param name="eFullName">полное название позиции номенклатуры</param>
        /// <param name="packId">код пакета</param>
        /// <param name="ePackName">название пакета</param>
        /// <param name="ePackPrice">цена пакета</param>
        /// <param name="eDescription">полное описания пакета</param>
        public ArticlePack(int artId, string eName, string eFullName, int packId, string ePackName, QuaneRen.Globals.Units.Money ePackPrice, string eDescription, QuaneRen.Globals.Units.Quantity.QuantityTypes eQuantityType, QuaneRen.Globals.Units.Quantity.PartialTypes ePartialType)
            : base(artId, eName, eFullName)
        {
            // A null description would later be taken for "not yet loaded" in the Description
            // getter, so it is refused here.
            if (eDescription == null)
                throw new ArgumentNullException("eDescription");

            // The pack key comes on top of the article key from the base; together they identify
            // the pack.
            this.packPrimaryKey = new PackPrimaryKey(packId);
            this.packName = ePackName;
            this.packPrice = ePackPrice;
            this.description = eDescription;

            this.quantityType = eQuantityType;
            this.partialType = ePartialType;
        }

        /// <summary>
        /// создаёт новый экземпляр объекта
        /// </summary>
        /// <param name="article">описание номенклатуры (быстрее использывать для создания существующей позиции номенклатуры)</param>
        /// <param name="packId">код пакета</param>
        /// <param name="ePackName">название пакета</param>
        /// <param name="ePackPrice">цена пакета</param>
        /// <param name="eDescription">полное описания пакета</param>
        public ArticlePack(
            Article article,
            int packId,
            string ePackName,
            QuaneRen.Globals.Units.Money ePackPrice,
            string eDescription,
            QuaneRen.Globals.Units.Quantity.QuantityTypes eQuantityType,
            QuaneRen.Globals.Units.Quantity.PartialTypes ePartialType)
            :
            this(article.ArticlePrimaryKey.ArticleId, article.Name, article.FullName, packId, ePackName, ePackPrice, eDescription, eQuantityType,ePartialType)
        {
        }

        /// <summary>
        /// создаёт новый экземпляр объекта
        /// </summary>
        /// <param name="pack">описание номенклатуры и пакета (быстрее использывать для создания существующей позиции номенклатуры в пакете с конкретным кодом)</param>
        public ArticlePack(ArticlePack pack)
            :
            this(pack.ArticlePrimaryKey.ArticleId, pack.Name, pack.FullName, pack.PackPrimaryKey.PackId, pack.PackName, pack.PackPrice, pack.Description, pack.QuantityType, pack.PartialType)
        {
        }

        #region Свойства
        /// <summary>
        /// первичный ключ пакета
        /// </summary>
        public PackPrimaryKey PackPrimaryKey
        {
            get
            {
                return this.packPrimaryKey;
            }
        }

        /// <summary>
        /// название пакета
        /// </summary>
        public string PackName
        {
            get
            {
                return this.packName;
            }
        }

        /// <summary>
        /// цена пакета
        /// </summary>
        public QuaneRen.Globals.Units.Money PackPrice
        {
            get
            {
                return this.packPrice;
            }
        }

        /// <summary>
        /// полное описание пакета
        /// </summary>
        public string Description
        {
            get
            {
                // если описания нет, значит оно не было загружено по эффекту lazy load
                if (this.description == null)
                    this.description = this.descriptionLoadHandler(this.PrimaryKey);

                return this.description;
            }
        }

        /// <summary>
        /// типа кво
        /// </summary>
        public QuaneRen.Globals.Units.Quantity.QuantityTypes QuantityType
        {
            get { return quantityType; }
        }

        /// <summary>
        /// тип партиальности
        /// </summary>
        public QuaneRen.Globals.Units.Quantity.PartialTypes PartialType
        {
            get { return partialType; }
        }
        #endregion

        /// <summary>
        /// сравнение по номенклатуре и первичному ключу пакета
        /// </summary>
        public override bool Equals(object obj)
        {
            // Any ArticlePack, or subclass, passes this cast; the base Equals then also demands
            // the exact same runtime type.
            ArticlePack target = obj as ArticlePack;
            if (target == null)
                return false;

            // Two packs are equal only when both the article key and the pack key match.
            return
                base.Equals(target)
                &&
                target.packPrimaryKey.Equals(packPrimaryKey);
        }

        /// <summary>
        /// хеш код номенклатуры и пакета
        /// </summary>
        public override int GetHashCode()
        {
            // OR-ing the hashes stays consistent with Equals, since equal keys give equal bits.
            return base.GetHashCode() | packPrimaryKey.GetHashCode();
        }

        /// <summary>
        /// Клонирует сущьность ArticlePack.
        /// </summary>
        /// <param name="target">целевой объект</param>
        public new void CloneTo(ArticlePack target)
        {
            // The article part is copied first; its change notification therefore fires before the
            // pack fields are set.
            base.CloneTo(target);

            // The pack key is cloned so the copy owns its own key.
            target.packPrimaryKey = this.packPrimaryKey.Clone();
            target.packName = this.packName;
            target.packPrice = this.packPrice;
            // A null description is copied as is and will then be loaded on first read through the
            // copied handler.
            target.description = this.description;

            // лениво загружаем описание только при надобности - видимости значения
            target.descriptionLoadHandler = this.descriptionLoadHandler;

            target.quantityType = quantityType;
            target.partialType = partialType;
        }

        /// <summary>
        /// создаёт копию экземпляра
        /// </summary>
        /// <returns>новый экземпляр</returns>
        public new ArticlePack Clone()
        {
            // Clone hides Article.Clone, so a call through an Article reference returns a plain
            // Article.
            ArticlePack copy = new ArticlePack();
            this.CloneTo(copy);
            return copy;
        }
    }
}
