using System.Windows.Forms;

namespace QuaneRen.MP2003.WebGate
{
    /// <summary>Окно настроек плагина WebGate.</summary>
    public interface IWebGatePluginSettingsProvider
    {
        /// <summary>Показывает окно настроек.</summary>
        DialogResult ShowSettingsDialog(bool isReadonly);
    }
}
