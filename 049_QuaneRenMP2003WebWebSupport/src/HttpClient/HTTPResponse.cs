/*
 * Holds a received HTTP reply: its status code, raw body bytes, headers, cookies and a settable
 * version. The constructors copy the given header and cookie entries into collections the object
 * owns, so later changes to the caller's collections do not appear here. A null collection leaves
 * the object's collection empty rather than null. The two shorter constructors pass a null body,
 * and no constructor sets Version.
 */
using System;
using System.Collections.Specialized;

namespace QuaneRen.MP2003.Web.WebSupport.HttpClient
{
    public class HTTPResponse
    {
        public HTTPResponse(int statusCode, NameValueCollection headers)
            : this(statusCode, headers, null, null)
        {
            
        }

        public HTTPResponse(int statusCode, NameValueCollection headers, NameValueCollection cookies)
            : this(statusCode, headers, null, cookies)
        {

        }

        string version;
        int statusCode;
        byte[] entityBody;
        NameValueCollection headers = new NameValueCollection();
        NameValueCollection cookies = new NameValueCollection();

        /// <summary>
        /// The body array is stored as given, not copied, so changes to the caller's array are
        /// visible through EntityBody.
        /// </summary>
        public HTTPResponse(int statusCode, NameValueCollection headers, byte[] entityBody, NameValueCollection cookies)
        {
            this.statusCode = statusCode;
            this.entityBody = entityBody;
                        
            if (headers != null)
                this.headers.Add(headers);

            if (cookies != null)
                this.cookies.Add(cookies);
        }

        public string Version
        {
            get
            {
                return version;
            }
            set
            {
                version = value;
            }
        }

        public int StatusCode
        {
            get
            {
                return statusCode;
            }
            set
            {
                statusCode = value;
            }
        }

        public byte[] EntityBody
        {
            get
            {
                return entityBody;
            }
            set
            {
                entityBody = value;
            }
        }

        /// <summary>
        /// No setter, but the returned collection is the object's own and can be changed in place.
        /// </summary>
        public NameValueCollection Headers
        {
            get
            {
                return headers;
            }
        }

        public NameValueCollection Cookies
        {
            get
            {
                return cookies;
            }
        }
    }
}
