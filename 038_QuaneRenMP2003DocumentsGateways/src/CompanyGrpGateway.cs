/*
 * Reads company groups, which form a tree through a parent-group column, and the companies that
 * belong to a group, each into a caller-supplied data table. Queries are built once per instance,
 * and their parameters are set and run under a lock on the data provider. Every query here filters
 * on a delete flag of 0, so deleted groups and companies are left out. LoadChildGrp first confirms
 * that the parent group exists before loading its children.
 */
using System;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Documents.Gateways
{
	public sealed class CompanyGrpGateway : Gateway
	{
		private PrepQuery loadGrpQuery = GetGrpQuery();
		private PrepQuery loadChildGrpQuery = GetChildGrpQuery();
		private PrepQuery loadRootGrpQuery = GetRootGrpQuery();
		private PrepQuery grpAliveCompanyListQuery = GetGrpAliveCompanyListQuery();

		public CompanyGrpGateway(DataProvider dataProvider) : base(dataProvider)
		{
		}

		public void LoadGrp(int grpID, CompanyDataSet.COMPANYGRPDataTable table)
		{
			lock (dataProvider)
			{
				table.Clear();

				loadGrpQuery.Parameters.SetValue(SyncConst.CompanyGrp.CompanyGrpID, grpID);
				dataProvider.LoadData(table, loadGrpQuery);
			}
		}

		public void LoadChildGrp(int grpID, CompanyDataSet.COMPANYGRPDataTable table)
		{
			lock (dataProvider)
			{
				table.Clear();

				// Calling LoadGrp while already holding the lock works because C# locks are
				// re-entrant for the same thread. This step checks that the group exists and is
				// not flagged deleted.
				LoadGrp(grpID, table);
				if (table.Rows.Count == 0)
				{
					// A missing or deleted group throws, whereas a group that merely has no
					// children returns an empty table.
					throw new NotFoundException(String.Format(CultureStrings.CompanyGrpNotFound, grpID));
				}

				// Removes the group's own row so that the table ends up holding children only.
				table.Clear();

				loadChildGrpQuery.Parameters.SetValue(SyncConst.CompanyGrp.ParentCompanyGrpID, grpID);
				dataProvider.LoadData(table, loadChildGrpQuery);
			}
		}

		/// <summary>
		/// Root groups are those whose parent column is null, so this query takes no parameter.
		/// </summary>
		public void LoadRootGrp(CompanyDataSet.COMPANYGRPDataTable table)
		{
			lock (dataProvider)
			{
				table.Clear();
				dataProvider.LoadData(table, loadRootGrpQuery);
			}
		}

		public void LoadGrpAliveCompany(int grpID, CompanyDataSet.COMPANYDataTable table)
		{
			lock (dataProvider)
			{
				table.Clear();

				grpAliveCompanyListQuery.Parameters.SetValue(SyncConst.Company.CompanyGrpID, grpID);
				dataProvider.LoadData(table, grpAliveCompanyListQuery);
			}
		}

		private static PrepQuery GetGrpQuery()
		{
			QueryParamCollection queryParams = new QueryParamCollection();
			string query = "";

			query = String.Format("select * from {1} where {2}={0}{2} and {3}=0",
				QueryParam.ParamsPref,
				SyncConst.CompanyGrp.TableName,
				SyncConst.CompanyGrp.CompanyGrpID,
				SyncConst.DelFlagField
			);

			queryParams.Add(
				new QueryParam(
					SyncConst.CompanyGrp.TableName,
					SyncConst.CompanyGrp.CompanyGrpID,
					SyncConst.CompanyGrp.CompanyGrpID
				)
			);

			return new PrepQuery(query, queryParams);
		}

		private static PrepQuery GetChildGrpQuery()
		{
			QueryParamCollection queryParams = new QueryParamCollection();
			string query = "";

			query = String.Format("select * from {1} where {2}={0}{2} and {3}=0",
				QueryParam.ParamsPref,
				SyncConst.CompanyGrp.TableName,
				SyncConst.CompanyGrp.ParentCompanyGrpID,
				SyncConst.DelFlagField
			);

			queryParams.Add(
				new QueryParam(
					SyncConst.CompanyGrp.TableName,
					SyncConst.CompanyGrp.ParentCompanyGrpID,
					SyncConst.CompanyGrp.ParentCompanyGrpID
				)
			);

			return new PrepQuery(query, queryParams);
		}

		private static PrepQuery GetRootGrpQuery()
		{
			QueryParamCollection queryParams = new QueryParamCollection();
			string query = "";

			// ParamsPref is passed but not referenced by the format string. No parameter is
			// needed, so the collection stays empty.
			query = String.Format("select * from {1} where {2} is null and {3}=0",
				QueryParam.ParamsPref,
				SyncConst.CompanyGrp.TableName,
				SyncConst.CompanyGrp.ParentCompanyGrpID,
				SyncConst.DelFlagField
			);

			return new PrepQuery(query, queryParams);
		}

		/// <summary>
		/// Selects companies, not groups, matching on the company table's group column; the result
		/// therefore goes into a COMPANY table.
		/// </summary>
		private static PrepQuery GetGrpAliveCompanyListQuery()
		{
			QueryParamCollection queryParams = new QueryParamCollection();
			string query = "";

			query = String.Format("select * from {1} where {2}={0}{2} and {3}=0",
				QueryParam.ParamsPref,
				SyncConst.Company.TableName,
				SyncConst.Company.CompanyGrpID,
				SyncConst.DelFlagField
			);

			queryParams.Add(new QueryParam(
				SyncConst.Company.TableName,
				SyncConst.Company.CompanyGrpID,
				SyncConst.Company.CompanyGrpID
			));

			return new PrepQuery(query, queryParams);
		}
	}
}
