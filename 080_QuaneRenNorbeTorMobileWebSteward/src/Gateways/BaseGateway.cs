/*
 * Base for the gateways. It builds request URLs under the plugin's path, forwards them to a
 * RequestExecutor, and turns two server result codes into exceptions. A subclass creates a request
 * with CreateRequest, calls GetCommonResponseTable, and then maps the returned table.
 */
using System;
using System.Data;

using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.Converters;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreators;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreatorse;
using QuaneRen.MP2003.CommonUnits.Utils;
using QuaneRen.MP2003.Web.WebSupport.HttpClient;
using QuaneRen.NorbeTor.MobileWebSteward.DataAccess;
using QuaneRen.NorbeTor.MobileWebSteward.Mappers;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin;

namespace QuaneRen.NorbeTor.MobileWebSteward.Gateways
{
    public class BaseGateway
    {
        private RequestExecutor requestExecutor;

        public BaseGateway(RequestExecutor eRequestExecutor)
        {
            if (eRequestExecutor == null)
            {
                throw new ArgumentNullException("eRequestExecutor");
            }
            requestExecutor = eRequestExecutor;
        }

        private RequestExecutor RequestExecutor
        {
            get { return requestExecutor; }
        }

        /// <summary>
        /// Any code other than OperationFailed and PrintingFailed is returned unchanged. For those
        /// two codes, the exception message is the first cell of the first row of the result table.
        /// If that table has no rows or no columns, the exception is thrown without a message. The
        /// table is never null here, because the executor substitutes an empty one.
        /// </summary>
        public int GetCommonResponseTable(HttpClientRequest request, out DataTable resultTable)
        {
            int retVal = requestExecutor.GetCommonResponseTable(request, out resultTable);
            if (retVal == ResultCodesConstants.OperationFailed)
            {
                if (resultTable.Rows.Count > 0 && resultTable.Columns.Count > 0)
                {
                    string message = resultTable.Rows[0][0].ToString();                    
                    throw new ServerOperationFailedException(message);
                }
                throw new ServerOperationFailedException();
            }
            else if (retVal == ResultCodesConstants.PrintingFailed)
            {
                if (resultTable.Rows.Count > 0 && resultTable.Columns.Count > 0)
                {
                    string message = resultTable.Rows[0][0].ToString();
                    throw new PrintingFailedException(message);
                }
                throw new PrintingFailedException();
            }
            else
            {
                return retVal;
            }
        }

        public void ClearSessionCookies()
        {
            requestExecutor.ClearSessionCookies();
        }

        protected static HttpClientRequest CreateRequest(string queryName, RequestType requestType)
        {
            HttpClientRequest request = new HttpClientRequest();
            // Any request type other than Post yields a non-POST request.
            request.IsPostRequest = requestType == RequestType.Post;
            // The URL is relative: a slash, the plugin GUID, a slash, then queryName. queryName is
            // inserted as is, with no escaping.
            request.Url = string.Format("/{0}/{1}", GlobalConstants.PluginGUID, queryName);
            return request;
        }
    }
}
