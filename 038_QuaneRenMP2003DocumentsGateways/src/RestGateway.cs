/*
 * Reads live stock-rest rows for a sales area and a warehouse into a caller-supplied typed table,
 * optionally narrowed to one pack or to every pack of the articles in a goods group. The three
 * parameterised queries are built once per instance. Each load method locks the shared provider,
 * clears the table, writes its parameter values into the matching query and runs it.
 */
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Documents.Gateways
{
	/// <summary>
	/// RestGateway - класс работы с данными из таблицы остатков
	/// </summary>
	public sealed class RestGateway: Gateway
	{
		#region Queries
		/// <summary>
		/// The query objects keep their parameter values between calls. Each method overwrites
		/// every parameter it uses, so no value from an earlier call carries over.
		/// </summary>
		private PrepQuery loadAliveRestQuery = GetAliveRestQuery();
		private PrepQuery loadAliveRestByPackQuery = GetAliveRestByPackQuery();
		private PrepQuery loadAliveRestByGrpQuery = LoadAliveRestByGrpQuery();
		#endregion

		#region constructor
		public RestGateway(DataProvider dataProvider): base (dataProvider) { }
		#endregion

		#region public методы
		public void LoadAliveRest(int sareaID, int warehouseID, ArticleDataSet.RESTDataTable table)
		{
			lock (dataProvider)
			{
				table.Clear();
				// For example, sareaID 3 and warehouseID 7 return only rest rows with area 3,
				// warehouse 7 and a zero deletion flag.
				loadAliveRestQuery.Parameters.SetValue(SyncConst.Rest.SAreaID, sareaID);
				loadAliveRestQuery.Parameters.SetValue(SyncConst.Rest.WarehouseID, warehouseID);
				dataProvider.LoadData(table, loadAliveRestQuery);
			}
		}

		/// <summary>
		/// This overload adds the pack ID as a third filter and uses its own prepared query.
		/// </summary>
		public void LoadAliveRest(int sareaID, int warehouseID, int packID, ArticleDataSet.RESTDataTable table)
		{
			lock (dataProvider)
			{
				table.Clear();
				loadAliveRestByPackQuery.Parameters.SetValue(SyncConst.Rest.SAreaID, sareaID);
				loadAliveRestByPackQuery.Parameters.SetValue(SyncConst.Rest.WarehouseID, warehouseID);
				loadAliveRestByPackQuery.Parameters.SetValue(SyncConst.Rest.PackID, packID);
				dataProvider.LoadData(table, loadAliveRestByPackQuery);
			}
		}

		public void LoadAliveRestByGrp(int sareaID, int warehouseID, int grpID, ArticleDataSet.RESTDataTable table)
		{
			lock (dataProvider)
			{
				table.Clear();
				loadAliveRestByGrpQuery.Parameters.SetValue(SyncConst.Rest.SAreaID, sareaID);
				loadAliveRestByGrpQuery.Parameters.SetValue(SyncConst.Rest.WarehouseID, warehouseID);
				loadAliveRestByGrpQuery.Parameters.SetValue(SyncConst.Grp.GrpID, grpID);
				dataProvider.LoadData(table, loadAliveRestByGrpQuery);
			}
		}
		#endregion

		#region private static запросы
		private static PrepQuery GetAliveRestQuery()
		{
			QueryParamCollection paramCollection = new QueryParamCollection();
			string query = "";
			// Each "{n}={0}{n}" pair becomes column=prefix+column, the placeholder name that the
			// QueryParam registered for that column fills.
			query = string.Format("select * from {1} where {2}={0}{2} and {3}={0}{3} and {4}=0", 
				QueryParam.ParamsPref, 
				SyncConst.Rest.TableName,
				SyncConst.Rest.SAreaID,
				SyncConst.Rest.WarehouseID,
				SyncConst.DelFlagField
				);
			paramCollection.Add(new QueryParam(SyncConst.Rest.TableName, SyncConst.Rest.SAreaID, SyncConst.Rest.SAreaID));
			paramCollection.Add(new QueryParam(SyncConst.Rest.TableName, SyncConst.Rest.WarehouseID, SyncConst.Rest.WarehouseID));
			return new PrepQuery(query, paramCollection);
		}

		private static PrepQuery GetAliveRestByPackQuery()
		{
			QueryParamCollection paramCollection = new QueryParamCollection();
			string query = "";
			// Same as the query above, with an extra pack-ID placeholder ahead of the
			// deletion-flag test.
			query = string.Format("select * from {1} where {2}={0}{2} and {3}={0}{3} and {4}={0}{4} and {5}=0", 
				QueryParam.ParamsPref, 
				SyncConst.Rest.TableName,
				SyncConst.Rest.SAreaID,
				SyncConst.Rest.WarehouseID,
				SyncConst.Rest.PackID,
				SyncConst.DelFlagField
				);
			paramCollection.Add(new QueryParam(SyncConst.Rest.TableName, SyncConst.Rest.SAreaID, SyncConst.Rest.SAreaID));
			paramCollection.Add(new QueryParam(SyncConst.Rest.TableName, SyncConst.Rest.WarehouseID, SyncConst.Rest.WarehouseID));
			paramCollection.Add(new QueryParam(SyncConst.Rest.TableName, SyncConst.Rest.PackID, SyncConst.Rest.PackID));
			return new PrepQuery(query, paramCollection);
		}

		private static PrepQuery LoadAliveRestByGrpQuery()
		{
			QueryParamCollection paramCollection = new QueryParamCollection();
			string query = "";
			// Joins group, article, pack and rest tables. The group row and the articles both
			// match the group placeholder, packs are tied to those articles by article ID, and
			// rest rows are tied to those packs by pack ID and filtered by area and warehouse.
			// Every joined table must have a zero deletion flag. Only rest columns are selected,
			// so the result fits the rest table.
			query = string.Format("select {4}.* from {1},{2},{3},{4} where {1}.{8}={0}{8} and {2}.{8}={0}{8} and {1}.{10}=0 and {2}.{10}=0 and {2}.{9}={3}.{9} and {3}.{10}=0 and {4}.{5}={0}{5} and {4}.{6}={0}{6} and {4}.{10}=0 and {4}.{7}={3}.{7}", 
				QueryParam.ParamsPref, 
				SyncConst.Grp.TableName,
				SyncConst.ART.TableName,
				SyncConst.Pack.TableName,
				SyncConst.Rest.TableName,
				SyncConst.Rest.SAreaID,
				SyncConst.Rest.WarehouseID,
				SyncConst.Rest.PackID,
				SyncConst.Grp.GrpID,
				SyncConst.ART.ArtID,
				SyncConst.DelFlagField
				);
			paramCollection.Add(new QueryParam(SyncConst.Rest.TableName, SyncConst.Rest.SAreaID, SyncConst.Rest.SAreaID));
			paramCollection.Add(new QueryParam(SyncConst.Rest.TableName, SyncConst.Rest.WarehouseID, SyncConst.Rest.WarehouseID));
			// The group-ID placeholder appears twice in the text but is registered once, so one
			// SetValue call fills both occurrences.
			paramCollection.Add(new QueryParam(SyncConst.Grp.TableName, SyncConst.Grp.GrpID, SyncConst.Grp.GrpID));
			return new PrepQuery(query, paramCollection);
		}
		#endregion
	}
}
