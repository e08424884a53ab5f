/*
 * Builds parameterized select statements for articles, units, packs, barcodes, pack prices,
 * composition cards and ingredients, and article extended groups, and runs them through a data
 * provider into typed tables of ArticleDataSet. Most queries are built once per gateway instance
 * by the static getters and kept in fields. Each Load method sets the parameter values on its
 * stored query, then hands the table and the query to the provider. Those stored queries are
 * shared by every caller of one instance, so each Load method locks the provider object for the
 * whole clear, set and load sequence. Every query drops rows whose deleted-flag field is nonzero,
 * and most also join a related table so that rows pointing at a deleted parent are left out.
 */
using System;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Documents;

namespace QuaneRen.MP2003.Documents.Gateways
{
	/// <summary>
	/// Provides methods for loading an ARTDataSet data in a particular DataProvider.
	/// <seealso cref="QuaneRen.MP2003.DataProviders.DataProvider" />
	/// </summary>
	public class ArticleGateway : Gateway
	{
		/// <summary>
		/// Creates a new instance of the ArticleGateway according to the given preferred data provider.
		/// </summary>
		/// <param name="dataProvider"><see cref="QuaneRen.MP2003.DataProviders.DataProvider" /> object. </param>
		public ArticleGateway(DataProvider dataProvider) : base(dataProvider)
		{
		}
		
		/// <summary>
		/// Loads a Artile by ID.
		/// </summary>
		/// <param name="artID">Identity of loaded Artile.</param>
		/// <param name="table">Artile table of ARTDataSet where Artile will be loaded.</param>
		public void LoadArtByID(int artID, ArticleDataSet.ARTDataTable table)
		{
			// The lock covers clearing the table, setting the parameter on the shared stored query
			// and loading, so two threads using this gateway cannot overwrite each other's
			// parameter value before the provider reads it; every Load method below repeats this
			// pattern.
			lock(dataProvider)
			{
				// Clearing first makes the table hold only this lookup's result instead of adding
				// to earlier rows; if the load throws, the table is left empty.
				table.Clear();
				// The value is set under the same column name the getter used when it registered
				// the parameter, which is how the stored query finds it.
				loadArtByIDQuery.Parameters.SetValue(QuaneRen.MP2003.Globals.SyncConst.ART.ArtID, artID);
				dataProvider.LoadData(table, loadArtByIDQuery);
			}
		}
		
		/// <summary>
		/// Loads a Artile by code.
		/// </summary>
		/// <param name="artCode">Code of loaded Artile.</param>
		/// <param name="table">Artile table of ARTDataSet where Artile will be loaded.</param>
		public void LoadArtByCode(int artCode, ArticleDataSet.ARTDataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				// Same query shape as the ID lookup, matched on the article code column instead; a
				// code with no live article leaves the table empty.
				loadArtByCodeQuery.Parameters.SetValue(QuaneRen.MP2003.Globals.SyncConst.ART.ArtCode, artCode);
				dataProvider.LoadData(table, loadArtByCodeQuery);
			}
		}

