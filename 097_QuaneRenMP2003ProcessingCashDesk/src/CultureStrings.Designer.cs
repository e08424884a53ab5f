namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс был автоматически создан при помощи StronglyTypedResourceBuilder
    // класс с помощью таких средств, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.CultureStrings", typeof(CultureStrings).Assembly);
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
        ///   Ищет локализованную строку, похожую на Контроллер формы &quot;о программе&quot;.
        /// </summary>
        internal static string AboutFormControllerDesc {
            get {
                return ResourceManager.GetString("AboutFormControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на О программе.
        /// </summary>
        internal static string AboutFormControllerName {
            get {
                return ResourceManager.GetString("AboutFormControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер экрана управления свойствами операций со счетами.
        /// </summary>
        internal static string AccountsControllerDescription {
            get {
                return ResourceManager.GetString("AccountsControllerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Управление операциями со счетами.
        /// </summary>
        internal static string AccountsControllerName {
            get {
                return ResourceManager.GetString("AccountsControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер формы &quot;Дополнительные сервисы&quot;.
        /// </summary>
        internal static string AdditionalServicesControllerDesc {
            get {
                return ResourceManager.GetString("AdditionalServicesControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дополнительные сервисы.
        /// </summary>
        internal static string AdditionalServicesControllerName {
            get {
                return ResourceManager.GetString("AdditionalServicesControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер меню &quot;Сервис&quot;.
        /// </summary>
        internal static string AdministrationMenuControllerDesc {
            get {
                return ResourceManager.GetString("AdministrationMenuControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сервис.
        /// </summary>
        internal static string AdministrationMenuControllerName {
            get {
                return ResourceManager.GetString("AdministrationMenuControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Баланс суммы.
        /// </summary>
        internal static string BalanceSum {
            get {
                return ResourceManager.GetString("BalanceSum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер формы расширенных параметров банковских терминалов.
        /// </summary>
        internal static string BankTerminalExtParamsControllerDesc {
            get {
                return ResourceManager.GetString("BankTerminalExtParamsControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Расширенные параметры банковских терминалов.
        /// </summary>
        internal static string BankTerminalExtParamsControllerName {
            get {
                return ResourceManager.GetString("BankTerminalExtParamsControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер формы &quot;Банковский платеж&quot;.
        /// </summary>
        internal static string BankTerminalPaymentControllerDesc {
            get {
                return ResourceManager.GetString("BankTerminalPaymentControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Банковский платеж.
        /// </summary>
        internal static string BankTerminalPaymentControllerName {
            get {
                return ResourceManager.GetString("BankTerminalPaymentControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Базовая валюта.
        /// </summary>
        internal static string BaseCurrency {
            get {
                return ResourceManager.GetString("BaseCurrency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Карточка справочника &quot;Карты&quot;.
        /// </summary>
        internal static string CardFormControllerDesc {
            get {
                return ResourceManager.GetString("CardFormControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Карты.
        /// </summary>
        internal static string CardFormControllerName {
            get {
                return ResourceManager.GetString("CardFormControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Карта заблокирована.
        /// </summary>
        internal static string CardIsLocked {
            get {
                return ResourceManager.GetString("CardIsLocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер формы списка &quot;Карт&quot;.
        /// </summary>
        internal static string CardListControllerDesc {
            get {
                return ResourceManager.GetString("CardListControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Карточки.
        /// </summary>
        internal static string CardListControllerName {
            get {
                return ResourceManager.GetString("CardListControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Карта не найдена.
        /// </summary>
        internal static string CardNotFound {
            get {
                return ResourceManager.GetString("CardNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер формы сдачи с указанной суммы.
        /// </summary>
        internal static string CashCalcControllerDesc {
            get {
                return ResourceManager.GetString("CashCalcControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сдача с указанной суммы.
        /// </summary>
        internal static string CashCalcControllerName {
            get {
                return ResourceManager.GetString("CashCalcControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Касса свободна.
        /// </summary>
        internal static string CashDeskFree {
            get {
                return ResourceManager.GetString("CashDeskFree", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Касса не работает.
        /// </summary>
        internal static string CashDeskNotWork {
            get {
                return ResourceManager.GetString("CashDeskNotWork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер формы авторизации кассира.
        /// </summary>
        internal static string CashierLoginControllerDescription {
            get {
                return ResourceManager.GetString("CashierLoginControllerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Авторизация кассира.
        /// </summary>
        internal static string CashierLoginControllerName {
            get {
                return ResourceManager.GetString("CashierLoginControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер меню &quot;Кассира&quot;.
        /// </summary>
        internal static string CashierMenuControllerDesc {
            get {
                return ResourceManager.GetString("CashierMenuControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Меню кассира.
        /// </summary>
        internal static string CashierMenuControllerName {
            get {
                return ResourceManager.GetString("CashierMenuControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер авторизации на поднятие прав кассиром.
        /// </summary>
        internal static string CashierRisePermissionControllerDescription {
            get {
                return ResourceManager.GetString("CashierRisePermissionControllerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Авторизация на поднятие прав кассиром.
        /// </summary>
        internal static string CashierRisePermissionControllerName {
            get {
                return ResourceManager.GetString("CashierRisePermissionControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер формы &quot;Внесения первоначальной суммы&quot;.
        /// </summary>
        internal static string CashIOControllerDesc {
            get {
                return ResourceManager.GetString("CashIOControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Внесение первоначальной суммы.
        /// </summary>
        internal static string CashIOControllerName {
            get {
                return ResourceManager.GetString("CashIOControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер открытия счета &quot;Списать&quot;.
        /// </summary>
        internal static string ChargeAccountControllerDesc {
            get {
                return ResourceManager.GetString("ChargeAccountControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Списать.
        /// </summary>
        internal static string ChargeAccountControllerName {
            get {
                return ResourceManager.GetString("ChargeAccountControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер &quot;Списать&quot;.
        /// </summary>
        internal static string ChargeLoopControllerDesc {
            get {
                return ResourceManager.GetString("ChargeLoopControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Списать.
        /// </summary>
        internal static string ChargeLoopControllerName {
            get {
                return ResourceManager.GetString("ChargeLoopControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сумма списания не может превышать сумму счета.
        /// </summary>
        internal static string ChargeSumIsGreaterAccountSum {
            get {
                return ResourceManager.GetString("ChargeSumIsGreaterAccountSum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер формы &quot;Выбор банковского терминала&quot;.
        /// </summary>
        internal static string ChoiceBankTerminalControllerDesc {
            get {
                return ResourceManager.GetString("ChoiceBankTerminalControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор банковского терминала.
        /// </summary>
        internal static string ChoiceBankTerminalControllerName {
            get {
                return ResourceManager.GetString("ChoiceBankTerminalControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер формы &quot;Выбор новой формы ответственности&quot;.
        /// </summary>
        internal static string ChooseFastReportControllerDesc {
            get {
                return ResourceManager.GetString("ChooseFastReportControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор новой формы ответственности.
        /// </summary>
        internal static string ChooseFastReportControllerName {
            get {
                return ResourceManager.GetString("ChooseFastReportControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер формы &quot;Выбор возврата&quot;.
        /// </summary>
        internal static string ChooseRefundControllerDesc {
            get {
                return ResourceManager.GetString("ChooseRefundControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор возврата.
        /// </summary>
        internal static string ChooseRefundControllerName {
            get {
                return ResourceManager.GetString("ChooseRefundControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер формы &quot;Список счетов&quot;.
        /// </summary>
        internal static string ClientAccountListControllerDesc {
            get {
                return ResourceManager.GetString("ClientAccountListControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Список счетов.
        /// </summary>
        internal static string ClientAccountListControllerName {
            get {
                return ResourceManager.GetString("ClientAccountListControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Карточка справочника &quot;Клиенты&quot;.
        /// </summary>
        internal static string ClientFormControllerDesc {
            get {
                return ResourceManager.GetString("ClientFormControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Клиенты.
        /// </summary>
        internal static string ClientFormControllerName {
            get {
                return ResourceManager.GetString("ClientFormControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Клиент заблокирован.
        /// </summary>
        internal static string ClientIsLocked {
            get {
                return ResourceManager.GetString("ClientIsLocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер экрана обработки операций со справочником клиентов.
        /// </summary>
        internal static string ClientsControllerDescription {
            get {
                return ResourceManager.GetString("ClientsControllerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Клиенты.
        /// </summary>
        internal static string ClientsControllerName {
            get {
                return ResourceManager.GetString("ClientsControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Закрыть счет?.
        /// </summary>
        internal static string CloseCreditAccountCaption {
            get {
                return ResourceManager.GetString("CloseCreditAccountCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер &quot;Закрыть&quot;.
        /// </summary>
        internal static string CloseCreditLoopControllerDesc {
            get {
                return ResourceManager.GetString("CloseCreditLoopControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Закрыть.
        /// </summary>
        internal static string CloseCreditLoopControllerName {
            get {
                return ResourceManager.GetString("CloseCreditLoopControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Внесение в залог.
        /// </summary>
        internal static string CloseDepositAccountCaption {
            get {
                return ResourceManager.GetString("CloseDepositAccountCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер &quot;Закрыть&quot;.
        /// </summary>
        internal static string CloseDepositLoopControllerDesc {
            get {
                return ResourceManager.GetString("CloseDepositLoopControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Закрыть.
        /// </summary>
        internal static string CloseDepositLoopControllerName {
            get {
                return ResourceManager.GetString("CloseDepositLoopControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер категории закрытых операций.
        /// </summary>
        internal static string ClosedLoopControllerDesc {
            get {
                return ResourceManager.GetString("ClosedLoopControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Закрытые операции.
        /// </summary>
        internal static string ClosedLoopControllerName {
            get {
                return ResourceManager.GetString("ClosedLoopControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Повреждено.
        /// </summary>
        internal static string CorruptValue {
            get {
                return ResourceManager.GetString("CorruptValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Служба не работает.
        /// </summary>
        internal static string DataSyncNotRunning {
            get {
                return ResourceManager.GetString("DataSyncNotRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер формы &quot;Редактирования счета&quot;.
        /// </summary>
        internal static string EditAccountControllerDesc {
            get {
                return ResourceManager.GetString("EditAccountControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Редактирование счета.
        /// </summary>
        internal static string EditAccountControllerName {
            get {
                return ResourceManager.GetString("EditAccountControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка.
        /// </summary>
        internal static string ErrorCaption {
            get {
                return ResourceManager.GetString("ErrorCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер выхода из программы.
        /// </summary>
        internal static string ExitFormControllerDescription {
            get {
                return ResourceManager.GetString("ExitFormControllerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выход.
        /// </summary>
        internal static string ExitFormControllerName {
            get {
                return ResourceManager.GetString("ExitFormControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер меню &quot;Ф2&quot;.
        /// </summary>
        internal static string ExtendedMenuControllerDesc {
            get {
                return ResourceManager.GetString("ExtendedMenuControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ф2.
        /// </summary>
        internal static string ExtendedMenuControllerName {
            get {
                return ResourceManager.GetString("ExtendedMenuControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер формы вывода ответственности формы для печати товарного чека.
        /// </summary>
        internal static string FastReportPrintControllerDesc {
            get {
                return ResourceManager.GetString("FastReportPrintControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вывод формы ответственности.
        /// </summary>
        internal static string FastReportPrintControllerName {
            get {
                return ResourceManager.GetString("FastReportPrintControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на контроллер формы &quot;Поиск карты&quot;.
        /// </summary>
        internal static string FindCardControllerDesc {
            get {
                return ResourceManager.GetString("FindCardControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Поиск карточки.
        /// </summary>
        internal static string FindCardControllerName {
            get {
                return ResourceManager.GetString("FindCardControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер формы &quot;Поиск возвращаемого чека&quot;.
        /// </summary>
        internal static string FindRefundReceiptControllerDesc {
            get {
                return ResourceManager.GetString("FindRefundReceiptControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Поиск возвращаемого чека.
        /// </summary>
        internal static string FindRefundReceiptControllerName {
            get {
                return ResourceManager.GetString("FindRefundReceiptControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер формы элементов справочника.
        /// </summary>
        internal static string FormControllerDesc {
            get {
                return ResourceManager.GetString("FormControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Карточка.
        /// </summary>
        internal static string FormControllerName {
            get {
                return ResourceManager.GetString("FormControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер формы списка элементов справочника.
        /// </summary>
        internal static string FormListControllerDesc {
            get {
                return ResourceManager.GetString("FormListControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Список.
        /// </summary>
        internal static string FormListControllerName {
            get {
                return ResourceManager.GetString("FormListControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер формы &quot;Помощь&quot;.
        /// </summary>
        internal static string HelpFormControllerDesc {
            get {
                return ResourceManager.GetString("HelpFormControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Помощь.
        /// </summary>
        internal static string HelpFormControllerName {
            get {
                return ResourceManager.GetString("HelpFormControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Информация.
        /// </summary>
        internal static string InfoCaption {
            get {
                return ResourceManager.GetString("InfoCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Внести сумму:.
        /// </summary>
        internal static string InputPawningSum {
            get {
                return ResourceManager.GetString("InputPawningSum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер экрана печати неплательщиков.
        /// </summary>
        internal static string InvoicesControllerDesc {
            get {
                return ResourceManager.GetString("InvoicesControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неплательщики.
        /// </summary>
        internal static string InvoicesControllerName {
            get {
                return ResourceManager.GetString("InvoicesControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ВНИМАНИЕ! ИЗМЕНЕНИЯ НА ФОРМЕ БУДУТ УТЕРЯНЫ. ОЧИСТИТЬ ФОРМУ?.
        /// </summary>
        internal static string IsFormClear {
            get {
                return ResourceManager.GetString("IsFormClear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Остались несохраненные данные. Качественно применить форму?.
        /// </summary>
        internal static string IsFormSave {
            get {
                return ResourceManager.GetString("IsFormSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер формы экранной клавиатуры.
        /// </summary>
        internal static string KeyboardControllerDesc {
            get {
                return ResourceManager.GetString("KeyboardControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Экранная клавиатура.
        /// </summary>
        internal static string KeyboardControllerName {
            get {
                return ResourceManager.GetString("KeyboardControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Последний раз синхронизировалось в: .
        /// </summary>
        internal static string LastDataSyncTime {
            get {
                return ResourceManager.GetString("LastDataSyncTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные еще ни разу не синхронизировались.
        /// </summary>
        internal static string LastDataSyncTimeNot {
            get {
                return ResourceManager.GetString("LastDataSyncTimeNot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ограниченный режим работы.
        /// </summary>
        internal static string LimitedMode {
            get {
                return ResourceManager.GetString("LimitedMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дисконт клуб.
        /// </summary>
        internal static string LoyaltyClub {
            get {
                return ResourceManager.GetString("LoyaltyClub", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер формы экранной денежной клавиатуры.
        /// </summary>
        internal static string MoneyKeyboardControllerDesc {
            get {
                return ResourceManager.GetString("MoneyKeyboardControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Экранная денежная клавиатура.
        /// </summary>
        internal static string MoneyKeyboardControllerName {
            get {
                return ResourceManager.GetString("MoneyKeyboardControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нет.
        /// </summary>
        internal static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Недостаточно суммы.
        /// </summary>
        internal static string NotEnoughPawningSum {
            get {
                return ResourceManager.GetString("NotEnoughPawningSum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нет данных.
        /// </summary>
        internal static string NotOpenned {
            get {
                return ResourceManager.GetString("NotOpenned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер формы экранной цифровой клавиатуры.
        /// </summary>
        internal static string NumberKeyboardControllerDesc {
            get {
                return ResourceManager.GetString("NumberKeyboardControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Экранная цифровая клавиатура.
        /// </summary>
        internal static string NumberKeyboardControllerName {
            get {
                return ResourceManager.GetString("NumberKeyboardControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер открытия счета.
        /// </summary>
        internal static string OpenAccountControllerDesc {
            get {
                return ResourceManager.GetString("OpenAccountControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Открытие счета.
        /// </summary>
        internal static string OpenAccountControllerName {
            get {
                return ResourceManager.GetString("OpenAccountControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер &quot;Открыть&quot;.
        /// </summary>
        internal static string OpenCreditLoopControllerDesc {
            get {
                return ResourceManager.GetString("OpenCreditLoopControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Открыть.
        /// </summary>
        internal static string OpenCreditLoopControllerName {
            get {
                return ResourceManager.GetString("OpenCreditLoopControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер &quot;Открыть&quot;.
        /// </summary>
        internal static string OpenDepositLoopControllerDesc {
            get {
                return ResourceManager.GetString("OpenDepositLoopControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Открыть.
        /// </summary>
        internal static string OpenDepositLoopControllerName {
            get {
                return ResourceManager.GetString("OpenDepositLoopControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вернуть сумму:.
        /// </summary>
        internal static string OutputPawningSum {
            get {
                return ResourceManager.GetString("OutputPawningSum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не указан параметр &quot;Продавца&quot;. Работа программы будет продолжена в ограниченном режиме..
        /// </summary>
        internal static string ParamNotSpecify {
            get {
                return ResourceManager.GetString("ParamNotSpecify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сумма к выдаче:.
        /// </summary>
        internal static string PaySum {
            get {
                return ResourceManager.GetString("PaySum", resourceCulture);
            }
        }
        
        internal static string PCashDeskName {
            get {
                return ResourceManager.GetString("PCashDeskName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер формы &quot;Профиль кассира&quot;.
        /// </summary>
        internal static string PCashProfileControllerDesc {
            get {
                return ResourceManager.GetString("PCashProfileControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Профиль кассира.
        /// </summary>
        internal static string PCashProfileControllerName {
            get {
                return ResourceManager.GetString("PCashProfileControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер вывода FastReport.
        /// </summary>
        internal static string PrintControllerDescription {
            get {
                return ResourceManager.GetString("PrintControllerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вывод печатной формы.
        /// </summary>
        internal static string PrintControllerName {
            get {
                return ResourceManager.GetString("PrintControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Напечатать расширенный отчет?.
        /// </summary>
        internal static string PrintExtReportQuestion {
            get {
                return ResourceManager.GetString("PrintExtReportQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер меню &quot;Распечатать&quot;.
        /// </summary>
        internal static string PrintMenuControllerDesc {
            get {
                return ResourceManager.GetString("PrintMenuControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Распечатать.
        /// </summary>
        internal static string PrintMenuControllerName {
            get {
                return ResourceManager.GetString("PrintMenuControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Необходимо заполнить поле «{0}».
        /// </summary>
        internal static string PropertyIsRequired {
            get {
                return ResourceManager.GetString("PropertyIsRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер формы &quot;Количество&quot;.
        /// </summary>
        internal static string QuantityKeyboardControllerDesc {
            get {
                return ResourceManager.GetString("QuantityKeyboardControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Количество.
        /// </summary>
        internal static string QuantityKeyboardControllerName {
            get {
                return ResourceManager.GetString("QuantityKeyboardControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вопрос.
        /// </summary>
        internal static string QuestionCaption {
            get {
                return ResourceManager.GetString("QuestionCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер тела чека возврата.
        /// </summary>
        internal static string RefundBodyControllerDesc {
            get {
                return ResourceManager.GetString("RefundBodyControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тело чека возврата.
        /// </summary>
        internal static string RefundBodyControllerName {
            get {
                return ResourceManager.GetString("RefundBodyControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер платежей возвратного чека.
        /// </summary>
        internal static string RefundPaymentControllerDesc {
            get {
                return ResourceManager.GetString("RefundPaymentControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Платежи возвратного чека.
        /// </summary>
        internal static string RefundPaymentControllerName {
            get {
                return ResourceManager.GetString("RefundPaymentControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер формы &quot;Причина возврата товара&quot;.
        /// </summary>
        internal static string RefundReasonControllerDesc {
            get {
                return ResourceManager.GetString("RefundReasonControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Причина возврата товара.
        /// </summary>
        internal static string RefundReasonControllerName {
            get {
                return ResourceManager.GetString("RefundReasonControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер формы &quot;Меню отчетов&quot;.
        /// </summary>
        internal static string ReportMenuControllerDesc {
            get {
                return ResourceManager.GetString("ReportMenuControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отчеты.
        /// </summary>
        internal static string ReportMenuControllerName {
            get {
                return ResourceManager.GetString("ReportMenuControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер формы печати чеков.
        /// </summary>
        internal static string ReportPrintSavedSalesControllerDesc {
            get {
                return ResourceManager.GetString("ReportPrintSavedSalesControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Печать чеков.
        /// </summary>
        internal static string ReportPrintSavedSalesControllerName {
            get {
                return ResourceManager.GetString("ReportPrintSavedSalesControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер формы &quot;Печать X-отчета по артикулу&quot;.
        /// </summary>
        internal static string ReportPrintXByArticleControllerDesc {
            get {
                return ResourceManager.GetString("ReportPrintXByArticleControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на X-отчет по артикулу.
        /// </summary>
        internal static string ReportPrintXByArticleControllerName {
            get {
                return ResourceManager.GetString("ReportPrintXByArticleControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер формы &quot;Печать X-отчета&quot;.
        /// </summary>
        internal static string ReportPrintXControllerDesc {
            get {
                return ResourceManager.GetString("ReportPrintXControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на X-отчет.
        /// </summary>
        internal static string ReportPrintXControllerName {
            get {
                return ResourceManager.GetString("ReportPrintXControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер формы &quot;Печать Отчетов Z-отчетов за период&quot;.
        /// </summary>
        internal static string ReportPrintZByDateControllerDesc {
            get {
                return ResourceManager.GetString("ReportPrintZByDateControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Печать Отчетов Z-отчетов за период.
        /// </summary>
        internal static string ReportPrintZByDateControllerName {
            get {
                return ResourceManager.GetString("ReportPrintZByDateControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер формы &quot;Печать диапезона Z-отчетов&quot;.
        /// </summary>
        internal static string ReportPrintZByNumberControllerDesc {
            get {
                return ResourceManager.GetString("ReportPrintZByNumberControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Печать диапазона Z-отчетов.
        /// </summary>
        internal static string ReportPrintZByNumberControllerName {
            get {
                return ResourceManager.GetString("ReportPrintZByNumberControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сдать клиенту. Сумма сдачи:.
        /// </summary>
        internal static string RestSum {
            get {
                return ResourceManager.GetString("RestSum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Обслужить клиента.
        /// </summary>
        internal static string ServeCustomer {
            get {
                return ResourceManager.GetString("ServeCustomer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер открытия перевода между счетами.
        /// </summary>
        internal static string ShiftingAccountControllerDesc {
            get {
                return ResourceManager.GetString("ShiftingAccountControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Перевести.
        /// </summary>
        internal static string ShiftingAccountControllerName {
            get {
                return ResourceManager.GetString("ShiftingAccountControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &lt;Подчинение &quot;Товар&quot;&gt;.
        /// </summary>
        internal static string SubArticle {
            get {
                return ResourceManager.GetString("SubArticle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &lt;Подчинение &quot;Разрешения&quot;&gt;.
        /// </summary>
        internal static string SubAutorization {
            get {
                return ResourceManager.GetString("SubAutorization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &lt;Подчинение &quot;Скидка&quot;&gt;.
        /// </summary>
        internal static string SubDiscount {
            get {
                return ResourceManager.GetString("SubDiscount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &lt;Подчинение &quot;Основной принтер&quot;&gt;.
        /// </summary>
        internal static string SubPrimaryPrinter {
            get {
                return ResourceManager.GetString("SubPrimaryPrinter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &lt;Подчинение &quot;Принтер отчетов&quot;&gt;.
        /// </summary>
        internal static string SubReportPrinter {
            get {
                return ResourceManager.GetString("SubReportPrinter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &lt;Подчинение &quot;Вторичный принтер&quot;&gt;.
        /// </summary>
        internal static string SubSecondaryPrinter {
            get {
                return ResourceManager.GetString("SubSecondaryPrinter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер формы &quot;Тестовый чек&quot;.
        /// </summary>
        internal static string TestReceiptControllerDesc {
            get {
                return ResourceManager.GetString("TestReceiptControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тестовый чек.
        /// </summary>
        internal static string TestReceiptControllerName {
            get {
                return ResourceManager.GetString("TestReceiptControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Предупреждение.
        /// </summary>
        internal static string WarningCaption {
            get {
                return ResourceManager.GetString("WarningCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроллер &quot;Снять&quot;.
        /// </summary>
        internal static string WithdrawAccountControllerDesc {
            get {
                return ResourceManager.GetString("WithdrawAccountControllerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Снять.
        /// </summary>
        internal static string WithdrawAccountControllerName {
            get {
                return ResourceManager.GetString("WithdrawAccountControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Да.
        /// </summary>
        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Пароль администратора.
        /// </summary>
        internal static string AdminPasswordViewCaption {
            get {
                return ResourceManager.GetString("AdminPasswordViewCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Отмена.
        /// </summary>
        internal static string AdminPasswordViewCancel {
            get {
                return ResourceManager.GetString("AdminPasswordViewCancel", resourceCulture);
            }
        }
    }
}
