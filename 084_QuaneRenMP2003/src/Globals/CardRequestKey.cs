using System;

namespace QuaneRen.MP2003.Globals
{
    /// <summary>
    /// CardCode and PINCode are strings while CardID is an integer, so codes keep any leading
    /// zeros.
    /// </summary>
    public enum CardRequestKey
    {
        /// <summary>
        /// Идентификатор карты Integer 1
        /// </summary>
        CardID = 1,
        /// <summary>
        /// Идентификатор Клиента Integer 2
        /// </summary>
        ClientID = 2,
        /// <summary>
        /// Имя карты String 3
        /// </summary>
        CardName = 3,
        /// <summary>
        /// Идентификатор карты String 4
        /// </summary>
        CardCode = 4,
        /// <summary>
        /// Признак карты, используемой для платежей Boolean 5
        /// </summary>
        IsPayment = 5,
        /// <summary>
        /// Пин-код карты String 6
        /// </summary>
        PINCode = 6,
        /// <summary>
        /// Признак блокировки Boolean 7
        /// </summary>
        Locked = 7
    }
}
