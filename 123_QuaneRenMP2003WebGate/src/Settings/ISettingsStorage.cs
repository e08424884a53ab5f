using System;

namespace QuaneRen.MP2003.WebGate.Settings
{
    /// <summary>Хранилище настроек плагинов.</summary>
    public interface ISettingsStorage
    {
        /// <summary>Загрузить настройки; false - настроек нет.</summary>
        bool LoadSettings(string pluginId, out Version version, out string settingsData);
        /// <summary>Сохранить настройки.</summary>
        void SaveSettings(string pluginId, Version version, string settingsData);
    }
}
