using System;

namespace QuaneRen.MP2003.Globals
{
    /// <summary>
    /// Each value matches the number given in its doc comment, which also names the value's type.
    /// Values start at 1, so 0 names no key.
    /// </summary>
    public enum AccountRequestKey
    {
        /// <summary>
        /// Идентификатор операции	Integer	1
        /// </summary>
        ID = 1,
        /// <summary>
        /// Тип счета	Integer	2
        /// </summary>
        AccountType = 2,
        /// <summary>
        /// Идентификатор владельца	Integer 3
        /// </summary>
        ClientID = 3,
        /// <summary>
        /// Идентификатор валюты Integer 4
        /// </summary>
        CurrencyID = 4,
        /// <summary>
        /// Максимальная сумма на счете Float 5
        /// </summary>
        AccountSum = 5,
        /// <summary>
        /// Максимальный кредит на счете Float 6
        /// </summary>
        MaxCredit = 6,
        /// <summary>
        /// Признак заблокирован счет Boolean 7
        /// </summary>
        IsBlocked = 7,
        /// <summary>
        /// Комментарий String 8
        /// </summary>
        Comment = 8,
        /// <summary>
        /// Проверять номинал счета на ноль Boolean 9
        /// </summary>
        CheckIsZerroSum = 9,
        /// <summary>
        /// Источник запроса Integer 10
        /// </summary>
        SourceSystemType = 10,
        AuAccounDid = 11,
        AuCloseAttachedCards = 12,
        AuStatus = 13,
        AuWFlags = 14,
        AuRFlags = 15,
        AuWRFlags = 16,
        AuClientingDID = 17,
        AuSetUserLimitFormatMessage = 18,
        AuAMaximumCredit = 19,
        AuSummValue = 20
    }
}
