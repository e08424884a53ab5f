/*
 * Implements the data access interface over HTTP. Each operation builds a request whose URL joins
 * the plugin id and a query name, adds that query's parameters, and sends it through one shared
 * InvoiceHttpClient. The returned DataTable or DataSet is then mapped into entities. Receipt and
 * authentication operations post their data and report success as result code 0. Loading stock
 * packs fans out into one article-info request per article. Each loaded pack gets this instance's
 * LoadPackDescription as its description handler, so those lookups go through the same client.
 */
using System;
using System.Data;
using System.Collections.Generic;

using QuaneRen.MP2003.Web.WebSupport.HttpClient;
using QuaneRen.MP2003.WebGate.Plugin.DbSupport;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.DataAccess.DataMapping;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;
using QuaneRen.Globals.Data;
using QuaneRen.Globals.Units;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.DataAccess
{
    public class HttpDataAccess : IDataAccess
    {
        #region fields

        /// <summary>
        /// The single client behind every request this instance makes, including description loads
        /// started later from stock packs.
        /// </summary>
        private InvoiceHttpClient invoiceHttpClient;

        #endregion

        #region constructors

        /// <summary>
        /// The address, port, timeout and authentication callback go straight to the client; this
        /// class never invokes the callback itself.
        /// </summary>
        public HttpDataAccess(string ipAddress, int port, int timeout, AuthenticationDelegate authenticationCallback)
        {
            invoiceHttpClient = new InvoiceHttpClient(ipAddress, port, timeout, authenticationCallback);
        }

        #endregion

        #region private methods

        /// <summary>
        /// With query name q the URL is "/" + PluginConst.PluginID + "/q"; isPostRequest chooses
        /// POST instead of GET.
        /// </summary>
        private static HttpClientRequest CreateRequest(string queryName, bool isPostRequest)
        {
            HttpClientRequest request = new HttpClientRequest();
            request.IsPostRequest = isPostRequest;
            request.Url = string.Format("/{0}/{1}", PluginConst.PluginID, queryName);

            return request;
        }

        #endregion

        #region IDataAccess Members

        /// <summary>
        /// Returns null when the query yields no rows, and the first area when it yields several.
        /// </summary>
        public SalesArea GetSalesArea(int sareaID)
        {
            HttpClientRequest request = CreateRequest(SaleAreasQueryConst.QueryName, false);
            request.Parameters.Add(SaleAreasQueryConst.SAreaID, sareaID.ToString());
            DataTable dataTable;
            invoiceHttpClient.GetResponse(request, out dataTable);
            List<SalesArea> salesAreas = DataMappersHelper.SalesAreasDataMapper.GetListFromTable(dataTable);
            if (salesAreas.Count == 0)
            {
                return null;
            }
            else
            {
                return salesAreas[0];
            }
        }

        public List<SalesArea> GetSalesAreas()
        {
            HttpClientRequest request = CreateRequest(SaleAreasQueryConst.QueryName, false);
            DataTable dataTable;
            invoiceHttpClient.GetResponse(request, out dataTable);
            return DataMappersHelper.SalesAreasDataMapper.GetListFromTable(dataTable);
        }

        public List<Group> GetGroups()
        {
            HttpClientRequest request = CreateRequest(GroupTreeQueryConst.QueryName, false);
            DataTable dataTable;
            invoiceHttpClient.GetResponse(request, out dataTable);
            return DataMappersHelper.GroupDataMapper.GetListFromTable(dataTable);
        }

        /// <summary>
        /// Sends the same query as GetGroups, narrowed by the parent group's first key part.
        /// </summary>
        public List<Group> GetChildGroups(Group parentGroup)
        {
            HttpClientRequest request = CreateRequest(GroupTreeQueryConst.QueryName, false);
            request.Parameters.Add(GroupTreeQueryConst.ParentGrpID, parentGroup.PrimaryKey[0]);
            DataTable dataTable;
            invoiceHttpClient.GetResponse(request, out dataTable);
            return DataMappersHelper.GroupDataMapper.GetListFromTable(dataTable);
        }

        public List<ArticleBase> GetGroupArticles(SalesArea salesArea, Group group)
        {
            HttpClientRequest request = CreateRequest(NomenclatureQueryConst.QueryName, false);
            request.Parameters.Add(NomenclatureQueryConst.SAreaID, salesArea.PrimaryKey[0]);
            request.Parameters.Add(NomenclatureQueryConst.GrpID, group.PrimaryKey[0]);

            DataTable dataTable;
            invoiceHttpClient.GetResponse(request, out dataTable);
            return DataMappersHelper.ArticleBaseDataMapper.GetListFromTable(dataTable, salesArea);
        }

        /// <summary>
        /// Issues one article-info request per article, in input order. GetExtendedArticleBase
        /// throws InvalidOperationException for any article whose default pack is missing, which
        /// aborts the whole list.
        /// </summary>
        public List<ExtendedArticleBase> GetExtendedArticleBases(SalesArea salesArea, List<ArticleBase> articleBases)
        {
            List<ExtendedArticleBase> extendedArticleBase = new List<ExtendedArticleBase>(articleBases.Count);

            foreach (ArticleBase articleBase in articleBases)
            {
                extendedArticleBase.Add(this.GetExtendedArticleBase(salesArea, articleBase));
            }

            return extendedArticleBase;
        }

        public List<StockArticlePack> GetStockArticlePacks(SalesArea salesArea, ArticleBase articleBase)
        {
            return this.GetStockArticlePacks(salesArea, articleBase.PrimaryKey[0]);
        }

        /// <summary>
        /// Makes one request per key and concatenates the packs of all keys in key order.
        /// </summary>
        public List<StockArticlePack> GetStockArticlePacks(SalesArea salesArea, List<PrimaryKey> articlesKeys)
        {
            List<StockArticlePack> result = new List<StockArticlePack>();
            foreach (PrimaryKey articleKey in articlesKeys)
            {
                List<StockArticlePack> tempArticlePacks = this.GetStockArticlePacks(salesArea, articleKey[0]);
                result.AddRange(tempArticlePacks);
            }
            return result;
        }

        /// <summary>
        /// Makes one nomenclature request and then one article-info request per returned row, so a
        /// group with 5 articles costs 6 round trips.
        /// </summary>
        public List<StockArticlePack> GetStockArticlePacks(SalesArea salesArea, Group group)
        {
            HttpClientRequest request = CreateRequest(NomenclatureQueryConst.QueryName, false);
            request.Parameters.Add(NomenclatureQueryConst.SAreaID, salesArea.PrimaryKey[0]);
            request.Parameters.Add(NomenclatureQueryConst.GrpID, group.PrimaryKey[0]);

            DataTable dataTable;
            invoiceHttpClient.GetResponse(request, out dataTable);

            List<StockArticlePack> result = new List<StockArticlePack>();
            foreach (DataRow row in dataTable.Rows)
            {
                string artPrimaryKey = row[NomenclatureQueryConst.ArtID].ToString();
                List<StockArticlePack> tempArticlePacks = this.GetStockArticlePacks(salesArea, artPrimaryKey);
                result.AddRange(tempArticlePacks);
            }

            return result;
        }

        /// <summary>
        /// Posts the captured packs as an XML body and adds the card id only when a card is given.
        /// </summary>
        public bool EstimateCapturedArticles(SalesArea salesArea, List<CapturedArticlePack> capturedArticlePacks, DiscountCard discountCard, out List<EstimatedArticlePack> estimatedPacks, out Dictionary<CapturedArticlePack, string> notEstimatedPacks)
        {
            HttpClientRequest request = CreateRequest(DiscountSumByReceiptConst.QueryName, true);
            request.Parameters.Add(DiscountSumByReceiptConst.SAreaID, salesArea.PrimaryKey[0]);

            if (discountCard != null)
            {
                request.Parameters.Add(DiscountSumByReceiptConst.DCardID, discountCard.CardId.ToString());
            }

            string content = EstimationHelper.PrepareRequestBodyParameter(capturedArticlePacks);
            request.SetBody(content);

            DataSet dataSet;
            invoiceHttpClient.GetResponse(request, out dataSet);

            // A null data set sets both outputs to null and returns false. That is the same return
            // value as a partial estimate, which can be told apart only by the null lists.
            if (dataSet == null)
            {
                notEstimatedPacks = null;
                estimatedPacks = null;
                return false;
            }

            return EstimationHelper.PrepareEstimatedArticlePacks(capturedArticlePacks, dataSet, out estimatedPacks, out notEstimatedPacks);
        }

        /// <summary>
        /// Returns false with a null card when no row comes back; more than one row makes
        /// DiscountCardMapper.ParseFromTable throw instead.
        /// </summary>
        public bool TryGetCard(int cardId, out DiscountCard card)
        {
            card = null;

            HttpClientRequest request = CreateRequest(IdentificationCardQueryConst.QueryName, false);
            request.Parameters.Add(IdentificationCardQueryConst.DCardID, cardId.ToString());
            DataTable dataTable;
            invoiceHttpClient.GetResponse(request, out dataTable);

            if (dataTable.Rows.Count == 0)
            {
                return false;
            }


            card = DiscountCardMapper.ParseFromTable(cardId, dataTable);

            return true;
        }

        public bool TryGetImage(ArticlePack pack, out byte[] imageData)
        {
            if (pack == null) throw new ArgumentNullException("pack");

            return this.TryGetImage(pack.PrimaryKey[0], out imageData);
        }

        /// <summary>
        /// Asks for the pack property with type 2 and key "1" and reads the first row's value as
        /// base64. A value that is not valid base64 makes Convert.FromBase64String throw
        /// FormatException.
        /// </summary>
        public bool TryGetImage(string packId, out byte[] imageData)
        {
            if (packId == null) throw new ArgumentNullException("packId");

            imageData = null;

            HttpClientRequest request = CreateRequest(PackPropertyQueryConst.QueryName, false);
            request.Parameters.Add(PackPropertyQueryConst.PackID, packId);
            request.Parameters.Add(PackPropertyQueryConst.PropertyType, 2.ToString());
            request.Parameters.Add(PackPropertyQueryConst.PropertyKey, "1");

            DataTable dataTable;
            invoiceHttpClient.GetResponse(request, out dataTable);

            if (dataTable.Rows.Count == 0) return false;

            string imageStr = dataTable.Rows[0][PackPropertyQueryConst.PropertyValue].ToString();
            imageData = Convert.FromBase64String(imageStr);

            return true;
        }

        /// <summary>
        /// Posts the receipt items built by SaveReceiptHelper. resultCode and result come from the
        /// client unchanged, and success means resultCode 0.
        /// </summary>
        public bool SaveReceipt(SalesArea salesArea, List<CapturedArticlePack> capturedArticlePacks, string password, DiscountCard discountCard, out string result, out int resultCode)
        {
            HttpClientRequest request = CreateRequest(PutAsideCheckConst.QueryName, true);
            string sareaId  = salesArea.PrimaryKey[0];
            request.Parameters.Add(PutAsideCheckConst.SAreaID, sareaId);
            request.Parameters.Add(PutAsideCheckConst.Password, password);

            if (discountCard != null)
            {
                request.Parameters.Add(PutAsideCheckConst.DiscountCardID, discountCard.CardId.ToString());
            }

            string itemsSpecification = SaveReceiptHelper.PrepareItemsParameter(capturedArticlePacks);
            request.SetBody(itemsSpecification);

            invoiceHttpClient.GetSaveReceiptResponse(request, out resultCode, out result);
            return resultCode == 0;
        }

        /// <summary>
        /// Works like SaveReceipt but also sends the payment type and the receipt sum's amount, and
        /// builds the body with CloseReceiptHelper.
        /// </summary>
        public bool CloseReceipt(SalesArea salesArea, List<CapturedArticlePack> capturedArticlePacks, string password, DiscountCard discountCard, int cashDeskPaymentType, Money receiptSum, out string result, out int resultCode)
        {
            HttpClientRequest request = CreateRequest(CloseCheckConst.QueryName, true);
            request.Parameters.Add(CloseCheckConst.SAreaID, salesArea.PrimaryKey[0]);
            request.Parameters.Add(CloseCheckConst.Password, password);
            request.Parameters.Add(CloseCheckConst.CashDeskPaymentType, cashDeskPaymentType.ToString());
            request.Parameters.Add(CloseCheckConst.CheckSum, receiptSum.Amount.ToString());

            if (discountCard != null)
            {
                request.Parameters.Add(CloseCheckConst.DiscountCardID, discountCard.CardId.ToString());
            }

            string itemsSpecification = CloseReceiptHelper.PrepareItemsParameter(capturedArticlePacks);
            request.SetBody(itemsSpecification);

            invoiceHttpClient.GetCloseReceiptResponse(request, out resultCode, out result);
            return resultCode == 0;
        }

        public bool TakeUserAuthentication(SalesArea salesArea, string userName, string password, out int resultCode)
        {
            // Empty strings are rejected with ArgumentNullException as well as nulls.
            if (string.IsNullOrEmpty(userName)) throw new ArgumentNullException("userName");
            if (string.IsNullOrEmpty(password)) throw new ArgumentNullException("password");

            HttpClientRequest request = CreateRequest(UserAuthenticationConst.QueryName, true);
            string sareaId = salesArea.PrimaryKey[0];
            request.Parameters.Add(UserAuthenticationConst.SAreaID, sareaId);
            request.Parameters.Add(UserAuthenticationConst.UserName, userName);
            request.Parameters.Add(UserAuthenticationConst.Password, password);

            invoiceHttpClient.GetUserAuthenticationResponse(request, out resultCode);
            return resultCode == 0;
        }

        /// <summary>
        /// Forwards to the shared client that carries every request of this instance.
        /// </summary>
        public void ClearSessionCookies()
        {
            invoiceHttpClient.ClearSessionCookies();
        }

        #endregion

        #region private methods

        /// <summary>
        /// Loads the packs of one article by its key string and attaches LoadPackDescription to
        /// each, so a pack can later ask for its description through this instance.
        /// </summary>
        private List<StockArticlePack> GetStockArticlePacks(SalesArea salesArea, string articlePrimaryKey)
        {

            HttpClientRequest request = CreateRequest(ArticleInfoQueryConst.QueryName, false);
            request.Parameters.Add(ArticleInfoQueryConst.SAreaID, salesArea.PrimaryKey[0]);
            request.Parameters.Add(ArticleInfoQueryConst.ArtID, articlePrimaryKey);
            DataTable dataTable;
            invoiceHttpClient.GetResponse(request, out dataTable);
            List<StockArticlePack> stockArticles = DataMappersHelper.CreateStockArticleListFromTable(dataTable, salesArea);

            foreach (StockArticlePack stockArticle in stockArticles)
            {
                stockArticle.SetDescriptionLoadHandler(this.LoadPackDescription);
            }

            return stockArticles;
        }

        /// <summary>
        /// Picks the pack whose key equals the article's default pack key, and passes true when the
        /// article has more than one pack. If no pack matches it throws, which fails the calling
        /// GetExtendedArticleBases as a whole.
        /// </summary>
        private ExtendedArticleBase GetExtendedArticleBase(SalesArea salesArea, ArticleBase articleBase)
        {
            List<StockArticlePack> articlePacks = this.GetStockArticlePacks(salesArea, articleBase);

            foreach (StockArticlePack articlePack in articlePacks)
            {
                if (articlePack.PrimaryKey == articleBase.DefaultPackPrimaryKey)
                {
                    return new ExtendedArticleBase(articleBase, articlePack, articlePacks.Count > 1);
                }
            }

            throw new InvalidOperationException("Article doesn't have default pack!");
        }

        /// <summary>
        /// Sends the same property query as TryGetImage but with type 1 and key "2". Returns the
        /// first row's value as text, or an empty string when nothing comes back.
        /// </summary>
        private string LoadPackDescription(PrimaryKey packPrimaryKey)
        {
            HttpClientRequest request = CreateRequest(PackPropertyQueryConst.QueryName, false);
            request.Parameters.Add(PackPropertyQueryConst.PackID, packPrimaryKey[0]);
            request.Parameters.Add(PackPropertyQueryConst.PropertyType, 1.ToString());
            request.Parameters.Add(PackPropertyQueryConst.PropertyKey, "2");

            DataTable dataTable;
            invoiceHttpClient.GetResponse(request, out dataTable);

            if (dataTable.Rows.Count == 0) return string.Empty;

            return dataTable.Rows[0][PackPropertyQueryConst.PropertyValue].ToString();
        }

        #endregion

        #region nested types

        /// <summary>
        /// Callback type that the constructor passes on to InvoiceHttpClient.
        /// </summary>
        public delegate void AuthenticationDelegate();

        #endregion
    }
}
