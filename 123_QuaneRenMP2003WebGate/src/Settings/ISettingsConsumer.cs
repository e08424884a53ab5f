using System;

namespace QuaneRen.MP2003.WebGate.Settings
{
    /// <summary>Потребитель настроек плагина: идентификатор, версия, значения по умолчанию.</summary>
    /// <typeparam name="T">Тип настроек.</typeparam>
    public interface ISettingsConsumer<T>
    {
        /// <summary>Идентификатор плагина.</summary>
        string PluginId { get; }
        /// <summary>Текущая версия настроек.</summary>
        Version Version { get; }
        /// <summary>Настройки по умолчанию.</summary>
        T DefaultSettings { get; }
        /// <summary>Преобразует настройки старой версии; false - взять настройки по умолчанию.</summary>
        bool Convert(Version oldVersion, out T settings);
    }
}
