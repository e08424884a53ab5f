using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreators;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.CustomParameterCreators;

namespace QuaneRen.NorbeTor.MobileWebSteward.Mappers
{
    /// <summary>
    /// Маппер для извлечения количества упаковок товаров для их последующего исполюзования в карте
    /// </summary>
    internal class StockArticlePackMapper : ConstructorBasedReflectionMapper<StockArticlePack>
    {
        #region Algorithms realizations

        /// <summary>
        /// Each stock record is built in two passes over the same row: first a plain ArticlePack,
        /// then this mapper extends it with the remaining quantity.
        /// </summary>
        public override StockArticlePack CreateFromRow(DataRow row) {
            // проверяем параметры
            if (row == null) throw new ArgumentNullException("row");

            // извлекаем данные для артикула и на основе этих данных создаём простой экземпляр, затем расширяем его
            var articlePack = articlePackMapper.CreateFromRow(row);
            // The ArticlePack built above is passed in as the additional argument and taken by the
            // first creator below.
            return instanceCreator.CreateInstance(row, articlePack);
        }

        /// <summary>
        /// The order must match the StockArticlePack constructor: the base ArticlePack first, then
        /// the quantity.
        /// </summary>
        protected override IEnumerable<IParameterCreator> GetConstructorParameterCreators() {
            List<IParameterCreator> creators = new List<IParameterCreator>();

            // создаём параметризаторы
            creators.Add(new AdditionalParameterCreator());
            // The remaining quantity column is read along with the pack type and quantity mask, so
            // the amount is interpreted the same way as the pack's quantity type.
            creators.Add(new QuantityParameterCreator("RESTQUANT", SyncConst.Pack.PackDType, SyncConst.Pack.QuantMask));

            // возвращаем созданные параметризаторы
            return creators;
        }

        #endregion

        #region Private Fields

        // объект выполняющий извлечение предваритльных данных для артикула
        private readonly ArticlePackMapper articlePackMapper = new ArticlePackMapper();

        #endregion
    }
}
