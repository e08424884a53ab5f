/*
 * Turns rows from the synchronization tables into entities: sales areas, groups, stock article
 * packs and article bases. The static constructor creates every mapper and key builder once. The
 * sales-area and group create methods also assign their own key-builder fields as a side effect,
 * so those fields are set only through them. The mapper lambdas read the static key builders when
 * a row is mapped, not when the lambdas are created. Stock article and article-base rows each
 * yield two keys from the same row, one built over ArtID and one over PackID.
 */
using System.Collections.Generic;
using System.Data;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.WebGate.Plugin.DbSupport;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.DataAccess
{
    static class DataMappersHelper
    {
        /// <summary>
        /// A static constructor runs once, before the first access to any member, so every public
        /// property returns a ready instance.
        /// </summary>
        static DataMappersHelper()
        {
            groupDataMapper = CreateGroupDataMapper();
            salesAreasDataMapper = CreateSalesAreasDataMapper();
            stockArticleKeyBuilder = new DataRowPrimaryKeyBuilder(SyncConst.ART.TableName, new[] { SyncConst.ART.ArtID });
            stockArticlePackKeyBuilder = new DataRowPrimaryKeyBuilder(SyncConst.ART.TableName, new[] { SyncConst.Pack.PackID });
            articleBaseDataMapper = CreateArticleBaseDataMapper();
        }

        private static DataMapper<SalesArea> salesAreasDataMapper;
        /// <summary>
        /// Assigned only inside CreateSalesAreasDataMapper, not in the static constructor.
        /// </summary>
        private static DataRowPrimaryKeyBuilder salesAreasKeyBuilder;
        /// <summary>
        /// Returns salesArea data mapper
        /// </summary>
        public static DataMapper<SalesArea> SalesAreasDataMapper
        {
            get { return salesAreasDataMapper; }
        }

        private static DataMapper<SalesArea> CreateSalesAreasDataMapper()
        {
            salesAreasKeyBuilder = new DataRowPrimaryKeyBuilder(SyncConst.SArea.TableName, new[] { SyncConst.SArea.SAreaID });
            // Each row gives one SalesArea keyed by SAreaID. Name and address come from ToString,
            // so a DBNull cell becomes an empty string.
            return new DelegatedDataMapper<SalesArea>(dataRow =>
            {
                PrimaryKey primaryKey = salesAreasKeyBuilder.CreatePrimaryKey(dataRow);

                return new SalesArea(primaryKey,
                                         dataRow[SyncConst.SArea.SAreaName].ToString(),
                                         dataRow[SyncConst.SArea.SAreaAddr].ToString());
            });
        }



        private static DataMapper<Group> groupDataMapper;
        /// <summary>
        /// Assigned only inside CreateGroupDataMapper.
        /// </summary>
        private static DataRowPrimaryKeyBuilder groupPrimaryKeyBuilder;
        public static DataMapper<Group> GroupDataMapper
        {
            get { return groupDataMapper; }
        }

        private static DataMapper<Group> CreateGroupDataMapper()
        {
            groupPrimaryKeyBuilder = new DataRowPrimaryKeyBuilder(SyncConst.Grp.TableName, new[] { SyncConst.Grp.GrpID });
            return new DelegatedDataMapper<Group>(dataRow =>
            {
                PrimaryKey primaryKey = groupPrimaryKeyBuilder.CreatePrimaryKey(dataRow);

                PrimaryKey parentPrimaryKey = null;
                // An empty ParentGrpID leaves the parent key null, which marks a top-level group.
                // A DBNull cell also turns into an empty string here, so it is treated the same
                // way.
                if (!dataRow[SyncConst.Grp.ParentGrpID].ToString().Equals(string.Empty))
                {
                    // The parent key is built by hand on the group table, with the parent's id
                    // text placed under the GrpID field, so it has the same table and field name
                    // as a group's own key.
                    PrimaryKeyBuilder primaryKeyBuilder = new PrimaryKeyBuilder(SyncConst.Grp.TableName);
                    primaryKeyBuilder[SyncConst.Grp.GrpID] = dataRow[SyncConst.Grp.ParentGrpID].ToString();
                    parentPrimaryKey = primaryKeyBuilder.PrimaryKey;
                }
                return new Group(primaryKey,
                                 dataRow[SyncConst.Grp.GrpName].ToString(),
                                 parentPrimaryKey);
            });
        }


        private static DataRowPrimaryKeyBuilder stockArticleKeyBuilder;
        public static DataRowPrimaryKeyBuilder StockArticleKeyBuilder
        {
            get { return stockArticleKeyBuilder; }
        }
        /// <summary>
        /// Builds the pack key from the PackID column, using the ART table name.
        /// </summary>
        private static DataRowPrimaryKeyBuilder stockArticlePackKeyBuilder;

        /// <summary>
        /// The list is sized to the row count and gets one pack per row, in row order. An empty
        /// table gives an empty list.
        /// </summary>
        public static List<StockArticlePack> CreateStockArticleListFromTable(DataTable dataTable, SalesArea salesArea)
        {
            List<StockArticlePack> resultList = new List<StockArticlePack>(dataTable.Rows.Count);
            foreach (DataRow dataRow in dataTable.Rows)
            {
                resultList.Add(CreateStockArticlePackFromRow(dataRow, salesArea));
            }
            return resultList;
        }
        private static StockArticlePack CreateStockArticlePackFromRow(DataRow dataRow, SalesArea salesArea)
        {
            PrimaryKey primaryKey = stockArticleKeyBuilder.CreatePrimaryKey(dataRow);
            PrimaryKey stockArticlePackKey = stockArticlePackKeyBuilder.CreatePrimaryKey(dataRow);

            string articleSName = dataRow[SyncConst.ART.ArtSName].ToString();
            string articleName = dataRow[SyncConst.ART.ArtName].ToString();
            string packName = dataRow[SyncConst.Pack.PackName].ToString();

            // The price text is parsed with a comma as the decimal separator (see MoneyHelper).
            Money packPrice = MoneyHelper.GetMoney(dataRow[SyncConst.PackPrc.PackPrice]);

            // RestQuant must be a whole number: "12" gives 12 pieces, while "1,5" or an empty cell
            // makes int.Parse throw FormatException. Stock rest is always counted in pieces,
            // whatever the pack's own quantity type is.
            int qnt = int.Parse(dataRow[SyncConst.Rest.RestQuant].ToString());
            Quantity stockRest = new Quantity(qnt, Quantity.QuantityTypes.Piece);

            // PackDType and QuantMask are cast straight from int to the enums. Such a cast does no
            // range check, so a number with no matching enum member is passed through as it is.
            Quantity.QuantityTypes packQuantType = (Quantity.QuantityTypes)int.Parse(dataRow[SyncConst.Pack.PackDType].ToString());
            Quantity.PartialTypes packPartialType = (Quantity.PartialTypes)int.Parse(dataRow[SyncConst.Pack.QuantMask].ToString());

            return new StockArticlePack(
                primaryKey,
                (PrimaryKey)salesArea.PrimaryKey.Clone(),
                articleSName,
                articleName,
                stockArticlePackKey,
                packName,
                packPrice,
                stockRest,
                string.Empty,
                packQuantType,
                packPartialType
                );
        }

        private static DelegatedParametrizedDataMapper<ArticleBase> articleBaseDataMapper;
        public static DelegatedParametrizedDataMapper<ArticleBase> ArticleBaseDataMapper
        {
            get { return articleBaseDataMapper; }
        }
        private static DelegatedParametrizedDataMapper<ArticleBase> CreateArticleBaseDataMapper()
        {
            // The mapper takes extra parameters, and the first of them must be the SalesArea that
            // the article belongs to. Any further parameters are ignored.
            return new DelegatedParametrizedDataMapper<ArticleBase>((dataRow, parameters) =>
            {
                // No parameters at all throws ArgumentOutOfRangeException. A first parameter that
                // is null or not a SalesArea throws ArgumentException.
                if (parameters.Length == 0) throw new System.ArgumentOutOfRangeException("params should have SalesArea instance!");

                SalesArea salesArea = parameters[0] as SalesArea;

                if (salesArea == null) throw new System.ArgumentException("parameters[0] should have SalesArea type!");

                PrimaryKey primaryKey = stockArticleKeyBuilder.CreatePrimaryKey(dataRow);
                PrimaryKey packKey = stockArticlePackKeyBuilder.CreatePrimaryKey(dataRow);
                string name = dataRow["ArtName"].ToString();

                // Unlike CreateStockArticlePackFromRow, this passes the sales area's key directly,
                // without calling Clone.
                return new ArticleBase(primaryKey, salesArea.PrimaryKey, name, packKey);
            });
        }
    }
}
