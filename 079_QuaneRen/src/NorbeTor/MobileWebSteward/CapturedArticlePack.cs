using System;
using QuaneRen.MP2003.CommonUnits.EntityBase;

namespace QuaneRen.NorbeTor.MobileWebSteward
{
    /// <summary>
    /// сущьность - пакет номенклатуры с выбранным количеством
    /// </summary>
    public class CapturedArticlePack : ArticlePack, QuaneRen.MP2003.CommonUnits.EntityBase.ICloneableTo<CapturedArticlePack>
    {
        /// <summary>
        /// количество
        /// </summary>
        private QuaneRen.Globals.Units.Quantity count;

        /// <summary>
        /// коснтруктор экземпляра класса по умолчанию
        /// </summary>
        protected CapturedArticlePack()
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
        public CapturedArticlePack(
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
            // The chosen amount is kept separately from any stock amount.
            this.count = eQuantity;
        }

        /// <summary>
        /// создаёт новый экземпляр объекта на основе пакета номенклатуры
        /// </summary>
        /// <param name="articlePack">пакет номенклатуры</param>
        /// <param name="eQuantity">количество</param>
        public CapturedArticlePack(ArticlePack articlePack, QuaneRen.Globals.Units.Quantity eQuantity)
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
        /// количество
        /// </summary>
        public QuaneRen.Globals.Units.Quantity Count
        {
            get
            {
                return this.count;
            }
            set
            {
                // Setting the amount raises no change notification and leaves the state untouched.
                this.count = value;
            }
        }

        /// <summary>
        /// возвращает ориентировочную стоимость (цена пакета * количество)
        /// </summary>
        /// <returns>стоимость</returns>
        public QuaneRen.Globals.Units.Money GetEstimationCost()
        {
            // Uses the Money and Quantity multiplication operator, so the cost follows the current
            // count; e.g. a price of 120 and a count of 3 gives 360.
            return PackPrice * count;
        }

        /// <summary>
        /// Клонирует сущьность CapturedArticlePack.
        /// </summary>
        /// <param name="target">целевой объект</param>
        public void CloneTo(CapturedArticlePack target)
        {
            if (target == null) throw new ArgumentNullException("target");
            // The count is set before the base copy, so it is already in place when the change
            // notification fires.
            target.count = this.count;
            base.CloneTo(target);
        }

        /// <summary>
        /// создаёт копию экземпляра
        /// </summary>
        /// <returns>новый экземпляр</returns>
        public new CapturedArticlePack Clone()
        {
            CapturedArticlePack copy = new CapturedArticlePack();
            this.CloneTo(copy);
            return copy;
        }
    }
}
