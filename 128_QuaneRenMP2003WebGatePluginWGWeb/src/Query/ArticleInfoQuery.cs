/*
 * Answers an unauthenticated lookup of one article in one sales area. It returns a row for each
 * non-deleted pack, with its price at the area's price level and its remaining quantity. Iniialize
 * builds the SQL text once. ExecuteQuery parses both IDs, binds them as named parameters of a
 * PrepQuery over that text, and runs it through GetResultDataset on the given provider.
 */
using System.Collections.Specialized;
using System.Data;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Service;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Query
{
	public class ArticleInfoQuery : QueryBase
	{

		public ArticleInfoQuery()
		{
			QueryID = "C4B56C63-BAC7-49ce-83F7-ACEB2B8A29F7";
			Name = ArticleInfoQueryConst.QueryName;
			Description = CultureStrings.ArticleInfoDesc;
			NeedAuthentication = false;
		}

		public override void Iniialize()
		{
			// A second call throws instead of rebuilding the text.
			if (IsInitialized) 
			{
				throw new MPException(string.Format(CultureStrings.QueryAlreadyInitialized, this.QueryID));
			}
			CreateQueryText();
			IsInitialized = true;
		}

		public override DataSet ExecuteQuery(NameValueCollection queryParams, DataProvider dataProvider, byte[] body, System.Text.Encoding encoding)
		{
			if(!IsInitialized)
			{
				throw new MPException(CultureStrings.QueryNotInitialized);
			}

			int? sAreaID = ConvertToInt32(queryParams[ArticleInfoQueryConst.SAreaID]);
			if (!sAreaID.HasValue)
			{
				// Unlike the receipt queries, a bad argument throws WebGateBadRequestException
				// rather than returning an error set.
				throw new QuaneRen.MP2003.WebGate.WebGateBadRequestException(string.Format(CultureStrings.ArgumentError, ArticleInfoQueryConst.SAreaID));
			}

			int? artID = ConvertToInt32(queryParams[ArticleInfoQueryConst.ArtID]);
			if (!artID.HasValue) 
			{
				throw new QuaneRen.MP2003.WebGate.WebGateBadRequestException(string.Format(CultureStrings.ArgumentError, ArticleInfoQueryConst.ArtID));
			}

			// Each QueryParam ties a parameter name used in the SQL to a table and column; the
			// values are set afterwards under the same names.
			QueryParamCollection paramCollection = new QueryParamCollection();
			paramCollection.Add(new QueryParam(SyncConst.SArea.TableName, SyncConst.SArea.SAreaID, ArticleInfoQueryConst.SAreaID));
			paramCollection.Add(new QueryParam(SyncConst.ART.TableName, SyncConst.ART.ArtID, ArticleInfoQueryConst.ArtID));		
			PrepQuery pq = new PrepQuery(BaseQueryText, paramCollection);
			
			pq.Parameters.SetValue(ArticleInfoQueryConst.SAreaID, sAreaID);
			pq.Parameters.SetValue(ArticleInfoQueryConst.ArtID, artID);
			
			return GetResultDataset(pq, dataProvider);
		}

		/// <summary>
		/// Every call asks for an exclusive connection, whatever the parameters.
		/// </summary>
		public override bool IsNeedExclusiveConnection(NameValueCollection queryParams)
		{
			return true;
		}

		private void CreateQueryText()
		{
			// Both placeholders become ParamsPref followed by the constant's name, matching the
			// names bound in ExecuteQuery. The left join on REST keeps packs with no stock row,
			// and the CASE turns their missing RESTQUANT into 0. The inner joins drop packs that
			// have no price at the area's level.
			BaseQueryText = 
				string.Format(
				" SELECT "
				+ " ART.ARTID, ART.ARTCODE, ART.ARTSNAME, ART.ARTNAME,  "
				+ " (CASE WHEN REST.RESTQUANT IS NULL THEN 0 ELSE REST.RESTQUANT END) AS RESTQUANT, PACK.PACKID,   "
				+ " PACK.PACKNAME, PACK.ISDEFAULT, PACK.PACKDTYPE, PACK.QUANTMASK, PACKPRC.PACKPRICE  "
				+ " FROM ART INNER JOIN   PACK ON ART.ARTID = PACK.ARTID AND PACK.DELFLAG = 0 INNER JOIN   "
				+ " PACKPRC ON PACK.PACKID = PACKPRC.PACKID AND PACKPRC.DELFLAG = 0 INNER JOIN   "
				+ " SAREA ON PACKPRC.PRCLEVELID = SAREA.PRCLEVELID AND SAREA.DELFLAG = 0 LEFT OUTER JOIN   "
				+ " REST ON PACK.PACKID = REST.PACKID AND REST.SAREAID = SAREA.SAREAID AND REST.DELFLAG = 0  "
				+ " WHERE ART.DELFLAG = 0 AND SAREA.SAREAID = {0}{1} AND ART.ARTID = {0}{2} ",
				QueryParam.ParamsPref, ArticleInfoQueryConst.SAreaID, ArticleInfoQueryConst.ArtID);
		}
	}
}
