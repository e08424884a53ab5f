/*
 * Implements the data-access operations over HTTP. Each method builds a request whose path is the
 * plugin ID followed by a query name, adds its arguments as parameters, sends it through one
 * SessionHttpClient, and maps the returned DataSet with the matching mapper. Because that client
 * keeps and resends cookies, every call made through one instance, including the login in
 * TakeUserAuthentication, shares one cookie session. Receipt operations report their status
 * through an out QueryResult read from the same DataSet as their payload; when transport or
 * parsing fails, the DataSet is null and so is that status.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.Web.WebSupport.HttpClient;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.DataMapping;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Support
{
    public class HttpDataAccess : IDataAccess
    {
        /// <summary>
        /// Invoked by SessionHttpClient when a response to any query other than authentication
        /// carries the service code asking for authentication. It runs on the calling thread before
        /// that response is returned.
        /// </summary>
        public delegate void AuthenticationDelegate();

        /// <summary>
        /// Owns the cookie session for all calls made through this instance.
        /// </summary>
        private readonly SessionHttpClient sessionHttpClient;

        /// <summary>
        /// Address, port and timeout go straight to the underlying HTTP client; the callback is
        /// kept for re-authentication.
        /// </summary>
        public HttpDataAccess(string ipAddress, int port, int timeout,
            AuthenticationDelegate authenticationCallback)
        {
            sessionHttpClient = new SessionHttpClient(ipAddress, port, timeout, authenticationCallback);
        }

        /// <summary>
        /// Example: the query name X gives the URL /&lt;plugin ID&gt;/X. The flag selects POST over
        /// GET, and only AddOnlineItemToReceipt sets it.
        /// </summary>
        private static HttpClientRequest CreateRequest(string queryName, bool isPostRequest)
        {
            HttpClientRequest request = new HttpClientRequest();
            request.IsPostRequest = isPostRequest;
            request.Url = string.Format(@"/{0}/{1}", PluginConst.PluginID, queryName);
            return request;
        }

        #region IDataAccess Members

        public SalesArea GetSArea(int sareaID)
        {
            HttpClientRequest request = CreateRequest(SaleAreasQueryConst.QueryName, false);
            // Narrows the query to one sales area; GetAllSAreas sends the same query without this
            // parameter.
            request.Parameters.Add(SaleAreasQueryConst.SAreaID, sareaID.ToString());
            DataSet dataSet = sessionHttpClient.GetResponse(request);

            SalesArea[] sareas = SAreaMapper.GetEntities(dataSet);
            // Null for a failed response or no matching row; if several rows come back, only the
            // first is used.
            if (sareas != null && sareas.Length > 0)
            {
                return sareas[0];
            }
            return null;
        }

        public SalesArea[] GetAllSAreas()
        {
            HttpClientRequest request = CreateRequest(SaleAreasQueryConst.QueryName, false);
            DataSet dataSet = sessionHttpClient.GetResponse(request);

            return SAreaMapper.GetEntities(dataSet);
        }

        public Group[] GetAllGroups()
        {
            HttpClientRequest request = CreateRequest(GroupTreeQueryConst.QueryName, false);
            DataSet dataSet = sessionHttpClient.GetResponse(request);

            return GroupMapper.GetEntities(dataSet);
        }

        /// <summary>
        /// Same query as GetAllGroups, narrowed by the parent's ID, so the mapper still reads the
        /// group-tree table.
        /// </summary>
        public Group[] GetChildGroups(Group parentGroup)
        {
            HttpClientRequest request = CreateRequest(GroupTreeQueryConst.QueryName, false);
            request.Parameters.Add(GroupTreeQueryConst.ParentGroupID, parentGroup.GroupID.ToString());
            DataSet dataSet = sessionHttpClient.GetResponse(request);

            return GroupMapper.GetEntities(dataSet);
        }

        /// <summary>
        /// Articles are requested for one sales area and one group together, with both IDs sent as
        /// parameters.
        /// </summary>
        public Article[] GetGroupArticles(SalesArea sarea, Group group)
        {
            HttpClientRequest request = CreateRequest(NomenclatureQueryConst.QueryName, false);
            request.Parameters.Add(NomenclatureQueryConst.SAreaID, sarea.SAreaID.ToString());
            request.Parameters.Add(NomenclatureQueryConst.GroupID, group.GroupID.ToString());
            DataSet dataSet = sessionHttpClient.GetResponse(request);

            return ArticleMapper.GetEntities(dataSet);
        }

        public DiscountCard GetDCard(string cardCode)
        {
            HttpClientRequest request = CreateRequest(IdentificationCardQueryConst.QueryName, false);
            request.Parameters.Add(IdentificationCardQueryConst.DCardCode, cardCode);
            DataSet dataSet = sessionHttpClient.GetResponse(request);

            return DiscountCardMapper.GetEntity(dataSet);
        }

        /// <summary>
        /// After clearing, the next request goes out without any cookie until a later successful
        /// response supplies new ones.
        /// </summary>
        public void ClearSessionCookies()
        {
            sessionHttpClient.ClearSessionCookies();
        }


        /// <summary>
        /// Logs in for a sales area and slot, and result is built from the response's service
        /// section; it is null if the request failed. SessionHttpClient does not fire the
        /// authentication callback for this query, so a rejected login is reported only through
        /// result.
        /// </summary>
        public void TakeUserAuthentication(int sareaID, int slotID, String userName, String password,
            out QueryResult result)
        {
            // Empty strings are rejected as well as null, both with ArgumentNullException.
            if (String.IsNullOrEmpty(userName))
            {
                throw new ArgumentNullException("userName");
            }
            if (String.IsNullOrEmpty(password))
            {
                throw new ArgumentNullException("password");
            }

            HttpClientRequest request = CreateRequest(UserAuthenticationConst.QueryName, false);
            request.Parameters.Add(UserAuthenticationConst.SAreaID, sareaID.ToString());
            request.Parameters.Add(UserAuthenticationConst.SlotID, slotID.ToString());
            request.Parameters.Add(UserAuthenticationConst.UserName, userName);
            request.Parameters.Add(UserAuthenticationConst.Password, password);
            DataSet dataSet = sessionHttpClient.GetResponse(request);

            result = QueryResultMapper.GetEntity(dataSet, UserAuthenticationConst.QueryName);
        }

        /// <summary>
        /// Passing an empty card code makes the other overload leave the card parameter out.
        /// </summary>
        public PackProperty[] AddItemToReceipt(int packID, decimal quantity, out QueryResult result)
        {
            return AddItemToReceipt(packID, quantity, string.Empty, out result);
        }

        public PackProperty[] AddItemToReceipt(int packID, decimal quantity, string cardCode, out QueryResult result)
        {
            HttpClientRequest request = CreateRequest(AddItemToReceiptConst.QueryName, false);
            request.Parameters.Add(AddItemToReceiptConst.PackID, packID.ToString());
            // decimal.ToString uses the current culture, so 1.5 is sent as 1,5 under a culture
            // whose decimal separator is a comma.
            request.Parameters.Add(AddItemToReceiptConst.Quantity, quantity.ToString());
            if (!string.IsNullOrEmpty(cardCode))
            {
                request.Parameters.Add(AddItemToReceiptConst.CardCode, cardCode);
            }
            // One response carries both the status section and the pack properties, and both are
            // mapped from the same DataSet.
            DataSet dataSet = sessionHttpClient.GetResponse(request);

            result = QueryResultMapper.GetEntity(dataSet, AddOnlineItemToReceiptConst.QueryName);
            return PackPropertyMapper.GetEntities(dataSet);
        }

        /// <summary>
        /// A null card code, like an empty one, leaves the card parameter out.
        /// </summary>
        public void AddOnlineItemToReceipt(int packID, decimal quantity, ICollection<PackProperty> packProperties,
            out QueryResult result)
        {
            AddOnlineItemToReceipt(packID, quantity, null, packProperties, out result);
        }

        /// <summary>
        /// Identifiers go as query parameters and the pack properties go as XML in the POST body.
        /// </summary>
        public void AddOnlineItemToReceipt(int packID, decimal quantity, string cardCode,
            ICollection<PackProperty> packProperties, out QueryResult result)
        {
            HttpClientRequest request = CreateRequest(AddOnlineItemToReceiptConst.QueryName, true);
            request.Parameters.Add(AddItemToReceiptConst.PackID, packID.ToString());
            request.Parameters.Add(AddItemToReceiptConst.Quantity, quantity.ToString());
            if (!string.IsNullOrEmpty(cardCode))
            {
                request.Parameters.Add(AddItemToReceiptConst.CardCode, cardCode);
            }
            string requestBody = PackPropertyMapper.GetXmlRepresentation(packProperties);
            // When the mapper yields no XML text, no body is set and the request carries only its
            // parameters.
            if (!string.IsNullOrEmpty(requestBody))
            {
                request.SetBody(requestBody);
            }
            DataSet dataSet = sessionHttpClient.GetResponse(request);

            result = QueryResultMapper.GetEntity(dataSet, AddItemToReceiptConst.QueryName);
        }

        /// <summary>
        /// Sends only the pack ID; the overload below adds a quantity parameter to the same query.
        /// </summary>
        public void RemoveItemFromReceipt(int packID, out QueryResult result)
        {
            HttpClientRequest request = CreateRequest(RemoveItemFromReceiptConst.QueryName, false);
            request.Parameters.Add(RemoveItemFromReceiptConst.PackID, packID.ToString());
            DataSet dataSet = sessionHttpClient.GetResponse(request);

            result = QueryResultMapper.GetEntity(dataSet, RemoveItemFromReceiptConst.QueryName);
        }

        public void RemoveItemFromReceipt(int packID, decimal quantity, out QueryResult result)
        {
            HttpClientRequest request = CreateRequest(RemoveItemFromReceiptConst.QueryName, false);
            request.Parameters.Add(RemoveItemFromReceiptConst.PackID, packID.ToString());
            request.Parameters.Add(RemoveItemFromReceiptConst.Quantity, quantity.ToString());
            DataSet dataSet = sessionHttpClient.GetResponse(request);

            result = QueryResultMapper.GetEntity(dataSet, RemoveItemFromReceiptConst.QueryName);
        }

        /// <summary>
        /// Status and totals come from one response, with the totals read from the table named for
        /// this query.
        /// </summary>
        public ReceiptTotal ReadReceipt(out QueryResult result)
        {
            HttpClientRequest request = CreateRequest(ReadReceiptConst.QueryName, false);
            DataSet dataSet = sessionHttpClient.GetResponse(request);

            result = QueryResultMapper.GetEntity(dataSet, ReadReceiptConst.QueryName);
            return ReceiptTotalMapper.GetEntity(dataSet, ReadReceiptConst.ReceiptTotalTableName);
        }

        public void ClearReceipt(out QueryResult result)
        {
            HttpClientRequest request = CreateRequest(ClearReceiptConst.QueryName, false);
            DataSet dataSet = sessionHttpClient.GetResponse(request);

            result = QueryResultMapper.GetEntity(dataSet, ClearReceiptConst.QueryName);
        }

        public ReceiptTotal ExecutePayment(int paymentType, out QueryResult result)
        {
            return ExecutePayment(paymentType, string.Empty, out result);
        }

        /// <summary>
        /// The payment type is sent as its integer value, and the receipt totals are read from the
        /// payment query's receipt table.
        /// </summary>
        public ReceiptTotal ExecutePayment(int paymentType, string cardCode, out QueryResult result)
        {
            HttpClientRequest request = CreateRequest(ExecutePaymentConst.QueryName, false);
            request.Parameters.Add(ExecutePaymentConst.PaymentType, paymentType.ToString());
            if (!string.IsNullOrEmpty(cardCode))
            {
                request.Parameters.Add(ExecutePaymentConst.CardCode, cardCode);
            }
            DataSet dataSet = sessionHttpClient.GetResponse(request);

            result = QueryResultMapper.GetEntity(dataSet, ExecutePaymentConst.QueryName);
            return ReceiptTotalMapper.GetEntity(dataSet, ExecutePaymentConst.ReceiptTableName);
        }

        /// <summary>
        /// Totals come from the set-aside receipt table of the same response that carries the
        /// status.
        /// </summary>
        public ReceiptTotal PutAsideReceipt(out QueryResult result)
        {
            HttpClientRequest request = CreateRequest(PutAsideReceiptConst.QueryName, false);
            DataSet dataSet = sessionHttpClient.GetResponse(request);

            result = QueryResultMapper.GetEntity(dataSet, PutAsideReceiptConst.QueryName);
            return ReceiptTotalMapper.GetEntity(dataSet, PutAsideReceiptConst.AsideReceiptTableName);
        }

        #endregion
    }
}
