/*
 * Wraps an HttpClient that sends requests to one host and port, returns the response body as UTF-8
 * text, and carries cookies from one successful response into the next request. ProceedResponse
 * adds the stored cookies to the request, sends it, then checks in turn for a send failure, a null
 * response, a status other than 200 and a missing body. Each failure is logged, passed to an
 * overridable hook and then thrown. Only a fully successful response replaces the stored cookies,
 * so a failed call leaves the earlier ones in place. The hooks do nothing unless a subclass
 * overrides them.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.Web.WebSupport.HttpClient
{
    public class BaseHttpDataAccessor
    {
        HttpClient httpClient;
        /// <summary>
        /// Starts empty, and each successful response replaces it rather than merging into it.
        /// </summary>
        NameValueCollection sessionCookies = new NameValueCollection();

        public BaseHttpDataAccessor(string ipAddress, int port, int timeout)
        {
            LoadHttpClient(ipAddress, port, timeout);
        }

        public NameValueCollection SessionCookies
        {
            get
            {
                return sessionCookies;
            }
        }

        /// <summary>
        /// Builds a new client each call, replacing any earlier one; subclasses can call it to
        /// point the accessor elsewhere.
        /// </summary>
        protected void LoadHttpClient(string ipAddress, int port, int timeout)
        {
            httpClient = new HttpClient(ipAddress, port);
            httpClient.Timeout = timeout;
        }
                
        public string ProceedResponse(HttpClientRequest request)
        {
            //Added session cookies
            request.Cookies.Add(sessionCookies);
            
            
            //Obtain Response
            HTTPResponse response = null;

            try
            {
                response = httpClient.GetFirstResponse(request);
            }
            catch
            {
                Log.Write(CultureStrings.GettingResponseError, Log.MessageType.Error, this);
                
                OnGettingResponseError();

                // A bare rethrow keeps the client's exception and its stack trace unchanged for
                // the caller.
                throw;
            }

            //Check response
            if (response == null)
            {
                Log.Write(CultureStrings.NullResponse, Log.MessageType.Error, this);

                OnResponseAbsence();

                throw new Exception();
            }

            // Any other status counts as failure, including other 2xx codes such as 204.
            if (response.StatusCode != 200)
            {
                string message = string.Format(CultureStrings.UnsuccessfulStatusCode, response.StatusCode);
                Log.Write(message, Log.MessageType.Error, this);

                UnsuccessfulStatusCode(response.StatusCode);

                throw new Exception();
            }

            if (response.EntityBody == null)
            {
                Log.Write(CultureStrings.NullEntityBody, Log.MessageType.Error, this);

                ResponseEntityBodyAbsence();

                throw new Exception();
            }
                        
            // The whole collection is swapped, so a cookie the server did not send this time is
            // absent from the next request.
            sessionCookies = response.Cookies;

            // The body is decoded as UTF-8 whatever charset the response declares.
            return Encoding.UTF8.GetString(response.EntityBody);
        }

        protected virtual void OnGettingResponseError()
        {            
        }

        protected virtual void OnAuthenticationIsNeeded()
        {
        }

        protected virtual void OnResponseAbsence()
        {
        }

        protected virtual void UnsuccessfulStatusCode(int statusCode)
        {
        }

        protected virtual void ResponseEntityBodyAbsence()
        {
        }
    }
}
