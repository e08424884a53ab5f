using System.Collections.Specialized;
using System.Data;
using System.Text;

using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;

using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Service;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Query
{
	/// <summary>
	/// Запрос торговых площадок (все или одна по SAreaID).
	/// </summary>
	public class SaleAreasQuery : QueryBase
	{
		public SaleAreasQuery() : base()
		{
			this.queryID = "5B0E6F1D-3C2A-4E8B-9D71-2A6C4F8E1B35";
			this.name = SaleAreasQueryConst.QueryName;
			this.description = "Запрос торговых площадок";
			this.needAuthentication = false;
		}

		public override void Iniialize() 
		{
			if (this.isInitialized) 
			{
				throw new MPException(string.Format(CultureStrings.QueryAlreadyInitialized, queryID));
			}
			BaseQueryText = string.Format(
				" SELECT {2} as SAREAID, {3} as SAREANAME, {4} as SAREAADDRESS FROM {1} WHERE {0} = 0 ",
				SyncConst.DelFlagField, SyncConst.SArea.TableName, SyncConst.SArea.SAreaID,
				SyncConst.SArea.SAreaName, SyncConst.SArea.SAreaAddr);
			this.isInitialized = true;
		}

		public override DataSet ExecuteQuery(NameValueCollection queryParams, DataProvider dataProvider, byte[] body, Encoding encoding) 
		{
			if (!IsInitialized) 
			{
				throw new MPException(CultureStrings.QueryNotInitialized);
			}
			string queryText = BaseQueryText;
			QueryParamCollection arguments = new QueryParamCollection();
			int? sAreaID = ConvertToInt32(queryParams[SaleAreasQueryConst.SAreaID]);
			if (sAreaID.HasValue)
			{
				queryText += string.Format(" AND {1} = {0}{2} ", QueryParam.ParamsPref, SyncConst.SArea.SAreaID, SaleAreasQueryConst.SAreaID);
				arguments.Add(new QueryParam(SyncConst.SArea.TableName, SyncConst.SArea.SAreaID, SaleAreasQueryConst.SAreaID));
			}
			PrepQuery prepQuery = new PrepQuery(queryText, arguments);
			if (sAreaID.HasValue)
			{
				prepQuery.Parameters.SetValue(SaleAreasQueryConst.SAreaID, sAreaID);
			}
			return GetResultDataset(prepQuery, dataProvider);
		}

		public override bool IsNeedExclusiveConnection(NameValueCollection queryParams) 
		{
			return false;
		}
	}
}
