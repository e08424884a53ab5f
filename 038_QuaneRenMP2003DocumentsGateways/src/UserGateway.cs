/*
 * Reads users and privileges into the caller's typed tables, and looks up a single privilege
 * value. Most methods lock the shared data provider, clear the target table, set values on a
 * prepared query and load it. Those prepared queries are instance fields built once by the static
 * builders. The sales-area overload of LoadAllActiveUsers builds a fresh, parameterless query on
 * every call instead. Privileges are not stored per user: the queries join the user to its profile
 * and take the profile's privilege rows. All three tables in that join must be undeleted.
 */
using System;
using System.Data.SqlClient;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Documents.Gateways
{
	/// <summary>
	/// Loads users and user privileges.
	/// </summary>
	public class UserGateway : Gateway
	{
		/// <summary>
		/// Each prepared query keeps its own parameter values, so callers must set them under the
		/// provider lock before loading.
		/// </summary>
		private PrepQuery loadUserQuery = GetUserQuery();		
		private PrepQuery loadUserByPswQuery = GetUserByPswQuery();	
		private PrepQuery loadAllUsersQuery = GetAllUsersQuery();

		private PrepQuery loadAllActiveUsersQuery = GetAllActiveUsersQuery();

		private PrepQuery loadAllUserPvgQuery = GetAllUserPvgQuery();
		private PrepQuery loadUserObjectPvgQuery = GetUserObjectPvgQuery();
		
		public UserGateway(DataProvider dataProvider) : base (dataProvider)
		{			
		}

		/// <summary>
		/// load user
		/// </summary>
		public void LoadUser(int userID, CompanyDataSet.SAUSERDataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				// This lookup bypasses the prepared queries and goes by table name and ID.
				dataProvider.DirectLoad(table.TableName, userID, table);
			}
		}

		/// <summary>
		/// load user with user password
		/// </summary>
		public void LoadUser(string psw, CompanyDataSet.SAUSERDataTable table)
		{
			lock(dataProvider)
			{				
				table.Clear();
				// The query also requires the delete flag to be 0, so a deleted user with this
				// password is not found.
				loadUserByPswQuery.Parameters.SetValue(SyncConst.SAUser.SAUserPassword, psw);
				dataProvider.LoadData(table, loadUserByPswQuery);
			}
		}

		/// <summary>
		/// load all privilege of user
		/// </summary>
		public void LoadAllUserPvg(int userID, CompanyDataSet.SAUSERPVGDataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				loadAllUserPvgQuery.Parameters.SetValue(SyncConst.SAUser.SAUserID, userID);
				dataProvider.LoadData(table, loadAllUserPvgQuery);
			}
		}

		/// <summary>
		/// load privilege value of user for one permission object
		/// </summary>
		public int LoadUserObjectPvg(int userID, UserPermission.PermissionObject permissionObject)
		{
			int returnValue;
			lock(dataProvider)
			{
				// A fresh table is created on each call, so nothing needs clearing and the
				// caller's tables are untouched.
				CompanyDataSet.SAUSERPVGDataTable pvg
					= new CompanyDataSet.SAUSERPVGDataTable();
				loadUserObjectPvgQuery.Parameters.SetValue(SyncConst.SAUser.SAUserID, userID);
				// The permission enum is passed as its integer value to match the privilege key
				// column.
				loadUserObjectPvgQuery.Parameters.SetValue(SyncConst.SAUserPvg.SAUserPvgKey,
					(int)permissionObject);
				dataProvider.LoadData(pvg, loadUserObjectPvgQuery);
				// A missing privilege row yields 0; for example, a profile with no row for this
				// key gives 0.
				if(pvg.Rows.Count == 0)
				{
					returnValue = 0;
				}
				else
				{
					// When several rows match, only the first one's value is used.
					returnValue = System.Convert.ToInt32(pvg.Rows[0][SyncConst.SAUserPvg.SAUserPvgValue]);
				}
			}
			return returnValue;
		}

		/// <summary>
		/// load all users
		/// </summary>
		public void LoadAllUsers(CompanyDataSet.SAUSERDataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				dataProvider.LoadData(table, loadAllUsersQuery);
			}
		}

		/// <summary>
		/// load all active users
		/// </summary>
		public void LoadAllActiveUsers(CompanyDataSet.SAUSERDataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				dataProvider.LoadData(table, loadAllActiveUsersQuery);
			}
		}

		/// <summary>
		/// load all active users according to sales areas
		/// </summary>
		public void LoadAllActiveUsers(CompanyDataSet.SAUSERDataTable table, int[] sareaList)
		{
			lock(dataProvider)
			{
				table.Clear();
				// The query is rebuilt for each call from the area list, with its IDs written into
				// the SQL text.
				PrepQuery query = GetAllActiveUsersQuery(sareaList);
				dataProvider.LoadData(table, query);
			}
		}

		#region static--fill queries

		static private PrepQuery GetUserQuery()
		{
			QueryParamCollection querys = new QueryParamCollection();
			string sql = "";
			sql = string.Format("select * from {1} where {2}={0}{2} and {3}=0",
				QueryParam.ParamsPref,
				SyncConst.SAUser.TableName,
				SyncConst.SAUser.SAUserID,
				SyncConst.DelFlagField);
			querys.Add(new QueryParam(SyncConst.SAUser.TableName,
				SyncConst.SAUser.SAUserID,
				SyncConst.SAUser.SAUserID));
			return new PrepQuery (sql, querys);
		}

		static private PrepQuery GetUserByPswQuery()
		{
			QueryParamCollection querys = new QueryParamCollection();
			string sql = "";
			sql = string.Format("select * from {1} where {2}={0}{2} and {3}=0",
				QueryParam.ParamsPref,
				SyncConst.SAUser.TableName,
				SyncConst.SAUser.SAUserPassword,
				SyncConst.DelFlagField);
			querys.Add(new QueryParam(SyncConst.SAUser.TableName,
				SyncConst.SAUser.SAUserPassword,
				SyncConst.SAUser.SAUserPassword));
			return new PrepQuery (sql, querys);
		}

		static private PrepQuery GetAllUserPvgQuery()
		{
			QueryParamCollection querys = new QueryParamCollection();
			string sql = "";
			// Joins user to profile by profile ID, then profile to privilege rows, keeping only
			// undeleted rows in all three tables; the result holds only privilege columns.
			sql = string.Format("select {3}.* from {1},{2},{3} where {4}={0}{4} "
				+ "and {1}.{5}=0 "
				+ "and {1}.{6}={2}.{7} "
				+ "and {2}.{5}=0 "
				+ "and {2}.{7}={3}.{8} "
				+ "and {3}.{5}=0",
				QueryParam.ParamsPref,
				SyncConst.SAUser.TableName,
				SyncConst.SAUserProfile.TableName,
				SyncConst.SAUserPvg.TableName,
				SyncConst.SAUser.SAUserID,
				SyncConst.DelFlagField,
				SyncConst.SAUser.SAUserProfileID,
				SyncConst.SAUserProfile.SAUserProfileID,
				SyncConst.SAUserPvg.SAUserProfileID);
			querys.Add(new QueryParam(SyncConst.SAUser.TableName,
				SyncConst.SAUser.SAUserID,
				SyncConst.SAUser.SAUserID));
			return new PrepQuery (sql, querys);
		}

		static private PrepQuery GetUserObjectPvgQuery()
		{
			QueryParamCollection querys = new QueryParamCollection();
			string sql = "";
			// This is the same join as the all-privileges query, narrowed by a second parameter on
			// the privilege key.
			sql = string.Format("select {3}.* from {1},{2},{3} where {4}={0}{4} "
				+ "and {1}.{5}=0 "
				+ "and {1}.{6}={2}.{7} "
				+ "and {2}.{5}=0 "
				+ "and {2}.{7}={3}.{8} "
				+ "and {3}.{5}=0 "
				+ "and {3}.{9}={0}{9}",
				QueryParam.ParamsPref,
				SyncConst.SAUser.TableName,
				SyncConst.SAUserProfile.TableName,
				SyncConst.SAUserPvg.TableName,
				SyncConst.SAUser.SAUserID,
				SyncConst.DelFlagField,
				SyncConst.SAUser.SAUserProfileID,
				SyncConst.SAUserProfile.SAUserProfileID,
				SyncConst.SAUserPvg.SAUserProfileID,
				SyncConst.SAUserPvg.SAUserPvgKey);
			querys.Add(new QueryParam(SyncConst.SAUser.TableName,
				SyncConst.SAUser.SAUserID,
				SyncConst.SAUser.SAUserID));
			// Both parameters must be registered because the public method sets both names before
			// loading.
			querys.Add(new QueryParam(SyncConst.SAUserPvg.TableName,
				SyncConst.SAUserPvg.SAUserPvgKey,
				SyncConst.SAUserPvg.SAUserPvgKey));
			return new PrepQuery (sql, querys);
		}

		static private PrepQuery GetAllUsersQuery()
		{
			QueryParamCollection querys = new QueryParamCollection();
			string sql = "";
			sql = string.Format("select * from {1} where {2}=0",
				QueryParam.ParamsPref,
				SyncConst.SAUser.TableName,
				SyncConst.DelFlagField);
			return new PrepQuery (sql, querys);
		}

		static private PrepQuery GetAllActiveUsersQuery()
		{
			QueryParamCollection querys = new QueryParamCollection();
			string sql = "";
			// Active means not deleted and with the disabled flag at 0.
			sql = string.Format("select * from {1} where {2}=0 and {3}=0",
				QueryParam.ParamsPref,
				SyncConst.SAUser.TableName,
				SyncConst.DelFlagField,
				SyncConst.SAUser.SAUserDisabled);
			return new PrepQuery (sql, querys);
		}

		static private PrepQuery GetAllActiveUsersQuery(int[] sareaList)
		{
			// A null or empty list means no area filter, so the plain active-users query is used.
			if(sareaList == null)
			{
				return GetAllActiveUsersQuery();
			}
			if(sareaList.Length == 0)
			{
				return GetAllActiveUsersQuery();
			}
			// generate IN search query
			// check all-SArea
			string sareaIDs = "";
			foreach(int s in sareaList)
			{
				// An area ID of 0 stands for all areas; for {3,0} the loop stops at 0 and returns
				// the unfiltered query.
				if(s == 0)
				{
					// all
					return GetAllActiveUsersQuery();
				}
				if(sareaIDs.Length > 0)
				{
					sareaIDs += ",";
				}
				// Builds a comma list, for example {3,7} gives "3,7".
				sareaIDs += s.ToString();
			}
			if(sareaIDs.Length == 0)
			{
				return GetAllActiveUsersQuery();
			}
			QueryParamCollection querys = new QueryParamCollection();
			string sql = "";
			// The first select returns users whose area-control flag is 1 and who are linked
			// through SareaSAUser to one of the listed areas. The union adds every active user
			// whose control flag is 0. Users with the flag at 0 are therefore always returned,
			// whatever areas are passed.
			sql = string.Format("select {1}.* from {1},{2},{3} "
				+ "where {1}.{4}=0 and {5}=0 "
				+ "and {1}.{6}={2}.{7} "
				+ "and {2}.{4}=0 "
				+ "and {3}.{8}={2}.{9} "
				+ "and {3}.{8} in ({11}) "
				+ "and {10}=1 " // SAreaControl
				+ "union " // + load all visible user
				+ "select * from {1} "
				+ "where {4}=0 and {5}=0 "
				+ "and {10}=0", // no control user present
				QueryParam.ParamsPref,
				SyncConst.SAUser.TableName,
				SyncConst.SareaSAUser.TableName,
				SyncConst.SArea.TableName,

				SyncConst.DelFlagField,
				SyncConst.SAUser.SAUserDisabled,
				
				SyncConst.SAUser.SAUserID,
				SyncConst.SareaSAUser.SAUserID,
				
				SyncConst.SArea.SAreaID,
				SyncConst.SareaSAUser.SareaID,

				SyncConst.SAUser.UserSAreaControl,
				sareaIDs);
			// The collection stays empty because the area IDs are placed directly in the SQL text.
			return new PrepQuery (sql, querys);
		}

		#endregion
	}
}
