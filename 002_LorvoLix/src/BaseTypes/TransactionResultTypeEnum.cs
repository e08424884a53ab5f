namespace LorvoLix.BaseTypes
{
    /// <summary>
    /// Тип результата финальной операции.
    /// (Используется только для экваринга sber)
    /// </summary>
    public enum TransactionResultTypeEnum
    {
        /// <summary>
        /// Операция успешна
        /// </summary>
        Success,
        /// <summary>
        /// Операция не успешна.
        /// </summary>
        Error
    }
}
