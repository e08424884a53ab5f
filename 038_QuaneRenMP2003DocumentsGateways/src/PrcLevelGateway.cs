/*
 * Reads price level rows into a caller's PRCLEVEL table, either by ID, by sales area, or all at
 * once. Every public method locks the shared data provider, clears the table, sets a value on one
 * of four prepared queries and loads the result. The static builders create those queries once per
 * gateway, and each query's parameter value is overwritten on every call. So the value must be set
 * and the data loaded inside the same lock. A row counts as deleted when its delete-flag column is
 * nonzero.
 */
using System.Data.SqlClient;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Documents.Gateways
{
	/// <summary>
	/// Loads price levels.
	/// </summary>
	public sealed class PrcLevelGateway : Gateway
	{
		/// <summary>
		/// Built once when the gateway is created and reused afterwards; only its parameter value
		/// changes between calls.
		/// </summary>
		private PrepQuery loadAlivePrcLevelQuery = GetAlivePrcLevelQuery();		
		private PrepQuery loadPrcLevelQuery = GetPrcLevelQuery();		
		private PrepQuery loadAllAlivePrcLevelQuery = GetAllAlivePrcLevelQuery();
		private PrepQuery loadAlivePrcLevelBySAreaIDQuery = GetAlivePrcLevelBySAreaIDQuery();

		
		public PrcLevelGateway(DataProvider dataProvider) : base (dataProvider)
		{			
		}

		/// <summary>
		/// load non-deleted price level
		/// </summary>
		public void LoadAlive(int prcLevelID, CompanyDataSet.PRCLEVELDataTable table)
		{
			// The lock covers the clear, the parameter set and the load together, so another
			// caller of the same provider cannot change this shared query's value in between.
			lock(dataProvider)
			{
				// Clearing first leaves only this call's rows; an ID with no live row leaves the
				// table empty.
				table.Clear();
				loadAlivePrcLevelQuery.Parameters.SetValue(SyncConst.PrcLevel.PrcLevelID, prcLevelID);
				dataProvider.LoadData(table, loadAlivePrcLevelQuery);
			}
		}

		/// <summary>
		/// load price level
		/// </summary>
		public void Load(int prcLevelID, CompanyDataSet.PRCLEVELDataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				// Unlike LoadAlive, this query has no delete-flag test, so a deleted price level
				// is still loaded.
				loadPrcLevelQuery.Parameters.SetValue(SyncConst.PrcLevel.PrcLevelID, prcLevelID);
				dataProvider.LoadData(table, loadPrcLevelQuery);
			}
		}

		/// <summary>
		/// load all non-deleted price levels
		/// </summary>
		public void LoadAllAlive(CompanyDataSet.PRCLEVELDataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				// No parameter to set: the query returns every price level whose delete flag is 0.
				dataProvider.LoadData(table, loadAllAlivePrcLevelQuery);
			}
		}

		/// <summary>
		/// load non-deleted price levels of sales area
		/// </summary>
		public void LoadAliveBySAreaID(int sareaID, CompanyDataSet.PRCLEVELDataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				// The value is set under the SArea ID name because that is the parameter the
				// builder registers.
				loadAlivePrcLevelBySAreaIDQuery.Parameters.SetValue(SyncConst.SArea.SAreaID, sareaID);
				dataProvider.LoadData(table, loadAlivePrcLevelBySAreaIDQuery);
			}
		}


		#region static--fill queries

		static private PrepQuery GetAlivePrcLevelQuery()
		{
			QueryParamCollection querys = new QueryParamCollection();
			string sql = "";
			// The placeholder is the parameter prefix joined to the column name, so the parameter
			// name always matches the column it is compared with; every builder here follows this
			// pattern.
			sql = string.Format("select * from {1} where {2}={0}{2} and {3}=0",
				QueryParam.ParamsPref,
				SyncConst.PrcLevel.TableName,
				SyncConst.PrcLevel.PrcLevelID,
				SyncConst.DelFlagField);
			// Registers the parameter that the public methods fill by the price level ID name.
			querys.Add(new QueryParam(SyncConst.PrcLevel.TableName,
				SyncConst.PrcLevel.PrcLevelID,
				SyncConst.PrcLevel.PrcLevelID));
			return new PrepQuery (sql, querys);
		}

		static private PrepQuery GetPrcLevelQuery()
		{
			QueryParamCollection querys = new QueryParamCollection();
			string sql = "";
			sql = string.Format("select * from {1} where {2}={0}{2}",
				QueryParam.ParamsPref,
				SyncConst.PrcLevel.TableName,
				SyncConst.PrcLevel.PrcLevelID);
			querys.Add(new QueryParam(SyncConst.PrcLevel.TableName,
				SyncConst.PrcLevel.PrcLevelID,
				SyncConst.PrcLevel.PrcLevelID));
			return new PrepQuery (sql, querys);
		}

		static private PrepQuery GetAllAlivePrcLevelQuery()
		{
			QueryParamCollection querys = new QueryParamCollection();
			string sql = "";
			sql = string.Format("select * from {0} where {1}=0",
				SyncConst.PrcLevel.TableName,
				SyncConst.DelFlagField);
			return new PrepQuery (sql, querys);
		}

		static private PrepQuery GetAlivePrcLevelBySAreaIDQuery()
		{
			QueryParamCollection querys = new QueryParamCollection();
			string sql = "";
			// Two selects are joined by a union. The first finds live price levels linked to the
			// sales area through live SAreaPrc rows. The second finds the price level that the
			// SArea row itself points to. Both halves share one placeholder, so a single value
			// fills both. UNION returns a price level only once when both paths find it.
			sql = string.Format(
				"select {1}.* from {1},{2} where {2}.{4}={0}{4} and {1}.{5}={2}.{6} and {1}.{9}=0 and {2}.{9}=0 "
				+ "union "
				+ "select {1}.* from {1},{3} where {3}.{7}={0}{4} and {3}.{8}={1}.{5} and {1}.{9}=0",
				QueryParam.ParamsPref,// two queries, one parameter
				SyncConst.PrcLevel.TableName,
				SyncConst.SAreaPrc.TableName,
				SyncConst.SArea.TableName,
				SyncConst.SAreaPrc.SAreaID,
				SyncConst.PrcLevel.PrcLevelID,
				SyncConst.SAreaPrc.PrcLevelID,
				SyncConst.SArea.SAreaID,
				SyncConst.SArea.PrcLevelID,
				SyncConst.DelFlagField);
			querys.Add(new QueryParam(SyncConst.SArea.TableName,
				SyncConst.SArea.SAreaID,
				SyncConst.SArea.SAreaID));
			return new PrepQuery (sql, querys);
		}

		#endregion
	}
}
