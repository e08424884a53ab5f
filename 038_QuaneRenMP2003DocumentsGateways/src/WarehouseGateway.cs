/*
 * Loads warehouse rows into a caller-supplied WAREHOUSE table. It can load one warehouse by ID
 * with or without the delete-flag filter, all non-deleted warehouses, or the warehouses linked to
 * a firm through a firm-warehouse table. Queries are built once per instance. Each load clears the
 * table, sets a parameter where one is needed and runs the query under a lock on the data
 * provider. LoadWarehouse differs: it asks the provider for a direct load by table name and ID
 * rather than running a prepared query.
 */
using System;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Documents.Gateways
{
	public class WarehouseGateway : Gateway
	{
		PrepQuery loadAliveWarehouseQuery = GetAliveWarehouseQuery();
		PrepQuery loadWarehouseQuery = GetWarehouseQuery();
		PrepQuery loadAllAliveWarehousesQuery = GetAllAliveWarehousesQuery();
		PrepQuery loadAliveWarehouseByFirmIDQuery = GetAliveWarehouseByFirmIDQuery();

		#region Public

		public WarehouseGateway(DataProvider dataProvider) : base(dataProvider)
		{

		}

		public void LoadAliveWarehouse(int warehouseID, CompanyDataSet.WAREHOUSEDataTable table)
		{
			lock (dataProvider)
			{
				// Clearing first leaves the table empty when no warehouse with this ID has a zero
				// delete flag.
				table.Clear();

				loadAliveWarehouseQuery.Parameters.SetValue(SyncConst.Warehouse.WarehouseID, warehouseID);
				dataProvider.LoadData(table, loadAliveWarehouseQuery);
			}
		}

		public void LoadWarehouse(int warehouseID, CompanyDataSet.WAREHOUSEDataTable table)
		{
			lock (dataProvider)
			{
				table.Clear();

				// The table's own TableName tells DirectLoad which table to read, with warehouseID
				// as the key.
				dataProvider.DirectLoad(table.TableName, warehouseID, table);
			}
		}

		public void LoadAllAliveWarehouses(CompanyDataSet.WAREHOUSEDataTable table)
		{
			lock (dataProvider)
			{
				table.Clear();
				dataProvider.LoadData(table, loadAllAliveWarehousesQuery);
			}
		}

		public void LoadAliveWarehouseByFirmID(int firmID, CompanyDataSet.WAREHOUSEDataTable table)
		{
			lock (dataProvider)
			{
				table.Clear();

				// The parameter is registered under the link table's FirmID column, which matches
				// the builder below.
				loadAliveWarehouseByFirmIDQuery.Parameters.SetValue(SyncConst.FirmWarehouse.FirmID, firmID);
				dataProvider.LoadData(table, loadAliveWarehouseByFirmIDQuery);
			}
		}

		#endregion

		#region Private

		private static PrepQuery GetAliveWarehouseQuery()
		{
			QueryParamCollection queryParams = new QueryParamCollection();
			string query = "";

			query = String.Format("select * from {1} where {2}={0}{2} and {3}=0",
				QueryParam.ParamsPref,
				SyncConst.Warehouse.TableName,
				SyncConst.Warehouse.WarehouseID,
				SyncConst.DelFlagField
				);

			queryParams.Add(
				new QueryParam(
				SyncConst.Warehouse.TableName, 
				SyncConst.Warehouse.WarehouseID, 
				SyncConst.Warehouse.WarehouseID)
				);

			PrepQuery table = new PrepQuery(query, queryParams);

			return table;
		}

		private static PrepQuery GetAliveWarehouseByFirmIDQuery()
		{
			QueryParamCollection queryParams = new QueryParamCollection();
			string query = "";

			// Joins warehouses to the link table on warehouse ID and keeps a row only when both
			// the warehouse and the link have flag 0. Selecting {1}.* returns only warehouse
			// columns, so the rows fit the WAREHOUSE table. A warehouse with two live links to the
			// same firm appears twice.
			query = String.Format("select {1}.* from {1},{2} where {5}={0}{5} and {2}.{4}={1}.{3} and {2}.{6}=0 and {1}.{6}=0",
				QueryParam.ParamsPref,
				SyncConst.Warehouse.TableName,
				SyncConst.FirmWarehouse.TableName,
				SyncConst.Warehouse.WarehouseID,
				SyncConst.FirmWarehouse.WarehouseID,
				SyncConst.FirmWarehouse.FirmID,
				SyncConst.DelFlagField
			);

			queryParams.Add(
				new QueryParam(
				SyncConst.FirmWarehouse.TableName, 
				SyncConst.FirmWarehouse.FirmID, 
				SyncConst.FirmWarehouse.FirmID)
				);

			PrepQuery table = new PrepQuery(query, queryParams);

			return table;
		}

		private static PrepQuery GetWarehouseQuery()
		{
			QueryParamCollection queryParams = new QueryParamCollection();
			string query = "";

			// Has no delete-flag condition, so it also matches warehouses flagged as deleted.
			query = String.Format("select * from {1} where {2}={0}{2}",
				QueryParam.ParamsPref,
				SyncConst.Warehouse.TableName,
				SyncConst.Warehouse.WarehouseID
				);

			queryParams.Add(
				new QueryParam(
				SyncConst.Warehouse.TableName, 
				SyncConst.Warehouse.WarehouseID, 
				SyncConst.Warehouse.WarehouseID)
				);

			PrepQuery table = new PrepQuery(query, queryParams);

			return table;
		}

		private static PrepQuery GetAllAliveWarehousesQuery()
		{
			QueryParamCollection queryParams = new QueryParamCollection();
			string query = "";

			// Only the delete-flag condition applies, so no parameter is registered. ParamsPref is
			// passed but not referenced by the format string.
			query = String.Format("select * from {1} where {2}=0",
				QueryParam.ParamsPref,
				SyncConst.Warehouse.TableName,
				SyncConst.DelFlagField
				);

			return new PrepQuery(query, queryParams);
		}

		#endregion
	}
}
