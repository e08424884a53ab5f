namespace QuaneRen.Globals.PrintService.Templates
{
    /// <summary>
    /// Перечисление вариантов выполнения операций с шаблонами
    /// </summary>
    public enum ComponentType
    {
        /// <summary>
        /// Выполнить операцию с элементом шаблона
        /// </summary>
        Item,

        /// <summary>
        /// Выполнить операцию с бэндом
        /// </summary>
        Band
    }
}
