/*
 * Sends requests to one host through a single HttpClient, carries session cookies from each
 * accepted response into the next request, and parses the XML body into a DataSet. GetResponse
 * with a DataSet output is the core. The other public methods call it and then read particular
 * tables out of the result. Each failure is logged and leaves the DataSet null, which the wrappers
 * turn into result code -1, a null result or an empty table. A result code of 13 makes GetResponse
 * invoke the authentication callback instead of returning data.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using QuaneRen.Globals;
using QuaneRen.MP2003.WebGate.Plugin.DbSupport;
using QuaneRen.MP2003.Web.WebSupport.HttpClient;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.DataAccess
{
    internal class InvoiceHttpClient
    {
        /// <summary>
        /// The lock object is static, so requests from all instances are serialized together, not
        /// just requests from one client.
        /// </summary>
        private static object     locker                 = new object();
        private        HttpClient httpClient;
        private        HttpDataAccess.AuthenticationDelegate authenticationCallback;
        /// <summary>
        /// Replaced by the cookies of each response that has status 200 and a body, and emptied by
        /// ClearSessionCookies.
        /// </summary>
        private        NameValueCollection                   sessionCookies = new NameValueCollection();

        public InvoiceHttpClient(string ipAddress, int port, int timeout, HttpDataAccess.AuthenticationDelegate authenticationCallback)
        {
            LoadHttpClient(ipAddress, port, timeout);
            this.authenticationCallback = authenticationCallback;
        }

        private void LoadHttpClient(string ipAddress, int port, int timeout)
        {
            this.httpClient = new HttpClient(ipAddress, port);
            httpClient.Timeout = timeout;
        }

        /// <summary>
        /// The checks run in this order: transport exception, null response, non-200 status,
        /// missing body, unparsable XML, and finally the authentication code. Each failing check
        /// logs the problem, calls an empty hook and returns with resultDataSet still null.
        /// </summary>
        public void GetResponse(HttpClientRequest request, out DataSet resultDataSet)
        {
            lock (locker)
            {
                HTTPResponse httpResponse;
                resultDataSet = null;
                httpResponse = null;
                // The stored session cookies are added to the request's cookie collection before
                // it is sent.
                request.Cookies.Add(sessionCookies);
                try
                {
                    httpResponse = httpClient.GetFirstResponse(request);
                }
                catch (Exception e)
                {
                    Log.Write(CultureStrings.GettingResponseError + e.Message, Log.MessageType.Error, this);
                    OnError();
                    return;
                }

                if (httpResponse == null)
                {
                    Log.Write(CultureStrings.NullResponse, Log.MessageType.Error, this);
                    OnResponseAbsence();
                    return;
                }

                if (httpResponse.StatusCode != 200)
                {
                    string message = String.Format(CultureStrings.UnsuccessfulStatusCode, httpResponse.StatusCode);
                    Log.Write(message, Log.MessageType.Error, this);
                    UnsuccessfulStatusCode(httpResponse.StatusCode);
                    return;
                }

                if (httpResponse.EntityBody == null)
                {
                    Log.Write(CultureStrings.NullEntityBody, Log.MessageType.Error, this);
                    ResponseFormatError();
                    return;
                }

                DataSet ds = null;
                // The body is always decoded as UTF-8, whatever the response itself declares.
                string encodedToString = System.Text.Encoding.UTF8.GetString(httpResponse.EntityBody);
                // Cookies are stored before the XML is parsed, so a response whose body fails to
                // parse still updates the session.
                sessionCookies = httpResponse.Cookies;
                try
                {
                    ds = new DataSet();
                    StringReader sr = new StringReader(encodedToString);
                    ds.ReadXml(sr);
                }
                catch
                {
                    Log.Write(CultureStrings.ParsingResponseError, Log.MessageType.Error, this);
                    ResponseFormatError();
                    return;
                }

                // On result code 13 the callback is invoked and the output stays null. A request
                // whose Url contains the authentication query name is exempt and gets its DataSet
                // back. The callback runs while the lock is held; C# locks are reentrant, so a
                // callback that calls GetResponse on the same thread does not block.
                if (NeedAuthentication(ds) && !request.Url.Contains(WGWebCashDesk.Support.UserAuthenticationConst.QueryName))
                {
                    authenticationCallback.Invoke();
                    return;
                }
                resultDataSet = ds;
 
            }
        }
        public void ClearSessionCookies()
        {
            sessionCookies.Clear();
        }
        /// <summary>
        /// Expects exactly three tables and returns the third one. With any other count, or after a
        /// failed call, it logs and returns an empty DataTable, never null.
        /// </summary>
        public void GetResponse(HttpClientRequest request, out DataTable resultQuery)
        {
            DataSet resultDataSet;
            GetResponse(request, out resultDataSet);
            if (resultDataSet == null || resultDataSet.Tables.Count != 3)
            {
                Log.Write("DataSet should have 3 tables", Log.MessageType.Error, this);
                resultQuery = new DataTable();
                return;
            }
            resultQuery = resultDataSet.Tables[2];
        }
        /// <summary>
        /// A failed call from GetResponse (no dataset) gives result code -1 and a null result. The
        /// result-code table must have at least one row.
        /// </summary>
        public void GetSaveReceiptResponse(HttpClientRequest request, out int resultCode, out string result)
        {
            DataSet dataSet;
            GetResponse(request, out dataSet);
            if (dataSet == null)
            {
                resultCode = -1;
                result = null;
                return;
            }

            // The result-code table must also be present. Tables[name] gives null for a missing
            // table, and Convert.ToInt32 on a DBNull cell throws InvalidCastException.
            DataTable resultCodeTable = dataSet.Tables[WGWebCashDesk.Support.PluginConst.ResultCodeTableName];
            resultCode = Convert.ToInt32(resultCodeTable.Rows[0][WGWebCashDesk.Support.PluginConst.ResultCodeSectionName]);

            // The check table is optional: if it is absent the result is null, and if it is
            // present its first row supplies the check id as text.
            DataTable checkDataTable = dataSet.Tables[WGWebCashDesk.Support.PutAsideCheckConst.CheckDataTableName];
            if (checkDataTable != null)
            {
                result = checkDataTable.Rows[0][WGWebCashDesk.Support.PutAsideCheckConst.CheckIDSectionName].ToString();
            }
            else
            {
                result = null;
            }
        }
        /// <summary>
        /// Works like GetSaveReceiptResponse, except the result is the SystemNumber cell of the
        /// CloseCheckConst check table. A failed call gives -1 and null, and the result-code table
        /// must have at least one row.
        /// </summary>
        public void GetCloseReceiptResponse(HttpClientRequest request, out int resultCode, out string result)
        {
            DataSet dataSet;
            GetResponse(request, out dataSet);
            if (dataSet == null)
            {
                resultCode = -1;
                result = null;
                return;
            }

            DataTable resultCodeTable = dataSet.Tables[WGWebCashDesk.Support.PluginConst.ResultCodeTableName];
            resultCode = Convert.ToInt32(resultCodeTable.Rows[0][WGWebCashDesk.Support.PluginConst.ResultCodeSectionName]);

            DataTable checkDataTable = dataSet.Tables[WGWebCashDesk.Support.CloseCheckConst.CheckDataTableName];
            if (checkDataTable != null)
            {
                result = checkDataTable.Rows[0][WGWebCashDesk.Support.CloseCheckConst.SystemNumber].ToString();
            }
            else
            {
                result = null;
            }
        }

        /// <summary>
        /// A failed call (no dataset) gives result code -1.
        /// </summary>
        public void GetUserAuthenticationResponse(HttpClientRequest request, out int resultCode)
        {
            DataSet dataSet;
            GetResponse(request, out dataSet);
            if (dataSet == null)
            {
                resultCode = -1;
                return;
            }
            // Has the same requirements as the other wrappers: the result-code table must exist
            // and have a first row with a non-DBNull code.
            DataTable resultCodeTable = dataSet.Tables[WGWebCashDesk.Support.PluginConst.ResultCodeTableName];
            resultCode = Convert.ToInt32(resultCodeTable.Rows[0][WGWebCashDesk.Support.PluginConst.ResultCodeSectionName]);
        }

        /// <summary>
        /// These hooks are called on the failure paths just before GetResponse returns. Their
        /// bodies are empty, so apart from the log entry a failure shows only as the null result.
        /// </summary>
        private void OnError()
        {
        }
        private void OnAuthenticationIsNeeded()
        {
        }
        private void OnResponseAbsence()
        {
        }
        private void ResponseFormatError()
        {
        }
        private void UnsuccessfulStatusCode(int statusCode)
        {
        }
        /// <summary>
        /// True only when the result-code table exists, has a row, and that row's code is
        /// non-DBNull and equals 13. A missing row or a DBNull code counts as 0 and gives false.
        /// </summary>
        private bool NeedAuthentication(DataSet dataSet)
        {
            if (dataSet == null)
            {
                return false;
            }
            if (!dataSet.Tables.Contains(WGWebCashDesk.Support.PluginConst.ResultCodeTableName))
            {
                return false;
            }
            int resultCode = 0;
            if (dataSet.Tables[WGWebCashDesk.Support.PluginConst.ResultCodeTableName].Rows.Count > 0)
            {
                DataRow resultCodeRow = dataSet.Tables[WGWebCashDesk.Support.PluginConst.ResultCodeTableName].Rows[0];
                if (!Convert.IsDBNull(resultCodeRow[WGWebCashDesk.Support.PluginConst.ResultCodeSectionName]))
                {
                    resultCode = Convert.ToInt32(resultCodeRow[WGWebCashDesk.Support.PluginConst.ResultCodeSectionName]);
                }
            }
            return resultCode == 13;
        }
    }
}
