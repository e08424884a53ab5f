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
        Band,

        /// <summary>
        /// Группы панели элементов шаблонов чека (020): элементы чека и общие элементы
        /// относятся к элементам, служебные бэнды и бэнды со скриптом - к бэндам.
        /// </summary>
        Default = Item,
        Common = Item,
        Special = Band,
        Script = Band
    }
}
