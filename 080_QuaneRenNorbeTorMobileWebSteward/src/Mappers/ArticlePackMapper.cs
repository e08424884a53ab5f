/*
 * Builds ArticlePack objects from a data row by giving the base reflection mapper an ordered list
 * of parameter creators, each reading columns of the row. CreateFromRow rejects a null row and
 * passes an empty string as the extra value. StockArticlePackMapper calls it to build the base
 * pack that it then extends.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreators;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreatorse;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.CustomParameterCreators;

namespace QuaneRen.NorbeTor.MobileWebSteward.Mappers
{
    /// <summary>
    /// Маппер для извлечения типов упаковок из таблицы
    /// </summary>
    /// <remarks>
    /// Т.к. АРТИКУЛЫ не содержат дополнительного поля
    /// то дополнительное заполненеи С0 не производится
    /// </remarks>
    internal class ArticlePackMapper : ConstructorBasedReflectionMapper<ArticlePack>
    {
        #region Algorithms realizations

        public override ArticlePack CreateFromRow(DataRow row) {
            // проверяем параметры
            if (row == null) throw new ArgumentNullException("row");
            // The empty string fills the extra-value slot where StockArticlePackMapper passes a
            // whole ArticlePack; as the remarks say, articles carry no additional field to fill.
            return instanceCreator.CreateInstance(row, string.Empty);
        }

        /// <summary>
        /// The row must hold article, pack and pack-price columns together, because the field names
        /// come from three separate constant groups.
        /// </summary>
        protected override IEnumerable<IParameterCreator> GetConstructorParameterCreators() {
            List<IParameterCreator> creators = new List<IParameterCreator>();

            // создаём параметризаторы
            creators.Add(new SingleFieldParameterCreator(SyncConst.ART.ArtID, DataType.Int));
            creators.Add(new SingleFieldParameterCreator(SyncConst.ART.ArtName, DataType.String));
            creators.Add(new SingleFieldParameterCreator(SyncConst.ART.ArtSName, DataType.String));
            creators.Add(new SingleFieldParameterCreator(SyncConst.Pack.PackID, DataType.Int));
            creators.Add(new SingleFieldParameterCreator(SyncConst.Pack.PackName, DataType.String));
            creators.Add(new MoneyParameterCreator(SyncConst.PackPrc.PackPrice));
            creators.Add(new AdditionalParameterCreator());
            creators.Add(new QuntityTypeParameterCreator(SyncConst.Pack.PackDType));
            creators.Add(new PartialClassParameterCreator(SyncConst.Pack.QuantMask));

            // возвращаем созданные параметризаторы
            return creators;
        }

        #endregion
    }
}
