/*
 * Loads SAREA rows into a typed CompanyDataSet table, most paths keeping only rows whose delete
 * flag is 0. Each query is built once per instance as a PrepQuery whose SQL text is assembled from
 * SyncConst table and column names. The public loaders write parameter values into those shared
 * queries and run them through the DataProvider while holding a lock on that provider. Every
 * loader clears the target table first. The per-user loader reads the user through UserGateway,
 * then either falls back to the all-alive load or filters through the SAREA-to-user link table.
 */
using System;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Documents.Gateways
{
	public class SAreaGateway : Gateway
	{
		/// <summary>
		/// Prepared queries live for the life of the gateway and are reused; their parameter values
		/// are overwritten on each call, so setting a value and running the query must happen
		/// inside the same lock.
		/// </summary>
		private PrepQuery loadAliveSAreaQuery = GetAliveSAreaQuery();
		private PrepQuery loadSAreaQuery = GetSAreaQuery();
		private PrepQuery loadAllAliveSAreaQuery = GetAllAliveSAreaQuery();
		private PrepQuery loadAliveSAreaByFirmIDQuery = GetAliveSAreaByFirmIDQuery();
		private PrepQuery loadAliveSAreaByUserIDQuery = GetAliveSAreaByUserIDQuery();

		public SAreaGateway(DataProvider dataProvider) : base(dataProvider)
		{
		}

		public void LoadAllAliveSArea(CompanyDataSet.SAREADataTable table)
		{
			lock(dataProvider)
			{
				// Clearing before loading means the table holds only this call's rows, not rows
				// left from an earlier load.
				table.Clear();
				dataProvider.LoadData(table, loadAllAliveSAreaQuery);
			}
		}

		public void LoadAliveSArea(int sareaID, CompanyDataSet.SAREADataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				loadAliveSAreaQuery.Parameters.SetValue(SyncConst.SArea.SAreaID, sareaID);
				dataProvider.LoadData(table, loadAliveSAreaQuery);
			}
		}

		public void LoadSArea(int sareaID, CompanyDataSet.SAREADataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				// Loads by table name and key through DirectLoad rather than a prepared query, and
				// adds no delete-flag condition of its own.
				dataProvider.DirectLoad(table.TableName, sareaID, table);
			}
		}

		public void LoadAliveSAreaByFirmID(int firmID, CompanyDataSet.SAREADataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				loadAliveSAreaByFirmIDQuery.Parameters.SetValue(SyncConst.SArea.FirmID, firmID);
				dataProvider.LoadData(table, loadAliveSAreaByFirmIDQuery);
			}
		}

		public void LoadAliveSAreaByUserID(int userID, CompanyDataSet.SAREADataTable sareaTable)
		{
			lock(dataProvider)
			{
				// Cleared before the user lookup, so a missing user leaves the caller's table
				// empty when the exception is thrown.
				sareaTable.Clear();

				UserGateway userGateway = new UserGateway(dataProvider);
				CompanyDataSet.SAUSERDataTable userTable = new CompanyDataSet.SAUSERDataTable();
				userGateway.LoadUser(userID, userTable);
				if (userTable.Rows.Count == 0)
					throw new NotFoundException(String.Format(CultureStrings.UserNotFound, userID));

				CompanyDataSet.SAUSERRow user = (CompanyDataSet.SAUSERRow)userTable.Rows[0];

				// A USERSAREACONTROL of 0 applies no per-user restriction, so every alive area of
				// an alive firm is returned; any other value goes on to the link-table query.
				if (user.USERSAREACONTROL == 0)
				{
					// Calling a method that locks the same provider again is allowed, because C#
					// monitor locks are reentrant for the owning thread.
					LoadAllAliveSArea(sareaTable);
					return;
				}

				loadAliveSAreaByUserIDQuery.Parameters.SetValue(SyncConst.SAUser.SAUserID, userID);
				dataProvider.LoadData(sareaTable, loadAliveSAreaByUserIDQuery);
			}
		}

		#region PREP QUERIES SYNTHESIS

		private static PrepQuery GetAllAliveSAreaQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			string qText = null;

			// Joins SAREA to FIRM on the firm id and requires both delete flags to be 0, so areas
			// of a deleted firm are dropped; the query needs no parameters.
			qText = String.Format("select {1}.* from {1},{2} where {1}.{3}=0 and {1}.{4}={2}.{5} and {2}.{3}=0",
				QueryParam.ParamsPref,
				SyncConst.SArea.TableName,
				SyncConst.Firm.TableName,
				SyncConst.DelFlagField,
				SyncConst.SArea.FirmID,
				SyncConst.Firm.FirmID
				);

			return new PrepQuery(qText, parameters);
		}

		private static PrepQuery GetAliveSAreaQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			string qText = null;

			// {2}={0}{2} compares the id column with a named parameter formed from the ParamsPref
			// prefix and the column name, and the QueryParam added below registers that name.
			qText = String.Format("select * from {1} where {2}={0}{2} and {3}=0",
				QueryParam.ParamsPref,
				SyncConst.SArea.TableName,
				SyncConst.SArea.SAreaID,
				SyncConst.DelFlagField
				);

			parameters.Add(new QueryParam(SyncConst.SArea.TableName, SyncConst.SArea.SAreaID, SyncConst.SArea.SAreaID));
			return new PrepQuery(qText, parameters);
		}

		private static PrepQuery GetSAreaQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			string qText = null;

			qText = String.Format("select * from {1} where {2}={0}{2}",
				QueryParam.ParamsPref,
				SyncConst.SArea.TableName,
				SyncConst.SArea.SAreaID
				);

			parameters.Add(new QueryParam(SyncConst.SArea.TableName, SyncConst.SArea.SAreaID, SyncConst.SArea.SAreaID));
			return new PrepQuery(qText, parameters);
		}

		private static PrepQuery GetAliveSAreaByUserIDQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			string qText = null;

			// Joins SAREA, the link table and FIRM: the user id selects link rows, those rows pick
			// area ids, and the link row, the area and the area's firm must each have delete flag
			// 0.
			qText = String.Format("select {1}.* from {1},{2},{3} where {4}={0}{4} and  {2}.{5}=0 and {2}.{6}={1}.{7} and {1}.{5}=0 and {1}.{8}={3}.{9} and {3}.{5}=0",
				QueryParam.ParamsPref,
				SyncConst.SArea.TableName,
				SyncConst.SareaSAUser.TableName,
				SyncConst.Firm.TableName,
				SyncConst.SAUser.SAUserID,
				SyncConst.DelFlagField,
				SyncConst.SareaSAUser.SareaID,
				SyncConst.SArea.SAreaID,
				SyncConst.SArea.FirmID,
				SyncConst.Firm.FirmID
				);

			parameters.Add(new QueryParam(SyncConst.SareaSAUser.TableName, SyncConst.SareaSAUser.SAUserID, SyncConst.SareaSAUser.SAUserID));
			return new PrepQuery(qText, parameters);
		}

		private static PrepQuery GetAliveSAreaByFirmIDQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			string qText = null;

			// Filters by firm id and the area's own delete flag only; the firm's delete flag is
			// not checked here.
			qText = String.Format("select * from {1} where {2}=0 and {3}={0}{3}",
				QueryParam.ParamsPref,
				SyncConst.SArea.TableName,
				SyncConst.DelFlagField,
				SyncConst.SArea.FirmID
				);

			parameters.Add(new QueryParam(SyncConst.SArea.TableName, SyncConst.SArea.FirmID, SyncConst.SArea.FirmID));
			return new PrepQuery(qText, parameters);
		}

		#endregion
	}
}
