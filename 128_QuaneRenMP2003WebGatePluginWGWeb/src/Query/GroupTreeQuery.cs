/*
 * Returns the id, name and parent id of each group whose deletion flag is zero. The result can be
 * narrowed to one group id, to one parent group id, or to both, taken from the request. Iniialize
 * builds the unfiltered base SQL once. ExecuteQuery then copies that text, adds an AND clause and
 * a matching QueryParam for each filter that is present, and binds the values through PrepQuery.
 * An exclusive connection is requested whenever the request has no group id.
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
	/// Запрос дерева групп товаров.
	/// </summary>
	public class GroupTreeQuery : QueryBase
	{
		public GroupTreeQuery() : base()
		{
			this.queryID = "12D1C8A9-90B3-4bca-969B-FB5A0AE414DB";
			this.name = GroupTreeQueryConst.QueryName;
			this.description = CultureStrings.GroupTreeDesc;
			this.needAuthentication = false;
		}

		#region Implementation of QueryBase

		/// <summary>
		/// Инициализирует запрос.
		/// </summary>
		public override void Iniialize() 
		{
			if (this.isInitialized) 
			{
				// Calling Iniialize twice is an error, not a silent no-op.
				throw new MPException(string.Format(CultureStrings.QueryAlreadyInitialized, queryID));
			}

			CreateQueryText();

			this.isInitialized = true;
		}

		public override DataSet ExecuteQuery(NameValueCollection queryParams, DataProvider dataProvider, byte[] body, Encoding encoding) 
		{
			if (!IsInitialized) 
			{
				throw new MPException(CultureStrings.QueryNotInitialized);
			}									

			// The += operations below create new strings, so BaseQueryText keeps the unfiltered
			// text for later calls.
			string queryText = BaseQueryText;
			QueryParamCollection arguments = new QueryParamCollection();
			int? groupID = ConvertToInt32(queryParams[GroupTreeQueryConst.GroupID]);

			// Each filter appends its clause and its QueryParam together, so the text and the
			// argument list always describe the same placeholders. For example, a request with
			// only a parent group id gets one AND clause on the parent id column and exactly one
			// argument.
			if (groupID.HasValue)
			{
				queryText += string.Format(" AND {1} = {0}{2} ",
					QueryParam.ParamsPref,
					SyncConst.Grp.GrpID,
					GroupTreeQueryConst.GroupID);
					
				arguments.Add(new QueryParam(SyncConst.Grp.TableName, SyncConst.Grp.GrpID, GroupTreeQueryConst.GroupID));
			}

			// Both filters are optional and independent. With neither, every group that is not
			// deleted is returned.
			int? parentGroupID = ConvertToInt32(queryParams[GroupTreeQueryConst.ParentGroupID]);

			if (parentGroupID.HasValue)
			{
				queryText += string.Format(" AND {1} = {0}{2} ",
					QueryParam.ParamsPref,
					SyncConst.Grp.ParentGrpID,
					GroupTreeQueryConst.ParentGroupID);
					
				arguments.Add(new QueryParam(SyncConst.Grp.TableName, SyncConst.Grp.ParentGrpID, GroupTreeQueryConst.ParentGroupID));
			}

			PrepQuery prepQuery = new PrepQuery(queryText, arguments);	
			
			// A value is set only for a parameter that was actually added, so an absent filter is
			// never bound.
			if (prepQuery.Parameters.HasParameter(GroupTreeQueryConst.GroupID)) 
			{
				prepQuery.Parameters.SetValue(GroupTreeQueryConst.GroupID, groupID);
			}

			if (prepQuery.Parameters.HasParameter(GroupTreeQueryConst.ParentGroupID)) 
			{
				prepQuery.Parameters.SetValue(GroupTreeQueryConst.ParentGroupID, parentGroupID);
			}

			return GetResultDataset(prepQuery, dataProvider);
		}

		public override bool IsNeedExclusiveConnection(NameValueCollection queryParams) 
		{
			// True exactly when no group id converts. A single-group lookup shares the connection,
			// while a whole-tree or children-of-a-parent query asks for an exclusive one.
			return !ConvertToInt32(queryParams[GroupTreeQueryConst.GroupID]).HasValue;
		}

		#endregion

		#region Private

		/// <summary>
		/// Создаёт текст запроса.
		/// </summary>
		private void CreateQueryText() 
		{
			// The base text ends with the deletion-flag test, so ExecuteQuery can append " AND
			// ..." clauses to it directly without adding a WHERE.
			BaseQueryText =  string.Format(
				" SELECT {2} as GROUPID, {3} as GROUPNAME, {4} as PARENTGROUPID " +
				"FROM {1} WHERE {0} = 0 ",
				SyncConst.DelFlagField,
				SyncConst.Grp.TableName,
				SyncConst.Grp.GrpID,
				SyncConst.Grp.GrpName,
				SyncConst.Grp.ParentGrpID
				);
		}

		#endregion
	}
}
