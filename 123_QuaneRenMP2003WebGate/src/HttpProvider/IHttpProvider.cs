using System;

namespace QuaneRen.MP2003.WebGate.HttpProvider
{
    /// <summary>HTTP провайдер: принимает запросы на порту и отдает их хосту событием Query.</summary>
    public interface IHttpProvider
    {
        /// <summary>Идентификатор драйвера, по которому провайдер выбирает HttpProviderFactory.</summary>
        string DriverID { get; }
        /// <summary>Полученный запрос; ответ передается через HttpQueryEventArgs.QueryCallback.</summary>
        event EventHandler<HttpQueryEventArgs> Query;
        /// <summary>Начинает прием запросов на порту.</summary>
        void Start(int port);
        /// <summary>Прекращает прием запросов.</summary>
        void Stop();
    }
}
