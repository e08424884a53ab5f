using System;
using QuaneRen.MP2003.Globals.LicManager;
using QuaneRen.MP2003.Globals.ServiceInterfaces;

namespace QuaneRen.MP2003.WebGate
{
    /// <summary>Плагин WebGate: отвечает на запросы http://host:port/{PluginID}/{Method}.</summary>
    public interface IWebGatePlugin : IDisposable
    {
        /// <summary>Идентификатор плагина (первый сегмент URL).</summary>
        string PluginID { get; }
        /// <summary>Название плагина.</summary>
        string PluginFriendlyName { get; }
        /// <summary>Инициализирует плагин сервисами хоста.</summary>
        void Init(IServiceContainer serviceContainer);
        /// <summary>Инициализирован ли плагин.</summary>
        bool IsInitialized { get; }
        /// <summary>Освобожден ли плагин.</summary>
        bool IsDisposed { get; }
        /// <summary>Выполняет запрос.</summary>
        IHttpResponsePacket Execute(IHttpRequestPacket packet);
        /// <summary>Поставщик окна настроек плагина.</summary>
        IWebGatePluginSettingsProvider PluginSettingsProvider { get; }
        /// <summary>Потребитель лицензий (null, если плагину лицензии не нужны).</summary>
        ILicConsumer LicConsumer { get; }
        /// <summary>Сервисы хоста.</summary>
        IServiceContainer ServiceContainer { get; }
    }
}
