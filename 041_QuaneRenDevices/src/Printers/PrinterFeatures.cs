namespace QuaneRen.Devices.Printers
{
    /// <summary>
    /// Класс для описания возможностей фискального принтера
    /// </summary>
    public class PrinterFeatures
    {
        /// <summary>
        /// Конструктор класса по умолчанию
        /// </summary>
        public PrinterFeatures()
        {
        }

        /// <summary>
        /// Может ли принтер устанавливать типы оплат
        /// </summary>
        public bool SetPaymentTypes { get; set; }

        /// <summary>
        /// может ли принтер возвращать денежные средства в безналичном формате
        /// </summary>
        public bool RefundCashless { get; set; }

        /// <summary>
        /// Может ли принтер регистрировать продажу по номеру артикула
        /// </summary>
        public bool ArtRegistration { get; set; }

        /// <summary>
        /// Может ли принтер работать в режиме онлайн
        /// </summary>
        public bool OnlineMode { get; set; }

        /// <summary>
        /// Максимальное количество записей в рамках чека
        /// </summary>
        public int MaxRecItemCount { get; set; }

        /// <summary>
        /// Длина строки для не фискальных чеков
        /// </summary>
        public int TextDocLineLength { get; set; }

        /// <summary>
        /// Длина строки дисплея
        /// </summary>
        public int DisplayLen
        {
            get
            {
                return this.displayLen;
            }
            set
            {
                this.displayLen = value;
            }
        }

        /// <summary>
        /// Defaults to 20 characters when no driver sets it.
        /// </summary>
        private int displayLen = 20;

        /// <summary>
        /// Раздельные счетчики чеков
        /// </summary>
        public bool SeparateRecCounters { get; set; }

        /// <summary>
        /// Поддерживает ли принтер контроль денежного ящика
        /// </summary>
        public bool CashBoxControl { get; set; }

        /// <summary>
        /// можно ли печатать не фискальные документы
        /// </summary>
        public bool PrintNonFiscalDoc { get; set; }

        /// <summary>
        /// Может ли принтер печатать копии чеков
        /// </summary>
        public bool PrintCheckCopy { get; set; }

        /// <summary>
        /// Может ли принтер печатать комментарии в чеке
        /// </summary>
        public bool PrintCommentsInCheck { get; set; }

        /// <summary>
        /// Контролирует ли принтер сумму оплаты
        /// </summary>
        public bool PaymentSumControl { get; set; }

        /// <summary>
        /// Может ли принтер устанавливать налоги
        /// </summary>
        public bool SetTaxes { get; set; }

        /// <summary>
        /// Может ли принтер печатать отчет по отложенным продажам
        /// </summary>
        public bool PrintSavedSalesReport { get; set; }

        /// <summary>
        /// Максимальная длина комментария, разрешенная по правилам работы с фискальным
        /// принтером
        /// </summary>
        public int FiscalCommentLineLength
        {
            get
            {
                // Until a value is set, this follows TextDocLineLength and changes with it; once
                // set, it stays fixed.
                if (this.fiscalCommentLineLength == null)
                {
                    return TextDocLineLength;
                }
                else
                {
                    return this.fiscalCommentLineLength.Value;
                }
            }
            set
            {
                this.fiscalCommentLineLength = value;
            }
        }

        /// <summary>
        /// null means no separate limit has been set.
        /// </summary>
        private int? fiscalCommentLineLength = null;

        /// <summary>
        /// признак того, что ккм может считывать копию чека
        /// </summary>
        public bool IsReadRecCopy { get; set; }

        /// <summary>
        /// признак того, что ккм может работать со множеством валют
        /// </summary>
        public bool IsMultyCurrency { get; set; }
    }

    /// <summary>
    /// набор свойств данных валюты на принтере
    /// </summary>
    public struct PrinterCurrency
    {
        /// <summary>
        /// идентификатор валюты на принтере
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// текстовое название валюты
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// кодовое обозначение валюты
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// количество позиций после запятой
        /// </summary>
        public byte DecimalPlace { get; set; }

        /// <summary>
        /// минимальное допустимое значение для получения \ выдачи
        /// </summary>
        public decimal MinBanknote { get; set; }

        /// <summary>
        /// курс данной валюты к основной
        /// </summary>
        public decimal Rate { get; set; }

        /// <summary>
        /// является ли данная валюта суммируемой для формирования валовой выручки
        /// </summary>
        public bool IsAddingCurrency { get; set; }

        /// <summary>
        /// является ли данная валюта базовой для принтера
        /// </summary>
        public bool IsBaseCurrency { get; set; }
    }
}
