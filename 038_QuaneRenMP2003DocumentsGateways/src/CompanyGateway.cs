/*
 * Loads rows of the company table into a caller-supplied COMPANY data table, looking a company up
 * by ID, registry number, tax ident number or a fragment of its name. Each instance builds its
 * parameterised queries once. A load method clears the target table, writes its argument into the
 * shared query's parameter and hands the query to the data provider, all inside a lock on the
 * provider so the parameter cannot change between being set and being run. The "alive" lookups add
 * a condition that the delete-flag column equals 0, while LoadCompany does not.
 */
using System;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Documents.Gateways
{
	public class CompanyGateway : Gateway
	{
		/// <summary>
		/// The static builders below create these once per gateway, and every call reuses them.
		/// Only the parameter value changes between calls, which is why each use is locked.
		/// </summary>
		PrepQuery loadAliveCompanyQuery = GetAliveCompanyQuery();
		PrepQuery loadAliveCompanyByRegistryNumQuery = GetAliveCompanyByRegistryNumQuery();
		PrepQuery loadAliveCompanyByTaxIdentNumQuery = GetAliveCompanyByTaxIdentNumQuery();
		PrepQuery loadCompanyQuery = GetCompanyQuery();

		#region Public

		public CompanyGateway(DataProvider dataProvider) : base(dataProvider)
		{

		}

		public void LoadAliveCompany(int companyID, CompanyDataSet.COMPANYDataTable table)
		{
			lock (dataProvider)
			{
				// Clearing first means the table holds only this lookup's rows. A company that is
				// missing or flagged deleted leaves the table empty rather than showing earlier
				// rows.
				table.Clear();

				loadAliveCompanyQuery.Parameters.SetValue(SyncConst.Company.CompanyID, companyID);
				dataProvider.LoadData(table, loadAliveCompanyQuery);
			}
		}

		public void LoadCompany(int companyID, CompanyDataSet.COMPANYDataTable table)
		{
			lock (dataProvider)
			{
				// Unlike LoadAliveCompany, this query has no delete-flag condition, so rows
				// flagged as deleted are returned too.
				table.Clear();

				loadCompanyQuery.Parameters.SetValue(SyncConst.Company.CompanyID, companyID);
				dataProvider.LoadData(table, loadCompanyQuery);
			}
		}

		public void LoadAliveCompanyBySubName(string companySubName, int topCount, CompanyDataSet.COMPANYDataTable table)
		{
			lock (dataProvider)
			{
				table.Clear();

				// The name fragment is stored in the query object itself, so a fresh query is
				// built on each call instead of using a shared field. topCount is passed through
				// to LoadData.
				PrepQuery loadAliveCompanyBySubNameQuery = GetAliveCompanyBySubNameQuery(companySubName);
				dataProvider.LoadData(table, loadAliveCompanyBySubNameQuery, topCount);
			}
		}


		public void LoadAliveCompanyByRegistryNum(string registryNum, CompanyDataSet.COMPANYDataTable table)
		{
			lock (dataProvider)
			{
				table.Clear();

				loadAliveCompanyByRegistryNumQuery.Parameters.SetValue(SyncConst.Company.RegistryNum, registryNum);
				dataProvider.LoadData(table, loadAliveCompanyByRegistryNumQuery);
			}
		}


		public void LoadAliveCompanyByTaxIdentNum(string taxIdentNum, CompanyDataSet.COMPANYDataTable table)
		{
			lock (dataProvider)
			{
				table.Clear();

				loadAliveCompanyByTaxIdentNumQuery.Parameters.SetValue(SyncConst.Company.TaxIdentNum, taxIdentNum);
				dataProvider.LoadData(table, loadAliveCompanyByTaxIdentNumQuery);
			}
		}

		#endregion

		#region Private
		
		private static PrepQuery GetAliveCompanyQuery()
		{
			QueryParamCollection queryParams = new QueryParamCollection();
			string query = "";

			// The placeholder is ParamsPref followed by the column name, which matches the
			// parameter name registered below. The result reads "column = prefix+column and flag =
			// 0".
			query = String.Format("select * from {1} where {2}={0}{2} and {3}=0",
				QueryParam.ParamsPref,
				SyncConst.Company.TableName,
				SyncConst.Company.CompanyID,
				SyncConst.DelFlagField
				);

			queryParams.Add(
				new QueryParam(
				SyncConst.Company.TableName, 
				SyncConst.Company.CompanyID, 
				SyncConst.Company.CompanyID)
				);

			PrepQuery loadCompanyQuery = new PrepQuery(query, queryParams);

			return loadCompanyQuery;
		}

		private static PrepQuery GetCompanyQuery()
		{
			QueryParamCollection queryParams = new QueryParamCollection();
			string query = "";

			query = String.Format("select * from {1} where {2}={0}{2}",
				QueryParam.ParamsPref,
				SyncConst.Company.TableName,
				SyncConst.Company.CompanyID);

			queryParams.Add(
				new QueryParam(
				SyncConst.Company.TableName, 
				SyncConst.Company.CompanyID, 
				SyncConst.Company.CompanyID)
				);

			PrepQuery loadCompanyQuery = new PrepQuery(query, queryParams);

			return loadCompanyQuery;
		}

		/// <summary>
		/// Wraps the fragment in % wildcards on the SQL side, so a fragment "bc" matches a name
		/// "abcd". A null name becomes an empty string, giving '%%', which matches every non-null
		/// name whose row is not flagged deleted.
		/// </summary>
		private static PrepQuery GetAliveCompanyBySubNameQuery(string name)
		{
			QueryParamCollection queryParams = new QueryParamCollection();
			string query = "";

			query = String.Format("select * from {1} where {2} like '%' + {0}{2} + '%' and {3}=0",
				QueryParam.ParamsPref,
				SyncConst.Company.TableName,
				SyncConst.Company.CompanyName,
				SyncConst.DelFlagField
			);

			queryParams.Add(
				new QueryParam(
				SyncConst.Company.TableName, 
				SyncConst.Company.CompanyName, 
				SyncConst.Company.CompanyName)
				);

			PrepQuery loadAliveCompanyBySubNameQuery = new PrepQuery(query, queryParams);
			loadAliveCompanyBySubNameQuery.Parameters.SetValue(SyncConst.Company.CompanyName, name == null ? String.Empty : name);

			return loadAliveCompanyBySubNameQuery;
		}

		private static PrepQuery GetAliveCompanyByRegistryNumQuery()
		{
			QueryParamCollection queryParams = new QueryParamCollection();
			string query = "";

			// Registry numbers are compared for equality, not by pattern, so the argument must
			// match the stored value exactly.
			query = String.Format("select * from {1} where  {2}={0}{2} and {3}=0",
				QueryParam.ParamsPref,
				SyncConst.Company.TableName,
				SyncConst.Company.RegistryNum,
				SyncConst.DelFlagField
			);

			queryParams.Add(
				new QueryParam(
				SyncConst.Company.TableName, 
				SyncConst.Company.RegistryNum, 
				SyncConst.Company.RegistryNum)
				);

			PrepQuery table = new PrepQuery(query, queryParams);

			return table;
		}

		private static PrepQuery GetAliveCompanyByTaxIdentNumQuery()
		{
			QueryParamCollection queryParams = new QueryParamCollection();
			string query = "";

			// Same shape as the registry-number query, keyed on the tax ident column instead.
			query = String.Format("select * from {1} where  {2}={0}{2} and {3}=0",
				QueryParam.ParamsPref,
				SyncConst.Company.TableName,
				SyncConst.Company.TaxIdentNum,
				SyncConst.DelFlagField
			);

			queryParams.Add(
				new QueryParam(
				SyncConst.Company.TableName, 
				SyncConst.Company.TaxIdentNum, 
				SyncConst.Company.TaxIdentNum)
				);

			PrepQuery table = new PrepQuery(query, queryParams);

			return table;
		}

		#endregion

	}
}
