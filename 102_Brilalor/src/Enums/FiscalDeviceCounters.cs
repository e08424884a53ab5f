namespace Brilalor.Enums
{
    /// <summary>
    ///     Счетчики фискального регистратора
    /// </summary>
    public enum FiscalDeviceCounters
    {
        /// <summary>
        ///     Заводской номер смены
        /// </summary>
        ZNumber = 0x01,
        /// <summary>
        ///     Счетчик фискальных чеков
        /// </summary>
        FiscalReceipts = 0x02,
        /// <summary>
        ///     не фискальных чеков
        /// </summary>
        NotFiscalReceipts = 0x03,
        /// <summary>
        ///     печатающих чеков
        /// </summary>
        TotalReceipts = 0x04,
        /// <summary>
        ///     сумма продаж
        /// </summary>
        SalesAmount = 0x05,
        /// <summary>
        ///     облагаемая сумма по 1 налогу
        /// </summary>
        TaxableSum1 = 0x06,
        /// <summary>
        ///     сумма 1 налога
        /// </summary>
        TaxSum1 = 0x07,
        /// <summary>
        ///     облагаемая сумма по 2 налогу
        /// </summary>
        TaxableSum2 = 0x08,
        /// <summary>
        ///     сумма 2 налога
        /// </summary>
        TaxSum2 = 0x09,
        /// <summary>
        ///     облагаемая сумма по 3 налогу
        /// </summary>
        TaxableSum3 = 0x0A,
        /// <summary>
        ///     сумма 3 налога
        /// </summary>
        TaxSum3 = 0x0B,
        /// <summary>
        ///     облагаемая сумма по 4 налогу
        /// </summary>
        TaxableSum4 = 0x0C,
        /// <summary>
        ///     сумма 4 налога
        /// </summary>
        TaxSum4 = 0x0D,
        /// <summary>
        ///     облагаемая сумма по 5 налогу
        /// </summary>
        TaxableSum5 = 0x43,
        /// <summary>
        ///     сумма 5 налога
        /// </summary>
        TaxSum5 = 0x44,
        /// <summary>
        ///     наличным
        /// </summary>
        CashSales = 0x13,
        /// <summary>
        ///     карточка
        /// </summary>
        Crd1 = 0x14,
        /// <summary>
        ///     Кредит 1
        /// </summary>
        Crd2 = 0x15,
        /// <summary>
        ///     Кредит 2
        /// </summary>
        Crd3 = 0x16,
        /// <summary>
        ///     Кредит 4
        /// </summary>
        Crd4 = 0x36,
        /// <summary>
        ///     Кредит 5
        /// </summary>
        Crd5 = 0x37,
        /// <summary>
        ///     сумма взносов
        /// </summary>
        PutInAmount = 0x17,
        /// <summary>
        ///     взносы
        /// </summary>
        PutInQty = 0x18,
        /// <summary>
        ///     сумма выплат
        /// </summary>
        PutOutAmount = 0x1A,
        /// <summary>
        ///     выплаты
        /// </summary>
        PutOutQty = 0x1B,
        /// <summary>
        ///     сумма возвратов наличными
        /// </summary>
        RefundCashAmount = 0x1C,
        /// <summary>
        ///     наличными возвраты
        /// </summary>
        RefundCashQty = 0x39,
        /// <summary>
        ///     в денежном ящике
        /// </summary>
        CashInDrawer = 0x1D,
        /// <summary>
        ///     открытий ДЯ
        /// </summary>
        OpenDrawer = 0x24,
        /// <summary>
        ///     скидок на чек
        /// </summary>
        ReceiptDiscount = 0x1E,
        /// <summary>
        ///     наценок на чек
        /// </summary>
        ReceiptPremium = 0x20,
        /// <summary>
        ///     скидок на операции
        /// </summary>
        ItemDiscount = 0x1F,
        /// <summary>
        ///     наценок на операции
        /// </summary>
        ItemPremium = 0x21,
        /// <summary>
        ///     скидок шт.
        /// </summary>
        DiscountQty = 0x3A,
        /// <summary>
        ///     наценок шт.
        /// </summary>
        PremiumQty = 0x3B,
        /// <summary>
        ///     аннулировано сумма
        /// </summary>
        CancelAmount = 0x27,
        /// <summary>
        ///     аннулировано чеков
        /// </summary>
        CancelQty = 0x28,
        /// <summary>
        ///     последняя выручка при внесении
        /// </summary>
        LastChange = 0x3E,
        /// <summary>
        /// The extra counter codes are not consecutive, so a counter number from 1 to 20 cannot be
        /// turned into one of these by adding an offset. Map each member by name.
        /// </summary>
        ExtraCounter1 = 0x25,
        ExtraCounter2 = 0x26,
        /// <summary>
        /// The codes jump from 0x26 to 0x2F because 0x27 and 0x28 already belong to CancelAmount
        /// and CancelQty.
        /// </summary>
        ExtraCounter3 = 0x2F,
        ExtraCounter4 = 0x30,
        /// <summary>
        /// 0x43 and 0x44 are taken by TaxableSum5 and TaxSum5. C# accepts duplicate enum values
        /// silently and ToString then becomes ambiguous, so check new codes against the whole list.
        /// </summary>
        ExtraCounter5 = 0x47,
        ExtraCounter6 = 0x48,
        ExtraCounter7 = 0x49,
        /// <summary>
        /// From here on the codes are contiguous, 0x61 + (n − 8): ExtraCounter14 is 0x67 and
        /// ExtraCounter20 is 0x6D.
        /// </summary>
        ExtraCounter8 = 0x61,
        ExtraCounter9 = 0x62,
        ExtraCounter10 = 0x63,
        ExtraCounter11 = 0x64,
        ExtraCounter12 = 0x65,
        ExtraCounter13 = 0x66,
        ExtraCounter14 = 0x67,
        ExtraCounter15 = 0x68,
        ExtraCounter16 = 0x69,
        ExtraCounter17 = 0x6A,
        ExtraCounter18 = 0x6B,
        ExtraCounter19 = 0x6C,
        ExtraCounter20 = 0x6D,

        /// <summary>
        /// Количество операция со знаком Сторно
        /// </summary>
        CancelItemAmount = 0x22,
        /// <summary>
        /// Сумма операция со знаком Сторно
        /// </summary>
        CancelItemQty = 0x23
    }
}
