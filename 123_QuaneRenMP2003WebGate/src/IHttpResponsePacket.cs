using System.Collections.Specialized;
using System.Net;

namespace QuaneRen.MP2003.WebGate
{
    /// <summary>Пакет ответа, который HTTP провайдер отправляет клиенту.</summary>
    public interface IHttpResponsePacket
    {
        /// <summary>Статус ответа.</summary>
        int StatusCode { get; set; }
        /// <summary>Тело ответа.</summary>
        byte[] EntityBody { get; set; }
        /// <summary>Заголовки ответа.</summary>
        NameValueCollection Headers { get; }
        /// <summary>Куки ответа.</summary>
        CookieCollection Cookies { get; }
    }
}
