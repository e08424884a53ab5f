/*
 * Holds an HTTP response: status code, headers, cookies and body bytes, keeping the Content-Length
 * header in step with the body. Every constructor funnels into the three-argument one, and both it
 * and the EntityBody setter call SetContentLength. A shared, lazily filled table maps status codes
 * to their status-line text.
 */
using System.Collections;
using System.Collections.Specialized;
using System.Net;

namespace QuaneRen.MP2003.WebGate
{
    /// <summary>Базовая реализация пакета ответа.</summary>
    public class HttpResponsePacketBase : IHttpResponsePacket
    {
        /// <summary>
        /// The packet owns its header collection; headers passed to the constructor are copied into
        /// it, so later changes to the caller's collection do not reach the packet.
        /// </summary>
        private NameValueCollection headers = new NameValueCollection();
        private CookieCollection cookies = new CookieCollection();
        private int statusCode;
        private byte[] entityBody;
        /// <summary>Конструктор.</summary>
        /// <param name="statusCode">Статус-код ответа.</param>
        public HttpResponsePacketBase(int statusCode): this(statusCode, new NameValueCollection(), null)
        {
        }
        /// <summary>Конструктор.</summary>
        /// <param name="statusCode">Статус-код ответа.</param>
        /// <param name="entityBody">Тело ответа.</param>
        public HttpResponsePacketBase(int statusCode, byte[] entityBody): this(statusCode, new NameValueCollection(), entityBody)
        {
        }
        /// <summary>Конструктор.</summary>
        /// <param name="statusCode">Статус-код ответа.</param>
        /// <param name="headers">Заголовки ответа.</param>
        /// <param name="entityBody">Тело ответа.</param>
        public HttpResponsePacketBase(int statusCode, NameValueCollection headers, byte[] entityBody)
        {
            this.statusCode = statusCode;
            this.entityBody = entityBody;
            // A null header collection is allowed and simply leaves the headers empty.
            if (headers != null)
            {
                this.headers.Add(headers);
            }
            // Content-Length is computed from the body after the caller's headers are copied in,
            // so it replaces a Content-Length the caller gave.
            SetContentLength();
        }
        /// <summary>Статус ответа.</summary>
        public int StatusCode
        {
            get { return statusCode; }
            // Any integer is accepted; a code missing from the status table only yields an empty
            // text from GetStatusForCode.
            set { statusCode = value; }
        }
        /// <summary>Тело ответа.</summary>
        public byte[] EntityBody
        {
            get { return entityBody; }
            set 
            { 
                entityBody = value;
                // Replacing the body recomputes Content-Length: a 5-byte array sets it to "5", and
                // null removes it.
                SetContentLength();
            }
        }
        /// <summary>Заголовки ответа.</summary>
        public System.Collections.Specialized.NameValueCollection Headers
        {
            // The live collection is returned, so a Content-Length written here directly stays
            // until the body is next set.
            get { return headers; }
        }
        /// <summary>Куки в нашем ответе.</summary>
        public System.Net.CookieCollection Cookies
        {
            get { return cookies; }
        }
        private static readonly object hashtableLock = new object();
        /// <summary>
        /// Filled on first use by GetStatusForCode; every access to it goes through hashtableLock.
        /// </summary>
        private static Hashtable responceStatus = null;

        /// <summary>Возвращает текст ответа по заданному статус-коду.</summary>
        /// <param name="statusCode">Статус-код.</param>
        /// <returns>Текст ответа.</returns>
        public static string GetStatusForCode(int statusCode)
        {
            string result;
            lock (hashtableLock)
            {
                // The null check and the fill happen inside the same lock, so concurrent first
                // calls build the table only once.
                if(responceStatus == null)
                {
                    FillResponceStatusDir();
                }
                // Known codes map to text that repeats the number, such as 404 to "404 Not Found";
                // any other code, say 418, gives an empty string.
                result = responceStatus.ContainsKey(statusCode) ? responceStatus[statusCode].ToString() : string.Empty;
            }

            return result;
        }
        /// <summary>Вычисляет значения различных статус-кодов ответа.</summary>
        private static void FillResponceStatusDir()
        {
            responceStatus = new Hashtable();
            responceStatus.Add(200,"200 Ok");
            responceStatus.Add(201,"201 Created");
            responceStatus.Add(202,"202 Accepted");
            responceStatus.Add(204,"204 No Content");
            responceStatus.Add(301,"301 Moved Permanently");
            responceStatus.Add(302,"302 Redirection");
            responceStatus.Add(304,"304 Not Modified");
            responceStatus.Add(400,"400 Bad Request");
            responceStatus.Add(401,"401 Unauthorized");
            responceStatus.Add(403,"403 Forbidden");
            responceStatus.Add(404,"404 Not Found");
            responceStatus.Add(405,"405 Method Not Allowed");
            responceStatus.Add(411,"411 Length Required");
            responceStatus.Add(500,"500 Internal Server Error");
            responceStatus.Add(501,"501 Not Implemented");
            responceStatus.Add(502,"502 Bad Gateway");
            responceStatus.Add(503,"503 Service Unavailable");
        }
        /// <summary>Устаналивает заголовок с правильным значением количества байт в теле ответа.</summary>
        private void SetContentLength()
        {
           // Null and zero-length bodies both remove the header, so an empty body sends no
           // Content-Length at all.
           if (EntityBody == null)
           {
               Headers.Remove(HttpConst.ContentLength);
           }
           else if (EntityBody.Length == 0)
           {
               Headers.Remove(HttpConst.ContentLength);
           }
           else if (Headers[HttpConst.ContentLength] == null)
           {
               Headers.Add(HttpConst.ContentLength, this.EntityBody.Length.ToString());
           }
           else
           {
               // Assigning by indexer replaces every value stored under the name with the single
               // body length.
               Headers[HttpConst.ContentLength] = this.EntityBody.Length.ToString();
           }
        }
    }
}
