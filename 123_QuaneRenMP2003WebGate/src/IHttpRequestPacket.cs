using System.Collections.Specialized;
using System.Net;

namespace QuaneRen.MP2003.WebGate
{
    /// <summary>Пакет запроса, полученный HTTP провайдером.</summary>
    public interface IHttpRequestPacket
    {
        /// <summary>Запрошенный URL (путь с параметрами).</summary>
        string Url { get; }
        /// <summary>Параметры из строки запроса URL.</summary>
        NameValueCollection UrlParameters { get; }
        /// <summary>Метод запроса (GET, POST, HEAD...).</summary>
        string HttpMethod { get; }
        /// <summary>Заголовки запроса.</summary>
        NameValueCollection Headers { get; }
        /// <summary>Куки запроса.</summary>
        CookieCollection Cookies { get; }
        /// <summary>Тело запроса.</summary>
        byte[] EntityBody { get; }
        /// <summary>Есть ли у запроса тело.</summary>
        bool HasEntityBody { get; }
    }
}
