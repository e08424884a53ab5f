namespace QuaneRen.MP2003.ProcessingCashDesk {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически при помощи такого средства, как ResGen
    // с параметром /str или автоматически через создание проекта Visual Studio.
    // Чтобы добавить или удалить член, измените свой файл .ResX, а затем снова запустите ResGen
    // с параметром /str, или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CultureStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CultureStrings() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuaneRen.MP2003.ProcessingCashDesk.CultureStrings", typeof(CultureStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Остаток на счете: {0}.
        /// </summary>
        internal static string AccountBalance {
            get {
                return ResourceManager.GetString("AccountBalance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Менеджер сервиса печати не доступен. Обратитесь к администратору
        ///                путем отправки сообщения в службу технической поддержки.
        /// </summary>
        internal static string ActionDocumentServiceNotInit {
            get {
                return ResourceManager.GetString("ActionDocumentServiceNotInit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Терминал уже ожидает подтверждения.
        /// </summary>
        internal static string BankTerminalAlreadyLock {
            get {
                return ResourceManager.GetString("BankTerminalAlreadyLock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Операция оплаты в данный момент выполняется.
        /// </summary>
        internal static string BankTerminalAlreadyPayment {
            get {
                return ResourceManager.GetString("BankTerminalAlreadyPayment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дополнительные параметры платежа не установлены.
        /// </summary>
        internal static string BankTerminalExtParametersNotSet {
            get {
                return ResourceManager.GetString("BankTerminalExtParametersNotSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Менеджер платежных терминалов недоступен. Обратитесь к администратору.
        ///                .
        /// </summary>
        internal static string BankTerminalManagerNotFound {
            get {
                return ResourceManager.GetString("BankTerminalManagerNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Менеджер платежных терминалов не был инициализирован.
        /// </summary>
        internal static string BankTerminalNotInit {
            get {
                return ResourceManager.GetString("BankTerminalNotInit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Бонусов.
        /// </summary>
        internal static string Bonuses {
            get {
                return ResourceManager.GetString("Bonuses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на БОНУСАМИ.
        /// </summary>
        internal static string BonusPaymentSum {
            get {
                return ResourceManager.GetString("BonusPaymentSum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Номер РМ: {0}.
        /// </summary>
        internal static string CashDeskNumber {
            get {
                return ResourceManager.GetString("CashDeskNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Кассир: {0}.
        /// </summary>
        internal static string CashierName {
            get {
                return ResourceManager.GetString("CashierName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на КАРТА [{0}]
        ///Бонусов: {1}
        ///.
        /// </summary>
        internal static string ClientBonuses {
            get {
                return ResourceManager.GetString("ClientBonuses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Имя покупателя: [{0}.
        /// </summary>
        internal static string ClientName {
            get {
                return ResourceManager.GetString("ClientName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подключение к базе данных.
        /// </summary>
        internal static string ConnectingToDb {
            get {
                return ResourceManager.GetString("ConnectingToDb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на База данных обновилась в процессе работы программы. Обратитесь к администратору
        ///       для проверки версии анализаторов, отчетов клиента. Затем перезапустите данную программу.
        /// </summary>
        internal static string DataBaseCorruptType {
            get {
                return ResourceManager.GetString("DataBaseCorruptType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Версия базы данных: {0}.
        ///Версия программы: {1}.
        ///
        ///   Версия базы данных выше чем версия программы, Вы не можете работать с ней.
        ///   Обратитесь к администратору
        ///путем отправки сообщения в службу технической поддержки.
        /// </summary>
        internal static string DataBaseToHight {
            get {
                return ResourceManager.GetString("DataBaseToHight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Версия базы данных: {0}.
        ///Версия программы: {1}.
        ///
        ///        Версия базы данных соответствует текущей версии программы, но предыдущей версии. 
        ///Обратитесь к администратору для обновления базы данных.
        /// </summary>
        internal static string DataBaseToLow {
            get {
                return ResourceManager.GetString("DataBaseToLow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на База данных успешно обновлена.
        /// </summary>
        internal static string DataBaseWasUpdated {
            get {
                return ResourceManager.GetString("DataBaseWasUpdated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Инциализация параметров. Подождите пожалуйста.
        /// </summary>
        internal static string DataSyncInitializing {
            get {
                return ResourceManager.GetString("DataSyncInitializing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Синхронизация данных не запущена.
        /// </summary>
        internal static string DataSyncNotStarted {
            get {
                return ResourceManager.GetString("DataSyncNotStarted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неизвестный тип операции.
        /// </summary>
        internal static string DefaultCustomPaymentItem {
            get {
                return ResourceManager.GetString("DefaultCustomPaymentItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Возврат без документа.
        /// </summary>
        internal static string DefaultNoSaleDataItem {
            get {
                return ResourceManager.GetString("DefaultNoSaleDataItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Долг.
        /// </summary>
        internal static string Dept {
            get {
                return ResourceManager.GetString("Dept", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Устройство [{0}] не подключено.
        ///Причина: {1}.
        /// </summary>
        internal static string DeviceNotConnect {
            get {
                return ResourceManager.GetString("DeviceNotConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ВСЕГО СКИДКА.
        /// </summary>
        internal static string DiscSum {
            get {
                return ResourceManager.GetString("DiscSum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вниз.
        /// </summary>
        internal static string Down {
            get {
                return ResourceManager.GetString("Down", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Драйвер [{0}] не найден.
        /// </summary>
        internal static string DriverNotFound {
            get {
                return ResourceManager.GetString("DriverNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Файл конфигурации повреждён.
        ///Требуется создание параметров конфигурации БД.
        ///Обратитесь к администратору.
        ///                .
        /// </summary>
        internal static string FileSettingCorruptDbParameters {
            get {
                return ResourceManager.GetString("FileSettingCorruptDbParameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверное значение типа фискального чека.
        /// </summary>
        internal static string IncorrectReceiptType {
            get {
                return ResourceManager.GetString("IncorrectReceiptType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата накладной: {0}.
        /// </summary>
        internal static string InvoiceDateTime {
            get {
                return ResourceManager.GetString("InvoiceDateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Влево.
        /// </summary>
        internal static string Left {
            get {
                return ResourceManager.GetString("Left", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Возврат без документа снят с продажи. Чтобы провести Возврат без документа,
        ///необходима операция Замена кассовой ленты.
        /// </summary>
        internal static string NoSaleDataForDocPrint {
            get {
                return ResourceManager.GetString("NoSaleDataForDocPrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка чтения данных для операции Возврат без документа:
        ///{0}
        ///
        ///Инициировать операцию Возврат без документа?.
        /// </summary>
        internal static string NoSaleDataForDocPrintQuestion {
            get {
                return ResourceManager.GetString("NoSaleDataForDocPrintQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Принтер для печати заказов устройств не найден.
        /// </summary>
        internal static string OrderPrinterNotInit {
            get {
                return ResourceManager.GetString("OrderPrinterNotInit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Оплачено всего.
        /// </summary>
        internal static string PaySum {
            get {
                return ResourceManager.GetString("PaySum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Основное устройство не найдено.
        /// </summary>
        internal static string PrimaryPrinterNotInit {
            get {
                return ResourceManager.GetString("PrimaryPrinterNotInit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ФИО клиента:.
        /// </summary>
        internal static string PrintClientName {
            get {
                return ResourceManager.GetString("PrintClientName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на КЛИЕНТУ.
        /// </summary>
        internal static string PrintClientSum {
            get {
                return ResourceManager.GetString("PrintClientSum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дисконтная карта.
        /// </summary>
        internal static string PrintDCardName {
            get {
                return ResourceManager.GetString("PrintDCardName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Скидка.
        /// </summary>
        internal static string PrintDiscName {
            get {
                return ResourceManager.GetString("PrintDiscName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дополнительный принтер не найден.
        /// </summary>
        internal static string PrinterNotInit {
            get {
                return ResourceManager.GetString("PrinterNotInit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &amp;nb;Чек № {0}.
        /// </summary>
        internal static string PrintSRecNum {
            get {
                return ResourceManager.GetString("PrintSRecNum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Номер документа {0} уже обработан.
        /// </summary>
        internal static string ReceiptAlreadyPrinted {
            get {
                return ResourceManager.GetString("ReceiptAlreadyPrinted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Номер документа {0} еще не обработан и не может быть подтвержден.
        /// </summary>
        internal static string ReceiptNotPrinted {
            get {
                return ResourceManager.GetString("ReceiptNotPrinted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вправо.
        /// </summary>
        internal static string Right {
            get {
                return ResourceManager.GetString("Right", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вспомогательное устройство не найдено.
        /// </summary>
        internal static string SecondaryPrinterNotInit {
            get {
                return ResourceManager.GetString("SecondaryPrinterNotInit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сервер не отвечает. Работаем автономно. По возможности обратитесь к администратору.
        /// </summary>
        internal static string ServerNotConnect {
            get {
                return ResourceManager.GetString("ServerNotConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сервер временно не отвечает. Повторите операцию ещё раз.
        /// </summary>
        internal static string ServerNotResponse {
            get {
                return ResourceManager.GetString("ServerNotResponse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В данный момент выполняется другая операция.
        /// </summary>
        internal static string SessionAlreadyExist {
            get {
                return ResourceManager.GetString("SessionAlreadyExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Менеджер сесий уже инициализирован.
        ///Добавьте правильный код для работы с не инициализированным менеджером сесий.
        /// </summary>
        internal static string SessionManagerAlreadyInitialized {
            get {
                return ResourceManager.GetString("SessionManagerAlreadyInitialized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Менеджер сесий не инициализирован.
        ///Вначале добавьте правильный код для инициализации менеджера сессий.
        /// </summary>
        internal static string SessionManagerWasNotInitialized {
            get {
                return ResourceManager.GetString("SessionManagerWasNotInitialized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на СДАЧИ.
        /// </summary>
        internal static string ShowChangeSum {
            get {
                return ResourceManager.GetString("ShowChangeSum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на НАЛИЧНЫМИ.
        /// </summary>
        internal static string ShowReceiptSum {
            get {
                return ResourceManager.GetString("ShowReceiptSum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пробел.
        /// </summary>
        internal static string Space {
            get {
                return ResourceManager.GetString("Space", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сумма к оплате.
        ///;
        /// </summary>
        internal static string Sum {
            get {
                return ResourceManager.GetString("Sum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неизвестный тип операции.
        /// </summary>
        internal static string UnknownPaymentType {
            get {
                return ResourceManager.GetString("UnknownPaymentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вверх.
        /// </summary>
        internal static string Up {
            get {
                return ResourceManager.GetString("Up", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Идет обновление базы данных.
        /// </summary>
        internal static string UpdatingDb {
            get {
                return ResourceManager.GetString("UpdatingDb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Тестовый чек: принтер работает.
        /// </summary>
        internal static string TestReceiptText {
            get {
                return ResourceManager.GetString("TestReceiptText", resourceCulture);
            }
        }
    }
}
