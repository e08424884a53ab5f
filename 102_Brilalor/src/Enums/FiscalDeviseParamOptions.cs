namespace Brilalor.Enums
{
    /// <summary>
    ///     Параметры фискального устройства
    /// </summary>
    internal enum FiscalDeviseParamOptions
    {
        /// <summary>
        ///     Ставка налога 1
        /// </summary>
        TaxRate1 = 0x01,
        /// <summary>
        ///     Ставка налога 2
        /// </summary>
        TaxRate2 = 0x03,
        /// <summary>
        ///     Ставка налога 3
        /// </summary>
        TaxRate3 = 0x05,
        /// <summary>
        ///     Ставка налога 4
        /// </summary>
        TaxRate4 = 0x07,

        /// <summary>
        /// This breaks the odd-number step of TaxRate1 to TaxRate4 (0x01, 0x03, 0x05, 0x07),
        /// because the next value in that step, 0x09, is Date. A rate code cannot be computed from
        /// its number.
        /// </summary>
        TaxRate5 = 0x3B,
        /// <summary>
        ///     Установленная дата для печати
        /// </summary>
        Date = 0x09,
        /// <summary>
        ///     Установленное время для печати
        /// </summary>
        Time = 0x0A,        
        /// <summary>
        ///     Параметры идентификации
        /// </summary>
        IdentificationParameter = 0x0B,
        /// <summary>
        ///     Рабочие параметры
        /// </summary>
        OperatingParameter = 0x0C,
        /// <summary>
        ///     Номер терминала
        /// </summary>
        TerminalNumber = 0x0D,
        /// <summary>
        ///     Заголовок 1
        /// </summary>
        HeaderLine1 = 0x0E,
        /// <summary>
        ///     Заголовок 2
        /// </summary>
        HeaderLine2 = 0x0F,
        /// <summary>
        ///     Заголовок 3
        /// </summary>
        HeaderLine3 = 0x10,
        /// <summary>
        ///     Заголовок 4
        /// </summary>
        HeaderLine4 = 0x11,
        /// <summary>
        ///     Заголовок 5
        /// </summary>
        HeaderLine5 = 0x12,
        /// <summary>
        ///     Заголовок 6
        /// </summary>
        HeaderLine6 = 0x13,
        /// <summary>
        ///     Сообщение-рекламы 1
        /// </summary>
        PublicityMessage1= 0x14,
        /// <summary>
        ///     Сообщение-рекламы 2
        /// </summary>
        PublicityMessage2 = 0x15,
        /// <summary>
        ///     Сообщение-рекламы 3
        /// </summary>
        PublicityMessage3 = 0x16,
        /// <summary>
        ///     Сообщение-рекламы 4
        /// </summary>
        PublicityMessage4 = 0x17,
        /// <summary>
        ///     Пустые строки после чека
        /// </summary>
        EmptyLinesAfterReceipt = 0x18,
        /// <summary>
        ///     Место запила
        /// </summary>
        CutingPlace = 0x19,
        /// <summary>
        ///     Максимальная ширина печати строки
        /// </summary>
        MaxWidthPrintingLine = 0x1A,
        /// <summary>
        ///     Периферия
        /// </summary>
        Periphery = 0x1B,
        /// <summary>
        ///     Таймаут показа сообщения-рекламы
        /// </summary>
        DisplayPublicityTimeout = 0x1C,
        /// <summary>
        ///     Параметры импульса денежного ящика
        /// </summary>
        DrawerImpulse = 0x1D,
        /// <summary>
        ///     Скорость RS232
        /// </summary>
        Rs232Speed = 0x20,
        /// <summary>
        ///     Параметр сдвига строки по печати
        /// </summary>
        PrinterTextShift = 0x21,
        /// <summary>
        ///     Текст на дисплее по умолчанию
        /// </summary>
        DisplayPublicityText = 0x22,
        /// <summary>
        ///     Скорость печати текста на дисплее
        /// </summary>
        DisplayPublicitySpeed = 0x23,
        /// <summary>
        ///     Имя ассигнаток для введенной екладной
        /// </summary>
        TaraAmountName = 0x24,
        /// <summary>
        ///     Имя колически для введенной е накладной
        /// </summary>
        TaraQuantityName = 0x25,        
        /// <summary>
        ///     Показ количества после запятой
        /// </summary>
        DecimalPlace = 0x28,
        /// <summary>
        ///     Пароль доступа
        /// </summary>
        PasswordForChange = 0x29,
        /// <summary>
        ///     Имя основной валюты
        /// </summary>
        MainValutaName = 0x2A,
        /// <summary>
        ///     Дополнительные параметры принтера и других
        /// </summary>
        PrinterAndOthersParameters = 0x31,
        /// <summary>
        ///     Минимальная банкнота
        /// </summary>
        MinimumBanknote = 0x32,
        /// <summary>
        ///     Параметры печати чека
        /// </summary>
        ReceiptPrintingParameters = 0x33, 
        /// <summary>
        ///     Параметры печати и дисплея
        /// </summary>
        PrinterAndDisplayParameters = 0x36,
        /// <summary>
        ///     Таймаут подачи бумаги
        /// </summary>
        PaperTimeout = 0x3F,
        /// <summary>
        ///     Тип механизма подчета налогов
        /// </summary>
        TaxCountingType = 0x45,
        /// <summary>
        ///     Таймаут повторения чека
        /// </summary>
        ReceiptRepeatTimeout = 0x46,
        /// <summary>
        ///     Количество строк между управляющими подачей бумаги
        /// </summary>
        CountLineControlPaper = 0x54,

        /// <summary>
        /// Counter1 to Counter20 are not consecutive: 0x1E, 0x1F, 0x26, 0x27, 0x3C to 0x3E, then
        /// 0x47 to 0x53. They fill gaps between other parameters, and C# accepts duplicate enum
        /// values without error, so check any new value against the whole enum. These values also
        /// overlap FiscalDeviceCounters (0x47 there is ExtraCounter5), so casting between the two
        /// enums yields an unrelated member.
        /// </summary>
        Counter1 = 0x1E,
        Counter2 = 0x1F,
        Counter3 = 0x26,
        Counter4 = 0x27,
        Counter5 = 0x3C,
        Counter6 = 0x3D,
        Counter7 = 0x3E,
        /// <summary>
        /// From Counter8 on the codes are contiguous, 0x47 + (n − 8): Counter14 is 0x4D and
        /// Counter20 is 0x53.
        /// </summary>
        Counter8 = 0x47,
        Counter9 = 0x48,
        Counter10 = 0x49,
        Counter11 = 0x4A,
        Counter12 = 0x4B,
        Counter13 = 0x4C,
        Counter14 = 0x4D,
        Counter15 = 0x4E,
        Counter16 = 0x4F,
        Counter17 = 0x50,
        Counter18 = 0x51,
        Counter19 = 0x52,
        Counter20 = 0x53,
        CounterCredit1 = 0x2B,
        CounterCredit2 = 0x2C,
        CounterCredit4 = 0x34,
        CounterCredit5 = 0x35,
        /// <summary>
        /// Declared after CounterCredit4 and CounterCredit5 (0x34, 0x35) but numbered 0x2D, so
        /// declaration order does not follow code order.
        /// </summary>
        CounterCredit3 = 0x2D,
        /// <summary>
        /// The In and Out codes are adjacent only for the second counter (0x2E and 0x2F). For
        /// counters 3 to 5 each code must be taken by name: PutIn3 is 0x40 but PutOut3 is 0x39.
        /// </summary>
        PutIn2CounterName = 0x2E,
        PutOut2CounterName = 0x2F,
        PutIn3CounterName = 0x40,
        PutOut3CounterName = 0x39,
        PutIn4CounterName = 0x41,
        PutOut4CounterName = 0x43,
        PutIn5CounterName = 0x42,
        PutOut5CounterName = 0x44
    }
}
