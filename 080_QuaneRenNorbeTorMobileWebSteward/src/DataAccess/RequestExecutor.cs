/*
 * Sends an HTTP request through the stored accessor, reads the response text as XML into a
 * DataSet, and takes an integer result code and a result table from it. GetCommonResponseTable
 * calls GetResponse first and then reads the result-code section. A failure at any stage is first
 * reported to the listener through a callback specific to that stage, and is then rethrown
 * unchanged. ClearSessionCookies empties the accessor's cookie collection directly.
 */
using System;
using System.IO;
using QuaneRen.MP2003.Web.WebSupport.HttpClient;
using System.Data;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.ResponseParsing;


namespace QuaneRen.NorbeTor.MobileWebSteward.DataAccess
{
    public class RequestExecutor
    {
        private BaseHttpDataAccessor httpAccessor;

        private RequestExecuterEventListener listener;

        /// <summary>
        /// Both dependencies are required. A null for either throws ArgumentNullException before
        /// any field is assigned.
        /// </summary>
        public RequestExecutor(BaseHttpDataAccessor eHttpAccessor, RequestExecuterEventListener eListener)
        {
            if (object.ReferenceEquals(eHttpAccessor, null))
            {
                throw new ArgumentNullException("eHttpAccessor");
            }
            if (eListener == null)
            {
                throw new ArgumentNullException("eListener");
            }
            httpAccessor = eHttpAccessor;
            listener = eListener;
        }

        public void ClearSessionCookies()
        {
            httpAccessor.SessionCookies.Clear();
        }

        /// <summary>
        /// The code comes from the first row of the result-code section, and any further rows are
        /// ignored. A missing result table is not an error: the caller then gets a new empty
        /// DataTable, so resultTable is never null when this method returns.
        /// </summary>
        public int GetCommonResponseTable(HttpClientRequest request, out DataTable resultTable)
        {
            DataSet dSet = GetResponse(request);
            int returnCode = 0;
            try
            {
                DataTable resultCodeTable =
                    dSet.Tables[ResponseConstants.resultCodeSectionName];
                if (resultCodeTable == null)
                {
                    throw new InvalidOperationException("Respone doesn't contain response code table");
                }
                if (resultCodeTable.Rows.Count < 1)
                {
                    throw new InvalidOperationException("Response code table doesn't contain recoeds");
                }
                DataRow resultCodeRow = resultCodeTable.Rows[0];
                if (!resultCodeTable.Columns.Contains(ResponseConstants.resultCodeNodeName))
                {
                    throw new InvalidOperationException("Response code table doesn't contain response code column");
                }
                // The cell is converted with Convert.ToInt32, so a text value such as "3" from the
                // XML yields 3. A non-numeric or empty cell throws, and the catch below handles
                // it.
                returnCode = Convert.ToInt32(resultCodeTable.Rows[0][ResponseConstants.resultCodeNodeName]);
                // This call sits inside the try block. If the listener itself throws here, that
                // exception is also passed to ProceedResponseDataTablesError and rethrown.
                listener.ProceedResponseCode(returnCode, request);
            }
            catch (Exception eX)
            {
                listener.ProceedResponseDataTablesError(eX, dSet, request);
                // A bare throw keeps the original exception and its stack trace for the caller.
                throw;
            }
            resultTable = dSet.Tables[ResponseConstants.resultTableName];
            if (resultTable == null)
            {
                resultTable = new DataTable();
            }
            return returnCode;
        }

        /// <summary>
        /// Transport failures and XML parsing failures are kept apart. The parse callback also
        /// receives the raw response text, so a malformed reply can be inspected.
        /// </summary>
        private DataSet GetResponse(HttpClientRequest request)
        {
            string responseStr = null;
            try
            {
                responseStr = httpAccessor.ProceedResponse(request);
            }
            catch (Exception ex)
            {
                listener.ProceedServerInteractException(ex, request);
                throw ;
            }
            // ReadXml infers tables from the element names in the XML. That is why the sections
            // are then looked up by name in dSet.Tables.
            DataSet result = new DataSet();
            using (TextReader reader = new StringReader(responseStr))
            {
                try
                {
                    result.ReadXml(reader);
                    return result;
                }
                catch (Exception ex)
                {
                    listener.ProceedDataSetParsingError(ex, responseStr, request);
                    throw ;
                }
            }            
        }
    }
}
