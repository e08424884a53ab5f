/*
 * Builds the mappers and primary-key builders that turn DataRow objects into sales areas, groups,
 * article bases and stock article packs. All of this is set up once, in the static constructor.
 * Each mapper is a delegate wrapped in a DelegatedDataMapper or DelegatedParametrizedDataMapper,
 * and it reads the static key builder fields when it runs, not when it is created. Column names
 * come from SyncConst, except for the literal names RESTQUANT, PackDType, QuantMask and ArtName.
 * Stock article packs are built by a plain static method rather than a mapper, with the sales area
 * passed in as an argument.
 */
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.WebGate.Plugin.DbSupport;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities;
using QuaneRen.Globals.Units;
using System.Collections.Generic;
using System.Data;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.DataAccess
{
    /// <summary>
    /// Contains static factory like class fot data mapping.
    /// </summary>
    static internal class DataMappersHelper
    {
        #region Private static fields

        /// <summary>
        /// Assigned by CreateSalesAreasDataMapper, together with salesAreasKeyBuilder, whose
        /// delegate uses it to key each row by SAreaID.
        /// </summary>
        private static DataMapper<SalesArea> salesAreasDataMapper;
        private static DataRowPrimaryKeyBuilder salesAreasKeyBuilder;

        /// <summary>
        /// Both the group mapper and its key builder are assigned inside CreateGroupDataMapper.
        /// </summary>
        private static DataMapper<Group> groupDataMapper;
        private static DataRowPrimaryKeyBuilder groupPrimaryKeyBuilder;

        /// <summary>
        /// Key on the ART table taken from the ArtID column; used both by the stock article pack
        /// factory and by the ArticleBase mapper.
        /// </summary>
        private static DataRowPrimaryKeyBuilder stockArticleKeyBuilder;
        /// <summary>
        /// Key built from the PackID column but labelled with the ART table name; used in the same
        /// two places as stockArticleKeyBuilder.
        /// </summary>
        private static DataRowPrimaryKeyBuilder stockArticlePackKeyBuilder;

        /// <summary>
        /// Its delegate requires a SalesArea as the first element of the parameter array on every
        /// call.
        /// </summary>
        private static DelegatedParametrizedDataMapper<ArticleBase> articleBaseDataMapper;
        
        #endregion // Private static fields
        
        #region Ctor.

        /// <summary>
        /// Static factory like constructor.
        /// </summary>
        static DataMappersHelper()
        {
            // Besides returning mappers, these two Create calls assign salesAreasKeyBuilder and
            // groupPrimaryKeyBuilder as a side effect.
            groupDataMapper = CreateGroupDataMapper();
            salesAreasDataMapper = CreateSalesAreasDataMapper();

            stockArticleKeyBuilder = new DataRowPrimaryKeyBuilder
                (
                SyncConst.ART.TableName,
                new string[] { SyncConst.ART.ArtID }
                );

            stockArticlePackKeyBuilder = new DataRowPrimaryKeyBuilder
                (
                SyncConst.ART.TableName,
                new string[] { SyncConst.Pack.PackID }
                );

            // The ArticleBase delegate reads both article key builders only when it is invoked,
            // and by this point both are already set.
            articleBaseDataMapper = CreateArticleBaseDataMapper();
        }

        #endregion // Ctor.

        #region Delegated SalesArea data mapper.

        /// <summary>
        /// Returns created <see cref="SalesArea"/> data mapper.
        /// </summary>
        public static DataMapper<SalesArea> SalesAreasDataMapper
        {
            get { return salesAreasDataMapper; }
        }

        static private DataMapper<SalesArea> CreateSalesAreasDataMapper()
        {
            salesAreasKeyBuilder = new DataRowPrimaryKeyBuilder
                (
                SyncConst.SArea.TableName,
                new string[] { SyncConst.SArea.SAreaID }
                );

            return new DelegatedDataMapper<SalesArea>
                (
                delegate(DataRow dataRow)
                {
                    // Name and address go through ToString, so a NULL cell (DBNull) becomes an
                    // empty string rather than an error.
                    PrimaryKey key = salesAreasKeyBuilder.CreatePrimaryKey(dataRow);
                    return new SalesArea
                        (
                        key,
                        dataRow[SyncConst.SArea.SAreaName].ToString(),
                        dataRow[SyncConst.SArea.SAreaAddr].ToString()
                        );
                });
        }

        #endregion // Delegated SalesArea data mapper.

        #region Delegated Group data mapper.

        /// <summary>
        /// Returns created <see cref="Group"/> data mapper.
        /// </summary>
        public static DataMapper<Group> GroupDataMapper
        {
            get { return groupDataMapper; }
        }

        static private DataMapper<Group> CreateGroupDataMapper()
        {
            groupPrimaryKeyBuilder = new DataRowPrimaryKeyBuilder
                                        (
                                        SyncConst.Grp.TableName,
                                        new string[] { SyncConst.Grp.GrpID }
                                        );

            return new DelegatedDataMapper<Group>
                (
                delegate(DataRow dataRow)
                {

                    PrimaryKey thisKey = groupPrimaryKeyBuilder.CreatePrimaryKey(dataRow);

                    // A null parent key marks a root group. DBNull.ToString() returns an empty
                    // string, so both a NULL and an empty ParentGrpID leave the key null.
                    PrimaryKey parentKey = null;

                    if (dataRow[SyncConst.Grp.ParentGrpID].ToString() != string.Empty)
                    {
                        // The parent key is assembled by hand. The value comes from ParentGrpID
                        // but is stored under GrpID of the Grp table, so it matches the key that
                        // the parent's own row produces through groupPrimaryKeyBuilder.
                        PrimaryKeyBuilder parentKeyBuilder = new PrimaryKeyBuilder(SyncConst.Grp.TableName);
                        parentKeyBuilder[SyncConst.Grp.GrpID] = dataRow[SyncConst.Grp.ParentGrpID].ToString();
                        parentKey = parentKeyBuilder.PrimaryKey;
                    }

                    return new Group
                        (
                        thisKey,
                        dataRow[SyncConst.Grp.GrpName].ToString(),
                        parentKey
                        );
                });
        }
        #endregion // Delegated Group data mpapper.

        #region Data mappers for StockArticle.

        static public DataRowPrimaryKeyBuilder StockArticleKeyBuilder
        {
            get { return stockArticleKeyBuilder; }
        }

        /// <summary>
        /// Creates a <see cref="StockArticlePack"/> list from <see cref="DataTable"/> data set.
        /// </summary>
        /// <param name="salesArea">An instance of <see cref="SalesArea"/>, reflected in data table.</param>
        /// <returns>New <see cref="StockArticlePack"/> list.</returns>
        static public List<StockArticlePack> CreateStockArticleListFromTable(DataTable dataTable, SalesArea salesArea)
        {
            // Capacity is preset to the row count, and one pack is added per row in row order. An
            // empty table yields an empty list, and one bad row aborts the whole call.
            List<StockArticlePack> stockArticleList = new List<StockArticlePack>(dataTable.Rows.Count);
            foreach (DataRow row in dataTable.Rows)
            {
                stockArticleList.Add(CreateStockArticlePackFromRow(row, salesArea));
            }
            return stockArticleList;
        }

        /// <summary>
        /// Creates a <see cref="StockArticlePack"/> obj from <see cref="DataRow"/>.
        /// </summary>
        /// <param name="salesArea">An instance of <see cref="SalesArea"/>, reflected in data row.</param>
        /// <returns>New <see cref="StockArticlePack"/> obj.</returns>
        static private StockArticlePack CreateStockArticlePackFromRow(DataRow dataRow, SalesArea salesArea)
        {
            PrimaryKey artKey = stockArticleKeyBuilder.CreatePrimaryKey(dataRow);
            PrimaryKey artPackKey = stockArticlePackKeyBuilder.CreatePrimaryKey(dataRow);
            string articleShortName = dataRow[SyncConst.ART.ArtSName].ToString();
            string articleName = dataRow[SyncConst.ART.ArtName].ToString();
            string packName = dataRow[SyncConst.Pack.PackName].ToString();
            // MoneyHelper.GetMoney parses with a comma as the decimal separator, so "12,50" gives
            // 12.50.
            Money packPrice = MoneyHelper.GetMoney(dataRow[SyncConst.PackPrc.PackPrice]);
            // The remaining quantity must be a whole number. A value such as "2,5", or an empty or
            // NULL cell, makes int.Parse throw FormatException.
            int quantityAmount = int.Parse(dataRow["RESTQUANT"].ToString());
            // The rest quantity is always tagged with QuantityTypes.RUBL, while the pack's own
            // dimension and partial type come from PackDType and QuantMask.
            Quantity quantity = new Quantity(quantityAmount, Quantity.QuantityTypes.RUBL);
            // Numeric codes are cast straight to the enums; the cast does not reject a code that
            // has no matching enum member.
            Quantity.QuantityTypes packDimension = (Quantity.QuantityTypes)int.Parse(dataRow["PackDType"].ToString());
            Quantity.PartialTypes packType = (Quantity.PartialTypes)int.Parse(dataRow["QuantMask"].ToString());

            // Each pack receives its own Clone() of the sales area key, and the argument after
            // quantity is passed as string.Empty.
            return new StockArticlePack(artKey, (PrimaryKey)salesArea.PrimaryKey.Clone(), articleShortName, articleName, artPackKey, packName, packPrice, quantity, string.Empty, packDimension, packType);
        }
        #endregion // Data mappers for StockArticle.

        #region Data mappers for ArticleBase.

        static public DelegatedParametrizedDataMapper<ArticleBase> ArticleBaseDataMapper
        {
            get { return articleBaseDataMapper; }
        }

        static private DelegatedParametrizedDataMapper<ArticleBase> CreateArticleBaseDataMapper()
        {
            return new DelegatedParametrizedDataMapper<ArticleBase>
                (
                delegate(DataRow dataRow, object[] parameters)
                {
                    // An empty parameter array is rejected here, before parameters[0] is indexed.
                    if (parameters.Length == 0)
                    {
                        throw new System.ArgumentOutOfRangeException("params should have SalesArea instance!");
                    }

                    // The as cast yields null both for an element of another type and for a null
                    // element; both cases are rejected below.
                    SalesArea salesArea = parameters[0] as SalesArea;
                    
                    // Casting to object makes this a reference null test that no == operator
                    // defined on SalesArea can affect.
                    if ((object)salesArea == null)
                    {
                        throw new System.ArgumentException("parameters[0] should have SalesArea type!");
                    }
                    
                    PrimaryKey artKey = stockArticleKeyBuilder.CreatePrimaryKey(dataRow);
                    PrimaryKey artPackKey = stockArticlePackKeyBuilder.CreatePrimaryKey(dataRow);
                    // Unlike stock packs, the ArticleBase receives the sales area's key instance
                    // itself, not a clone.
                    string artName = dataRow["ArtName"].ToString();
                    return new ArticleBase(artKey, salesArea.PrimaryKey, artName, artPackKey);
                });
        }
        #endregion // Data mappers for ArticleBase.
    }
}
