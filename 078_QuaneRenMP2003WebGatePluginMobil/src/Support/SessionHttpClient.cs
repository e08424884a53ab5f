/*
 * Sends requests over one HTTP client, carrying a cookie session from each reply to the next
 * request, and turns each successful reply into a DataSet parsed from its UTF-8 XML body. Every
 * failure along the way (an exception, a null response, a non-200 status, a missing body or
 * unparsable XML) is logged and yields null. After parsing, a service code asking for
 * authentication fires the caller's callback, except on the authentication query itself.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using QuaneRen.Globals;
using QuaneRen.MP2003.Web.WebSupport.HttpClient;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Support
{
    using CultureStrings = QuaneRen.MP2003.Web.WebSupport.HttpClient.CultureStrings;

    internal class SessionHttpClient
    {
        /// <summary>
        /// Service code in the first service-section row that triggers the authentication callback.
        /// </summary>
        private const int NeedAuthenticationResultCode = 13;

        private readonly HttpClient httpClient;
        private readonly HttpDataAccess.AuthenticationDelegate authenticationCallback;
        /// <summary>
        /// Sent with each request and replaced by the cookies of each response that reaches
        /// parsing.
        /// </summary>
        private NameValueCollection sessionCookies = new NameValueCollection();
        /// <summary>
        /// Static, so requests from every instance in the process are serialized, not only those of
        /// one client.
        /// </summary>
        private static readonly object locker = new object();

        public SessionHttpClient(string ipAddress, int port, int timeout,
            HttpDataAccess.AuthenticationDelegate authenticationCallback)
        {
            httpClient = new HttpClient(ipAddress, port);
            httpClient.Timeout = timeout;

            this.authenticationCallback = authenticationCallback;
        }

        /// <summary>
        /// Gets a response aggregated in a dataset. If null, then any error has occured.
        /// </summary>
        public DataSet GetResponse(HttpClientRequest request)
        {
            lock (locker)
            {
                DataSet dataSet = null;
                HTTPResponse response = null;

                // Attaches the cookies kept from the previous response, so consecutive calls share
                // one cookie session.
                request.Cookies.Add(sessionCookies);

                try
                {
                    response = httpClient.GetFirstResponse(request);
                }
                catch (Exception exception)
                {
                    Log.Write(CultureStrings.GettingResponseError + exception.Message, Log.MessageType.Error, this);
                    return null;
                }

                if (response == null)
                {
                    Log.Write(CultureStrings.NullResponse, Log.MessageType.Error, this);
                    return null;
                }

                // Only status 200 is accepted; a 302 or a 500, for example, returns null.
                if (response.StatusCode != 200)
                {
                    Log.Write(string.Format(CultureStrings.UnsuccessfulStatusCode, response.StatusCode),
                        Log.MessageType.Error, this);
                    return null;
                }

                if (response.EntityBody == null)
                {
                    Log.Write(CultureStrings.NullEntityBody, Log.MessageType.Error, this);
                    return null;
                }

                string strungEntityBody = Encoding.UTF8.GetString(response.EntityBody);
                // Cookies are replaced before parsing, so a reply with an unparsable body still
                // updates the session.
                sessionCookies = response.Cookies;

                try
                {
                    dataSet = new DataSet();

                    StringReader stringReader = new StringReader(strungEntityBody);
                    XmlReaderSettings readerSettings = new XmlReaderSettings();
                    // DTDs are ignored and no resolver is set, so reading does not fetch external
                    // resources.
                    readerSettings.DtdProcessing = DtdProcessing.Ignore;
                    readerSettings.XmlResolver = null;
                    using (XmlReader xmlReader = XmlReader.Create(stringReader, readerSettings))
                    {
                        dataSet.ReadXml(xmlReader);
                    }
                }
                catch
                {
                    Log.Write(CultureStrings.ParsingResponseError, Log.MessageType.Error, this);
                    return null;
                }

                // The URL check keeps a failed login from firing the callback again, and callers
                // get the DataSet either way.
                if (NeedAuthentication(dataSet) &&
                    !request.Url.Contains(UserAuthenticationConst.QueryName))
                {
                    // The callback runs while the lock is held; Monitor locks are reentrant, so it
                    // can issue requests on this same thread.
                    authenticationCallback.Invoke();
                    return dataSet;
                }

                return dataSet;
            }
        }

        public void ClearSessionCookies()
        {
            sessionCookies.Clear();
        }

        /// <summary>
        /// A missing table, an empty table or a DBNull code all count as code 0, so only an
        /// explicit matching code returns true.
        /// </summary>
        private bool NeedAuthentication(DataSet dataSet)
        {
            if (dataSet == null)
            {
                return false;
            }
            if (!dataSet.Tables.Contains(PluginConst.ServiceSectionTableName))
            {
                return false;
            }

            int resultCode = 0;
            if (dataSet.Tables[PluginConst.ServiceSectionTableName].Rows.Count > 0)
            {
                DataRow dataRow = dataSet.Tables[PluginConst.ServiceSectionTableName].Rows[0];
                if (!Convert.IsDBNull(dataRow[PluginConst.ServiceCode]))
                {
                    resultCode = Convert.ToInt32(dataRow[PluginConst.ServiceCode]);
                }
            }

            return resultCode == NeedAuthenticationResultCode;
        }
    }
}
