using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Threading;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.WebGate.HttpProvider
{
    /// <summary>
    /// HTTP провайдер на System.Net.HttpListener: каждый запрос отдается хосту событием Query,
    /// ответ пишется, когда хост вызывает QueryCallback.
    /// </summary>
    public class HttpListenerProvider : IHttpProvider
    {
        /// <summary>Идентификатор драйвера.</summary>
        public static readonly string ID = "HttpListener";

        private HttpListener listener;

        /// <summary>Идентификатор драйвера.</summary>
        public string DriverID
        {
            get { return ID; }
        }

        /// <summary>Полученный запрос.</summary>
        public event EventHandler<HttpQueryEventArgs> Query;

        /// <summary>Начинает прием запросов на порту.</summary>
        public void Start(int port)
        {
            listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://*:{0}/", port));
            listener.Start();
            listener.BeginGetContext(OnContext, listener);
        }

        /// <summary>Прекращает прием запросов.</summary>
        public void Stop()
        {
            if (listener != null)
            {
                listener.Close();
                listener = null;
            }
        }

        private void OnContext(IAsyncResult result)
        {
            HttpListener current = (HttpListener)result.AsyncState;
            HttpListenerContext context;
            try
            {
                context = current.EndGetContext(result);
                current.BeginGetContext(OnContext, current);
            }
            catch (Exception)
            {
                // слушатель остановлен
                return;
            }
            ThreadPool.QueueUserWorkItem(delegate { Process(context); });
        }

        private void Process(HttpListenerContext context)
        {
            try
            {
                RequestPacket packet = new RequestPacket(context.Request);
                EventHandler<HttpQueryEventArgs> handler = Query;
                if (handler == null)
                {
                    WriteResponse(context.Response, new HttpResponsePacketBase(503));
                    return;
                }
                handler(this, new HttpQueryEventArgs(packet, delegate(IHttpResponsePacket response)
                {
                    WriteResponse(context.Response, response);
                }));
            }
            catch (Exception ex)
            {
                Log.Write(ex, Log.MessageType.Error, this);
                try
                {
                    WriteResponse(context.Response, new HttpResponsePacketBase(500));
                }
                catch (Exception)
                {
                }
            }
        }

        private static void WriteResponse(HttpListenerResponse response, IHttpResponsePacket packet)
        {
            response.StatusCode = packet.StatusCode;
            response.ContentType = HttpConst.ResponseContentType;
            string status = HttpResponsePacketBase.GetStatusForCode(packet.StatusCode);
            if (status.Length > 4)
            {
                response.StatusDescription = status.Substring(4);
            }
            foreach (string name in packet.Headers.AllKeys)
            {
                if (name == HttpConst.ContentLength)
                {
                    continue;
                }
                if (name == HttpConst.ContentType)
                {
                    response.ContentType = packet.Headers[name];
                    continue;
                }
                response.Headers[name] = packet.Headers[name];
            }
            foreach (Cookie cookie in packet.Cookies)
            {
                response.AppendCookie(cookie);
            }
            byte[] body = packet.EntityBody;
            response.ContentLength64 = body == null ? 0 : body.Length;
            if (body != null && body.Length > 0)
            {
                response.OutputStream.Write(body, 0, body.Length);
            }
            response.Close();
        }

        /// <summary>Пакет запроса поверх HttpListenerRequest.</summary>
        private class RequestPacket : IHttpRequestPacket
        {
            private string url;
            private NameValueCollection urlParameters;
            private string httpMethod;
            private NameValueCollection headers;
            private CookieCollection cookies;
            private byte[] entityBody;
            private bool hasEntityBody;

            public RequestPacket(HttpListenerRequest request)
            {
                url = request.RawUrl;
                urlParameters = request.QueryString;
                httpMethod = request.HttpMethod;
                headers = request.Headers;
                cookies = request.Cookies;
                hasEntityBody = request.HasEntityBody;
                if (hasEntityBody)
                {
                    using (MemoryStream body = new MemoryStream())
                    {
                        byte[] buffer = new byte[4096];
                        int read;
                        while ((read = request.InputStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            body.Write(buffer, 0, read);
                        }
                        entityBody = body.ToArray();
                    }
                }
            }

            public string Url { get { return url; } }
            public NameValueCollection UrlParameters { get { return urlParameters; } }
            public string HttpMethod { get { return httpMethod; } }
            public NameValueCollection Headers { get { return headers; } }
            public CookieCollection Cookies { get { return cookies; } }
            public byte[] EntityBody { get { return entityBody; } }
            public bool HasEntityBody { get { return hasEntityBody; } }
        }
    }
}
