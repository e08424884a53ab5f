using System;

namespace QuaneRen.MP2003.WebGate
{
    /// <summary>Данные для события запроса.</summary>
    public class HttpQueryEventArgs : EventArgs
    {
        /// <summary>Конструктор.</summary>
        /// <param name="packet">Полученный пакет.</param>
        /// <param name="queryCallback">Колбек для обработки запроса.</param>
        public HttpQueryEventArgs(IHttpRequestPacket packet, QueryCallback queryCallback)
        {
            // Both values are kept as given, with no null check, and cannot be replaced after
            // construction.
            this.packet = packet;
            this.queryCallback = queryCallback;
        }
        private IHttpRequestPacket packet;
        private QueryCallback queryCallback;

        /// <summary>Пакет запроса.</summary>
        public IHttpRequestPacket Packet
        {
            get { return packet; }
        }
        /// <summary>Обработчик запроса.</summary>
        public QueryCallback QueryCallback
        {
            get { return queryCallback; }
        }
    }
}
