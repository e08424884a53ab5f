using System;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Documents.Gateways
{
	/// <summary>
	/// Tax groups (TAXGRP).
	/// </summary>
	public sealed class TaxGateway : Gateway
	{
		private PrepQuery loadAllQuery = new PrepQuery(
			string.Format("select * from {0} where {1}=0", SyncConst.TaxGrp.TableName, SyncConst.DelFlagField), new QueryParamCollection());
		private PrepQuery loadTaxGrpQuery = GetTaxGrpQuery();

		public TaxGateway(DataProvider dataProvider) : base(dataProvider)
		{
		}

		public void LoadAll(ArticleDataSet.TAXGRPDataTable table)
		{
			lock (dataProvider)
			{
				table.Clear();
				dataProvider.LoadData(table, loadAllQuery);
			}
		}

		public void LoadTaxGrp(int taxGrpID, ArticleDataSet.TAXGRPDataTable table)
		{
			lock (dataProvider)
			{
				table.Clear();
				loadTaxGrpQuery.Parameters.SetValue(SyncConst.TaxGrp.TaxGrpID, taxGrpID);
				dataProvider.LoadData(table, loadTaxGrpQuery);
			}
		}

		private static PrepQuery GetTaxGrpQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			parameters.Add(new QueryParam(SyncConst.TaxGrp.TableName, SyncConst.TaxGrp.TaxGrpID, SyncConst.TaxGrp.TaxGrpID));
			return new PrepQuery(string.Format("select * from {1} where {2}={0}{2}", QueryParam.ParamsPref,
				SyncConst.TaxGrp.TableName, SyncConst.TaxGrp.TaxGrpID), parameters);
		}
	}
}
