/*
 * Loads rows of the firm table into a caller-supplied typed table, either one firm by ID (with or
 * without the deletion-flag filter), every live firm that some live sales area points to, or the
 * live firms linked to a user through live sales-area assignments. Each instance prebuilds its
 * parameterised queries once. Every public method locks the shared data provider, clears the
 * target table, sets any parameter values and runs the load. The per-user method first reads the
 * user through a UserGateway on the same provider and may fall back to the all-firms load.
 */
using System;
using Globals = QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Documents.Gateways
{
	/// <summary>
	/// FirmGateway - класс работы с данными из таблицы фирм
	/// </summary>
	public class FirmGateway: Gateway
	{
		#region Queries
		/// <summary>
		/// Each gateway instance gets its own query objects from the static builders below.
		/// Parameter values are written into these objects before each run, so a set-then-load pair
		/// must not interleave with another call on the same instance.
		/// </summary>
		private PrepQuery loadAliveFirmQuery = GetAliveFirmQuery();
		private PrepQuery loadFirmQuery = GetFirmQuery();
		private PrepQuery loadAllAliveFirmsQuery = GetAllAliveFirmsQuery();
		private PrepQuery loadAliveUserFirmQuery = GetAliveUserFirmQuery();
		#endregion

		#region constructor
		public FirmGateway(DataProvider dataProvider): base (dataProvider) { }
		#endregion

		#region public методы
		public void LoadAliveFirm(int firmID, CompanyDataSet.FIRMDataTable table)
		{
			// Locking the provider keeps parameter setting and loading together as one step, and
			// serialises this gateway with other gateways that share the same provider.
			lock (dataProvider)
			{
				table.Clear();
				loadAliveFirmQuery.Parameters.SetValue(SyncConst.Firm.FirmID, firmID);
				dataProvider.LoadData(table, loadAliveFirmQuery);
			}
		}

		public void LoadFirm(int firmID, CompanyDataSet.FIRMDataTable table)
		{
			lock (dataProvider)
			{
				table.Clear();
				// Goes through DirectLoad by table name and key rather than the prepared query, so
				// no deletion-flag filter is written here.
				dataProvider.DirectLoad(table.TableName, firmID, table);
			}
		}

		public void LoadAllAliveFirms(CompanyDataSet.FIRMDataTable table)
		{
			lock (dataProvider)
			{
				table.Clear();
				dataProvider.LoadData(table, loadAllAliveFirmsQuery);
			}
		}

		public void LoadAliveUserFirm(int userID, CompanyDataSet.FIRMDataTable firmTable)
		{
			lock (dataProvider)
			{
				firmTable.Clear();
				// The nested lookup runs while this thread already holds the provider lock; .NET
				// monitors are reentrant, so a further lock on the same provider by this thread
				// does not block.
				UserGateway userGateway = new UserGateway(dataProvider);
				CompanyDataSet.SAUSERDataTable userTable = new CompanyDataSet.SAUSERDataTable();
				userGateway.LoadUser(userID, userTable);
				if (userTable.Rows.Count == 0)
				{
					throw new Globals.NotFoundException(
						String.Format(CultureStrings.UserNotFound, userID));
				}
				CompanyDataSet.SAUSERRow user = (CompanyDataSet.SAUSERRow)userTable.Rows[0];
				// A user whose area-control flag is 0 is not limited to particular areas and gets
				// every live firm. Any other value restricts the list to the user's assigned
				// areas.
				if (user.USERSAREACONTROL == 0)
				{
					LoadAllAliveFirms(firmTable);
					return;
				}
				loadAliveUserFirmQuery.Parameters.SetValue(
					SyncConst.SareaSAUser.SAUserID, userID);
				dataProvider.LoadData(firmTable, loadAliveUserFirmQuery);
			}
		}
		#endregion

		#region private static запросы
		private static PrepQuery GetAliveFirmQuery()
		{
			QueryParamCollection paramCollection = new QueryParamCollection();
			string query = "";
			// With prefix P and key column K, "{2}={0}{2}" becomes "K=PK", a named placeholder
			// that the parameter added below fills. "{3}=0" keeps only rows whose deletion flag is
			// zero.
			query = string.Format("select * from {1} where {2}={0}{2} and {3}=0", 
				QueryParam.ParamsPref, 
				SyncConst.Firm.TableName, 
				SyncConst.Firm.FirmID, 
				SyncConst.DelFlagField
				);
			paramCollection.Add(new QueryParam(
				SyncConst.Firm.TableName, 
				SyncConst.Firm.FirmID, 
				SyncConst.Firm.FirmID));
			return new PrepQuery(query, paramCollection);
		}

		private static PrepQuery GetFirmQuery()
		{
			QueryParamCollection paramCollection = new QueryParamCollection();
			string query = "";
			query = string.Format("select * from {1} where {2}={0}{2}", 
				QueryParam.ParamsPref, 
				SyncConst.Firm.TableName, 
				SyncConst.Firm.FirmID 
				);
			paramCollection.Add(new QueryParam(
				SyncConst.Firm.TableName, 
				SyncConst.Firm.FirmID, 
				SyncConst.Firm.FirmID));
			return new PrepQuery(query, paramCollection);
		}

		private static PrepQuery GetAllAliveFirmsQuery()
		{
			QueryParamCollection paramCollection = new QueryParamCollection();
			string query = "";
			// Takes no parameters. It keeps non-deleted firms whose ID appears as the firm
			// reference of at least one non-deleted sales area.
			query = string.Format("select * from {1} where {3}=0 and {4} in (select {5} from {2} where {3}=0)", 
				QueryParam.ParamsPref, 
				SyncConst.Firm.TableName, 
				SyncConst.SArea.TableName,
				SyncConst.DelFlagField,
				SyncConst.Firm.FirmID,
				SyncConst.SArea.FirmID
				);
			return new PrepQuery(query, paramCollection);
		}

		private static PrepQuery GetAliveUserFirmQuery()
		{
			QueryParamCollection paramCollection = new QueryParamCollection();
			string query = "";
			// Joins the user-to-area link table with the area table on the area ID, keeps the link
			// rows for the given user, drops deleted rows on both sides, and returns the
			// non-deleted firms referenced by those areas.
			query = string.Format("select * from {1} where {4}=0 and {5} in (select {6} from {2},{3} where {7}={0}{7} and {2}.{8}={3}.{9} and {2}.{4}=0 and {3}.{4}=0)", 
				QueryParam.ParamsPref, 
				SyncConst.Firm.TableName, 
				SyncConst.SareaSAUser.TableName,
				SyncConst.SArea.TableName,
				SyncConst.DelFlagField,
				SyncConst.Firm.FirmID,
				SyncConst.SArea.FirmID,
				SyncConst.SAUser.SAUserID,
				SyncConst.SareaSAUser.SareaID,
				SyncConst.SArea.SAreaID
				);
			paramCollection.Add(new QueryParam(
				SyncConst.SareaSAUser.TableName, 
				SyncConst.SareaSAUser.SAUserID, 
				SyncConst.SareaSAUser.SAUserID));
			return new PrepQuery(query, paramCollection);
		}

		#endregion
	}
}
