namespace LorvoLix.BaseTypes
{
    /// <summary>
    /// Тип операции
    /// </summary>
    public enum BankOperationTypeEnum
    {
        /// <summary>
        /// Продажа
        /// </summary>
        Sale,
        /// <summary>
        /// Отмена
        /// </summary>
        Reversal,
        /// <summary>
        /// Возврат
        /// </summary>
        Return

    }
}
