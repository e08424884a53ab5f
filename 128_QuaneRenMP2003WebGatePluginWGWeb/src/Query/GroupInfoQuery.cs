/*
 * Looks up one row of the group table by a required integer group id and returns its id, name and
 * picture as a DataSet with the columns GROUPID, GROUPNAME and PICTURE. Iniialize builds the SQL
 * once into BaseQueryText. ExecuteQuery throws if that has not happened, then binds the id as a
 * PrepQuery parameter instead of writing it into the text. Rows whose deletion flag is not zero
 * are never returned.
 */
using System.Collections.Specialized;
using System.Data;
using System.Text;

using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.WebGate;

using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Service;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Query
{
	/// <summary>
	/// Запрос для иформации о группе.
	/// </summary>
	public class GroupInfoQuery : QueryBase
	{
		public GroupInfoQuery() : base()
		{
			// Fixed identifier string. It also appears in the error message when Iniialize is
			// called a second time.
			this.queryID = "1438BB89-155E-4502-9D93-8B37BE2B9F9A";
			this.name = GroupInfoQueryConst.QueryName;
			this.description = CultureStrings.GroupInfoDesc;
			this.needAuthentication = false;
		}

		#region Implementation of QueryBase

		/// <summary>
		/// Инициализирует запрос.
		/// </summary>
		public override void Iniialize() 
		{
			// A second call throws instead of rebuilding the text.
			if (this.isInitialized) 
			{
				throw new MPException(string.Format(CultureStrings.QueryAlreadyInitialized, queryID));
			}

			// The text is built before the flag is set, so if building throws, the query stays
			// uninitialized and ExecuteQuery keeps refusing to run.
			CreateQueryText();

			this.isInitialized = true;
		}

		public override DataSet ExecuteQuery(NameValueCollection queryParams, DataProvider dataProvider, byte[] body, Encoding encoding) 
		{
			if (!IsInitialized) 
			{
				throw new MPException(CultureStrings.QueryNotInitialized);
			}									
			// If ConvertToInt32 yields no value, the request is rejected as a bad request that
			// names the missing parameter.
			int? groupID = ConvertToInt32(queryParams[GroupInfoQueryConst.GroupID]);

			if (!groupID.HasValue) 
			{
				throw new WebGateBadRequestException(string.Format(CultureStrings.ArgumentError, GroupInfoQueryConst.GroupID));
			}

			QueryParamCollection arguments = new QueryParamCollection();
			// Ties the parameter named GroupInfoQueryConst.GroupID to the group table's id column.
			// That parameter is the {5}{6} placeholder already in BaseQueryText.
			arguments.Add(new QueryParam(SyncConst.Grp.TableName, SyncConst.Grp.GrpID, GroupInfoQueryConst.GroupID));
			PrepQuery prepQuery = new PrepQuery(this.BaseQueryText, arguments);	
			
			// The nullable groupID is passed as it is. The check above guarantees it has a value
			// here.
			prepQuery.Parameters.SetValue(GroupInfoQueryConst.GroupID, groupID);

			return GetResultDataset(prepQuery, dataProvider);
		}

		public override bool IsNeedExclusiveConnection(NameValueCollection queryParams) 
		{			
			// Returns false whatever the parameters are.
			return false;
		}

		#endregion

		#region Private

		/// <summary>
		/// Создаёт текст запроса.
		/// </summary>
		private void CreateQueryText() 
		{
			// {5}{6} joins the parameter prefix to the group id parameter name, which forms the
			// placeholder that ExecuteQuery fills. The deletion-flag test {0} = 0 excludes deleted
			// groups.
			BaseQueryText =  string.Format(
				"SELECT {2} as GROUPID, {3} as GROUPNAME, {4} as PICTURE " + 
				" FROM {1} WHERE {0} = 0 AND {2} = {5}{6} ",
				SyncConst.DelFlagField,
				SyncConst.Grp.TableName,
				SyncConst.Grp.GrpID,
				SyncConst.Grp.GrpName,
				SyncConst.Grp.GrpPicture,
				QueryParam.ParamsPref,
				GroupInfoQueryConst.GroupID
				);
			
		}

		#endregion
	}
}
