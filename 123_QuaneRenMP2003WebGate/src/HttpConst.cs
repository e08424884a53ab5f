using System;

namespace QuaneRen.MP2003.WebGate
{
    /// <summary>
	/// Список констант WEBGATE
	/// </summary>
    public class HttpConst
    {
        /// <summary>Период проверки активности.</summary>
        public static readonly int ActivityCheckPeriod = 5;  // seconds
        /// <summary>Имя протокола.</summary>
        public static readonly string HTTP = "HTTP";
        /// <summary>Версия протокола.</summary>
        public static readonly string HTTPVersion = "HTTP/1.1";
        /// <summary>Разделитель протокола и адреса.</summary>
        public static readonly string HTTPDelimiter = "://";
        /// <summary>Значение закрытого соединения.</summary>
        public static readonly string Closed = "closed";
        /// <summary>Тип содержимого ответа.</summary>
        public static readonly string ResponseContentType = "text/xml";

		// Methods
        /// <summary>Метод запроса.</summary>
		public const string MethodGet = "GET";
        /// <summary>Метод запроса.</summary>
		public const string MethodHead = "HEAD";
        /// <summary>Метод запроса.</summary>
		public const string MethodPost = "POST";
        /// <summary>Метод запроса.</summary>
		public const string MethodOptions = "OPTIONS";
        /// <summary>Метод запроса.</summary>
		public const string MethodPut = "PUT";
        /// <summary>Метод запроса.</summary>
		public const string MethodDelete = "DELETE";
        /// <summary>Метод запроса.</summary>
		public const string MethodTrace = "TRACE";

		//Headers
        /// <summary>Заголовок запроса.</summary>
        public static readonly string Date = "Date";
        /// <summary>Заголовок запроса.</summary>
        public static readonly string Connection = "Connection";
        /// <summary>Заголовок запроса.</summary>
        public static readonly string KeepAlive = "Keep-Alive";
        /// <summary>Заголовок запроса.</summary>
        public static readonly string Accept = "Accept";
        /// <summary>Заголовок ответа.</summary>
        public static readonly string Allow = "Allow";
        /// <summary>Заголовок запроса.</summary>
        public static readonly string ContentType = "Content-Type";
        /// <summary>Заголовок запроса.</summary>
        public static readonly string ContentLength = "Content-Length";
        /// <summary>Заголовок запроса.</summary>
        public static readonly string ContentEncoding = "Content-Encoding";
        /// <summary>Заголовок запроса.</summary>
        public static readonly string AcceptLanguage = "Accept-Language";
        /// <summary>Заголовок запроса.</summary>
        public static readonly string UserAgent = "User-Agent";
        /// <summary>Заголовок запроса.</summary>
        public static readonly string CacheControl = "Cache-Control";
        /// <summary>Заголовок запроса.</summary>
        public static readonly string Host = "Host";
        /// <summary>Заголовок запроса.</summary>
        public static readonly string Cookie = "Cookie";        
        /// <summary>Заголовок ответа.</summary>
        public static readonly string SetCookie = "Set-Cookie";        

        /// <summary>Параметр в заголовке.</summary>
        public static readonly string Domain = "domain";
        /// <summary>Параметр в заголовке.</summary>
        public static readonly string Path = "path";
        /// <summary>Параметр в заголовке.</summary>
        public static readonly string Secure = "secure";
        /// <summary>Параметр в заголовке.</summary>
        public static readonly string MaxAge = "max-age";
        /// <summary>Параметр в заголовке.</summary>
        public static readonly string Comment = "comment";
        /// <summary>Параметр в заголовке.</summary>
        public static readonly string Port = "port";
        /// <summary>Параметр в заголовке.</summary>
        public static readonly string HttpOnly = "HttpOnly";
    }
}