		/// <summary>
		/// Loads a Artile by Name.
		/// </summary>
		/// <param name="artName">Name of loaded Artile.</param>
		/// <param name="table">Artile table of ARTDataSet where Artile will be loaded.</param>
		public void LoadArtByName(string artName, ArticleDataSet.ARTDataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				// This is exact equality on the name column; the name-start and sub-name methods
				// below are the ones that build a LIKE pattern.
				loadArtByNameQuery.Parameters.SetValue(QuaneRen.MP2003.Globals.SyncConst.ART.ArtName, artName);
				dataProvider.LoadData(table, loadArtByNameQuery);
			}
		}

		/// <summary>
		/// Loads a Artile by the start of its name.
		/// </summary>
		/// <param name="artSubName">Start of the name of loaded Artile.</param>
		/// <param name="table">Artile table of ARTDataSet where Artile will be loaded.</param>
		public void LoadArtByNameStart(string artSubName, ArticleDataSet.ARTDataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				// Unlike the lookups above, this query is built fresh on each call with its
				// pattern already filled in, so it carries no shared parameter state; true asks
				// for a prefix match, e.g. "Milk" becomes the pattern "Milk%".
				PrepQuery q = GetArtBySubNameQuery(artSubName, true);
				dataProvider.LoadData(table, q);
			}
		}

		/// <summary>
		/// Loads a Artile by the start of its name.
		/// </summary>
		/// <param name="artSubName">Start of the name of loaded Artile.</param>
		/// <param name="table">Artile table of ARTDataSet where Artile will be loaded.</param>
		/// <param name="topCount">Max record to return.</param>
		public void LoadArtByNameStart(string artSubName, ArticleDataSet.ARTDataTable table, int topCount)
		{
			lock(dataProvider)
			{
				table.Clear();
				PrepQuery q = GetArtBySubNameQuery(artSubName, true);
				// topCount is passed to the provider together with the query, which is the only
				// difference from the overload above.
				dataProvider.LoadData(table, q, topCount);
			}
		}

		/// <summary>
		/// Loads a Artile by one of subnames.
		/// </summary>
		/// <param name="artSubName">Part of the name of loaded Artile.</param>
		/// <param name="table">Artile table of ARTDataSet where Artile will be loaded.</param>
		public void LoadArtBySubName(string artSubName, ArticleDataSet.ARTDataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				// false makes the pattern match anywhere in the name: "Milk" becomes "%Milk%".
				PrepQuery q = GetArtBySubNameQuery(artSubName, false);
				dataProvider.LoadData(table, q);
			}
		}

		/// <summary>
		/// Loads a Artile by one of subnames.
		/// </summary>
		/// <param name="artSubName">Part of the name of loaded Artile.</param>
		/// <param name="table">Artile table of ARTDataSet where Artile will be loaded.</param>
		/// <param name="topCount">Max record to return.</param>
		public void LoadArtBySubName(string artSubName, ArticleDataSet.ARTDataTable table, int topCount)
		{
			lock(dataProvider)
			{
				table.Clear();
				PrepQuery q = GetArtBySubNameQuery(artSubName, false);
				dataProvider.LoadData(table, q, topCount);
			}
		}

		/// <summary>
		/// Loads a Artiles of the Artile Group.
		/// </summary>
		/// <param name="grpID">Identity of loaded Group.</param>
		/// <param name="table">Artile table of ARTDataSet where Artiles will be loaded.</param>
		public void LoadGrpArt(int grpID, ArticleDataSet.ARTDataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				// Selects the live articles of the group whose tax group is also live; an article
				// that points at a deleted tax group is left out even if the article itself is
				// live.
				grpArtListQuery.Parameters.SetValue(QuaneRen.MP2003.Globals.SyncConst.ART.GrpID, grpID);
				dataProvider.LoadData(table, grpArtListQuery);
			}
		}

		/// <summary>
		/// Loads a Artiles of the Artile extend Group.
		/// </summary>
		/// <param name="extGrpID">Identity of loaded Group.</param>
		/// <param name="table">Artile table of ARTDataSet where Artiles will be loaded.</param>
		public void LoadExtGrpArt(int extGrpID, ArticleDataSet.ARTDataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				// The parameter is keyed by the extended-group column of the link table rather
				// than the article table, because the query filters on that link table.
				extGrpArtListQuery.Parameters.SetValue(QuaneRen.MP2003.Globals.SyncConst.ArtExtGrp.ExtGrpID, extGrpID);
				dataProvider.LoadData(table, extGrpArtListQuery);
			}
		}

		/// <summary>
		/// Loads a Unit by ID.
		/// </summary>
		/// <param name="unitID">Identity of loaded Unit.</param>
		/// <param name="table">Unit table of ARTDataSet where Unit will be loaded.</param>
		public void LoadUnit(int unitID, ArticleDataSet.UNITDataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				// Returns the unit only while its deleted flag is 0; no join is involved.
				loadUnitQuery.Parameters.SetValue(QuaneRen.MP2003.Globals.SyncConst.Unit.UnitID, unitID);
				dataProvider.LoadData(table, loadUnitQuery);
			}
		}
		
		/// <summary>
		/// Loads a Packs by ArtID.
		/// </summary>
		/// <param name="artID">Identity of Artile.</param>
		/// <param name="table">Pack table of ARTDataSet where Pack's will be loaded.</param>
		public void LoadPackByArtID(int artID, ArticleDataSet.PACKDataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				// Returns every live pack of the article whose unit is also live, so one article
				// can fill several rows.
				loadPackByArtIDQuery.Parameters.SetValue(QuaneRen.MP2003.Globals.SyncConst.Pack.ArtID, artID);
				dataProvider.LoadData(table, loadPackByArtIDQuery);
			}
		}

		/// <summary>
		/// Loads a Pack by ID.
		/// </summary>
		/// <param name="packID">Identity of loaded Pack.</param>
		/// <param name="table">Pack table of ARTDataSet where Pack will be loaded.</param>
		public void LoadPackByID(int packID, ArticleDataSet.PACKDataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				// The pack is returned only if both it and its unit are live.
				loadPackByIDQuery.Parameters.SetValue(QuaneRen.MP2003.Globals.SyncConst.Pack.PackID, packID);
				dataProvider.LoadData(table, loadPackByIDQuery);
			}
		}

		/// <summary>
		/// Loads a Packs by Barcode.
		/// </summary>
		/// <param name="barcode">Fixed part of barcode body.</param>
		/// <param name="table">Pack table of ARTDataSet where Pack's will be loaded.</param>
		public void LoadPackByBarcode(string barcode, ArticleDataSet.PACKDataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				// Surrounding whitespace is removed before matching, so a code with trailing
				// blanks still equals the stored body; a null barcode throws here, after the table
				// has already been cleared.
				barcode = barcode.Trim();
				loadPackByBarcodeQuery.Parameters.SetValue(
					QuaneRen.MP2003.Globals.SyncConst.Exbarc.ExBarcBody, barcode);
				dataProvider.LoadData(table, loadPackByBarcodeQuery);
			}
		}
		
		/// <summary>
		/// Loads a Barc by ID.
		/// </summary>
		/// <param name="barcID">Identity of loaded Barc.</param>
		/// <param name="table">Barc table of ARTDataSet where Barc will be loaded.</param>
		public void LoadBarcByID(int barcID, ArticleDataSet.BARCDataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				// Returns the barc row only while its deleted flag is 0.
				loadBarcByIDQuery.Parameters.SetValue(QuaneRen.MP2003.Globals.SyncConst.Barc.BarcID, barcID);
				dataProvider.LoadData(table, loadBarcByIDQuery);
			}
		}
		
		/// <summary>
		/// Loads all Barcs.
		/// </summary>
		/// <param name="table">Barc table of ARTDataSet where Barc will be loaded.</param>
		public void LoadAllBarc(ArticleDataSet.BARCDataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				// No parameter is set because the stored query has none; every live barc row is
				// loaded.
				dataProvider.LoadData(table, loadAllBarcQuery);
			}
		}
		
		/// <summary>
		/// Loads all Units.
		/// </summary>
		/// <param name="table">Unit table of ARTDataSet where Unit will be loaded.</param>
		public void LoadAllUnit(ArticleDataSet.UNITDataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				// Like LoadAllBarc, this takes no parameter and loads every live unit.
				dataProvider.LoadData(table, loadAllUnitQuery);
			}
		}

		/// <summary>
		/// Loads a Pack Prices.
		/// </summary>
		/// <param name="packID">Identity of loaded Pack.</param>
		/// <param name="prcLevelID">Identity of price level.</param>
		/// <param name="table">PackPrc table of ARTDataSet where Pack Prices will be loaded.</param>
		public void LoadPackPrc(int packID, int prcLevelID, ArticleDataSet.PACKPRCDataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				// Both parameters must be set before loading, because the price query compares the
				// pack column and the price-level column against separate parameters.
				loadPackPriceQuery.Parameters.SetValue(QuaneRen.MP2003.Globals.SyncConst.PackPrc.PackID, packID);
				// For example, pack 12 at level 3 returns only the live price rows with those two
				// values whose price level row is also live.
				loadPackPriceQuery.Parameters.SetValue(QuaneRen.MP2003.Globals.SyncConst.PackPrc.PrcLevelID, prcLevelID);
				dataProvider.LoadData(table, loadPackPriceQuery);
			}
		}
		
		/// <summary>
		/// Loads a ComposCard by ID.
		/// </summary>
		/// <param name="composCardID">Identity of loaded ComposCard.</param>
		/// <param name="table">ComposCard table of ARTDataSet where ComposCard will be loaded.</param>
		public void LoadComposCardByID(int composCardID, ArticleDataSet.COMPOSCARDDataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				// Returns the card only while its deleted flag is 0.
				loadComposCardByIDQuery.Parameters.SetValue(QuaneRen.MP2003.Globals.SyncConst.ComposCard.ComposCardID, composCardID);
				dataProvider.LoadData(table, loadComposCardByIDQuery);
			}
		}

		/// <summary>
		/// Loads a ComposIngr by ComposCardID.
		/// </summary>
		/// <param name="composCardID">Identity of loaded ComposCard.</param>
		/// <param name="table">ComposIngr table of ARTDataSet where ComposIngr will be loaded.</param>
		public void LoadComposIngrByCartID(int composCardID, ArticleDataSet.COMPOSINGRDataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				// Loads all live ingredient rows that belong to the card, so the result may hold
				// many rows.
				loadComposIngrByCardIDQuery.Parameters.SetValue(QuaneRen.MP2003.Globals.SyncConst.ComposIngr.ComposCardID, composCardID);
				dataProvider.LoadData(table, loadComposIngrByCardIDQuery);
			}
		}

		/// <summary>
		/// Loads a list extend groups of artile by ArtID.
		/// </summary>
		/// <param name="artID">Identity of loaded Artile.</param>
		/// <param name="table">ArtExtGrp table of ARTDataSet where extend groups will be loaded.</param>
		public void LoadArtExtGrp(int artID, ArticleDataSet.ARTEXTGRPDataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				// Fills the table with the article's live link rows, and only while the article
				// itself is live.
				loadArtExtGrpQuery.Parameters.SetValue(QuaneRen.MP2003.Globals.SyncConst.ArtExtGrp.ArtID, artID);
				dataProvider.LoadData(table, loadArtExtGrpQuery);
			}
		}

		/// <summary>
		/// Built once per instance from the static getters below and reused on every call; their
		/// parameter values stay set from the previous call until the next Load method overwrites
		/// them.
		/// </summary>
		private PrepQuery loadArtByIDQuery = GetArtByIDQuery();
		private PrepQuery loadArtByCodeQuery = GetArtByCodeQuery();
		private PrepQuery loadArtByNameQuery = GetArtByNameQuery();
		private PrepQuery grpArtListQuery = GetGrpArtListQuery();
		private PrepQuery extGrpArtListQuery = GetExtGrpArtListQuery();

		/// <summary>
		/// Same per-instance caching for the unit, pack, barc, price and composition queries;
		/// loadAllBarcQuery and loadAllUnitQuery carry no parameters.
		/// </summary>
		private PrepQuery loadUnitQuery				= GetUnitQuery();
		private PrepQuery loadPackByIDQuery			= GetPackByIDQuery();
		private PrepQuery loadPackByArtIDQuery		= GetPackByArtIDQuery();
		private PrepQuery loadPackByBarcodeQuery	= GetPackByBarcodeQuery();
		private PrepQuery loadBarcByIDQuery			= GetBarcByIDQuery();
		private PrepQuery loadAllBarcQuery			= GetAllBarcQuery();
		private PrepQuery loadAllUnitQuery			= GetAllUnitQuery();
		private PrepQuery loadPackPriceQuery			= GetPackPriceQuery();
		private PrepQuery loadComposCardByIDQuery	= GetComposCardByIDQuery();
		private PrepQuery loadComposIngrByCardIDQuery = GetComposIngrByCardIDQuery();
		private PrepQuery loadArtExtGrpQuery			= GetArtExtGrpQuery();

		#region PrepQuery getters
		
		/// <summary>
		/// {0} is the parameter prefix, so {3}={0}{3} compares the group column against a parameter
		/// named after that same column, which is why the QueryParam below is created with that
		/// name. The tax-group join, with both deleted flags at 0, drops articles whose tax group
		/// is deleted.
		/// </summary>
		private static PrepQuery GetGrpArtListQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			string queryText = "";
			queryText = string.Format(
				"select {1}.* from {1},{2} where {3}={0}{3} and {1}.{4}=0 and {1}.{5}={2}.{6} and {2}.{4}=0",
				QueryParam.ParamsPref,
				SyncConst.ART.TableName,
				SyncConst.TaxGrp.TableName,
				SyncConst.ART.GrpID,
				SyncConst.DelFlagField,
				SyncConst.ART.TaxGrpID,
				SyncConst.TaxGrp.TaxGrpID);
			parameters.Add(new QueryParam(SyncConst.ART.TableName, SyncConst.ART.GrpID, SyncConst.ART.GrpID));
			return new PrepQuery(queryText, parameters);
		}

		/// <summary>
		/// Joins articles, tax groups and the article-extended-group link table: link rows carrying
		/// the requested extended group point to articles by ArtID, and all three tables must have
		/// their deleted flag at 0.
		/// </summary>
		private static PrepQuery GetExtGrpArtListQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			string queryText = "";
			queryText = string.Format(
				"select {1}.* from {1},{2},{3} where {4}={0}{4} and {1}.{5}=0 and {1}.{6}={2}.{7} and {2}.{5}=0 and {3}.{8}={1}.{9} and {3}.{5}=0",
				QueryParam.ParamsPref,
				SyncConst.ART.TableName,
				SyncConst.TaxGrp.TableName,
				SyncConst.ArtExtGrp.TableName,
				SyncConst.ArtExtGrp.ExtGrpID,
				SyncConst.DelFlagField,
				SyncConst.ART.TaxGrpID,
				SyncConst.TaxGrp.TaxGrpID,
				SyncConst.ArtExtGrp.ArtID,
				SyncConst.ART.ArtID);
			parameters.Add(new QueryParam(SyncConst.ArtExtGrp.TableName, SyncConst.ArtExtGrp.ExtGrpID, SyncConst.ArtExtGrp.ExtGrpID));
			return new PrepQuery(queryText, parameters);
		}

		/// <summary>
		/// The ID, code and name lookups share one template and differ only in the column placed in
		/// slot {3} and the matching parameter.
		/// </summary>
		private static PrepQuery GetArtByIDQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			string queryText = "";
			queryText = string.Format(
				"select {1}.* from {1},{2} where {3}={0}{3} and {1}.{4}=0 and {1}.{5}={2}.{6} and {2}.{4}=0",
				QueryParam.ParamsPref,
				SyncConst.ART.TableName,
				SyncConst.TaxGrp.TableName,
				SyncConst.ART.ArtID,
				SyncConst.DelFlagField,
				SyncConst.ART.TaxGrpID,
				SyncConst.TaxGrp.TaxGrpID);
			parameters.Add(new QueryParam(SyncConst.ART.TableName, SyncConst.ART.ArtID, SyncConst.ART.ArtID));
			return new PrepQuery(queryText, parameters);
		}

		private static PrepQuery GetArtByCodeQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			string queryText = "";
			queryText = string.Format(
				"select {1}.* from {1},{2} where {3}={0}{3} and {1}.{4}=0 and {1}.{5}={2}.{6} and {2}.{4}=0",
				QueryParam.ParamsPref,
				SyncConst.ART.TableName,
				SyncConst.TaxGrp.TableName,
				SyncConst.ART.ArtCode,
				SyncConst.DelFlagField,
				SyncConst.ART.TaxGrpID,
				SyncConst.TaxGrp.TaxGrpID);
			parameters.Add(new QueryParam(SyncConst.ART.TableName, SyncConst.ART.ArtCode, SyncConst.ART.ArtCode));
			return new PrepQuery(queryText, parameters);
		}

		private static PrepQuery GetArtByNameQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			string queryText = "";
			queryText = string.Format(
				"select {1}.* from {1},{2} where {3}={0}{3} and {1}.{4}=0 and {1}.{5}={2}.{6} and {2}.{4}=0",
				QueryParam.ParamsPref,
				SyncConst.ART.TableName,
				SyncConst.TaxGrp.TableName,
				SyncConst.ART.ArtName,
				SyncConst.DelFlagField,
				SyncConst.ART.TaxGrpID,
				SyncConst.TaxGrp.TaxGrpID);
			parameters.Add(new QueryParam(SyncConst.ART.TableName, SyncConst.ART.ArtName, SyncConst.ART.ArtName));
			return new PrepQuery(queryText, parameters);
		}

		/// <summary>
		/// Builds a one-off LIKE query on the article name and fills in the pattern itself, so
		/// callers pass only the plain text.
		/// </summary>
		private static PrepQuery GetArtBySubNameQuery(string artSubName, bool useStartWith)
		{
			QueryParamCollection parameters = new QueryParamCollection();
			string queryText = "";
			// Each percent sign in the input gets a backslash in front of it before the pattern is
			// assembled; e.g. "5%" becomes "5\%". A null input throws here.
			artSubName = artSubName.Replace("%", "\\%");

			string percent = "";
			// A leading wildcard is added only for the anywhere-in-name search; the trailing one
			// is always appended below.
			if (!useStartWith) percent = "%";
			queryText = string.Format(
				"select {1}.* from {1},{2} where {3} like {0}{3} and {1}.{4}=0 and {1}.{5}={2}.{6} and {2}.{4}=0",
				QueryParam.ParamsPref,
				SyncConst.ART.TableName,
				SyncConst.TaxGrp.TableName,
				SyncConst.ART.ArtName,
				SyncConst.DelFlagField,
				SyncConst.ART.TaxGrpID,
				SyncConst.TaxGrp.TaxGrpID);
			parameters.Add(new QueryParam(SyncConst.ART.TableName, SyncConst.ART.ArtName, SyncConst.ART.ArtName));
			PrepQuery query = new PrepQuery(queryText, parameters);
			// Worked example: input "5%" gives "%5\%%" when useStartWith is false and "5\%%" when
			// it is true.
			query.Parameters.SetValue(SyncConst.ART.ArtName, percent + artSubName + "%");
			return query;
		}

		/// <summary>
		/// A single-table lookup; {0}{2} forms the parameter placeholder named after the UnitID
		/// column.
		/// </summary>
		private static PrepQuery GetUnitQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			string queryText = "";
			queryText = string.Format(
				"select * from {1} where {2}={0}{2} and {3}=0",
				QueryParam.ParamsPref,
				SyncConst.Unit.TableName,
				SyncConst.Unit.UnitID,
				SyncConst.DelFlagField);
			parameters.Add(new QueryParam(SyncConst.Unit.TableName, SyncConst.Unit.UnitID, SyncConst.Unit.UnitID));
			return new PrepQuery(queryText, parameters);
		}

		/// <summary>
		/// Joins the unit table so that a pack whose unit is deleted is not returned.
		/// </summary>
		private static PrepQuery GetPackByIDQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();

			string queryText = "";
			queryText = string.Format(
				"select {1}.* from {1},{2} where {3}={0}{3} and {1}.{4}=0 and {1}.{5}={2}.{6} and {2}.{4}=0",
				QueryParam.ParamsPref,
				SyncConst.Pack.TableName,
				SyncConst.Unit.TableName,
				SyncConst.Pack.PackID,
				SyncConst.DelFlagField,
				SyncConst.Pack.UnitID,
				SyncConst.Unit.UnitID);
			parameters.Add(new QueryParam(SyncConst.Pack.TableName, SyncConst.Pack.PackID, SyncConst.Pack.PackID));
			return new PrepQuery(queryText, parameters);
		}

		/// <summary>
		/// Same template as the pack-by-ID query, filtered on the pack's article column instead, so
		/// it can yield several packs.
		/// </summary>
		private static PrepQuery GetPackByArtIDQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();

			string queryText = "";
			queryText = string.Format(
				"select {1}.* from {1},{2} where {3}={0}{3} and {1}.{4}=0 and {1}.{5}={2}.{6} and {2}.{4}=0",
				QueryParam.ParamsPref,
				SyncConst.Pack.TableName,
				SyncConst.Unit.TableName,
				SyncConst.Pack.ArtID,
				SyncConst.DelFlagField,
				SyncConst.Pack.UnitID,
				SyncConst.Unit.UnitID);
			parameters.Add(new QueryParam(SyncConst.Pack.TableName, SyncConst.Pack.ArtID, SyncConst.Pack.ArtID));
			return new PrepQuery(queryText, parameters);
		}

		/// <summary>
		/// Matches the extended barcode body, then follows its PackID to the pack and the pack's
		/// UnitID to the unit; only pack columns are returned, and each of the three rows must have
		/// a zero deleted flag.
		/// </summary>
		private static PrepQuery GetPackByBarcodeQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			string queryText = "";
			queryText = string.Format(
				"select {1}.* from {1},{2},{3} where {4}={0}{4} and {2}.{5}=0 and {2}.{6}={1}.{7} and {1}.{5}=0 and {1}.{8}={3}.{9} and {3}.{5}=0",
				QueryParam.ParamsPref,
				SyncConst.Pack.TableName,
				SyncConst.Exbarc.TableName,
				SyncConst.Unit.TableName,
				SyncConst.Exbarc.ExBarcBody,
				SyncConst.DelFlagField,
				SyncConst.Exbarc.PackID,
				SyncConst.Pack.PackID,
				SyncConst.Pack.UnitID,
				SyncConst.Unit.UnitID);
			parameters.Add(new QueryParam(SyncConst.Exbarc.TableName, SyncConst.Exbarc.ExBarcBody, SyncConst.Exbarc.ExBarcBody));
			return new PrepQuery(queryText, parameters);
		}

		/// <summary>
		/// A single-table lookup by BarcID, limited to rows whose deleted flag is 0.
		/// </summary>
		private static PrepQuery GetBarcByIDQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			string queryText = "";
			queryText = string.Format(
				"select * from {1} where {2}={0}{2} and {3}=0",
				QueryParam.ParamsPref,
				SyncConst.Barc.TableName,
				SyncConst.Barc.BarcID,
				SyncConst.DelFlagField);
			parameters.Add(new QueryParam(SyncConst.Barc.TableName, SyncConst.Barc.BarcID, SyncConst.Barc.BarcID));
			return new PrepQuery(queryText, parameters);
		}
		/// <summary>
		/// Returns every barc row whose deleted flag is 0; the parameter collection stays empty.
		/// </summary>
		private static PrepQuery GetAllBarcQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			string queryText = "";
			queryText = string.Format(
				"select * from {1} where {2}=0",
				QueryParam.ParamsPref,
				SyncConst.Barc.TableName,
				SyncConst.DelFlagField);
			return new PrepQuery(queryText, parameters);
		}
		/// <summary>
		/// Returns every unit row whose deleted flag is 0; the parameter collection stays empty.
		/// </summary>
		private static PrepQuery GetAllUnitQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			string queryText = "";
			queryText = string.Format(
				"select * from {1} where {2}=0",
				QueryParam.ParamsPref,
				SyncConst.Unit.TableName,
				SyncConst.DelFlagField);
			return new PrepQuery(queryText, parameters);
		}
		
		/// <summary>
		/// Takes two parameters, pack and price level, both named after PackPrc columns; the join
		/// to the price level table requires that level row to be live as well.
		/// </summary>
		private static PrepQuery GetPackPriceQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();

			string queryText = "";
			queryText = string.Format(
				"select {1}.* from {1},{2} where {3}={0}{3} and {1}.{4}={0}{4} and {1}.{4}={2}.{5} and {1}.{6}=0 and {2}.{6}=0",
				QueryParam.ParamsPref,
				SyncConst.PackPrc.TableName,
				SyncConst.PrcLevel.TableName,
				SyncConst.PackPrc.PackID,
				SyncConst.PackPrc.PrcLevelID,
				SyncConst.PrcLevel.PrcLevelID,
				SyncConst.DelFlagField);
			parameters.Add(new QueryParam(SyncConst.PackPrc.TableName, SyncConst.PackPrc.PackID, SyncConst.PackPrc.PackID));
			parameters.Add(new QueryParam(SyncConst.PackPrc.TableName, SyncConst.PackPrc.PrcLevelID, SyncConst.PackPrc.PrcLevelID));
			return new PrepQuery(queryText, parameters);
		}

		/// <summary>
		/// A single-table lookup of one composition card by its ID, limited to live rows.
		/// </summary>
		private static PrepQuery GetComposCardByIDQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			string queryText = "";
			queryText = string.Format(
				"select * from {1} where {2}={0}{2} and {3}=0",
				QueryParam.ParamsPref,
				SyncConst.ComposCard.TableName,
				SyncConst.ComposCard.ComposCardID,
				SyncConst.DelFlagField);
			parameters.Add(new QueryParam(SyncConst.ComposCard.TableName, SyncConst.ComposCard.ComposCardID, SyncConst.ComposCard.ComposCardID));
			return new PrepQuery(queryText, parameters);
		}
		/// <summary>
		/// Filters the ingredient table on its card column, so it returns all live ingredients of
		/// one card.
		/// </summary>
		private static PrepQuery GetComposIngrByCardIDQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			string queryText = "";
			queryText = string.Format(
				"select * from {1} where {2}={0}{2} and {3}=0",
				QueryParam.ParamsPref,
				SyncConst.ComposIngr.TableName,
				SyncConst.ComposIngr.ComposCardID,
				SyncConst.DelFlagField);
			parameters.Add(new QueryParam(SyncConst.ComposIngr.TableName, SyncConst.ComposIngr.ComposCardID, SyncConst.ComposIngr.ComposCardID));
			return new PrepQuery(queryText, parameters);
		}

		/// <summary>
		/// Selects only the link-table columns for one article, requiring both the article row and
		/// each link row to have a deleted flag of 0.
		/// </summary>
		private static PrepQuery GetArtExtGrpQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			string queryText = "";
			queryText = string.Format(
				"select {2}.* from {1},{2} where {1}.{3}={0}{3} and {1}.{4}=0 and {1}.{3}={2}.{5} and {2}.{4}=0",
				QueryParam.ParamsPref,
				SyncConst.ART.TableName,
				SyncConst.ArtExtGrp.TableName,
				SyncConst.ART.ArtID,
				SyncConst.DelFlagField,
				SyncConst.ArtExtGrp.ArtID);
			parameters.Add(new QueryParam(SyncConst.ART.TableName, SyncConst.ART.ArtID, SyncConst.ART.ArtID));
			return new PrepQuery(queryText, parameters);
		}
		#endregion
	}
}
