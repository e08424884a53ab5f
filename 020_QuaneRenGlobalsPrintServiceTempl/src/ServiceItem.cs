namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
    /// <summary>
    /// Перечень типов позиций шаблонов
    /// </summary>
    public enum ServiceItem
    {
        /// <summary>
        /// Тип документа (временно)
        /// </summary>
        ReceiptStatus = 0,
        /// <summary>
        /// Столик
        /// </summary>
        ReceiptTable = 1,
        /// <summary>
        /// Номер заказа
        /// </summary>
        ReceiptNumber = 2,
        /// <summary>
        /// Время заказа
        /// </summary>
        ReceiptDateTime = 3,
        /// <summary>
        /// Номер кассы
        /// </summary>
        ReceiptCashDesc = 4,
        /// <summary>
        /// Официант
        /// </summary>
        ReceiptWaiter = 5,
        /// <summary>
        /// Код подразделения (временно)
        /// </summary>
        ReceiptDepartment = 6,
        /// <summary>
        /// Клиент
        /// </summary>
        ReceiptClient = 7,
        /// <summary>
        /// Скидка клиента
        /// </summary>
        ReceiptDiscountName = 8,
        /// <summary>
        /// Наименование зала
        /// </summary>
        ReceiptHallName = 9,
        /// <summary>
        /// Наименование столика
        /// </summary>
        ReceiptTableName = 10,
        /// <summary>
        /// Остаток бонусов
        /// </summary>
        ReceiptBonusRest = 11,
        /// <summary>
        /// Дата выгрузки бонусов клиента
        /// </summary>
        ReceiptBonusRestDate = 12,
        /// <summary>
        /// Наименование позиции
        /// </summary>
        ReceiptGood = 13,
        /// <summary>
        /// Цена за единицу
        /// </summary>
        ReceiptPrice = 14,
        /// <summary>
        /// Сумма позиции
        /// </summary>
        ReceiptItemSum = 15,
        /// <summary>
        /// Сумма скидки позиции
        /// </summary>
        ReceiptItemDiscount = 16,
        /// <summary>
        /// ФИО кассира
        /// </summary>
        ReceiptCashier = 17,
        /// <summary>
        /// Штрих-код карты
        /// </summary>
        ReceiptBarcode = 18,
        /// <summary>
        /// Уникальный код позиции
        /// </summary>
        ReceiptPositionId = 19,
        /// <summary>
        /// Количество гостей
        /// </summary>
        ReceiptGuestCount = 20,
        /// <summary>
        /// Признак отмены заказа
        /// </summary>
        ReceiptOrderCancelFlag = 21,
        /// <summary>
        /// Сумма заказа
        /// </summary>
        ReceiptSum = 22,
        /// <summary>
        /// Итого заказа
        /// </summary>
        ReceiptTotalSum = 23,
        /// <summary>
        /// Сумма скидки
        /// </summary>
        ReceiptDiscountSum = 24,
        /// <summary>
        /// Группа клиента
        /// </summary>
        ReceiptClntGrp = 25,
        // Names the cash desk's ticket printing uses for the items above.
        CURRENT_DATE_TIME = ReceiptDateTime,
        SYSTEM_ID = ReceiptCashDesc,
        CLIENT_NAME = ReceiptClient,
        DISCOUNT_NAME = ReceiptDiscountName,
        CLIENT_BONUS_SUMMA = ReceiptBonusRest,
        CLIENT_BONUS_SUMMA_DATE = ReceiptBonusRestDate,
        ARTICLE_NAME = ReceiptGood,
        ARTICLE_PRICE = ReceiptPrice,
        ARTICLE_AMOUNT = ReceiptItemSum,
        DISCOUNT_SUMMA = ReceiptItemDiscount,
        BARCODE = ReceiptBarcode,
        BARCODE_14 = ReceiptBarcode,
        CASHIER = ReceiptCashier,
        SC_TYPE_NAME = ReceiptClntGrp
    }
}
