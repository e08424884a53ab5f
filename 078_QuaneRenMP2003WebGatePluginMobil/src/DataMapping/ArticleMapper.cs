/*
 * Turns each row of the nomenclature query table in a DataSet into an Article, in table order.
 * GetEntities returns null when the DataSet is null or lacks that table, and an empty array when
 * the table has no rows. Identifier and type columns go through Convert.ToInt32. Text columns are
 * copied only when not DBNull, so Article's empty-string defaults stay otherwise. The pack price
 * goes through UnitsHelper.GetMoneyValue.
 */
using System;
using System.Data;
using System.Collections.Generic;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Support;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.DataMapping
{
    /// <summary>
    /// Представляет класс для маппинга номенклатурных данных из объекта типа
    /// <see cref="DataSet"/> в коллекцию номенклатурных позиций.
    /// </summary>
    static class ArticleMapper
    {
        /// <summary>
        /// Преобразует данные объекта типа <see cref="DataSet"/> в коллекцию
        /// товарных единиц.
        /// </summary>
        /// <param name="dataset">
        /// Объект типа <see cref="DataSet"/>, представляющий набор номенклатур.
        /// </param>
        /// <returns>
        /// Массив товарных единиц.
        /// </returns>
        public static Article[] GetEntities(DataSet dataset)
        {
            // A null result means missing input, unlike an empty array, which means a table with
            // no rows.
            if (dataset == null)
            {
                return null;
            }

            if (!dataset.Tables.Contains(NomenclatureQueryConst.QueryName))
            {
                return null;
            }

            List<Article> articleList = new List<Article>();

            foreach (DataRow row in dataset.Tables[NomenclatureQueryConst.QueryName].Rows)
            {
                // These four columns have no DBNull check, so a DBNull there makes Convert.ToInt32
                // throw InvalidCastException and aborts the whole mapping.
                int articleID = Convert.ToInt32(row[NomenclatureQueryConst.ArtID]);
                int groupID = Convert.ToInt32(row[NomenclatureQueryConst.GroupID]);

                int packType = Convert.ToInt32(row[NomenclatureQueryConst.PackDType]);
                int partType = Convert.ToInt32(row[NomenclatureQueryConst.QuantMask]);

                // The constructor builds ArtQuantity from the default Exact type and zero mask,
                // and the PackType and mask set below do not change that quantity.
                Article article = new Article(articleID, groupID);

                if (!Convert.IsDBNull(row[NomenclatureQueryConst.ArtName]))
                {
                    article.Name = row[NomenclatureQueryConst.ArtName].ToString();
                }
                if (!Convert.IsDBNull(row[NomenclatureQueryConst.PackName]))
                {
                    article.PackName = row[NomenclatureQueryConst.PackName].ToString();
                }

                article.PackID = Convert.ToInt32(row[NomenclatureQueryConst.PackID]);
                // Plain casts keep any integer, even one not defined in the enum, without error.
                article.PackType = (Quantity.QuantityTypes)packType;
                article.PackQuantityMask = (Quantity.PartialTypes)partType;

                article.PackPrice = UnitsHelper.GetMoneyValue(
                    row[NomenclatureQueryConst.PackPrice]);

                articleList.Add(article);
            }

            return articleList.ToArray();
        }
    }
}
