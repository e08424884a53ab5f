/*
 * Implements IDataAccess by calling functions of a remote plugin over HTTP and mapping the XML
 * replies into invoice entities. Each public method builds a request with CreateRequest, adds its
 * parameters, and sends it through the single InvoiceHttpClient, which holds the session cookies.
 * The result table is then passed to a mapper. A failed call reaches these methods as an empty
 * table, so list methods hand an empty table to their mapper, while TryGetCard, TryGetImage and
 * LoadPackDescription report absence. Stock packs are fetched with one request per article, and
 * each pack is given LoadPackDescription so it can fetch its description with a further request.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Web.WebSupport.HttpClient;
using QuaneRen.MP2003.WebGate.Plugin.DbSupport;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.DataAccess.DataMapping;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.DataAccess
{
	public class HttpDataAccess : IDataAccess
	{
		/// <summary>
		/// All eight accessor fields receive the same accessId in the constructor, and each request
		/// sends the one named for its function.
		/// </summary>
		private readonly String groupTreeAccessor;
		private readonly String salesAreasAccessor;
		private readonly String nomeclatureAccessor;
		private readonly String articleInfoAccessor;
		private readonly String discountSumAccessor;
		private readonly String identityCardAccessor;
		private readonly String packPropertyAccessor;
		private readonly String saveReceiptAccessor;

		/// <summary>
		/// One client per instance, so every request from this object shares one cookie session.
		/// </summary>
		private InvoiceHttpClient invoiceHttpClient;

		public HttpDataAccess(String ipAddress, Int32 port, Int32 timeout, String accessId)
		{
			invoiceHttpClient = new InvoiceHttpClient(ipAddress, port, timeout);
			groupTreeAccessor = accessId;
			salesAreasAccessor = accessId;
			nomeclatureAccessor = accessId;
			articleInfoAccessor = accessId;
			discountSumAccessor = accessId;
			identityCardAccessor = accessId;
			packPropertyAccessor = accessId;
			saveReceiptAccessor = accessId;
		}

		/// <summary>
		/// Builds a request whose URL joins the plugin id and the function name as
		/// "/plugin/function" and which always carries the access id parameter. Callers add further
		/// parameters and, for POST calls, a body.
		/// </summary>
		private static HttpClientRequest CreateRequest(String queryName, Boolean isPostRequest, String accessId)
		{
			return new HttpClientRequest
			{
				IsPostRequest = isPostRequest,
				Url = String.Format("/{0}/{1}", MPStateGlobalConstants.PluginId, queryName),
				Parameters =
				{
					{ MPStateGlobalConstants.AccessIdParameterName, accessId }
				}
			};
		}

		public List<SalesArea> GetSalesAreas()
		{
			HttpClientRequest request = CreateRequest(SalesAreasConstants.FunctionName, false, salesAreasAccessor);
			DataTable resultTable;
			invoiceHttpClient.GetResponse(request, out resultTable);

			return DataMappersHelper.SalesAreasDataMapper.GetListFromTable(resultTable);
		}

		public List<Group> GetGroups()
		{
			HttpClientRequest request = CreateRequest(GroupTreeConstants.GroupsFunctionName, false, groupTreeAccessor);

			DataTable resultTable;
			invoiceHttpClient.GetResponse(request, out resultTable);

			return DataMappersHelper.GroupDataMapper.GetListFromTable(resultTable);
		}

		/// <summary>
		/// Same group function as GetGroups, narrowed by the first key part of the parent group.
		/// </summary>
		public List<Group> GetChildGroups(Group parentGroup)
		{
			HttpClientRequest request = CreateRequest(GroupTreeConstants.GroupsFunctionName, false, groupTreeAccessor);
			request.Parameters.Add(GroupTreeConstants.ParentGroupIdParameter, parentGroup.PrimaryKey[0]);

			DataTable resultTable;
			invoiceHttpClient.GetResponse(request, out resultTable);

			return DataMappersHelper.GroupDataMapper.GetListFromTable(resultTable);
		}

		/// <summary>
		/// Articles are requested for one sales area and group, and the sales area is also passed
		/// to the mapper.
		/// </summary>
		public List<ArticleBase> GetGroupArticles(SalesArea salesArea, Group group)
		{
			HttpClientRequest request = CreateRequest(NomenclatureConstants.FunctionName, false, nomeclatureAccessor);
			request.Parameters.Add(NomenclatureConstants.SalesAreaIdParameter, salesArea.PrimaryKey[0]);
			request.Parameters.Add(NomenclatureConstants.GroupIdParameter, group.PrimaryKey[0]);

			DataTable resultTable;
			invoiceHttpClient.GetResponse(request, out resultTable);

			return DataMappersHelper.ArticleBaseDataMapper.GetListFromTable(resultTable, salesArea);
		}

		/// <summary>
		/// Makes requests per article through GetExtendedArticleBase. If any article has no
		/// matching default pack, the InvalidOperationException ends the whole call and no partial
		/// list is returned.
		/// </summary>
		public List<ExtendedArticleBase> GetExtendedArticleBases(SalesArea salesArea, List<ArticleBase> articleBases)
		{
			List<ExtendedArticleBase> result = new List<ExtendedArticleBase>(articleBases.Count);
			foreach (ArticleBase articleBase in articleBases)
				result.Add(GetExtendedArticleBase(salesArea, articleBase));

			return result;
		}

		/// <summary>
		/// Resolves to the private string overload with the article's first key part, so it makes
		/// one article-info request.
		/// </summary>
		public List<StockArticlePack> GetStockArticlePacks(SalesArea salesArea, ArticleBase articleBase)
		{
			return GetStockArticlePacks(salesArea, articleBase.PrimaryKey[0]);
		}

		/// <summary>
		/// Issues one request per key and joins the packs in key order; an empty key list gives an
		/// empty result without any request.
		/// </summary>
		public List<StockArticlePack> GetStockArticlePacks(SalesArea salesArea, List<PrimaryKey> articlesKeys)
		{
			List<StockArticlePack> result = new List<StockArticlePack>();

			foreach (PrimaryKey articlesKey in articlesKeys)
			{
				List<StockArticlePack> stockPacks = GetStockArticlePacks(salesArea, articlesKey[0]);
				result.AddRange(stockPacks);
			}

			return result;
		}

		/// <summary>
		/// Sends the same nomenclature request as GetGroupArticles but reads only the ArtID column.
		/// It then makes one article-info request per row, so a group of N articles costs N + 1
		/// requests.
		/// </summary>
		public List<StockArticlePack> GetStockArticlePacks(SalesArea salesArea, Group group)
		{
			HttpClientRequest request = CreateRequest(NomenclatureConstants.FunctionName, false, nomeclatureAccessor);
			request.Parameters.Add(NomenclatureConstants.SalesAreaIdParameter, salesArea.PrimaryKey[0]);
			request.Parameters.Add(NomenclatureConstants.GroupIdParameter, group.PrimaryKey[0]);

			DataTable resultTable;
			invoiceHttpClient.GetResponse(request, out resultTable);

			List<StockArticlePack> result = new List<StockArticlePack>();
			foreach (DataRow dataRow in resultTable.Rows)
			{
				string articlePrimaryKey = dataRow[SyncConst.ART.ArtID].ToString();
				List<StockArticlePack> articlePacks = GetStockArticlePacks(salesArea, articlePrimaryKey);
				result.AddRange(articlePacks);
			}

			return result;
		}

		public bool EstimateCapturedArticles(SalesArea salesArea, List<CapturedArticlePack> capturedArticlePacks, DiscountCard discountCard, out List<EstimatedArticlePack> estimatedPacks, out Dictionary<CapturedArticlePack, String> notEstimatedPacks)
		{
			HttpClientRequest request = CreateRequest(DiscountSumByReceiptConstants.FunctionName, true, discountSumAccessor);
			request.Parameters.Add(DiscountSumByReceiptConstants.SalesAreaIdParameter, salesArea.PrimaryKey[0]);

			// The card id is sent only when a card is given; otherwise only the sales area and the
			// body go out.
			if (discountCard != null)
				request.Parameters.Add(DiscountSumByReceiptConstants.CardIdParameter, discountCard.CardId.ToString());

			String requestBodyParameter = EstimationHelper.PrepareRequestBodyParameter(capturedArticlePacks);
			request.SetBody(requestBodyParameter);

			// Uses the DataSet overload because the estimation helper is given the whole set, not
			// just the third table. A null set means the call failed, so both outputs are null and
			// false is returned.
			DataSet resultDataSet;
			invoiceHttpClient.GetResponse(request, out resultDataSet);
			if (resultDataSet == null)
			{
				notEstimatedPacks = null;
				estimatedPacks = null;
				return false;
			}

			return EstimationHelper.PrepareEstimatedArticlePacks(capturedArticlePacks, resultDataSet, out estimatedPacks, out notEstimatedPacks);
		}

		public Boolean TryGetCard(Int32 cardId, out DiscountCard card)
		{
			card = null;

			HttpClientRequest request = CreateRequest(IdentificationCardConstants.FunctionName, false, identityCardAccessor);
			request.Parameters.Add(IdentificationCardConstants.CardIdParameter, cardId.ToString());

			DataTable resultTable;
			invoiceHttpClient.GetResponse(request, out resultTable);
			// An empty table covers both an unknown card and a failed call. More than one row
			// makes ParseFromTable throw ArgumentException.
			if (resultTable.Rows.Count == 0)
				return false;

			card = DiscountCardMapper.ParseFromTable(cardId, resultTable);
			return true;
		}

		public Boolean TryGetImage(ArticlePack pack, out byte[] imageData)
		{
			if (pack == null)
				throw new ArgumentNullException("pack");
			return TryGetImage(pack.PrimaryKey[0], out imageData);
		}

		public Boolean TryGetImage(String packId, out byte[] imageData)
		{
			if (packId == null)
				throw new ArgumentNullException("packId");

			imageData = null;

			HttpClientRequest request = CreateRequest(PackPropertyConstants.FunctionName, false, packPropertyAccessor);
			request.Parameters.Add(PackPropertyConstants.PackIdParameter, packId);
			// Property type "2" with key "1" is the reverse of the pair LoadPackDescription sends,
			// so this asks the pack-property function for a different property.
			request.Parameters.Add(PackPropertyConstants.PropertyTypeParameter, "2");
			request.Parameters.Add(PackPropertyConstants.PropertyKeyParameter, "1");

			DataTable resultTable;
			invoiceHttpClient.GetResponse(request, out resultTable);
			if (resultTable.Rows.Count == 0)
				return false;

			// Reads PropertyValue from the first row only and decodes it as Base64; text that is
			// not valid Base64 makes Convert.FromBase64String throw FormatException.
			string stringResult = resultTable.Rows[0]["PropertyValue"].ToString();
			imageData = Convert.FromBase64String(stringResult);

			return true;
		}

		public bool SaveReceipt(SalesArea salesArea, List<CapturedArticlePack> capturedArticlePacks, string password,
										DiscountCard discountCard, out String result, out Int32 resultCode)
		{
			// POST because the item list goes in the body; the password is sent as a parameter
			// beside the sales area id.
			var request = CreateRequest(SaveReceiptConstatns.FunctionName, true, saveReceiptAccessor);

			String salesAreaPrimaryKey = salesArea.PrimaryKey[0];
			request.Parameters.Add(SaveReceiptConstatns.SAreaIdParameter, salesAreaPrimaryKey);
			request.Parameters.Add(SaveReceiptConstatns.PasswordParameter, password);

			if (discountCard != null)
				request.Parameters.Add(SaveReceiptConstatns.DiscountCardIdParameter, discountCard.CardId.ToString());

			String bodyValue = SaveReceiptHelper.PrepareItemsParameter(capturedArticlePacks);
			request.SetBody(bodyValue);

			invoiceHttpClient.GetSaveReceiptResponseResponse(request, out resultCode, out result);

			// Only result code 0 counts as saved. A failed call reports -1 and so returns false,
			// and result holds the check id or null.
			return resultCode == 0;
		}

		/// <summary>
		/// Resolves one article id to its stock packs in the sales area. Each pack is given
		/// LoadPackDescription, which issues its own pack-property request when invoked.
		/// </summary>
		private List<StockArticlePack> GetStockArticlePacks(SalesArea salesArea, String articlePrimaryKey)
		{
			HttpClientRequest request = CreateRequest(ArticleInfoConstants.FunctionName, false, articleInfoAccessor);
			request.Parameters.Add(ArticleInfoConstants.SalesAreaIdParameter, salesArea.PrimaryKey[0]);
			request.Parameters.Add(ArticleInfoConstants.ArticleIdParameter, articlePrimaryKey);

			DataTable resultTable;
			invoiceHttpClient.GetResponse(request, out resultTable);
			List<StockArticlePack> resultPacks = DataMappersHelper.CreateStockArticleListFromTable(resultTable, salesArea);

			foreach (StockArticlePack resultPack in resultPacks)
				resultPack.SetDescriptionLoadHandler(LoadPackDescription);

			return resultPacks;
		}

		private ExtendedArticleBase GetExtendedArticleBase(SalesArea salesArea, ArticleBase articleBase)
		{
			List<StockArticlePack> stockPacks = GetStockArticlePacks(salesArea, articleBase);

			// Matches a pack against the article's DefaultPackPrimaryKey with ==; the flag passed
			// on is true when the article has more than one pack.
			foreach (StockArticlePack stockPack in stockPacks)
				if (stockPack.PrimaryKey == articleBase.DefaultPackPrimaryKey)
					return new ExtendedArticleBase(articleBase, stockPack, stockPacks.Count > 1);

			throw new InvalidOperationException("Article doesn't have default pack!");
		}

		/// <summary>
		/// Returns an empty string when the property is absent or the call failed, since both give
		/// an empty table.
		/// </summary>
		private String LoadPackDescription(PrimaryKey packPrimaryKey)
		{
			var request = CreateRequest(PackPropertyConstants.FunctionName, false, packPropertyAccessor);
			request.Parameters.Add(PackPropertyConstants.PackIdParameter, packPrimaryKey[0]);
			request.Parameters.Add(PackPropertyConstants.PropertyTypeParameter, "1");
			request.Parameters.Add(PackPropertyConstants.PropertyKeyParameter, "2");

			DataTable resultTable;
			invoiceHttpClient.GetResponse(request, out resultTable);
			if (resultTable.Rows.Count == 0)
				return String.Empty;

			return resultTable.Rows[0]["PropertyValue"].ToString();
		}

		/// <summary>
		/// Sends a group request with the literal access id "id" and SAreaId "1", and discards the
		/// reply.
		/// </summary>
		public void Test()
		{
			HttpClientRequest request = CreateRequest(GroupTreeConstants.GroupsFunctionName, false, "id");
			request.Parameters.Add("SAreaId", ("1"));

			DataTable resultDataSet;
			invoiceHttpClient.GetResponse(request, out resultDataSet);
		}
	}
}
