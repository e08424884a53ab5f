using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DbMappers
{
    /// <summary>
    /// Производит маппинг строк данных из базы данных в товары системы.
    /// </summary>
    public static class ArticleMapper
    {
        /// <summary>
        /// Создает товар системы на основе строки данных из базы данных.
        /// </summary>
        /// <param name="row">Строка данных базы данных с информацией о товаре.</param>
        /// <param name="articleLoader">Объект, реализующий загрузку дополнительной информации к товарам.</param>
        /// <returns>Товар, созданный на основе данных.</returns>
        public static Article CreateFromRow(DataRow row, IArticleLoader articleLoader)
        {
            int artId = Convert.ToInt32(row[SyncConst.ART.ArtID]);
            int grpId = Convert.ToInt32(row[SyncConst.ART.GrpID]);
            // OfferID is the only nullable integer here; DBNull becomes null instead of throwing,
            // while the other Convert.ToInt32 calls throw on DBNull.
            int? offerId = (row[SyncConst.ART.OfferID] == DBNull.Value)
                ? (int?)null
                : Convert.ToInt32(row[SyncConst.ART.OfferID]);
            int taxGrpId = Convert.ToInt32(row[SyncConst.ART.TaxGrpID]);
            string artName = row[SyncConst.ART.ArtName].ToString();
            // A missing short name becomes an empty string, so Article never receives null for
            // artSname.
            string artSname = (row[SyncConst.ART.ArtSName] == DBNull.Value)
                ? string.Empty
                : row[SyncConst.ART.ArtSName].ToString();
            int artCode = Convert.ToInt32(row[SyncConst.ART.ArtCode]);
            // Any nonzero delete flag counts as deleted, not only 1.
            bool isDeleted = Convert.ToInt32(row[SyncConst.DelFlagField]) != 0;
            int updateNum = Convert.ToInt32(row[SyncConst.UpdateNumField]);

            // The loader is passed into every Article, so articles built from one table share the
            // same loader instance.
            return new Article(articleLoader, artId, grpId, offerId, taxGrpId, artName, artSname, artCode, isDeleted, updateNum);
        }

        /// <summary>
        /// Создает список товаров системы на основе таблицы данных из базы данных.
        /// </summary>
        /// <param name="table">Таблица данных базы данных с информацией о товаров.</param>
        /// <param name="articleLoader">Объект, реализующий загрузку дополнительной информации к товарам.</param>
        /// <returns>Товары, созданные на основе данных.</returns>
        public static Article[] CreateFromTable(DataTable table, IArticleLoader articleLoader)
        {
            // An empty table yields an empty array; a null table throws when Rows is read.
            List<Article> result = new List<Article>();
            foreach (DataRow articleRow in table.Rows)
            {
                Article article = CreateFromRow(articleRow, articleLoader);
                result.Add(article);
            }
            return result.ToArray();
        }
    }
}
