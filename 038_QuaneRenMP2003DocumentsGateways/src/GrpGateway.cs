using System;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Documents.Gateways
{
	/// <summary>
	/// Article groups (GRP). A group is loaded by ID whatever its deleted flag; the root and
	/// child lists hold only groups that are not deleted.
	/// </summary>
	public sealed class GrpGateway : Gateway
	{
		private PrepQuery loadGrpQuery = GetGrpQuery(string.Format("{1}={0}{1}", QueryParam.ParamsPref, SyncConst.Grp.GrpID), SyncConst.Grp.GrpID);
		private PrepQuery loadRootGrpQuery = GetGrpQuery(string.Format("{0} is null and {1}=0", SyncConst.Grp.ParentGrpID, SyncConst.DelFlagField));
		private PrepQuery loadChildGrpQuery = GetGrpQuery(string.Format("{1}={0}{1} and {2}=0", QueryParam.ParamsPref, SyncConst.Grp.ParentGrpID, SyncConst.DelFlagField), SyncConst.Grp.ParentGrpID);

		public GrpGateway(DataProvider dataProvider) : base(dataProvider)
		{
		}

		public void LoadGrp(int grpID, ArticleDataSet.GRPDataTable table)
		{
			lock (dataProvider)
			{
				table.Clear();
				loadGrpQuery.Parameters.SetValue(SyncConst.Grp.GrpID, grpID);
				dataProvider.LoadData(table, loadGrpQuery);
			}
		}

		public void LoadRootGrp(ArticleDataSet.GRPDataTable table)
		{
			lock (dataProvider)
			{
				table.Clear();
				dataProvider.LoadData(table, loadRootGrpQuery);
			}
		}

		public void LoadChildGrp(int parentGrpID, ArticleDataSet.GRPDataTable table)
		{
			lock (dataProvider)
			{
				table.Clear();
				loadChildGrpQuery.Parameters.SetValue(SyncConst.Grp.ParentGrpID, parentGrpID);
				dataProvider.LoadData(table, loadChildGrpQuery);
			}
		}

		private static PrepQuery GetGrpQuery(string where, params string[] paramFields)
		{
			QueryParamCollection parameters = new QueryParamCollection();
			foreach (string field in paramFields)
				parameters.Add(new QueryParam(SyncConst.Grp.TableName, field, field));
			return new PrepQuery(string.Format("select * from {0} where {1}", SyncConst.Grp.TableName, where), parameters);
		}
	}
}
