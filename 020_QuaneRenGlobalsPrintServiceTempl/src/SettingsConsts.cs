namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
    /// <summary>
    /// Константы для работы с настройками.
    /// </summary>
    internal class SettingsConsts
    {
        /// <summary>
        /// Удалять начальные и завершающие пробелы в текстовом представлении.
        /// </summary>
        public const string ClearText = "ClearText";

        /// <summary>
        /// Тип поворота.
        /// </summary>
        public const string RotateItemType = "RotateItemType";
    }
}
