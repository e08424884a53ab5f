namespace QuaneRen.CashDesk.WebService.Environment
{
    /// <summary>
    /// Request IDs sent to or received from the web service; the numbers are part of the wire
    /// contract and must stay stable.
    /// </summary>
    public enum WebRequestFunc : int
    {
        /// <summary>
        /// Function IDs start at 10.
        /// </summary>
        GetState = 10,

        ResetState = 11,

        FastKeyInput = 12,

        DataInput = 13,

        GetCurrentReceipt = 14,

        SetCurrentReceiptItem = 15,

        /// <summary>
        /// Показать из трея
        /// </summary>
        ShowFromTray = 16,

        /// <summary>
        /// Скрыть в трей
        /// </summary>
        HideToTray = 17,

        /// <summary>
        /// Выбрать вид платежной системы (наличный/безналичный расчет)
        /// </summary>
        SetPaymentType = 18,

        /// <summary>
        /// Получить информацию о быстрых кнопках для артикула
        /// </summary>
        GetFastKeysForArt = 19,

        // the names 016 uses
        GetCashDeskState = GetState,
        CashDeskStateReset = ResetState,
        GetArticlesForHotkeys = GetFastKeysForArt
    }
}
