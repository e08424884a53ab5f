namespace QuaneRen.MP2003.WebGate
{
    /// <summary>Передает HTTP провайдеру ответ на полученный запрос.</summary>
    /// <param name="response">Пакет ответа.</param>
    public delegate void QueryCallback(IHttpResponsePacket response);
}
