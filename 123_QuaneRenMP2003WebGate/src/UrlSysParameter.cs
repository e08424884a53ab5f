namespace QuaneRen.MP2003.WebGate
{
    /// <summary>
    /// Список системных параметров в URL.
    /// </summary>
    public class UrlSysParameter
    {
        /// <summary>Идентификатор плагина.</summary>
        public static readonly string PluginId = "PluginID";
        /// <summary>Имя метода.</summary>
        public static readonly string FuncName = "FuncName";
        /// <summary>Идентификатор вызова.</summary>
        public static readonly string CallId = "CallID";
    }
}
