namespace QuaneRen.Globals.License
{
    /// <summary>
    /// Names of license fields; the trailing notes say which programs use each.
    /// </summary>
    internal sealed  class LicConst
    {
        public const string AppName = "AppName"; //Все проги
        public const string ExpDate = "ExpDate"; //Все проги
        public const string NumConn = "NumConn"; //Servers

        public const string Note = "Note"; //информация об автоматической синхронизации

    }
}
