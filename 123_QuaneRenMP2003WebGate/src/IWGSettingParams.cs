namespace QuaneRen.MP2003.WebGate
{
    /// <summary>Общие параметры WebGate, которые хост отдает плагинам.</summary>
    public interface IWGSettingParams
    {
        /// <summary>Кодовая страница строковых параметров запросов.</summary>
        int Codepage { get; }
    }
}
