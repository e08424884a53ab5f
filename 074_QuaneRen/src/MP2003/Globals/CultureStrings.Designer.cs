namespace QuaneRen.MP2003.Globals {
    /// <summary>
    ///   Класс ресурсов со строгой типизацией для поиска локализованных строк и др.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл PublicResXFileCodeGenerator.xml
    // и перезапустите ResGen с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuaneRen.MP2003.Globals.CultureStrings", typeof(CultureStrings).Assembly);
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
        ///   Ищет локализованную строку, похожую на Менеджер документов.
        /// </summary>
        internal static string AppNameDocManager {
            get {
                return ResourceManager.GetString("AppNameDocManager", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изображение для информации о товаре.
        /// </summary>
        internal static string BinPropertyArtInfoImage {
            get {
                return ResourceManager.GetString("BinPropertyArtInfoImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изображение.
        /// </summary>
        internal static string BinPropertyImage {
            get {
                return ResourceManager.GetString("BinPropertyImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Шаблон гарантийного талона.
        /// </summary>
        internal static string BinPropertyWarrantyTemplate {
            get {
                return ResourceManager.GetString("BinPropertyWarrantyTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавление товара в чек.
        /// </summary>
        internal static string CashPvgAddArt {
            get {
                return ResourceManager.GetString("CashPvgAddArt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавление купона.
        /// </summary>
        internal static string CashPvgAddCoupon {
            get {
                return ResourceManager.GetString("CashPvgAddCoupon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ввод дисконтной карты.
        /// </summary>
        internal static string CashPvgAddDiscCard {
            get {
                return ResourceManager.GetString("CashPvgAddDiscCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавление дисконтной карты в чек.
        /// </summary>
        internal static string CashPvgAddDiscountCard {
            get {
                return ResourceManager.GetString("CashPvgAddDiscountCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подтверждение авансового чека.
        /// </summary>
        internal static string CashPvgAvansReceiptBodyOk {
            get {
                return ResourceManager.GetString("CashPvgAvansReceiptBodyOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в авансовый чек.
        /// </summary>
        internal static string CashPvgAvansReceiptEnter {
            get {
                return ResourceManager.GetString("CashPvgAvansReceiptEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Прерывание оплаты через банковский терминал.
        /// </summary>
        internal static string CashPvgBreakBankTerminalPayment {
            get {
                return ResourceManager.GetString("CashPvgBreakBankTerminalPayment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Прерывание печати на онлайн-принтере.
        /// </summary>
        internal static string CashPvgBreakOnlinePrint {
            get {
                return ResourceManager.GetString("CashPvgBreakOnlinePrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Прерывание печати на дополнительном принтере.
        /// </summary>
        internal static string CashPvgBreakSecondaryPrint {
            get {
                return ResourceManager.GetString("CashPvgBreakSecondaryPrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отмена онлайн-чека.
        /// </summary>
        internal static string CashPvgCancelOnlineReceipt {
            get {
                return ResourceManager.GetString("CashPvgCancelOnlineReceipt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отмена позиции онлайн-чека.
        /// </summary>
        internal static string CashPvgCancelOnlineReceiptItem {
            get {
                return ResourceManager.GetString("CashPvgCancelOnlineReceiptItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отмена нефискальной оплаты.
        /// </summary>
        internal static string CashPvgCancelPaymenNoFical {
            get {
                return ResourceManager.GetString("CashPvgCancelPaymenNoFical", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отмена оплаты бонусами.
        /// </summary>
        internal static string CashPvgCancelPaymentBonus {
            get {
                return ResourceManager.GetString("CashPvgCancelPaymentBonus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отмена оплаты картой.
        /// </summary>
        internal static string CashPvgCancelPaymentCard {
            get {
                return ResourceManager.GetString("CashPvgCancelPaymentCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отмена оплаты наличными.
        /// </summary>
        internal static string CashPvgCancelPaymentCash {
            get {
                return ResourceManager.GetString("CashPvgCancelPaymentCash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отмена оплаты в кредит.
        /// </summary>
        internal static string CashPvgCancelPaymentCredit {
            get {
                return ResourceManager.GetString("CashPvgCancelPaymentCredit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отмена чека.
        /// </summary>
        internal static string CashPvgCancelReceipt {
            get {
                return ResourceManager.GetString("CashPvgCancelReceipt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отмена скидки на чек.
        /// </summary>
        internal static string CashPvgCancelReceiptDiscount {
            get {
                return ResourceManager.GetString("CashPvgCancelReceiptDiscount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отмена позиции чека.
        /// </summary>
        internal static string CashPvgCancelReceiptItem {
            get {
                return ResourceManager.GetString("CashPvgCancelReceiptItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в режим отмены позиции чека.
        /// </summary>
        internal static string CashPvgCancelReceiptItemEnter {
            get {
                return ResourceManager.GetString("CashPvgCancelReceiptItemEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отмена ручной скидки на позицию.
        /// </summary>
        internal static string CashPvgCancelReceiptItemManualDiscount {
            get {
                return ResourceManager.GetString("CashPvgCancelReceiptItemManualDiscount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отмена чека без позиций.
        /// </summary>
        internal static string CashPvgCancelReceiptWithoutItems {
            get {
                return ResourceManager.GetString("CashPvgCancelReceiptWithoutItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отмена сохраненной позиции заказа.
        /// </summary>
        internal static string CashPvgCancelSavedReceiptItem {
            get {
                return ResourceManager.GetString("CashPvgCancelSavedReceiptItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отмена предварительного заказа.
        /// </summary>
        internal static string CashPvgCancelTentativeOrder {
            get {
                return ResourceManager.GetString("CashPvgCancelTentativeOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отмена позиции предварительного заказа.
        /// </summary>
        internal static string CashPvgCancelTentativeOrderItem {
            get {
                return ResourceManager.GetString("CashPvgCancelTentativeOrderItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Внесение наличных.
        /// </summary>
        internal static string CashPvgCashIn {
            get {
                return ResourceManager.GetString("CashPvgCashIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изъятие наличных.
        /// </summary>
        internal static string CashPvgCashOut {
            get {
                return ResourceManager.GetString("CashPvgCashOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Смена режима авансового чека.
        /// </summary>
        internal static string CashPvgChangeAvansMode {
            get {
                return ResourceManager.GetString("CashPvgChangeAvansMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Смена номера места.
        /// </summary>
        internal static string CashPvgChangePlaceNumber {
            get {
                return ResourceManager.GetString("CashPvgChangePlaceNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор банковского терминала.
        /// </summary>
        internal static string CashPvgChoiceBankTerminal {
            get {
                return ResourceManager.GetString("CashPvgChoiceBankTerminal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в выбор банковского терминала.
        /// </summary>
        internal static string CashPvgChoiceBankTerminalEnter {
            get {
                return ResourceManager.GetString("CashPvgChoiceBankTerminalEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в выбор отложенного чека.
        /// </summary>
        internal static string CashPvgChoicePostponedReceiptЕnter {
            get {
                return ResourceManager.GetString("CashPvgChoicePostponedReceiptЕnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отмена выбора товара.
        /// </summary>
        internal static string CashPvgChooseArticleFormCancel {
            get {
                return ResourceManager.GetString("CashPvgChooseArticleFormCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подтверждение выбора товара.
        /// </summary>
        internal static string CashPvgChooseArticleFormOK {
            get {
                return ResourceManager.GetString("CashPvgChooseArticleFormOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор упаковки.
        /// </summary>
        internal static string CashPvgChoosePackages {
            get {
                return ResourceManager.GetString("CashPvgChoosePackages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в выбор чека возврата.
        /// </summary>
        internal static string CashPvgChooseRefundEnter {
            get {
                return ResourceManager.GetString("CashPvgChooseRefundEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Закрытие чека с товаром с возрастным ограничением.
        /// </summary>
        internal static string CashPvgCloseReceiptContainsAgeRestrictionItem {
            get {
                return ResourceManager.GetString("CashPvgCloseReceiptContainsAgeRestrictionItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Закрытие чека с товаром с противокражным устройством.
        /// </summary>
        internal static string CashPvgCloseReceiptContainsAntiShopliftingDeviceItem {
            get {
                return ResourceManager.GetString("CashPvgCloseReceiptContainsAntiShopliftingDeviceItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Закрытие смены.
        /// </summary>
        internal static string CashPvgCloseSession {
            get {
                return ResourceManager.GetString("CashPvgCloseSession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Закрытие рабочего дня.
        /// </summary>
        internal static string CashPvgCloseWorkDay {
            get {
                return ResourceManager.GetString("CashPvgCloseWorkDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подтверждение оплаты через банковский терминал.
        /// </summary>
        internal static string CashPvgConfirmBankTerminalPayment {
            get {
                return ResourceManager.GetString("CashPvgConfirmBankTerminalPayment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подтверждение выбора вложенной упаковки.
        /// </summary>
        internal static string CashPvgConfirmPackIntoPackChoose {
            get {
                return ResourceManager.GetString("CashPvgConfirmPackIntoPackChoose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Уменьшение количества штучного товара.
        /// </summary>
        internal static string CashPvgDecreaseNoWeightQuantity {
            get {
                return ResourceManager.GetString("CashPvgDecreaseNoWeightQuantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Уменьшение количества дробного товара.
        /// </summary>
        internal static string CashPvgDecreasePartialQuantity {
            get {
                return ResourceManager.GetString("CashPvgDecreasePartialQuantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Уменьшение количества сохраненной позиции заказа.
        /// </summary>
        internal static string CashPvgDecreaseSavedCount {
            get {
                return ResourceManager.GetString("CashPvgDecreaseSavedCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Уменьшение количества в предварительном заказе.
        /// </summary>
        internal static string CashPvgDecreaseTentativeOrderCount {
            get {
                return ResourceManager.GetString("CashPvgDecreaseTentativeOrderCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Уменьшение количества весового товара.
        /// </summary>
        internal static string CashPvgDecreaseWeightQuantity {
            get {
                return ResourceManager.GetString("CashPvgDecreaseWeightQuantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разделение заказа.
        /// </summary>
        internal static string CashPvgDevideOrder {
            get {
                return ResourceManager.GetString("CashPvgDevideOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в разделение заказа.
        /// </summary>
        internal static string CashPvgDevideOrderEnter {
            get {
                return ResourceManager.GetString("CashPvgDevideOrderEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в меню администратора.
        /// </summary>
        internal static string CashPvgEnterAdminMenu {
            get {
                return ResourceManager.GetString("CashPvgEnterAdminMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в меню кассира.
        /// </summary>
        internal static string CashPvgEnterCashierMenu {
            get {
                return ResourceManager.GetString("CashPvgEnterCashierMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в расширенное меню.
        /// </summary>
        internal static string CashPvgEnterExtendedMenu {
            get {
                return ResourceManager.GetString("CashPvgEnterExtendedMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в список заказов.
        /// </summary>
        internal static string CashPvgEnterOrders {
            get {
                return ResourceManager.GetString("CashPvgEnterOrders", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в меню принтера.
        /// </summary>
        internal static string CashPvgEnterPrinterMenu {
            get {
                return ResourceManager.GetString("CashPvgEnterPrinterMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в тело чека.
        /// </summary>
        internal static string CashPvgEnterReceiptBody {
            get {
                return ResourceManager.GetString("CashPvgEnterReceiptBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в режим оплаты чека.
        /// </summary>
        internal static string CashPvgEnterReceiptPaymentMode {
            get {
                return ResourceManager.GetString("CashPvgEnterReceiptPaymentMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в режим оплаты чека возврата.
        /// </summary>
        internal static string CashPvgEnterRefundReceiptPaymentMode {
            get {
                return ResourceManager.GetString("CashPvgEnterRefundReceiptPaymentMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в меню отчетов.
        /// </summary>
        internal static string CashPvgEnterReportMenu {
            get {
                return ResourceManager.GetString("CashPvgEnterReportMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в ресторанный режим.
        /// </summary>
        internal static string CashPvgEnterRestaurant {
            get {
                return ResourceManager.GetString("CashPvgEnterRestaurant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в тело ресторанного заказа.
        /// </summary>
        internal static string CashPvgEnterRestaurantReceiptBody {
            get {
                return ResourceManager.GetString("CashPvgEnterRestaurantReceiptBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выход из программы кассы.
        /// </summary>
        internal static string CashPvgExitCash {
            get {
                return ResourceManager.GetString("CashPvgExitCash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выход из выбора зала.
        /// </summary>
        internal static string CashPvgExitHallChoise {
            get {
                return ResourceManager.GetString("CashPvgExitHallChoise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выход при неотправленных записях.
        /// </summary>
        internal static string CashPvgExitIfNoSendedRecords {
            get {
                return ResourceManager.GetString("CashPvgExitIfNoSendedRecords", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выход при открытом чеке.
        /// </summary>
        internal static string CashPvgExitIfOpenReceipt {
            get {
                return ResourceManager.GetString("CashPvgExitIfOpenReceipt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выход из тела чека.
        /// </summary>
        internal static string CashPvgExitReceiptBody {
            get {
                return ResourceManager.GetString("CashPvgExitReceiptBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выход из режима оплаты чека.
        /// </summary>
        internal static string CashPvgExitReceiptPaymentMode {
            get {
                return ResourceManager.GetString("CashPvgExitReceiptPaymentMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выход из тела чека возврата.
        /// </summary>
        internal static string CashPvgExitRefundReceiptBody {
            get {
                return ResourceManager.GetString("CashPvgExitRefundReceiptBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выход из тела ресторанного заказа.
        /// </summary>
        internal static string CashPvgExitRestaurantReceiptBody {
            get {
                return ResourceManager.GetString("CashPvgExitRestaurantReceiptBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в дополнительные отчеты.
        /// </summary>
        internal static string CashPvgExtReportEnter {
            get {
                return ResourceManager.GetString("CashPvgExtReportEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Печать дополнительного отчета.
        /// </summary>
        internal static string CashPvgExtReportOk {
            get {
                return ResourceManager.GetString("CashPvgExtReportOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в поиск товара.
        /// </summary>
        internal static string CashPvgFindArticleEnter {
            get {
                return ResourceManager.GetString("CashPvgFindArticleEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в расширенный поиск товара.
        /// </summary>
        internal static string CashPvgFindArticleExtEnter {
            get {
                return ResourceManager.GetString("CashPvgFindArticleExtEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выход из расширенного поиска товара.
        /// </summary>
        internal static string CashPvgFindArticleExtExit {
            get {
                return ResourceManager.GetString("CashPvgFindArticleExtExit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подтверждение найденного авансового чека.
        /// </summary>
        internal static string CashPvgFindAvansReceiptOk {
            get {
                return ResourceManager.GetString("CashPvgFindAvansReceiptOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в поиск чека для возврата.
        /// </summary>
        internal static string CashPvgFindRefundEnter {
            get {
                return ResourceManager.GetString("CashPvgFindRefundEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Переход к месту из тела ресторанного заказа.
        /// </summary>
        internal static string CashPvgGoToPlaceFromRestaurantReceiptBody {
            get {
                return ResourceManager.GetString("CashPvgGoToPlaceFromRestaurantReceiptBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Увеличение количества штучного товара.
        /// </summary>
        internal static string CashPvgIncreaseNoWeightQuantity {
            get {
                return ResourceManager.GetString("CashPvgIncreaseNoWeightQuantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Увеличение количества дробного товара.
        /// </summary>
        internal static string CashPvgIncreasePartialQuantity {
            get {
                return ResourceManager.GetString("CashPvgIncreasePartialQuantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Увеличение количества весового товара.
        /// </summary>
        internal static string CashPvgIncreaseWeightQuantity {
            get {
                return ResourceManager.GetString("CashPvgIncreaseWeightQuantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Объединение заказов.
        /// </summary>
        internal static string CashPvgJoinOrders {
            get {
                return ResourceManager.GetString("CashPvgJoinOrders", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в объединение заказов.
        /// </summary>
        internal static string CashPvgJoinOrdersEnter {
            get {
                return ResourceManager.GetString("CashPvgJoinOrdersEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Загрузка отложенного чека.
        /// </summary>
        internal static string CashPvgLoadPostponedReceipt {
            get {
                return ResourceManager.GetString("CashPvgLoadPostponedReceipt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: добавление товара в чек..
        /// </summary>
        internal static string CashPvgLongAddArt {
            get {
                return ResourceManager.GetString("CashPvgLongAddArt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: добавление купона..
        /// </summary>
        internal static string CashPvgLongAddCoupon {
            get {
                return ResourceManager.GetString("CashPvgLongAddCoupon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: ввод дисконтной карты..
        /// </summary>
        internal static string CashPvgLongAddDiscCard {
            get {
                return ResourceManager.GetString("CashPvgLongAddDiscCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: добавление дисконтной карты в чек..
        /// </summary>
        internal static string CashPvgLongAddDiscountCard {
            get {
                return ResourceManager.GetString("CashPvgLongAddDiscountCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: подтверждение авансового чека..
        /// </summary>
        internal static string CashPvgLongAvansReceiptBodyOk {
            get {
                return ResourceManager.GetString("CashPvgLongAvansReceiptBodyOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в авансовый чек..
        /// </summary>
        internal static string CashPvgLongAvansReceiptEnter {
            get {
                return ResourceManager.GetString("CashPvgLongAvansReceiptEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: прерывание оплаты через банковский терминал..
        /// </summary>
        internal static string CashPvgLongBreakBankTerminalPayment {
            get {
                return ResourceManager.GetString("CashPvgLongBreakBankTerminalPayment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: прерывание печати на онлайн-принтере..
        /// </summary>
        internal static string CashPvgLongBreakOnlinePrint {
            get {
                return ResourceManager.GetString("CashPvgLongBreakOnlinePrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: прерывание печати на дополнительном принтере..
        /// </summary>
        internal static string CashPvgLongBreakSecondaryPrint {
            get {
                return ResourceManager.GetString("CashPvgLongBreakSecondaryPrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: отмена онлайн-чека..
        /// </summary>
        internal static string CashPvgLongCancelOnlineReceipt {
            get {
                return ResourceManager.GetString("CashPvgLongCancelOnlineReceipt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: отмена позиции онлайн-чека..
        /// </summary>
        internal static string CashPvgLongCancelOnlineReceiptItem {
            get {
                return ResourceManager.GetString("CashPvgLongCancelOnlineReceiptItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: отмена нефискальной оплаты..
        /// </summary>
        internal static string CashPvgLongCancelPaymenNoFical {
            get {
                return ResourceManager.GetString("CashPvgLongCancelPaymenNoFical", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: отмена оплаты бонусами..
        /// </summary>
        internal static string CashPvgLongCancelPaymentBonus {
            get {
                return ResourceManager.GetString("CashPvgLongCancelPaymentBonus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: отмена оплаты картой..
        /// </summary>
        internal static string CashPvgLongCancelPaymentCard {
            get {
                return ResourceManager.GetString("CashPvgLongCancelPaymentCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: отмена оплаты наличными..
        /// </summary>
        internal static string CashPvgLongCancelPaymentCash {
            get {
                return ResourceManager.GetString("CashPvgLongCancelPaymentCash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: отмена оплаты в кредит..
        /// </summary>
        internal static string CashPvgLongCancelPaymentCredit {
            get {
                return ResourceManager.GetString("CashPvgLongCancelPaymentCredit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: отмена чека..
        /// </summary>
        internal static string CashPvgLongCancelReceipt {
            get {
                return ResourceManager.GetString("CashPvgLongCancelReceipt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: отмена скидки на чек..
        /// </summary>
        internal static string CashPvgLongCancelReceiptDiscount {
            get {
                return ResourceManager.GetString("CashPvgLongCancelReceiptDiscount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: отмена позиции чека..
        /// </summary>
        internal static string CashPvgLongCancelReceiptItem {
            get {
                return ResourceManager.GetString("CashPvgLongCancelReceiptItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в режим отмены позиции чека..
        /// </summary>
        internal static string CashPvgLongCancelReceiptItemEnter {
            get {
                return ResourceManager.GetString("CashPvgLongCancelReceiptItemEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: отмена ручной скидки на позицию..
        /// </summary>
        internal static string CashPvgLongCancelReceiptItemManualDiscount {
            get {
                return ResourceManager.GetString("CashPvgLongCancelReceiptItemManualDiscount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: отмена чека без позиций..
        /// </summary>
        internal static string CashPvgLongCancelReceiptWithoutItems {
            get {
                return ResourceManager.GetString("CashPvgLongCancelReceiptWithoutItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: отмена сохраненной позиции заказа..
        /// </summary>
        internal static string CashPvgLongCancelSavedReceiptItem {
            get {
                return ResourceManager.GetString("CashPvgLongCancelSavedReceiptItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: отмена предварительного заказа..
        /// </summary>
        internal static string CashPvgLongCancelTentativeOrder {
            get {
                return ResourceManager.GetString("CashPvgLongCancelTentativeOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: отмена позиции предварительного заказа..
        /// </summary>
        internal static string CashPvgLongCancelTentativeOrderItem {
            get {
                return ResourceManager.GetString("CashPvgLongCancelTentativeOrderItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: внесение наличных..
        /// </summary>
        internal static string CashPvgLongCashIn {
            get {
                return ResourceManager.GetString("CashPvgLongCashIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: изъятие наличных..
        /// </summary>
        internal static string CashPvgLongCashOut {
            get {
                return ResourceManager.GetString("CashPvgLongCashOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: смена режима авансового чека..
        /// </summary>
        internal static string CashPvgLongChangeAvansMode {
            get {
                return ResourceManager.GetString("CashPvgLongChangeAvansMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: смена номера места..
        /// </summary>
        internal static string CashPvgLongChangePlaceNumber {
            get {
                return ResourceManager.GetString("CashPvgLongChangePlaceNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: выбор банковского терминала..
        /// </summary>
        internal static string CashPvgLongChoiceBankTerminal {
            get {
                return ResourceManager.GetString("CashPvgLongChoiceBankTerminal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в выбор банковского терминала..
        /// </summary>
        internal static string CashPvgLongChoiceBankTerminalEnter {
            get {
                return ResourceManager.GetString("CashPvgLongChoiceBankTerminalEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в выбор отложенного чека..
        /// </summary>
        internal static string CashPvgLongChoicePostponedReceiptЕnter {
            get {
                return ResourceManager.GetString("CashPvgLongChoicePostponedReceiptЕnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: отмена выбора товара..
        /// </summary>
        internal static string CashPvgLongChooseArticleFormCancel {
            get {
                return ResourceManager.GetString("CashPvgLongChooseArticleFormCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: подтверждение выбора товара..
        /// </summary>
        internal static string CashPvgLongChooseArticleFormOK {
            get {
                return ResourceManager.GetString("CashPvgLongChooseArticleFormOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: выбор упаковки..
        /// </summary>
        internal static string CashPvgLongChoosePackages {
            get {
                return ResourceManager.GetString("CashPvgLongChoosePackages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в выбор чека возврата..
        /// </summary>
        internal static string CashPvgLongChooseRefundEnter {
            get {
                return ResourceManager.GetString("CashPvgLongChooseRefundEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: закрытие чека с товаром с возрастным ограничением..
        /// </summary>
        internal static string CashPvgLongCloseReceiptContainsAgeRestrictionItem {
            get {
                return ResourceManager.GetString("CashPvgLongCloseReceiptContainsAgeRestrictionItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: закрытие чека с товаром с противокражным устройством..
        /// </summary>
        internal static string CashPvgLongCloseReceiptContainsAntiShopliftingDeviceItem {
            get {
                return ResourceManager.GetString("CashPvgLongCloseReceiptContainsAntiShopliftingDeviceItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: закрытие смены..
        /// </summary>
        internal static string CashPvgLongCloseSession {
            get {
                return ResourceManager.GetString("CashPvgLongCloseSession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: закрытие рабочего дня..
        /// </summary>
        internal static string CashPvgLongCloseWorkDay {
            get {
                return ResourceManager.GetString("CashPvgLongCloseWorkDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: подтверждение оплаты через банковский терминал..
        /// </summary>
        internal static string CashPvgLongConfirmBankTerminalPayment {
            get {
                return ResourceManager.GetString("CashPvgLongConfirmBankTerminalPayment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: подтверждение выбора вложенной упаковки..
        /// </summary>
        internal static string CashPvgLongConfirmPackIntoPackChoose {
            get {
                return ResourceManager.GetString("CashPvgLongConfirmPackIntoPackChoose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: уменьшение количества штучного товара..
        /// </summary>
        internal static string CashPvgLongDecreaseNoWeightQuantity {
            get {
                return ResourceManager.GetString("CashPvgLongDecreaseNoWeightQuantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: уменьшение количества дробного товара..
        /// </summary>
        internal static string CashPvgLongDecreasePartialQuantity {
            get {
                return ResourceManager.GetString("CashPvgLongDecreasePartialQuantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: уменьшение количества сохраненной позиции заказа..
        /// </summary>
        internal static string CashPvgLongDecreaseSavedCount {
            get {
                return ResourceManager.GetString("CashPvgLongDecreaseSavedCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: уменьшение количества в предварительном заказе..
        /// </summary>
        internal static string CashPvgLongDecreaseTentativeOrderCount {
            get {
                return ResourceManager.GetString("CashPvgLongDecreaseTentativeOrderCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: уменьшение количества весового товара..
        /// </summary>
        internal static string CashPvgLongDecreaseWeightQuantity {
            get {
                return ResourceManager.GetString("CashPvgLongDecreaseWeightQuantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: разделение заказа..
        /// </summary>
        internal static string CashPvgLongDevideOrder {
            get {
                return ResourceManager.GetString("CashPvgLongDevideOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в разделение заказа..
        /// </summary>
        internal static string CashPvgLongDevideOrderEnter {
            get {
                return ResourceManager.GetString("CashPvgLongDevideOrderEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в меню администратора..
        /// </summary>
        internal static string CashPvgLongEnterAdminMenu {
            get {
                return ResourceManager.GetString("CashPvgLongEnterAdminMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в меню кассира..
        /// </summary>
        internal static string CashPvgLongEnterCashierMenu {
            get {
                return ResourceManager.GetString("CashPvgLongEnterCashierMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в расширенное меню..
        /// </summary>
        internal static string CashPvgLongEnterExtendedMenu {
            get {
                return ResourceManager.GetString("CashPvgLongEnterExtendedMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в список заказов..
        /// </summary>
        internal static string CashPvgLongEnterOrders {
            get {
                return ResourceManager.GetString("CashPvgLongEnterOrders", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в меню принтера..
        /// </summary>
        internal static string CashPvgLongEnterPrinterMenu {
            get {
                return ResourceManager.GetString("CashPvgLongEnterPrinterMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в тело чека..
        /// </summary>
        internal static string CashPvgLongEnterReceiptBody {
            get {
                return ResourceManager.GetString("CashPvgLongEnterReceiptBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в режим оплаты чека..
        /// </summary>
        internal static string CashPvgLongEnterReceiptPaymentMode {
            get {
                return ResourceManager.GetString("CashPvgLongEnterReceiptPaymentMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в режим оплаты чека возврата..
        /// </summary>
        internal static string CashPvgLongEnterRefundReceiptPaymentMode {
            get {
                return ResourceManager.GetString("CashPvgLongEnterRefundReceiptPaymentMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в меню отчетов..
        /// </summary>
        internal static string CashPvgLongEnterReportMenu {
            get {
                return ResourceManager.GetString("CashPvgLongEnterReportMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в ресторанный режим..
        /// </summary>
        internal static string CashPvgLongEnterRestaurant {
            get {
                return ResourceManager.GetString("CashPvgLongEnterRestaurant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в тело ресторанного заказа..
        /// </summary>
        internal static string CashPvgLongEnterRestaurantReceiptBody {
            get {
                return ResourceManager.GetString("CashPvgLongEnterRestaurantReceiptBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: выход из программы кассы..
        /// </summary>
        internal static string CashPvgLongExitCash {
            get {
                return ResourceManager.GetString("CashPvgLongExitCash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: выход из выбора зала..
        /// </summary>
        internal static string CashPvgLongExitHallChoise {
            get {
                return ResourceManager.GetString("CashPvgLongExitHallChoise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: выход при неотправленных записях..
        /// </summary>
        internal static string CashPvgLongExitIfNoSendedRecords {
            get {
                return ResourceManager.GetString("CashPvgLongExitIfNoSendedRecords", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: выход при открытом чеке..
        /// </summary>
        internal static string CashPvgLongExitIfOpenReceipt {
            get {
                return ResourceManager.GetString("CashPvgLongExitIfOpenReceipt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: выход из тела чека..
        /// </summary>
        internal static string CashPvgLongExitReceiptBody {
            get {
                return ResourceManager.GetString("CashPvgLongExitReceiptBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: выход из режима оплаты чека..
        /// </summary>
        internal static string CashPvgLongExitReceiptPaymentMode {
            get {
                return ResourceManager.GetString("CashPvgLongExitReceiptPaymentMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: выход из тела чека возврата..
        /// </summary>
        internal static string CashPvgLongExitRefundReceiptBody {
            get {
                return ResourceManager.GetString("CashPvgLongExitRefundReceiptBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: выход из тела ресторанного заказа..
        /// </summary>
        internal static string CashPvgLongExitRestaurantReceiptBody {
            get {
                return ResourceManager.GetString("CashPvgLongExitRestaurantReceiptBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в дополнительные отчеты..
        /// </summary>
        internal static string CashPvgLongExtReportEnter {
            get {
                return ResourceManager.GetString("CashPvgLongExtReportEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: печать дополнительного отчета..
        /// </summary>
        internal static string CashPvgLongExtReportOk {
            get {
                return ResourceManager.GetString("CashPvgLongExtReportOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в поиск товара..
        /// </summary>
        internal static string CashPvgLongFindArticleEnter {
            get {
                return ResourceManager.GetString("CashPvgLongFindArticleEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в расширенный поиск товара..
        /// </summary>
        internal static string CashPvgLongFindArticleExtEnter {
            get {
                return ResourceManager.GetString("CashPvgLongFindArticleExtEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: выход из расширенного поиска товара..
        /// </summary>
        internal static string CashPvgLongFindArticleExtExit {
            get {
                return ResourceManager.GetString("CashPvgLongFindArticleExtExit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: подтверждение найденного авансового чека..
        /// </summary>
        internal static string CashPvgLongFindAvansReceiptOk {
            get {
                return ResourceManager.GetString("CashPvgLongFindAvansReceiptOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в поиск чека для возврата..
        /// </summary>
        internal static string CashPvgLongFindRefundEnter {
            get {
                return ResourceManager.GetString("CashPvgLongFindRefundEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: переход к месту из тела ресторанного заказа..
        /// </summary>
        internal static string CashPvgLongGoToPlaceFromRestaurantReceiptBody {
            get {
                return ResourceManager.GetString("CashPvgLongGoToPlaceFromRestaurantReceiptBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: увеличение количества штучного товара..
        /// </summary>
        internal static string CashPvgLongIncreaseNoWeightQuantity {
            get {
                return ResourceManager.GetString("CashPvgLongIncreaseNoWeightQuantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: увеличение количества дробного товара..
        /// </summary>
        internal static string CashPvgLongIncreasePartialQuantity {
            get {
                return ResourceManager.GetString("CashPvgLongIncreasePartialQuantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: увеличение количества весового товара..
        /// </summary>
        internal static string CashPvgLongIncreaseWeightQuantity {
            get {
                return ResourceManager.GetString("CashPvgLongIncreaseWeightQuantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: объединение заказов..
        /// </summary>
        internal static string CashPvgLongJoinOrders {
            get {
                return ResourceManager.GetString("CashPvgLongJoinOrders", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в объединение заказов..
        /// </summary>
        internal static string CashPvgLongJoinOrdersEnter {
            get {
                return ResourceManager.GetString("CashPvgLongJoinOrdersEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: загрузка отложенного чека..
        /// </summary>
        internal static string CashPvgLongLoadPostponedReceipt {
            get {
                return ResourceManager.GetString("CashPvgLongLoadPostponedReceipt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в режим счетов клиента..
        /// </summary>
        internal static string CashPvgLongLSAccountEnter {
            get {
                return ResourceManager.GetString("CashPvgLongLSAccountEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: пополнение счета клиента..
        /// </summary>
        internal static string CashPvgLongLSAccountModeChargeAccount {
            get {
                return ResourceManager.GetString("CashPvgLongLSAccountModeChargeAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: выбор счета клиента..
        /// </summary>
        internal static string CashPvgLongLSAccountModeChoiceAccount {
            get {
                return ResourceManager.GetString("CashPvgLongLSAccountModeChoiceAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: выбор клиента в режиме счетов..
        /// </summary>
        internal static string CashPvgLongLSAccountModeChoiceClient {
            get {
                return ResourceManager.GetString("CashPvgLongLSAccountModeChoiceClient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: закрытие счета клиента..
        /// </summary>
        internal static string CashPvgLongLSAccountModeCloseAccount {
            get {
                return ResourceManager.GetString("CashPvgLongLSAccountModeCloseAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: поиск клиента по карте в режиме счетов..
        /// </summary>
        internal static string CashPvgLongLSAccountModeFindClientByCard {
            get {
                return ResourceManager.GetString("CashPvgLongLSAccountModeFindClientByCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: просмотр движения по счету клиента..
        /// </summary>
        internal static string CashPvgLongLSAccountModeMovementAccount {
            get {
                return ResourceManager.GetString("CashPvgLongLSAccountModeMovementAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: открытие счета клиента..
        /// </summary>
        internal static string CashPvgLongLSAccountModeOpenAccount {
            get {
                return ResourceManager.GetString("CashPvgLongLSAccountModeOpenAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: списание со счета клиента..
        /// </summary>
        internal static string CashPvgLongLSAccountModeWithdrawAccount {
            get {
                return ResourceManager.GetString("CashPvgLongLSAccountModeWithdrawAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в режим работы с клиентами..
        /// </summary>
        internal static string CashPvgLongLSClientEnter {
            get {
                return ResourceManager.GetString("CashPvgLongLSClientEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: смена группы клиента..
        /// </summary>
        internal static string CashPvgLongLSClientModeChangeClientGroup {
            get {
                return ResourceManager.GetString("CashPvgLongLSClientModeChangeClientGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: выбор карты клиента..
        /// </summary>
        internal static string CashPvgLongLSClientModeChoiceCard {
            get {
                return ResourceManager.GetString("CashPvgLongLSClientModeChoiceCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: выбор клиента..
        /// </summary>
        internal static string CashPvgLongLSClientModeChoiceClient {
            get {
                return ResourceManager.GetString("CashPvgLongLSClientModeChoiceClient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: создание карты клиента..
        /// </summary>
        internal static string CashPvgLongLSClientModeCreateCard {
            get {
                return ResourceManager.GetString("CashPvgLongLSClientModeCreateCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: создание клиента..
        /// </summary>
        internal static string CashPvgLongLSClientModeCreateClient {
            get {
                return ResourceManager.GetString("CashPvgLongLSClientModeCreateClient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: редактирование карты клиента..
        /// </summary>
        internal static string CashPvgLongLSClientModeEditCard {
            get {
                return ResourceManager.GetString("CashPvgLongLSClientModeEditCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: редактирование клиента..
        /// </summary>
        internal static string CashPvgLongLSClientModeEditClient {
            get {
                return ResourceManager.GetString("CashPvgLongLSClientModeEditClient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: поиск клиента по карте..
        /// </summary>
        internal static string CashPvgLongLSClientModeFindClientByCard {
            get {
                return ResourceManager.GetString("CashPvgLongLSClientModeFindClientByCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: работа с анкетой клиента..
        /// </summary>
        internal static string CashPvgLongLSClientModeFormWork {
            get {
                return ResourceManager.GetString("CashPvgLongLSClientModeFormWork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: дополнительные услуги в замкнутом цикле..
        /// </summary>
        internal static string CashPvgLongLSCLModeAdditionalServices {
            get {
                return ResourceManager.GetString("CashPvgLongLSCLModeAdditionalServices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: пополнение в замкнутом цикле..
        /// </summary>
        internal static string CashPvgLongLSCLModeCharge {
            get {
                return ResourceManager.GetString("CashPvgLongLSCLModeCharge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: выбор клиента в замкнутом цикле..
        /// </summary>
        internal static string CashPvgLongLSCLModeChoiceClient {
            get {
                return ResourceManager.GetString("CashPvgLongLSCLModeChoiceClient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: закрытие в замкнутом цикле..
        /// </summary>
        internal static string CashPvgLongLSCLModeClose {
            get {
                return ResourceManager.GetString("CashPvgLongLSCLModeClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: закрытие в замкнутом цикле при неактуальном основном счете..
        /// </summary>
        internal static string CashPvgLongLSCLModeCloseForNotActualBasicAccount {
            get {
                return ResourceManager.GetString("CashPvgLongLSCLModeCloseForNotActualBasicAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: поиск клиента по карте в замкнутом цикле..
        /// </summary>
        internal static string CashPvgLongLSCLModeFindClientByCard {
            get {
                return ResourceManager.GetString("CashPvgLongLSCLModeFindClientByCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: открытие в замкнутом цикле..
        /// </summary>
        internal static string CashPvgLongLSCLModeOpen {
            get {
                return ResourceManager.GetString("CashPvgLongLSCLModeOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: возврат залога в замкнутом цикле..
        /// </summary>
        internal static string CashPvgLongLSCLModePawningReturn {
            get {
                return ResourceManager.GetString("CashPvgLongLSCLModePawningReturn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: печать счета в замкнутом цикле..
        /// </summary>
        internal static string CashPvgLongLSCLModePrintInvoice {
            get {
                return ResourceManager.GetString("CashPvgLongLSCLModePrintInvoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вывод счета на экран в замкнутом цикле..
        /// </summary>
        internal static string CashPvgLongLSCLModePrintInvoiceToScreen {
            get {
                return ResourceManager.GetString("CashPvgLongLSCLModePrintInvoiceToScreen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: возврат позиции в замкнутом цикле..
        /// </summary>
        internal static string CashPvgLongLSCLModeRefundPosition {
            get {
                return ResourceManager.GetString("CashPvgLongLSCLModeRefundPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: просмотр счета в замкнутом цикле..
        /// </summary>
        internal static string CashPvgLongLSCLModeShowInvoice {
            get {
                return ResourceManager.GetString("CashPvgLongLSCLModeShowInvoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в режим замкнутого цикла..
        /// </summary>
        internal static string CashPvgLongLSClosedLoopEnter {
            get {
                return ResourceManager.GetString("CashPvgLongLSClosedLoopEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: печать документа без продаж..
        /// </summary>
        internal static string CashPvgLongLSPrintDocWithoutSales {
            get {
                return ResourceManager.GetString("CashPvgLongLSPrintDocWithoutSales", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: ручная приостановка тарификации..
        /// </summary>
        internal static string CashPvgLongManualTarifficationPause {
            get {
                return ResourceManager.GetString("CashPvgLongManualTarifficationPause", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: ручной запуск тарификации..
        /// </summary>
        internal static string CashPvgLongManualTarifficationStart {
            get {
                return ResourceManager.GetString("CashPvgLongManualTarifficationStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: ручная остановка тарификации..
        /// </summary>
        internal static string CashPvgLongManualTarifficationStop {
            get {
                return ResourceManager.GetString("CashPvgLongManualTarifficationStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: пометка заказа как основного..
        /// </summary>
        internal static string CashPvgLongMarkOrderAsMain {
            get {
                return ResourceManager.GetString("CashPvgLongMarkOrderAsMain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: перенос заказа..
        /// </summary>
        internal static string CashPvgLongMoveOrder {
            get {
                return ResourceManager.GetString("CashPvgLongMoveOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в перенос заказа..
        /// </summary>
        internal static string CashPvgLongMoveOrderEnter {
            get {
                return ResourceManager.GetString("CashPvgLongMoveOrderEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: переход на другой слот чека..
        /// </summary>
        internal static string CashPvgLongMoveSlot {
            get {
                return ResourceManager.GetString("CashPvgLongMoveSlot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: новый заказ..
        /// </summary>
        internal static string CashPvgLongNewOrder {
            get {
                return ResourceManager.GetString("CashPvgLongNewOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: нулевое внесение при открытии смены..
        /// </summary>
        internal static string CashPvgLongNullCashInForOpenSession {
            get {
                return ResourceManager.GetString("CashPvgLongNullCashInForOpenSession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: открытие смены любого кассира..
        /// </summary>
        internal static string CashPvgLongOpenAllCashierSession {
            get {
                return ResourceManager.GetString("CashPvgLongOpenAllCashierSession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: открытие денежного ящика..
        /// </summary>
        internal static string CashPvgLongOpenCashBox {
            get {
                return ResourceManager.GetString("CashPvgLongOpenCashBox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: открытие копии чека..
        /// </summary>
        internal static string CashPvgLongOpenCopyReceipt {
            get {
                return ResourceManager.GetString("CashPvgLongOpenCopyReceipt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: открытие чека..
        /// </summary>
        internal static string CashPvgLongOpenReceipt {
            get {
                return ResourceManager.GetString("CashPvgLongOpenReceipt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: открытие чека возврата..
        /// </summary>
        internal static string CashPvgLongOpenRefundReceipt {
            get {
                return ResourceManager.GetString("CashPvgLongOpenRefundReceipt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: открытие смены..
        /// </summary>
        internal static string CashPvgLongOpenSession {
            get {
                return ResourceManager.GetString("CashPvgLongOpenSession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: оплата бонусами..
        /// </summary>
        internal static string CashPvgLongPaymentBonus {
            get {
                return ResourceManager.GetString("CashPvgLongPaymentBonus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: оплата картой..
        /// </summary>
        internal static string CashPvgLongPaymentCard {
            get {
                return ResourceManager.GetString("CashPvgLongPaymentCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: оплата наличными..
        /// </summary>
        internal static string CashPvgLongPaymentCash {
            get {
                return ResourceManager.GetString("CashPvgLongPaymentCash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: оплата в кредит..
        /// </summary>
        internal static string CashPvgLongPaymentCredit {
            get {
                return ResourceManager.GetString("CashPvgLongPaymentCredit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: оплата дополнительным типом 1..
        /// </summary>
        internal static string CashPvgLongPaymentExt1 {
            get {
                return ResourceManager.GetString("CashPvgLongPaymentExt1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: оплата дополнительным типом 2..
        /// </summary>
        internal static string CashPvgLongPaymentExt2 {
            get {
                return ResourceManager.GetString("CashPvgLongPaymentExt2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: оплата дополнительным типом 3..
        /// </summary>
        internal static string CashPvgLongPaymentExt3 {
            get {
                return ResourceManager.GetString("CashPvgLongPaymentExt3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: нефискальная оплата..
        /// </summary>
        internal static string CashPvgLongPaymentNoFiscal {
            get {
                return ResourceManager.GetString("CashPvgLongPaymentNoFiscal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: оплата заказа из смены другого кассира..
        /// </summary>
        internal static string CashPvgLongPaymentOrderInOtherCashierSmena {
            get {
                return ResourceManager.GetString("CashPvgLongPaymentOrderInOtherCashierSmena", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: оплата через процессинг..
        /// </summary>
        internal static string CashPvgLongPaymentProcessing {
            get {
                return ResourceManager.GetString("CashPvgLongPaymentProcessing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: отмена в вопросе об оплате..
        /// </summary>
        internal static string CashPvgLongPaymentQuestionCancel {
            get {
                return ResourceManager.GetString("CashPvgLongPaymentQuestionCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: подтверждение в вопросе об оплате..
        /// </summary>
        internal static string CashPvgLongPaymentQuestionOk {
            get {
                return ResourceManager.GetString("CashPvgLongPaymentQuestionOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: повтор в вопросе об оплате..
        /// </summary>
        internal static string CashPvgLongPaymentQuestionRepeat {
            get {
                return ResourceManager.GetString("CashPvgLongPaymentQuestionRepeat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: выплата по чеку возврата бонусами..
        /// </summary>
        internal static string CashPvgLongPaymentRefundReceiptBonus {
            get {
                return ResourceManager.GetString("CashPvgLongPaymentRefundReceiptBonus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: выплата по чеку возврата на карту..
        /// </summary>
        internal static string CashPvgLongPaymentRefundReceiptCard {
            get {
                return ResourceManager.GetString("CashPvgLongPaymentRefundReceiptCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: выплата по чеку возврата наличными..
        /// </summary>
        internal static string CashPvgLongPaymentRefundReceiptCash {
            get {
                return ResourceManager.GetString("CashPvgLongPaymentRefundReceiptCash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: выплата по чеку возврата в кредит..
        /// </summary>
        internal static string CashPvgLongPaymentRefundReceiptCredit {
            get {
                return ResourceManager.GetString("CashPvgLongPaymentRefundReceiptCredit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: выплата по чеку возврата дополнительным типом 1..
        /// </summary>
        internal static string CashPvgLongPaymentRefundReceiptExt1 {
            get {
                return ResourceManager.GetString("CashPvgLongPaymentRefundReceiptExt1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: выплата по чеку возврата дополнительным типом 2..
        /// </summary>
        internal static string CashPvgLongPaymentRefundReceiptExt2 {
            get {
                return ResourceManager.GetString("CashPvgLongPaymentRefundReceiptExt2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: выплата по чеку возврата дополнительным типом 3..
        /// </summary>
        internal static string CashPvgLongPaymentRefundReceiptExt3 {
            get {
                return ResourceManager.GetString("CashPvgLongPaymentRefundReceiptExt3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: нефискальная выплата по чеку возврата..
        /// </summary>
        internal static string CashPvgLongPaymentRefundReceiptNoFiscal {
            get {
                return ResourceManager.GetString("CashPvgLongPaymentRefundReceiptNoFiscal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: выплата по чеку возврата через процессинг..
        /// </summary>
        internal static string CashPvgLongPaymentRefundReceiptProcessing {
            get {
                return ResourceManager.GetString("CashPvgLongPaymentRefundReceiptProcessing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: смена типа оплаты..
        /// </summary>
        internal static string CashPvgLongPaymentTypeChange {
            get {
                return ResourceManager.GetString("CashPvgLongPaymentTypeChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в выбор сеанса..
        /// </summary>
        internal static string CashPvgLongPerformanceEnter {
            get {
                return ResourceManager.GetString("CashPvgLongPerformanceEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: печать выдачи аванса..
        /// </summary>
        internal static string CashPvgLongPrintAvansOut {
            get {
                return ResourceManager.GetString("CashPvgLongPrintAvansOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: печать копии последнего чека..
        /// </summary>
        internal static string CashPvgLongPrintCopyLastReceipt {
            get {
                return ResourceManager.GetString("CashPvgLongPrintCopyLastReceipt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: печать заказа..
        /// </summary>
        internal static string CashPvgLongPrintOrder {
            get {
                return ResourceManager.GetString("CashPvgLongPrintOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: печать гарантии на позицию чека..
        /// </summary>
        internal static string CashPvgLongPrintReceiptItemWarrany {
            get {
                return ResourceManager.GetString("CashPvgLongPrintReceiptItemWarrany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: печать гарантии на чек..
        /// </summary>
        internal static string CashPvgLongPrintReceiptWarrany {
            get {
                return ResourceManager.GetString("CashPvgLongPrintReceiptWarrany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: печать тестового чека..
        /// </summary>
        internal static string CashPvgLongPrintTestReceipt {
            get {
                return ResourceManager.GetString("CashPvgLongPrintTestReceipt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: ручная скидка на позицию..
        /// </summary>
        internal static string CashPvgLongReceiptItemManualDiscount {
            get {
                return ResourceManager.GetString("CashPvgLongReceiptItemManualDiscount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в ручную скидку на позицию..
        /// </summary>
        internal static string CashPvgLongReceiptItemManualDiscountEnter {
            get {
                return ResourceManager.GetString("CashPvgLongReceiptItemManualDiscountEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: ввод ручной скидки на позицию..
        /// </summary>
        internal static string CashPvgLongReceiptItemManualDiscountInputEnter {
            get {
                return ResourceManager.GetString("CashPvgLongReceiptItemManualDiscountInputEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в выбор упаковки позиции..
        /// </summary>
        internal static string CashPvgLongReceiptItemPackEnter {
            get {
                return ResourceManager.GetString("CashPvgLongReceiptItemPackEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: ручная скидка на чек..
        /// </summary>
        internal static string CashPvgLongReceiptManualDiscount {
            get {
                return ResourceManager.GetString("CashPvgLongReceiptManualDiscount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в ручную скидку на чек..
        /// </summary>
        internal static string CashPvgLongReceiptManualDiscountEnter {
            get {
                return ResourceManager.GetString("CashPvgLongReceiptManualDiscountEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: ввод ручной скидки на чек..
        /// </summary>
        internal static string CashPvgLongReceiptManualDiscountInputEnter {
            get {
                return ResourceManager.GetString("CashPvgLongReceiptManualDiscountInputEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: вход в тело чека возврата..
        /// </summary>
        internal static string CashPvgLongRefundBodyEnter {
            get {
                return ResourceManager.GetString("CashPvgLongRefundBodyEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: смена причины возврата..
        /// </summary>
        internal static string CashPvgLongRefundReasonChange {
            get {
                return ResourceManager.GetString("CashPvgLongRefundReasonChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: ввод причины возврата..
        /// </summary>
        internal static string CashPvgLongRefundReasonEnter {
            get {
                return ResourceManager.GetString("CashPvgLongRefundReasonEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: сброс всех количеств в чеке возврата..
        /// </summary>
        internal static string CashPvgLongRefundReceiptClearAllCount {
            get {
                return ResourceManager.GetString("CashPvgLongRefundReceiptClearAllCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: возврат всех позиций чека..
        /// </summary>
        internal static string CashPvgLongRefundReceiptSetAllCount {
            get {
                return ResourceManager.GetString("CashPvgLongRefundReceiptSetAllCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: ввод количества в чеке возврата..
        /// </summary>
        internal static string CashPvgLongRefundReceiptSetCount {
            get {
                return ResourceManager.GetString("CashPvgLongRefundReceiptSetCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: снятие блокировки места..
        /// </summary>
        internal static string CashPvgLongReleaseBlockingPlace {
            get {
                return ResourceManager.GetString("CashPvgLongReleaseBlockingPlace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: снятие отметки о печати заказа..
        /// </summary>
        internal static string CashPvgLongReleasePrintOrderFlag {
            get {
                return ResourceManager.GetString("CashPvgLongReleasePrintOrderFlag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: печать отчета по сохраненным продажам..
        /// </summary>
        internal static string CashPvgLongReportPrintSavedSales {
            get {
                return ResourceManager.GetString("CashPvgLongReportPrintSavedSales", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: печать X-отчета..
        /// </summary>
        internal static string CashPvgLongReportPrintX {
            get {
                return ResourceManager.GetString("CashPvgLongReportPrintX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: печать X-отчета по товарам..
        /// </summary>
        internal static string CashPvgLongReportPrintXByArticle {
            get {
                return ResourceManager.GetString("CashPvgLongReportPrintXByArticle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: печать Z-отчета..
        /// </summary>
        internal static string CashPvgLongReportPrintZ {
            get {
                return ResourceManager.GetString("CashPvgLongReportPrintZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: печать периодического Z-отчета по датам..
        /// </summary>
        internal static string CashPvgLongReportPrintZByDate {
            get {
                return ResourceManager.GetString("CashPvgLongReportPrintZByDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: печать периодического Z-отчета по номерам..
        /// </summary>
        internal static string CashPvgLongReportPrintZByNumber {
            get {
                return ResourceManager.GetString("CashPvgLongReportPrintZByNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: сохранение заказа..
        /// </summary>
        internal static string CashPvgLongSaveOrder {
            get {
                return ResourceManager.GetString("CashPvgLongSaveOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: отложить чек..
        /// </summary>
        internal static string CashPvgLongSavePostponedReceipt {
            get {
                return ResourceManager.GetString("CashPvgLongSavePostponedReceipt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: ввод причины отмены заказа..
        /// </summary>
        internal static string CashPvgLongSetCancelOrderReason {
            get {
                return ResourceManager.GetString("CashPvgLongSetCancelOrderReason", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: ввод причины отмены позиции..
        /// </summary>
        internal static string CashPvgLongSetCancelReceiptItemReason {
            get {
                return ResourceManager.GetString("CashPvgLongSetCancelReceiptItemReason", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: ввод количества гостей..
        /// </summary>
        internal static string CashPvgLongSetGuestCount {
            get {
                return ResourceManager.GetString("CashPvgLongSetGuestCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: изменение настроек кассы..
        /// </summary>
        internal static string CashPvgLongSetSettings {
            get {
                return ResourceManager.GetString("CashPvgLongSetSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: выбор официанта..
        /// </summary>
        internal static string CashPvgLongSetWaiter {
            get {
                return ResourceManager.GetString("CashPvgLongSetWaiter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: окно оператора банковского терминала..
        /// </summary>
        internal static string CashPvgLongShowBankTerminalUserForm {
            get {
                return ResourceManager.GetString("CashPvgLongShowBankTerminalUserForm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: просмотр счетов клиента..
        /// </summary>
        internal static string CashPvgLongShowClientAccountsInfo {
            get {
                return ResourceManager.GetString("CashPvgLongShowClientAccountsInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: пользовательские отчеты принтера..
        /// </summary>
        internal static string CashPvgLongShowUserPrinterReport {
            get {
                return ResourceManager.GetString("CashPvgLongShowUserPrinterReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: синхронизация налогов с принтером..
        /// </summary>
        internal static string CashPvgLongSynchronizationPrinterTax {
            get {
                return ResourceManager.GetString("CashPvgLongSynchronizationPrinterTax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: синхронизация времени с принтером..
        /// </summary>
        internal static string CashPvgLongSynchronizationPrinterTime {
            get {
                return ResourceManager.GetString("CashPvgLongSynchronizationPrinterTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: приостановка тарификации..
        /// </summary>
        internal static string CashPvgLongTarifficationPause {
            get {
                return ResourceManager.GetString("CashPvgLongTarifficationPause", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: запуск тарификации..
        /// </summary>
        internal static string CashPvgLongTarifficationStart {
            get {
                return ResourceManager.GetString("CashPvgLongTarifficationStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: остановка тарификации..
        /// </summary>
        internal static string CashPvgLongTarifficationStop {
            get {
                return ResourceManager.GetString("CashPvgLongTarifficationStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешает кассиру: работа с заказами всех кассиров..
        /// </summary>
        internal static string CashPvgLongWorkAllCashierOrder {
            get {
                return ResourceManager.GetString("CashPvgLongWorkAllCashierOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в режим счетов клиента.
        /// </summary>
        internal static string CashPvgLSAccountEnter {
            get {
                return ResourceManager.GetString("CashPvgLSAccountEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пополнение счета клиента.
        /// </summary>
        internal static string CashPvgLSAccountModeChargeAccount {
            get {
                return ResourceManager.GetString("CashPvgLSAccountModeChargeAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор счета клиента.
        /// </summary>
        internal static string CashPvgLSAccountModeChoiceAccount {
            get {
                return ResourceManager.GetString("CashPvgLSAccountModeChoiceAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор клиента в режиме счетов.
        /// </summary>
        internal static string CashPvgLSAccountModeChoiceClient {
            get {
                return ResourceManager.GetString("CashPvgLSAccountModeChoiceClient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Закрытие счета клиента.
        /// </summary>
        internal static string CashPvgLSAccountModeCloseAccount {
            get {
                return ResourceManager.GetString("CashPvgLSAccountModeCloseAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Поиск клиента по карте в режиме счетов.
        /// </summary>
        internal static string CashPvgLSAccountModeFindClientByCard {
            get {
                return ResourceManager.GetString("CashPvgLSAccountModeFindClientByCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Просмотр движения по счету клиента.
        /// </summary>
        internal static string CashPvgLSAccountModeMovementAccount {
            get {
                return ResourceManager.GetString("CashPvgLSAccountModeMovementAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Открытие счета клиента.
        /// </summary>
        internal static string CashPvgLSAccountModeOpenAccount {
            get {
                return ResourceManager.GetString("CashPvgLSAccountModeOpenAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Списание со счета клиента.
        /// </summary>
        internal static string CashPvgLSAccountModeWithdrawAccount {
            get {
                return ResourceManager.GetString("CashPvgLSAccountModeWithdrawAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в режим работы с клиентами.
        /// </summary>
        internal static string CashPvgLSClientEnter {
            get {
                return ResourceManager.GetString("CashPvgLSClientEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Смена группы клиента.
        /// </summary>
        internal static string CashPvgLSClientModeChangeClientGroup {
            get {
                return ResourceManager.GetString("CashPvgLSClientModeChangeClientGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор карты клиента.
        /// </summary>
        internal static string CashPvgLSClientModeChoiceCard {
            get {
                return ResourceManager.GetString("CashPvgLSClientModeChoiceCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор клиента.
        /// </summary>
        internal static string CashPvgLSClientModeChoiceClient {
            get {
                return ResourceManager.GetString("CashPvgLSClientModeChoiceClient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Создание карты клиента.
        /// </summary>
        internal static string CashPvgLSClientModeCreateCard {
            get {
                return ResourceManager.GetString("CashPvgLSClientModeCreateCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Создание клиента.
        /// </summary>
        internal static string CashPvgLSClientModeCreateClient {
            get {
                return ResourceManager.GetString("CashPvgLSClientModeCreateClient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Редактирование карты клиента.
        /// </summary>
        internal static string CashPvgLSClientModeEditCard {
            get {
                return ResourceManager.GetString("CashPvgLSClientModeEditCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Редактирование клиента.
        /// </summary>
        internal static string CashPvgLSClientModeEditClient {
            get {
                return ResourceManager.GetString("CashPvgLSClientModeEditClient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Поиск клиента по карте.
        /// </summary>
        internal static string CashPvgLSClientModeFindClientByCard {
            get {
                return ResourceManager.GetString("CashPvgLSClientModeFindClientByCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Работа с анкетой клиента.
        /// </summary>
        internal static string CashPvgLSClientModeFormWork {
            get {
                return ResourceManager.GetString("CashPvgLSClientModeFormWork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дополнительные услуги в замкнутом цикле.
        /// </summary>
        internal static string CashPvgLSCLModeAdditionalServices {
            get {
                return ResourceManager.GetString("CashPvgLSCLModeAdditionalServices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пополнение в замкнутом цикле.
        /// </summary>
        internal static string CashPvgLSCLModeCharge {
            get {
                return ResourceManager.GetString("CashPvgLSCLModeCharge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор клиента в замкнутом цикле.
        /// </summary>
        internal static string CashPvgLSCLModeChoiceClient {
            get {
                return ResourceManager.GetString("CashPvgLSCLModeChoiceClient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Закрытие в замкнутом цикле.
        /// </summary>
        internal static string CashPvgLSCLModeClose {
            get {
                return ResourceManager.GetString("CashPvgLSCLModeClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Закрытие в замкнутом цикле при неактуальном основном счете.
        /// </summary>
        internal static string CashPvgLSCLModeCloseForNotActualBasicAccount {
            get {
                return ResourceManager.GetString("CashPvgLSCLModeCloseForNotActualBasicAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Поиск клиента по карте в замкнутом цикле.
        /// </summary>
        internal static string CashPvgLSCLModeFindClientByCard {
            get {
                return ResourceManager.GetString("CashPvgLSCLModeFindClientByCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Открытие в замкнутом цикле.
        /// </summary>
        internal static string CashPvgLSCLModeOpen {
            get {
                return ResourceManager.GetString("CashPvgLSCLModeOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Возврат залога в замкнутом цикле.
        /// </summary>
        internal static string CashPvgLSCLModePawningReturn {
            get {
                return ResourceManager.GetString("CashPvgLSCLModePawningReturn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Печать счета в замкнутом цикле.
        /// </summary>
        internal static string CashPvgLSCLModePrintInvoice {
            get {
                return ResourceManager.GetString("CashPvgLSCLModePrintInvoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вывод счета на экран в замкнутом цикле.
        /// </summary>
        internal static string CashPvgLSCLModePrintInvoiceToScreen {
            get {
                return ResourceManager.GetString("CashPvgLSCLModePrintInvoiceToScreen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Возврат позиции в замкнутом цикле.
        /// </summary>
        internal static string CashPvgLSCLModeRefundPosition {
            get {
                return ResourceManager.GetString("CashPvgLSCLModeRefundPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Просмотр счета в замкнутом цикле.
        /// </summary>
        internal static string CashPvgLSCLModeShowInvoice {
            get {
                return ResourceManager.GetString("CashPvgLSCLModeShowInvoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в режим замкнутого цикла.
        /// </summary>
        internal static string CashPvgLSClosedLoopEnter {
            get {
                return ResourceManager.GetString("CashPvgLSClosedLoopEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Печать документа без продаж.
        /// </summary>
        internal static string CashPvgLSPrintDocWithoutSales {
            get {
                return ResourceManager.GetString("CashPvgLSPrintDocWithoutSales", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ручная приостановка тарификации.
        /// </summary>
        internal static string CashPvgManualTarifficationPause {
            get {
                return ResourceManager.GetString("CashPvgManualTarifficationPause", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ручной запуск тарификации.
        /// </summary>
        internal static string CashPvgManualTarifficationStart {
            get {
                return ResourceManager.GetString("CashPvgManualTarifficationStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ручная остановка тарификации.
        /// </summary>
        internal static string CashPvgManualTarifficationStop {
            get {
                return ResourceManager.GetString("CashPvgManualTarifficationStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пометка заказа как основного.
        /// </summary>
        internal static string CashPvgMarkOrderAsMain {
            get {
                return ResourceManager.GetString("CashPvgMarkOrderAsMain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Перенос заказа.
        /// </summary>
        internal static string CashPvgMoveOrder {
            get {
                return ResourceManager.GetString("CashPvgMoveOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в перенос заказа.
        /// </summary>
        internal static string CashPvgMoveOrderEnter {
            get {
                return ResourceManager.GetString("CashPvgMoveOrderEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Переход на другой слот чека.
        /// </summary>
        internal static string CashPvgMoveSlot {
            get {
                return ResourceManager.GetString("CashPvgMoveSlot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Новый заказ.
        /// </summary>
        internal static string CashPvgNewOrder {
            get {
                return ResourceManager.GetString("CashPvgNewOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нулевое внесение при открытии смены.
        /// </summary>
        internal static string CashPvgNullCashInForOpenSession {
            get {
                return ResourceManager.GetString("CashPvgNullCashInForOpenSession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Открытие смены любого кассира.
        /// </summary>
        internal static string CashPvgOpenAllCashierSession {
            get {
                return ResourceManager.GetString("CashPvgOpenAllCashierSession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Открытие денежного ящика.
        /// </summary>
        internal static string CashPvgOpenCashBox {
            get {
                return ResourceManager.GetString("CashPvgOpenCashBox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Открытие копии чека.
        /// </summary>
        internal static string CashPvgOpenCopyReceipt {
            get {
                return ResourceManager.GetString("CashPvgOpenCopyReceipt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Открытие чека.
        /// </summary>
        internal static string CashPvgOpenReceipt {
            get {
                return ResourceManager.GetString("CashPvgOpenReceipt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Открытие чека возврата.
        /// </summary>
        internal static string CashPvgOpenRefundReceipt {
            get {
                return ResourceManager.GetString("CashPvgOpenRefundReceipt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Открытие смены.
        /// </summary>
        internal static string CashPvgOpenSession {
            get {
                return ResourceManager.GetString("CashPvgOpenSession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Оплата бонусами.
        /// </summary>
        internal static string CashPvgPaymentBonus {
            get {
                return ResourceManager.GetString("CashPvgPaymentBonus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Оплата картой.
        /// </summary>
        internal static string CashPvgPaymentCard {
            get {
                return ResourceManager.GetString("CashPvgPaymentCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Оплата наличными.
        /// </summary>
        internal static string CashPvgPaymentCash {
            get {
                return ResourceManager.GetString("CashPvgPaymentCash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Оплата в кредит.
        /// </summary>
        internal static string CashPvgPaymentCredit {
            get {
                return ResourceManager.GetString("CashPvgPaymentCredit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Оплата дополнительным типом 1.
        /// </summary>
        internal static string CashPvgPaymentExt1 {
            get {
                return ResourceManager.GetString("CashPvgPaymentExt1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Оплата дополнительным типом 2.
        /// </summary>
        internal static string CashPvgPaymentExt2 {
            get {
                return ResourceManager.GetString("CashPvgPaymentExt2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Оплата дополнительным типом 3.
        /// </summary>
        internal static string CashPvgPaymentExt3 {
            get {
                return ResourceManager.GetString("CashPvgPaymentExt3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нефискальная оплата.
        /// </summary>
        internal static string CashPvgPaymentNoFiscal {
            get {
                return ResourceManager.GetString("CashPvgPaymentNoFiscal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Оплата заказа из смены другого кассира.
        /// </summary>
        internal static string CashPvgPaymentOrderInOtherCashierSmena {
            get {
                return ResourceManager.GetString("CashPvgPaymentOrderInOtherCashierSmena", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Оплата через процессинг.
        /// </summary>
        internal static string CashPvgPaymentProcessing {
            get {
                return ResourceManager.GetString("CashPvgPaymentProcessing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отмена в вопросе об оплате.
        /// </summary>
        internal static string CashPvgPaymentQuestionCancel {
            get {
                return ResourceManager.GetString("CashPvgPaymentQuestionCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подтверждение в вопросе об оплате.
        /// </summary>
        internal static string CashPvgPaymentQuestionOk {
            get {
                return ResourceManager.GetString("CashPvgPaymentQuestionOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Повтор в вопросе об оплате.
        /// </summary>
        internal static string CashPvgPaymentQuestionRepeat {
            get {
                return ResourceManager.GetString("CashPvgPaymentQuestionRepeat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выплата по чеку возврата бонусами.
        /// </summary>
        internal static string CashPvgPaymentRefundReceiptBonus {
            get {
                return ResourceManager.GetString("CashPvgPaymentRefundReceiptBonus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выплата по чеку возврата на карту.
        /// </summary>
        internal static string CashPvgPaymentRefundReceiptCard {
            get {
                return ResourceManager.GetString("CashPvgPaymentRefundReceiptCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выплата по чеку возврата наличными.
        /// </summary>
        internal static string CashPvgPaymentRefundReceiptCash {
            get {
                return ResourceManager.GetString("CashPvgPaymentRefundReceiptCash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выплата по чеку возврата в кредит.
        /// </summary>
        internal static string CashPvgPaymentRefundReceiptCredit {
            get {
                return ResourceManager.GetString("CashPvgPaymentRefundReceiptCredit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выплата по чеку возврата дополнительным типом 1.
        /// </summary>
        internal static string CashPvgPaymentRefundReceiptExt1 {
            get {
                return ResourceManager.GetString("CashPvgPaymentRefundReceiptExt1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выплата по чеку возврата дополнительным типом 2.
        /// </summary>
        internal static string CashPvgPaymentRefundReceiptExt2 {
            get {
                return ResourceManager.GetString("CashPvgPaymentRefundReceiptExt2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выплата по чеку возврата дополнительным типом 3.
        /// </summary>
        internal static string CashPvgPaymentRefundReceiptExt3 {
            get {
                return ResourceManager.GetString("CashPvgPaymentRefundReceiptExt3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нефискальная выплата по чеку возврата.
        /// </summary>
        internal static string CashPvgPaymentRefundReceiptNoFiscal {
            get {
                return ResourceManager.GetString("CashPvgPaymentRefundReceiptNoFiscal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выплата по чеку возврата через процессинг.
        /// </summary>
        internal static string CashPvgPaymentRefundReceiptProcessing {
            get {
                return ResourceManager.GetString("CashPvgPaymentRefundReceiptProcessing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Смена типа оплаты.
        /// </summary>
        internal static string CashPvgPaymentTypeChange {
            get {
                return ResourceManager.GetString("CashPvgPaymentTypeChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в выбор сеанса.
        /// </summary>
        internal static string CashPvgPerformanceEnter {
            get {
                return ResourceManager.GetString("CashPvgPerformanceEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Печать выдачи аванса.
        /// </summary>
        internal static string CashPvgPrintAvansOut {
            get {
                return ResourceManager.GetString("CashPvgPrintAvansOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Печать копии последнего чека.
        /// </summary>
        internal static string CashPvgPrintCopyLastReceipt {
            get {
                return ResourceManager.GetString("CashPvgPrintCopyLastReceipt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Печать заказа.
        /// </summary>
        internal static string CashPvgPrintOrder {
            get {
                return ResourceManager.GetString("CashPvgPrintOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Печать гарантии на позицию чека.
        /// </summary>
        internal static string CashPvgPrintReceiptItemWarrany {
            get {
                return ResourceManager.GetString("CashPvgPrintReceiptItemWarrany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Печать гарантии на чек.
        /// </summary>
        internal static string CashPvgPrintReceiptWarrany {
            get {
                return ResourceManager.GetString("CashPvgPrintReceiptWarrany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Печать тестового чека.
        /// </summary>
        internal static string CashPvgPrintTestReceipt {
            get {
                return ResourceManager.GetString("CashPvgPrintTestReceipt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ручная скидка на позицию.
        /// </summary>
        internal static string CashPvgReceiptItemManualDiscount {
            get {
                return ResourceManager.GetString("CashPvgReceiptItemManualDiscount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в ручную скидку на позицию.
        /// </summary>
        internal static string CashPvgReceiptItemManualDiscountEnter {
            get {
                return ResourceManager.GetString("CashPvgReceiptItemManualDiscountEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ввод ручной скидки на позицию.
        /// </summary>
        internal static string CashPvgReceiptItemManualDiscountInputEnter {
            get {
                return ResourceManager.GetString("CashPvgReceiptItemManualDiscountInputEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в выбор упаковки позиции.
        /// </summary>
        internal static string CashPvgReceiptItemPackEnter {
            get {
                return ResourceManager.GetString("CashPvgReceiptItemPackEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ручная скидка на чек.
        /// </summary>
        internal static string CashPvgReceiptManualDiscount {
            get {
                return ResourceManager.GetString("CashPvgReceiptManualDiscount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в ручную скидку на чек.
        /// </summary>
        internal static string CashPvgReceiptManualDiscountEnter {
            get {
                return ResourceManager.GetString("CashPvgReceiptManualDiscountEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ввод ручной скидки на чек.
        /// </summary>
        internal static string CashPvgReceiptManualDiscountInputEnter {
            get {
                return ResourceManager.GetString("CashPvgReceiptManualDiscountInputEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в тело чека возврата.
        /// </summary>
        internal static string CashPvgRefundBodyEnter {
            get {
                return ResourceManager.GetString("CashPvgRefundBodyEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Смена причины возврата.
        /// </summary>
        internal static string CashPvgRefundReasonChange {
            get {
                return ResourceManager.GetString("CashPvgRefundReasonChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ввод причины возврата.
        /// </summary>
        internal static string CashPvgRefundReasonEnter {
            get {
                return ResourceManager.GetString("CashPvgRefundReasonEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сброс всех количеств в чеке возврата.
        /// </summary>
        internal static string CashPvgRefundReceiptClearAllCount {
            get {
                return ResourceManager.GetString("CashPvgRefundReceiptClearAllCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Возврат всех позиций чека.
        /// </summary>
        internal static string CashPvgRefundReceiptSetAllCount {
            get {
                return ResourceManager.GetString("CashPvgRefundReceiptSetAllCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ввод количества в чеке возврата.
        /// </summary>
        internal static string CashPvgRefundReceiptSetCount {
            get {
                return ResourceManager.GetString("CashPvgRefundReceiptSetCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Снятие блокировки места.
        /// </summary>
        internal static string CashPvgReleaseBlockingPlace {
            get {
                return ResourceManager.GetString("CashPvgReleaseBlockingPlace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Снятие отметки о печати заказа.
        /// </summary>
        internal static string CashPvgReleasePrintOrderFlag {
            get {
                return ResourceManager.GetString("CashPvgReleasePrintOrderFlag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Печать отчета по сохраненным продажам.
        /// </summary>
        internal static string CashPvgReportPrintSavedSales {
            get {
                return ResourceManager.GetString("CashPvgReportPrintSavedSales", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Печать X-отчета.
        /// </summary>
        internal static string CashPvgReportPrintX {
            get {
                return ResourceManager.GetString("CashPvgReportPrintX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Печать X-отчета по товарам.
        /// </summary>
        internal static string CashPvgReportPrintXByArticle {
            get {
                return ResourceManager.GetString("CashPvgReportPrintXByArticle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Печать Z-отчета.
        /// </summary>
        internal static string CashPvgReportPrintZ {
            get {
                return ResourceManager.GetString("CashPvgReportPrintZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Печать периодического Z-отчета по датам.
        /// </summary>
        internal static string CashPvgReportPrintZByDate {
            get {
                return ResourceManager.GetString("CashPvgReportPrintZByDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Печать периодического Z-отчета по номерам.
        /// </summary>
        internal static string CashPvgReportPrintZByNumber {
            get {
                return ResourceManager.GetString("CashPvgReportPrintZByNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сохранение заказа.
        /// </summary>
        internal static string CashPvgSaveOrder {
            get {
                return ResourceManager.GetString("CashPvgSaveOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отложить чек.
        /// </summary>
        internal static string CashPvgSavePostponedReceipt {
            get {
                return ResourceManager.GetString("CashPvgSavePostponedReceipt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ввод причины отмены заказа.
        /// </summary>
        internal static string CashPvgSetCancelOrderReason {
            get {
                return ResourceManager.GetString("CashPvgSetCancelOrderReason", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ввод причины отмены позиции.
        /// </summary>
        internal static string CashPvgSetCancelReceiptItemReason {
            get {
                return ResourceManager.GetString("CashPvgSetCancelReceiptItemReason", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ввод количества гостей.
        /// </summary>
        internal static string CashPvgSetGuestCount {
            get {
                return ResourceManager.GetString("CashPvgSetGuestCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изменение настроек кассы.
        /// </summary>
        internal static string CashPvgSetSettings {
            get {
                return ResourceManager.GetString("CashPvgSetSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор официанта.
        /// </summary>
        internal static string CashPvgSetWaiter {
            get {
                return ResourceManager.GetString("CashPvgSetWaiter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Окно оператора банковского терминала.
        /// </summary>
        internal static string CashPvgShowBankTerminalUserForm {
            get {
                return ResourceManager.GetString("CashPvgShowBankTerminalUserForm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Просмотр счетов клиента.
        /// </summary>
        internal static string CashPvgShowClientAccountsInfo {
            get {
                return ResourceManager.GetString("CashPvgShowClientAccountsInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пользовательские отчеты принтера.
        /// </summary>
        internal static string CashPvgShowUserPrinterReport {
            get {
                return ResourceManager.GetString("CashPvgShowUserPrinterReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Синхронизация налогов с принтером.
        /// </summary>
        internal static string CashPvgSynchronizationPrinterTax {
            get {
                return ResourceManager.GetString("CashPvgSynchronizationPrinterTax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Синхронизация времени с принтером.
        /// </summary>
        internal static string CashPvgSynchronizationPrinterTime {
            get {
                return ResourceManager.GetString("CashPvgSynchronizationPrinterTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Приостановка тарификации.
        /// </summary>
        internal static string CashPvgTarifficationPause {
            get {
                return ResourceManager.GetString("CashPvgTarifficationPause", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запуск тарификации.
        /// </summary>
        internal static string CashPvgTarifficationStart {
            get {
                return ResourceManager.GetString("CashPvgTarifficationStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Остановка тарификации.
        /// </summary>
        internal static string CashPvgTarifficationStop {
            get {
                return ResourceManager.GetString("CashPvgTarifficationStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Работа с заказами всех кассиров.
        /// </summary>
        internal static string CashPvgWorkAllCashierOrder {
            get {
                return ResourceManager.GetString("CashPvgWorkAllCashierOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на © QuaneRen. Все права защищены..
        /// </summary>
        internal static string Copyright {
            get {
                return ResourceManager.GetString("Copyright", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Обратные запросы.
        /// </summary>
        internal static string DocManagerBackRequestGroup {
            get {
                return ResourceManager.GetString("DocManagerBackRequestGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Документы.
        /// </summary>
        internal static string DocManagerDocumentsGroup {
            get {
                return ResourceManager.GetString("DocManagerDocumentsGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Менеджер документов.
        /// </summary>
        internal static string DocManagerGroup {
            get {
                return ResourceManager.GetString("DocManagerGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Настройки.
        /// </summary>
        internal static string DocManagerSettingsGroup {
            get {
                return ResourceManager.GetString("DocManagerSettingsGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка открытия таблицы {0} для чтения..
        /// </summary>
        internal static string ErrOpenTableRS {
            get {
                return ResourceManager.GetString("ErrOpenTableRS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Таблица {0} не открыта для чтения..
        /// </summary>
        internal static string ErrRSNotOpen {
            get {
                return ResourceManager.GetString("ErrRSNotOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не найден файл настроек: .
        /// </summary>
        internal static string FileSettingsNotFound {
            get {
                return ResourceManager.GetString("FileSettingsNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Количество колонок внешнего ключа не совпадает с количеством колонок, на которые он ссылается..
        /// </summary>
        internal static string FKColumnsCountMismatch {
            get {
                return ResourceManager.GetString("FKColumnsCountMismatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пятница.
        /// </summary>
        internal static string Friday {
            get {
                return ResourceManager.GetString("Friday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверный день недели: .
        /// </summary>
        internal static string InvalidDayOfWeek {
            get {
                return ResourceManager.GetString("InvalidDayOfWeek", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Метод {0} вызван не в том контексте.
        /// </summary>
        internal static string InvalidThreadOperationOrder {
            get {
                return ResourceManager.GetString("InvalidThreadOperationOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Понедельник.
        /// </summary>
        internal static string Monday {
            get {
                return ResourceManager.GetString("Monday", resourceCulture);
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
        ///   Ищет локализованную строку, похожую на Код товара дополнительной позиции чека.
        /// </summary>
        internal static string NumPropertyAdditionalReceiptItemArtCode {
            get {
                return ResourceManager.GetString("NumPropertyAdditionalReceiptItemArtCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Код товара второй дополнительной позиции чека.
        /// </summary>
        internal static string NumPropertyAdditionalReceiptItemArtCode2 {
            get {
                return ResourceManager.GetString("NumPropertyAdditionalReceiptItemArtCode2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Процент надбавки.
        /// </summary>
        internal static string NumPropertyAdditionPercent {
            get {
                return ResourceManager.GetString("NumPropertyAdditionPercent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Возрастное ограничение.
        /// </summary>
        internal static string NumPropertyHasAgeRestriction {
            get {
                return ResourceManager.GetString("NumPropertyHasAgeRestriction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Противокражное устройство.
        /// </summary>
        internal static string NumPropertyHasAntiShopliftingDevice {
            get {
                return ResourceManager.GetString("NumPropertyHasAntiShopliftingDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Надбавка.
        /// </summary>
        internal static string NumPropertyIsAddition {
            get {
                return ResourceManager.GetString("NumPropertyIsAddition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тарифицируемый товар.
        /// </summary>
        internal static string NumPropertyIsTariffication {
            get {
                return ResourceManager.GetString("NumPropertyIsTariffication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Билет.
        /// </summary>
        internal static string NumPropertyIsTicket {
            get {
                return ResourceManager.GetString("NumPropertyIsTicket", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ввод номера партии.
        /// </summary>
        internal static string NumPropertyNeedPartyNumberEnter {
            get {
                return ResourceManager.GetString("NumPropertyNeedPartyNumberEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ввод серийного номера.
        /// </summary>
        internal static string NumPropertyNeedSerialNumberEnter {
            get {
                return ResourceManager.GetString("NumPropertyNeedSerialNumberEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Без цены.
        /// </summary>
        internal static string NumPropertyNoPrice {
            get {
                return ResourceManager.GetString("NumPropertyNoPrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Без количества.
        /// </summary>
        internal static string NumPropertyNoQuantity {
            get {
                return ResourceManager.GetString("NumPropertyNoQuantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нефискальная продажа.
        /// </summary>
        internal static string NumPropertySaleNoFiscal {
            get {
                return ResourceManager.GetString("NumPropertySaleNoFiscal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Гарантийный срок.
        /// </summary>
        internal static string NumPropertyWarrantyPeriod {
            get {
                return ResourceManager.GetString("NumPropertyWarrantyPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Параметр {0} отсутствует в списке..
        /// </summary>
        internal static string ParamAbsentInList {
            get {
                return ResourceManager.GetString("ParamAbsentInList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Параметр {0} уже есть в списке..
        /// </summary>
        internal static string ParamAlreadyInList {
            get {
                return ResourceManager.GetString("ParamAlreadyInList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Просмотр.
        /// </summary>
        internal static string PermissionBrowse {
            get {
                return ResourceManager.GetString("PermissionBrowse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Просмотр удаленных.
        /// </summary>
        internal static string PermissionBrowseDeleted {
            get {
                return ResourceManager.GetString("PermissionBrowseDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изменение списка товаров задания.
        /// </summary>
        internal static string PermissionCanModifyTaskGoodsList {
            get {
                return ResourceManager.GetString("PermissionCanModifyTaskGoodsList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Закрытие документа.
        /// </summary>
        internal static string PermissionCloseDocument {
            get {
                return ResourceManager.GetString("PermissionCloseDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Закрытие документа с расхождением.
        /// </summary>
        internal static string PermissionCloseDocumentWithDifference {
            get {
                return ResourceManager.GetString("PermissionCloseDocumentWithDifference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Создание.
        /// </summary>
        internal static string PermissionCreate {
            get {
                return ResourceManager.GetString("PermissionCreate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Создание на основании.
        /// </summary>
        internal static string PermissionCreateByParent {
            get {
                return ResourceManager.GetString("PermissionCreateByParent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Создание документа по оплаченному счету.
        /// </summary>
        internal static string PermissionCreateDocByBillPaid {
            get {
                return ResourceManager.GetString("PermissionCreateDocByBillPaid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Создание документа по расходному кассовому ордеру.
        /// </summary>
        internal static string PermissionCreateDocByCashOut {
            get {
                return ResourceManager.GetString("PermissionCreateDocByCashOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Создание документа по расходной накладной.
        /// </summary>
        internal static string PermissionCreateDocByExpenditure {
            get {
                return ResourceManager.GetString("PermissionCreateDocByExpenditure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Создание документа по приходной накладной.
        /// </summary>
        internal static string PermissionCreateDocByReceipt {
            get {
                return ResourceManager.GetString("PermissionCreateDocByReceipt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Создание задания.
        /// </summary>
        internal static string PermissionCreateTask {
            get {
                return ResourceManager.GetString("PermissionCreateTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Удаление.
        /// </summary>
        internal static string PermissionDelete {
            get {
                return ResourceManager.GetString("PermissionDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Удаление закрытого документа.
        /// </summary>
        internal static string PermissionDeleteClosedDoc {
            get {
                return ResourceManager.GetString("PermissionDeleteClosedDoc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Удаление открытого документа.
        /// </summary>
        internal static string PermissionDeleteOpenDoc {
            get {
                return ResourceManager.GetString("PermissionDeleteOpenDoc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Удаление задания.
        /// </summary>
        internal static string PermissionDeleteTask {
            get {
                return ResourceManager.GetString("PermissionDeleteTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Загрузка результатов задания.
        /// </summary>
        internal static string PermissionImportTaskResults {
            get {
                return ResourceManager.GetString("PermissionImportTaskResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изменение.
        /// </summary>
        internal static string PermissionModify {
            get {
                return ResourceManager.GetString("PermissionModify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изменение тела документа.
        /// </summary>
        internal static string PermissionModifyDocBody {
            get {
                return ResourceManager.GetString("PermissionModifyDocBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изменение цены.
        /// </summary>
        internal static string PermissionModifyPrice {
            get {
                return ResourceManager.GetString("PermissionModifyPrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изменение результатов задания.
        /// </summary>
        internal static string PermissionModifyTaskResults {
            get {
                return ResourceManager.GetString("PermissionModifyTaskResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Типы счетов.
        /// </summary>
        internal static string PermissionObjectAccountType {
            get {
                return ResourceManager.GetString("PermissionObjectAccountType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Горячие клавиши товаров.
        /// </summary>
        internal static string PermissionObjectArtHotKey {
            get {
                return ResourceManager.GetString("PermissionObjectArtHotKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Наборы горячих клавиш.
        /// </summary>
        internal static string PermissionObjectArtHotKeySet {
            get {
                return ResourceManager.GetString("PermissionObjectArtHotKeySet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Штрих-коды.
        /// </summary>
        internal static string PermissionObjectBarc {
            get {
                return ResourceManager.GetString("PermissionObjectBarc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Счета на оплату.
        /// </summary>
        internal static string PermissionObjectBillToPay {
            get {
                return ResourceManager.GetString("PermissionObjectBillToPay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Двоичные данные.
        /// </summary>
        internal static string PermissionObjectBinaryData {
            get {
                return ResourceManager.GetString("PermissionObjectBinaryData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Бонусы.
        /// </summary>
        internal static string PermissionObjectBonus {
            get {
                return ResourceManager.GetString("PermissionObjectBonus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Бонусные акции.
        /// </summary>
        internal static string PermissionObjectBonusOffer {
            get {
                return ResourceManager.GetString("PermissionObjectBonusOffer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Кассиры.
        /// </summary>
        internal static string PermissionObjectCashier {
            get {
                return ResourceManager.GetString("PermissionObjectCashier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Группы кассиров.
        /// </summary>
        internal static string PermissionObjectCashierGrp {
            get {
                return ResourceManager.GetString("PermissionObjectCashierGrp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Приходные кассовые ордера.
        /// </summary>
        internal static string PermissionObjectCashInOrder {
            get {
                return ResourceManager.GetString("PermissionObjectCashInOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Расходные кассовые ордера.
        /// </summary>
        internal static string PermissionObjectCashOutOrder {
            get {
                return ResourceManager.GetString("PermissionObjectCashOutOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Профили касс.
        /// </summary>
        internal static string PermissionObjectCashProfile {
            get {
                return ResourceManager.GetString("PermissionObjectCashProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Распределение клиентов.
        /// </summary>
        internal static string PermissionObjectClientDistribute {
            get {
                return ResourceManager.GetString("PermissionObjectClientDistribute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Анкеты клиентов.
        /// </summary>
        internal static string PermissionObjectClientForm {
            get {
                return ResourceManager.GetString("PermissionObjectClientForm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Клиенты.
        /// </summary>
        internal static string PermissionObjectClnt {
            get {
                return ResourceManager.GetString("PermissionObjectClnt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Группы клиентов.
        /// </summary>
        internal static string PermissionObjectClntGrp {
            get {
                return ResourceManager.GetString("PermissionObjectClntGrp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контрагенты.
        /// </summary>
        internal static string PermissionObjectCompany {
            get {
                return ResourceManager.GetString("PermissionObjectCompany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Группы контрагентов.
        /// </summary>
        internal static string PermissionObjectCompanyGrp {
            get {
                return ResourceManager.GetString("PermissionObjectCompanyGrp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Валюты.
        /// </summary>
        internal static string PermissionObjectCurrency {
            get {
                return ResourceManager.GetString("PermissionObjectCurrency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дисконтные карты.
        /// </summary>
        internal static string PermissionObjectDcard {
            get {
                return ResourceManager.GetString("PermissionObjectDcard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Заказы на доставку.
        /// </summary>
        internal static string PermissionObjectDeliveryOrder {
            get {
                return ResourceManager.GetString("PermissionObjectDeliveryOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Скидки.
        /// </summary>
        internal static string PermissionObjectDisc {
            get {
                return ResourceManager.GetString("PermissionObjectDisc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Акты списания.
        /// </summary>
        internal static string PermissionObjectDiscardingCertificate {
            get {
                return ResourceManager.GetString("PermissionObjectDiscardingCertificate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Скидочные акции.
        /// </summary>
        internal static string PermissionObjectDiscOffer {
            get {
                return ResourceManager.GetString("PermissionObjectDiscOffer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Общие настройки менеджера документов.
        /// </summary>
        internal static string PermissionObjectDocManagerCommonSettings {
            get {
                return ResourceManager.GetString("PermissionObjectDocManagerCommonSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Расходные накладные.
        /// </summary>
        internal static string PermissionObjectExpenditure {
            get {
                return ResourceManager.GetString("PermissionObjectExpenditure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Возвратные накладные.
        /// </summary>
        internal static string PermissionObjectExpenditureRefund {
            get {
                return ResourceManager.GetString("PermissionObjectExpenditureRefund", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дополнительные группы.
        /// </summary>
        internal static string PermissionObjectExtGrp {
            get {
                return ResourceManager.GetString("PermissionObjectExtGrp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Фирмы.
        /// </summary>
        internal static string PermissionObjectFirm {
            get {
                return ResourceManager.GetString("PermissionObjectFirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Общие настройки.
        /// </summary>
        internal static string PermissionObjectGeneralSettings {
            get {
                return ResourceManager.GetString("PermissionObjectGeneralSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Залы.
        /// </summary>
        internal static string PermissionObjectHall {
            get {
                return ResourceManager.GetString("PermissionObjectHall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Инвентаризации.
        /// </summary>
        internal static string PermissionObjectInventory {
            get {
                return ResourceManager.GetString("PermissionObjectInventory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Приходные накладные.
        /// </summary>
        internal static string PermissionObjectInvoice {
            get {
                return ResourceManager.GetString("PermissionObjectInvoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Клубы лояльности.
        /// </summary>
        internal static string PermissionObjectLoyaltyClub {
            get {
                return ResourceManager.GetString("PermissionObjectLoyaltyClub", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Группы модификаторов.
        /// </summary>
        internal static string PermissionObjectModGrp {
            get {
                return ResourceManager.GetString("PermissionObjectModGrp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Информационные сообщения.
        /// </summary>
        internal static string PermissionObjectMsgSub {
            get {
                return ResourceManager.GetString("PermissionObjectMsgSub", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Условия информационных сообщений.
        /// </summary>
        internal static string PermissionObjectMsgSubCond {
            get {
                return ResourceManager.GetString("PermissionObjectMsgSubCond", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не найдено название объекта прав {0}..
        /// </summary>
        internal static string PermissionObjectNameNotFound {
            get {
                return ResourceManager.GetString("PermissionObjectNameNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Номенклатура.
        /// </summary>
        internal static string PermissionObjectNomenclature {
            get {
                return ResourceManager.GetString("PermissionObjectNomenclature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не найдены права для объекта {0}..
        /// </summary>
        internal static string PermissionObjectNotFound {
            get {
                return ResourceManager.GetString("PermissionObjectNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нумераторы.
        /// </summary>
        internal static string PermissionObjectNumbers {
            get {
                return ResourceManager.GetString("PermissionObjectNumbers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Акции.
        /// </summary>
        internal static string PermissionObjectOffer {
            get {
                return ResourceManager.GetString("PermissionObjectOffer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Схемы оплаты.
        /// </summary>
        internal static string PermissionObjectPaymentScheme {
            get {
                return ResourceManager.GetString("PermissionObjectPaymentScheme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Уровни цен.
        /// </summary>
        internal static string PermissionObjectPrcLevel {
            get {
                return ResourceManager.GetString("PermissionObjectPrcLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Принтеры.
        /// </summary>
        internal static string PermissionObjectPrn {
            get {
                return ResourceManager.GetString("PermissionObjectPrn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Группы принтеров.
        /// </summary>
        internal static string PermissionObjectPrnGrp {
            get {
                return ResourceManager.GetString("PermissionObjectPrnGrp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Схемы печати.
        /// </summary>
        internal static string PermissionObjectPrnScheme {
            get {
                return ResourceManager.GetString("PermissionObjectPrnScheme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Группы свойств.
        /// </summary>
        internal static string PermissionObjectPropertyGrp {
            get {
                return ResourceManager.GetString("PermissionObjectPropertyGrp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Накладные перемещения.
        /// </summary>
        internal static string PermissionObjectRelocation {
            get {
                return ResourceManager.GetString("PermissionObjectRelocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Модули отчетов.
        /// </summary>
        internal static string PermissionObjectReportModule {
            get {
                return ResourceManager.GetString("PermissionObjectReportModule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Акции продаж.
        /// </summary>
        internal static string PermissionObjectSaleOffer {
            get {
                return ResourceManager.GetString("PermissionObjectSaleOffer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Торговые участки.
        /// </summary>
        internal static string PermissionObjectSarea {
            get {
                return ResourceManager.GetString("PermissionObjectSarea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пользователи.
        /// </summary>
        internal static string PermissionObjectSaUser {
            get {
                return ResourceManager.GetString("PermissionObjectSaUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Профили пользователей.
        /// </summary>
        internal static string PermissionObjectSaUserProfile {
            get {
                return ResourceManager.GetString("PermissionObjectSaUserProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отделы.
        /// </summary>
        internal static string PermissionObjectSDept {
            get {
                return ResourceManager.GetString("PermissionObjectSDept", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Строки.
        /// </summary>
        internal static string PermissionObjectStrings {
            get {
                return ResourceManager.GetString("PermissionObjectStrings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тара.
        /// </summary>
        internal static string PermissionObjectTare {
            get {
                return ResourceManager.GetString("PermissionObjectTare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Налоговые накладные.
        /// </summary>
        internal static string PermissionObjectTaxBill {
            get {
                return ResourceManager.GetString("PermissionObjectTaxBill", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Налоговые группы.
        /// </summary>
        internal static string PermissionObjectTaxGrp {
            get {
                return ResourceManager.GetString("PermissionObjectTaxGrp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Схемы тарификации.
        /// </summary>
        internal static string PermissionObjectTrfScheme {
            get {
                return ResourceManager.GetString("PermissionObjectTrfScheme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Время тарификации.
        /// </summary>
        internal static string PermissionObjectTrfTime {
            get {
                return ResourceManager.GetString("PermissionObjectTrfTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тексты и изображения.
        /// </summary>
        internal static string PermissionObjectTxtBin {
            get {
                return ResourceManager.GetString("PermissionObjectTxtBin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Единицы измерения.
        /// </summary>
        internal static string PermissionObjectUnit {
            get {
                return ResourceManager.GetString("PermissionObjectUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Склады.
        /// </summary>
        internal static string PermissionObjectWarehouse {
            get {
                return ResourceManager.GetString("PermissionObjectWarehouse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Печать открытого документа.
        /// </summary>
        internal static string PermissionPrintOpenedDoc {
            get {
                return ResourceManager.GetString("PermissionPrintOpenedDoc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Печать сличительной ведомости.
        /// </summary>
        internal static string PermissionPrintСollationStatement {
            get {
                return ResourceManager.GetString("PermissionPrintСollationStatement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сброс задания.
        /// </summary>
        internal static string PermissionResetTask {
            get {
                return ResourceManager.GetString("PermissionResetTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Восстановление.
        /// </summary>
        internal static string PermissionRestore {
            get {
                return ResourceManager.GetString("PermissionRestore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отправка обратного запроса.
        /// </summary>
        internal static string PermissionSendBackRequest {
            get {
                return ResourceManager.GetString("PermissionSendBackRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неизвестное право..
        /// </summary>
        internal static string PermissionUnknown {
            get {
                return ResourceManager.GetString("PermissionUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на  Таблица уже открыта для чтения..
        /// </summary>
        internal static string RSAlreadyOpen {
            get {
                return ResourceManager.GetString("RSAlreadyOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Справочники.
        /// </summary>
        internal static string SAManagerDirsChildGroup {
            get {
                return ResourceManager.GetString("SAManagerDirsChildGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Скидки и акции.
        /// </summary>
        internal static string SAManagerDiscChildGroup {
            get {
                return ResourceManager.GetString("SAManagerDiscChildGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дополнительные свойства.
        /// </summary>
        internal static string SAManagerExtendedPropertiesGroup {
            get {
                return ResourceManager.GetString("SAManagerExtendedPropertiesGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Менеджер торгового участка.
        /// </summary>
        internal static string SAManagerParentGroup {
            get {
                return ResourceManager.GetString("SAManagerParentGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Процессинговый центр.
        /// </summary>
        internal static string SAManagerPCGroup {
            get {
                return ResourceManager.GetString("SAManagerPCGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отчеты.
        /// </summary>
        internal static string SAManagerReportGroup {
            get {
                return ResourceManager.GetString("SAManagerReportGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пользователи и кассиры.
        /// </summary>
        internal static string SAManagerSaUsersAndCashiersGroup {
            get {
                return ResourceManager.GetString("SAManagerSaUsersAndCashiersGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Настройки.
        /// </summary>
        internal static string SAManagerSettingsGroup {
            get {
                return ResourceManager.GetString("SAManagerSettingsGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Настройки рабочего места.
        /// </summary>
        internal static string SAManagerWorkbenchSettingsGroup {
            get {
                return ResourceManager.GetString("SAManagerWorkbenchSettingsGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Суббота.
        /// </summary>
        internal static string Saturday {
            get {
                return ResourceManager.GetString("Saturday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сообщение клиенту.
        /// </summary>
        internal static string StrPropertyClntMessage {
            get {
                return ResourceManager.GetString("StrPropertyClntMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дополнительный текст.
        /// </summary>
        internal static string StrPropertyETxt {
            get {
                return ResourceManager.GetString("StrPropertyETxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Стоимость дополнительной позиции онлайн-товара.
        /// </summary>
        internal static string StrPropertyOnlineArticleAdditionalItemCost {
            get {
                return ResourceManager.GetString("StrPropertyOnlineArticleAdditionalItemCost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Наценка онлайн-товара.
        /// </summary>
        internal static string StrPropertyOnlineArticleMarkup {
            get {
                return ResourceManager.GetString("StrPropertyOnlineArticleMarkup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Информация для печати онлайн-товара.
        /// </summary>
        internal static string StrPropertyOnlineArticlePrintInfo {
            get {
                return ResourceManager.GetString("StrPropertyOnlineArticlePrintInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сервер онлайн-товара.
        /// </summary>
        internal static string StrPropertyOnlineArticleServerName {
            get {
                return ResourceManager.GetString("StrPropertyOnlineArticleServerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Идентификатор услуги онлайн-товара.
        /// </summary>
        internal static string StrPropertyOnlineArticleServiceId {
            get {
                return ResourceManager.GetString("StrPropertyOnlineArticleServiceId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Группа заказа.
        /// </summary>
        internal static string StrPropertyOrderGroupName {
            get {
                return ResourceManager.GetString("StrPropertyOrderGroupName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дополнительный текст упаковки.
        /// </summary>
        internal static string StrPropertyPackExtText {
            get {
                return ResourceManager.GetString("StrPropertyPackExtText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Воскресенье.
        /// </summary>
        internal static string Sunday {
            get {
                return ResourceManager.GetString("Sunday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Журнал событий в базе данных отключен..
        /// </summary>
        internal static string SysLogTurnedOff {
            get {
                return ResourceManager.GetString("SysLogTurnedOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Четверг.
        /// </summary>
        internal static string Thursday {
            get {
                return ResourceManager.GetString("Thursday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на QuaneRen.
        /// </summary>
        internal static string Trademark {
            get {
                return ResourceManager.GetString("Trademark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вторник.
        /// </summary>
        internal static string Tuesday {
            get {
                return ResourceManager.GetString("Tuesday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка без описания.
        /// </summary>
        internal static string UnknownException {
            get {
                return ResourceManager.GetString("UnknownException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неизвестный тип периода..
        /// </summary>
        internal static string UnknownPeriodType {
            get {
                return ResourceManager.GetString("UnknownPeriodType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Среда.
        /// </summary>
        internal static string Wednesday {
            get {
                return ResourceManager.GetString("Wednesday", resourceCulture);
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
    }
}
