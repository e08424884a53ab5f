using System;

namespace Brilalor.Enums
{
    /// <summary>
    ///     Статус
    /// </summary>
    [Flags]
    public enum Status
    {
        /// <summary>
        ///     Пусто
        /// </summary>
        Empty = 0x0000,
        /// <summary>
        ///     Начало фискального чека
        /// </summary>
        FiscalReceiptBegin = 0x01,
        /// <summary>
        ///     Начало не фискального чека
        /// </summary>
        NotFiscalReceiptBegin = 0x02,
        /// <summary>
        ///     Был фискальный чек
        /// </summary>
        ThereWasFiscalReceipt = 0x04,
        /// <summary>
        ///     Был возврат
        /// </summary>
        RefundSign = 0x08,
        /// <summary>
        ///     Знак регистрации
        /// </summary>
        RegistrationSign = 0x10,
        /// <summary>
        ///     Знак обучения
        /// </summary>
        TraningSign = 0x20,
        /// <summary>
        ///     Было измененение налогов
        /// </summary>
        ThereWasTaxChanges = 0x40,
        /// <summary>
        ///     Фискальная память полна
        /// </summary>
        FiscalMemoryFull = 0x80
    }
}
