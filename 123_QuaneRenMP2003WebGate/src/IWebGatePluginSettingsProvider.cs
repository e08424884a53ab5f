using System.Windows.Forms;

namespace QuaneRen.MP2003.WebGate
{
    /// <summary>Окно настроек плагина WebGate.</summary>
    public interface IWebGatePluginSettingsProvider
    {
        /// <summary>Идентификатор плагина.</summary>
        string PluginID { get; }
        /// <summary>Показывает окно настроек.</summary>
        DialogResult ShowSettingsDialog(bool isReadonly);
    }
}
