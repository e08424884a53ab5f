/*
 * Sends one HTTP request through HttpWebRequest to a fixed host and port and turns the reply into
 * an HTTPResponse. GetFirstResponse builds the URL from the request path and its query parameters,
 * attaches the request's cookies, applies the timeout, writes any POST body, sends with the
 * default network credentials, reads the whole body and extracts cookies from the Set-Cookie
 * headers. A failure while getting the response is logged and rethrown as it is. A failure while
 * reading the body is logged and thrown as an InvalidOperationException that wraps the cause. The
 * scheme is always plain http.
 */
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Security;
using System.IO;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.Web.WebSupport.HttpClient
{
    public class HttpClient
    {
        string ipAddress;
        int port;

        object locker = new object();
        /// <summary>
        /// Milliseconds, as HttpWebRequest.Timeout expects them; 1000 is one second.
        /// </summary>
        int timeout = 1000;

        /// <summary>
        /// The address text is placed into the URL as written, so a host name works as well as an
        /// address. The port is not checked.
        /// </summary>
        public HttpClient(string ipAddersssString, int ePort)
        {
            if (ipAddersssString == null)
                throw new ArgumentNullException("ipAddersssString");

            this.ipAddress = ipAddersssString;
            port = ePort;
        }

        public int Timeout
        {
            get
            {
                return timeout;
            }
            set
            {
                timeout = value;
            }
        }

        public HTTPResponse GetFirstResponse(HttpClientRequest request)
        {
            //Url
            string url = PrepareRequestURL(request);
            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
            httpRequest.Method = request.IsPostRequest ? "POST" : "GET";
            
            //Cookies
            CreateCookieContainer(request, httpRequest);                                    
           
            // The timeout is set before the body write, so it also covers GetRequestStream.
            httpRequest.Timeout = timeout;

            //Post If body exist
            if (request.IsPostRequest && request.HasBody)
            {

                // The body must be written before GetResponse; the request is UTF-8 encoded, without a byte order mark
                // (the plug-ins read the first parameter name from the first byte).
                using (StreamWriter streamWriter = new StreamWriter(httpRequest.GetRequestStream(), new UTF8Encoding(false)))
                {
                    // Flush and Close send the written text before GetResponse; the using block's
                    // Dispose afterwards has nothing left to do.
                    streamWriter.Write(request.Body);
                    streamWriter.Flush();
                    streamWriter.Close();
                }                
            }
            else if (request.IsPostRequest)
            {
                // a POST without a body still says its length (Mono sends none, and the gateway answers 411)
                httpRequest.ContentLength = 0;
            }

            // Sends the process identity's credentials if the server asks for Windows-style
            // authentication.
            httpRequest.Credentials = CredentialCache.DefaultNetworkCredentials;

            //Response
            HttpWebResponse response = null;
            try
            {
                // HttpWebRequest.GetResponse throws a WebException for 4xx and 5xx statuses, so
                // those end up in the catch below instead of reaching the caller's status check.
                response = (HttpWebResponse)httpRequest.GetResponse();
            }
            catch (Exception ex)
            {
                // The wrapper is only logged; the bare throw below passes the original exception
                // to the caller.
                InvalidOperationException opEx = 
                    new InvalidOperationException
                    (CultureStrings.GettingResponseError, ex);
                
                Log.Write(opEx, Log.MessageType.Error, this);

                throw;
            }

            //Body
            byte[] body = null;
            try
            {
                body = GetBody(response);
            }
            catch (Exception ex)
            {
                InvalidOperationException opEx = 
                    new InvalidOperationException
                    (CultureStrings.GettingResponseError, ex);
                
                Log.Write(opEx, Log.MessageType.Error, this);

                // The response is closed before throwing so its connection is released.
                response.Close();
                throw opEx;
            }

            //Make http response
            HTTPResponse httpResponse = new HTTPResponse(
                (int)response.StatusCode, response.Headers, body, 
                GetCookies(response));
            // Closed only after the headers and body have been copied into the HTTPResponse.
            response.Close();
                      
            return httpResponse;
        }


        private string PrepareRequestURL(HttpClientRequest request)
        {            
            string url = string.Format("http://{0}:{1}{2}", ipAddress, 
                port.ToString(), request.Url);
            
            //Make url from additional parameters
            if (request.Parameters.Count > 0)
            {
                url = url + "?";
                // Names and values are URL encoded. A key with several values repeats its pair
                // separated by "&", e.g. a=1 and a=2 give "a=1&a=2".
                for (int i = 0; i < request.Parameters.Keys.Count; i++)
                {
                    foreach (string value in request.Parameters.GetValues(i))
                    {
                        // This check stops a second "&" from following the one added between keys.
                        // With keys a (values 1 and 2) and b (value 3), the result is
                        // "?a=1&a=2&b=3".
                        if (!url.EndsWith("?") && !url.EndsWith("&"))
                            url = url + "&";
                        // Uri.EscapeDataString percent-encodes reserved characters, for example a
                        // space becomes %20; a null name or value becomes an empty string.
                        url = url + Uri.EscapeDataString(request.Parameters.Keys[i] ?? string.Empty)
                            + "=" + Uri.EscapeDataString(value ?? string.Empty);
                    }
                    
                    // Adds the separator between keys. The next key's first value then finds a
                    // trailing "&" and adds no second one.
                    if(i < request.Parameters.Keys.Count - 1)
                        url = url + "&";
                }
            }

            return url;
        }

        private void CreateCookieContainer(HttpClientRequest request, HttpWebRequest httpRequest)
        {
            // With no cookies, no container is set and the request carries no Cookie header.
            if (request.Cookies.Count > 0)
            {
                httpRequest.CookieContainer = new CookieContainer();

                // Cookies are tied to the request's host, port and path, without the query string.
                string url = string.Format("http://{0}:{1}{2}", ipAddress, port.ToString(), request.Url);

                foreach (string key in request.Cookies.Keys)
                {
                    string[] values = request.Cookies.GetValues(key);

                    foreach (string value in values)
                        httpRequest.CookieContainer.Add(new Uri(url), new Cookie(key, value));
                }
            }
        }

        private NameValueCollection GetCookies(HttpWebResponse response)
        {
            string[] cookies = response.Headers.GetValues("Set-Cookie");

            // No Set-Cookie header gives an empty collection, never null.
            if (cookies == null)
                return new NameValueCollection();

            // Every Set-Cookie header is parsed and merged into one collection.
            NameValueCollection collection = new NameValueCollection();
            // Adding collections appends values, so a name sent in two headers holds both values.
            foreach (string cookie in cookies)
                collection.Add(Parse(cookie));
            return collection;
        }

        /// <summary>
        /// Splits one Set-Cookie value on ";" and keeps each name=value part. "id=5; Path=/;
        /// HttpOnly" gives id=5 and Path=/, trimmed, and HttpOnly is dropped because it has no "=".
        /// Attributes such as Path and Expires therefore sit in the result next to the cookie
        /// itself.
        /// </summary>
        private NameValueCollection Parse(string inputString)
        {
            NameValueCollection collection = new NameValueCollection();
            char partSeparator = ';';
            char keyValueSeperator = '=';

            List<string> keyValueStrings = new List<string>();

            int currentIndex = inputString.IndexOf(partSeparator);

            while (currentIndex >= 0)
            {
                string currentString = inputString.Substring(0, currentIndex);
                
                // Removes the part and its separator, leaving the rest for the next search.
                inputString = inputString.Substring(currentIndex + 1, 
                    inputString.Length - (currentIndex + 1));
                                
                keyValueStrings.Add(currentString);
                
                currentIndex = inputString.IndexOf(partSeparator);
            }
            
            // The text after the last ";", or the whole string if there is none, is the final
            // part.
            keyValueStrings.Add(inputString);
                       
            foreach (string keyValueString in keyValueStrings)
            {
                int partsSeparatorIndex = keyValueString.IndexOf(keyValueSeperator);

                // Parts with "=" as their first or last character are skipped, so "=x" and "x="
                // add nothing.
                if(partsSeparatorIndex >= 1 && 
                    partsSeparatorIndex != keyValueString.Length - 1)
                {
                    string key = keyValueString.Substring(0, partsSeparatorIndex);

                    string value = keyValueString.Substring(partsSeparatorIndex + 1, 
                        keyValueString.Length - (partsSeparatorIndex + 1));

                    // A value that itself contains "=" drops the whole part: "t=a=b" yields
                    // nothing.
                    if (value.IndexOf(keyValueSeperator) == -1)
                        collection.Add(key.Trim(), value.Trim());                    
                }
            }

            return collection;
        }

        private byte[] GetBody(HttpWebResponse response)
        {
            // A zero length gives a null body, which BaseHttpDataAccessor treats as an error. An
            // unknown length (-1) is read until the stream ends.
            if (response.ContentLength == 0)
                return null;

            if (response.ContentLength < 0)
            {
                using (Stream stream = response.GetResponseStream())
                using (MemoryStream memory = new MemoryStream())
                {
                    // An unknown length is read in 4096-byte chunks until Read returns 0.
                    byte[] buffer = new byte[4096];
                    int read;
                    try
                    {
                        while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                            memory.Write(buffer, 0, read);
                    }
                    catch (Exception ex)
                    {
                        // Read failures are wrapped in an IOException; GetFirstResponse then wraps
                        // that again in an InvalidOperationException.
                        throw new IOException(CultureStrings.ReadBodyStreamError, ex);
                    }

                    // A stream that ends at once gives null, just like a declared zero length.
                    return memory.Length == 0 ? null : memory.ToArray();
                }
            }

            // With a known length, the array is sized to it and filled across as many reads as
            // needed.
            byte[] body = new byte[response.ContentLength];
            long readSize = 0;
            // Starts at 1 so the loop runs at least once.
            int currentSize = 1;

            using (Stream stream = response.GetResponseStream())
            {
                // Stops when the array is full or when Read returns 0 because the stream ended
                // early.
                while (currentSize > 0 && readSize < response.ContentLength)
                {
                    try
                    {
                        currentSize = stream.Read(body,
                            (int)readSize, (int)(response.ContentLength - readSize));
                        readSize += currentSize;
                    }
                    catch (Exception ex)
                    {
                        throw new IOException(CultureStrings.ReadBodyStreamError, ex);
                    }
                }

                stream.Flush();
                stream.Close();
            }

            // A short body throws: ContentLength 100 with only 60 bytes before the stream ends
            // fails here.
            if (readSize != response.ContentLength)
                throw new InvalidOperationException(CultureStrings.BodyInvalidLength);

            return body;
        }
    }
}
