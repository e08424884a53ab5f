namespace QuaneRen.NorbeTor.MobileWebSteward
{
    /// <summary>
    /// Класс, содержащий в себе имена css классов, используемых в пользовательских элементах управления.
    /// </summary>
    public static class UrlStylesHelper
    {
        /// <summary>
        /// Имя css класса, применяемого к панели выбора модификаторов.
        /// </summary>
        public static readonly string ModificatorPanelCssClassName = "modificatorControl";
        /// <summary>
        /// Имя css класса, применяемого к обыкновенной панели.
        /// </summary>
        public static readonly string CommonPanelCssClassName = "commonPanel";
    }
}
