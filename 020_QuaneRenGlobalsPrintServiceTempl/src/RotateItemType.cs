using System.ComponentModel;

namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
    /// <summary>
    /// Перечень типов позиций шаблонов
    /// </summary>
    public enum RotateItemType
    {
        /// <summary>
        /// Тип документа (временно)
        /// </summary>
        [Description("Тип документа")]
        ReceiptStatus = 0,
        /// <summary>
        /// Столик
        /// </summary>
        [Description("Столик")]
        ReceiptTable = 1,
        /// <summary>
        /// Номер заказа
        /// </summary>
        [Description("Номер заказа")]
        ReceiptNumber = 2,
        /// <summary>
        /// Время заказа
        /// </summary>
        [Description("Время заказа")]
        ReceiptDateTime = 3,
        /// <summary>
        /// Номер кассы
        /// </summary>
        [Description("Номер кассы")]
        ReceiptCashDesc = 4,
        /// <summary>
        /// Официант
        /// </summary>
        [Description("Официант")]
        ReceiptWaiter = 5,
        /// <summary>
        /// Код подразделения (временно)
        /// </summary>
        [Description("Подразделение")]
        ReceiptDepartment = 6,
        /// <summary>
        /// Клиент
        /// </summary>
        [Description("Клиент")]
        ReceiptClient = 7,
        /// <summary>
        /// Скидка клиента
        /// </summary>
        [Description("Тип скидки")]
        ReceiptDiscountName = 8,
        /// <summary>
        /// Наименование зала
        /// </summary>
        [Description("Наименование зала")]
        ReceiptHallName = 9,
        /// <summary>
        /// Наименование столика
        /// </summary>
        [Description("Наименование столика")]
        ReceiptTableName = 10,
        /// <summary>
        /// Остаток бонусов
        /// </summary>
        [Description("Остаток бонусов")]
        ReceiptBonusRest = 11,
        /// <summary>
        /// Дата выгрузки
        /// </summary>
        [Description("Дата выгрузки сумм клиента")]
        ReceiptBonusRestDate = 12,
        /// <summary>
        /// Наименование позиции
        /// </summary>
        [Description("Товар")]
        ReceiptGood = 13,
        /// <summary>
        /// Цена за единицу
        /// </summary>
        [Description("Цена")]
        ReceiptPrice = 14,
        /// <summary>
        /// Сумма позиции
        /// </summary>
        [Description("Сумма позиции")]
        ReceiptItemSum = 15,
        /// <summary>
        /// Сумма скидки позиции
        /// </summary>
        [Description("Сумма скидки позиции")]
        ReceiptItemDiscount = 16,
        /// <summary>
        /// ФИО кассира
        /// </summary>
        [Description("Кассир")]
        ReceiptCashier = 17,
        /// <summary>
        /// Уникальный код позиции
        /// </summary>
        [Description("Идентификатор позиции")]
        ReceiptPositionId = 19,
        /// <summary>
        /// Количество гостей
        /// </summary>
        [Description("Кол-во гостей")]
        ReceiptGuestCount = 20,
        /// <summary>
        /// Признак отмены заказа
        /// </summary>
        [Description("Признак отмены заказа")]
        ReceiptOrderCancelFlag = 21,
        /// <summary>
        /// Сумма заказа
        /// </summary>
        [Description("Сумма чека")]
        ReceiptSum = 22,
        /// <summary>
        /// Итого заказа
        /// </summary>
        [Description("Итого чека")]
        ReceiptTotalSum = 23,
        /// <summary>
        /// Сумма скидки 
        /// </summary>
        [Description("Сумма скидки чека")]
        ReceiptDiscountSum = 24,
        /// <summary>
        /// Группа клиента
        /// </summary>
        [Description("Группа клиента")]
        ReceiptClntGrp = 25
    }
}
