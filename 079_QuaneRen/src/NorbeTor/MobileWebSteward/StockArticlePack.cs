using QuaneRen.MP2003.CommonUnits.EntityBase;

namespace QuaneRen.NorbeTor.MobileWebSteward
{
    /// <summary>
    /// сущьность - пакет номенклатуры с остатком
    /// </summary>
    public class StockArticlePack : ArticlePack, QuaneRen.MP2003.CommonUnits.EntityBase.ICloneableTo<StockArticlePack>
    {
        /// <summary>
        /// остаток 
        /// </summary>
        private QuaneRen.Globals.Units.Quantity quantity;

        /// <summary>
        /// коснтруктор экземпляра класса по умолчанию
        /// </summary>
        private StockArticlePack()
            : base()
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
        /// <param name="eQuantity">количество</param>
        /// <param name="eDescription">полное описания пакета</param>
        public StockArticlePack(
            int artId, 
            string eName, 
            string eFullName, 
            int packId, 
            string ePackName, 
            QuaneRen.Globals.Units.Money ePackPrice, 
            QuaneRen.Globals.Units.Quantity eQuantity, 
            string eDescription, 
            QuaneRen.Globals.Units.Quantity.QuantityTypes eQuantityType, 
            QuaneRen.Globals.Units.Quantity.PartialTypes ePartialType)
            :
            base(artId, eName, eFullName, packId, ePackName, ePackPrice, eDescription, eQuantityType, ePartialType)
        {
            // The stock amount is stored as given.
            this.quantity = eQuantity;
        }

        /// <summary>
        /// создаёт новый экземпляр объекта на основе пакета номенклатуры
        /// </summary>
        /// <param name="articlePack">пакет номенклатуры</param>
        /// <param name="eQuantity">количество</param>
        public StockArticlePack(ArticlePack articlePack, QuaneRen.Globals.Units.Quantity eQuantity)

            :
            this(articlePack.ArticlePrimaryKey.ArticleId,
            articlePack.Name,
            articlePack.FullName,
            articlePack.PackPrimaryKey.PackId,
            articlePack.PackName,
            articlePack.PackPrice,
            eQuantity,
            articlePack.Description,
            articlePack.QuantityType,
            articlePack.PartialType)
        {
        }

        /// <summary>
        /// остаток
        /// </summary>
        public QuaneRen.Globals.Units.Quantity Quantity
        {
            get
            {
                return this.quantity;
            }
        }

        /// <summary>
        /// Клонирует сущьность StockArticlePack.
        /// </summary>
        /// <param name="target">целевой объект</param>
        public new void CloneTo(StockArticlePack target)
        {
            base.CloneTo(target);

            // The stock amount is assigned, not deep-copied.
            target.quantity = this.quantity;
        }

        /// <summary>
        /// создаёт копию экземпляра
        /// </summary>
        /// <returns>новый экземпляр</returns>
        public new StockArticlePack Clone()
        {
            // The parameterless constructor is private, so only this class can make empty copies.
            StockArticlePack copy = new StockArticlePack();
            this.CloneTo(copy);
            return copy;
        }
    }
}
