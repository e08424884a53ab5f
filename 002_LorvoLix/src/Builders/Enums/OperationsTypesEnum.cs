namespace LorvoLix.Builders.Enums
{
    /// <summary>
    /// Тепы операций с эквайрингом
    /// </summary>
    internal enum OperationsTypesEnum
    {
        /// <summary>
        /// Автоотмена
        /// </summary>
        AutoCancel = 0,
        /// <summary>
        /// Продажа
        /// </summary>
        Sale = 1,
        /// <summary>
        /// Отмена
        /// </summary>
        Cancel = 2,
        /// <summary>
        /// Вовзрат
        /// </summary>
        Refund = 3,
        /// <summary>
        /// Закрытие дня
        /// </summary>
        Settlement = 4,
        /// <summary>
        /// Проверка связи
        /// </summary>
        PinpadTest = 5,
        /// <summary>
        /// Чтение журнала
        /// </summary>
        ReadJournal = 6,
        /// <summary>
        /// Отчет по продажам
        /// </summary>
        Report = 7
    }
}
