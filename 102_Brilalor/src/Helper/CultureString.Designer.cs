namespace Brilalor.Helper {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CultureString {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CultureString() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brilalor.Helper.CultureString", typeof(CultureString).Assembly);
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
        ///   Ищет локализованную строку, похожую на Документ аннулирован.
        /// </summary>
        internal static string CancelReceipt {
            get {
                return ResourceManager.GetString("CancelReceipt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Внесение.
        /// </summary>
        internal static string CashIn {
            get {
                return ResourceManager.GetString("CashIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Внемесение наличных.
        /// </summary>
        internal static string CashNo {
            get {
                return ResourceManager.GetString("CashNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выплата.
        /// </summary>
        internal static string CashOut {
            get {
                return ResourceManager.GetString("CashOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Принятые данные повреждены.
        /// </summary>
        internal static string CorruptedPacketData {
            get {
                return ResourceManager.GetString("CorruptedPacketData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрошенное количество бит данных больше, чем прочитано.
        /// </summary>
        internal static string CountError {
            get {
                return ResourceManager.GetString("CountError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Валюта.
        /// </summary>
        internal static string CurrencyName {
            get {
                return ResourceManager.GetString("CurrencyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Покупатель.
        /// </summary>
        internal static string Customer {
            get {
                return ResourceManager.GetString("Customer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Документ уже открыт.
        /// </summary>
        internal static string DocumentAlreadyOpen {
            get {
                return ResourceManager.GetString("DocumentAlreadyOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Документ не открыт.
        /// </summary>
        internal static string DocumentNotOpen {
            get {
                return ResourceManager.GetString("DocumentNotOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Принятая последовательность данных пустая.
        /// </summary>
        internal static string EmptyDataException {
            get {
                return ResourceManager.GetString("EmptyDataException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Общая ошибка.
        /// </summary>
        internal static string Error1 {
            get {
                return ResourceManager.GetString("Error1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Начало фискального чека невозможно.
        /// </summary>
        internal static string Error10 {
            get {
                return ResourceManager.GetString("Error10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не поддерживаемая комманда.
        /// </summary>
        internal static string Error11 {
            get {
                return ResourceManager.GetString("Error11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Переполнение буфера.
        /// </summary>
        internal static string Error12 {
            get {
                return ResourceManager.GetString("Error12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не достаточно прав для выполнения функции.
        /// </summary>
        internal static string Error13 {
            get {
                return ResourceManager.GetString("Error13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сумма аннулирования больше чем сумма фискального чека.
        /// </summary>
        internal static string Error14 {
            get {
                return ResourceManager.GetString("Error14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неккоректный фискальный сигнал.
        /// </summary>
        internal static string Error15 {
            get {
                return ResourceManager.GetString("Error15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на На дисплее не оплачено.
        /// </summary>
        internal static string Error16 {
            get {
                return ResourceManager.GetString("Error16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Val.
        /// </summary>
        internal static string Error17 {
            get {
                return ResourceManager.GetString("Error17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка аннулирования.
        /// </summary>
        internal static string Error18 {
            get {
                return ResourceManager.GetString("Error18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Чужое аннулирование.
        /// </summary>
        internal static string Error19 {
            get {
                return ResourceManager.GetString("Error19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неккоректная цена.
        /// </summary>
        internal static string Error2 {
            get {
                return ResourceManager.GetString("Error2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на не указан год фискального кристалла.
        /// </summary>
        internal static string Error20 {
            get {
                return ResourceManager.GetString("Error20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неккоректный заводской номер фискального кристалла.
        /// </summary>
        internal static string Error21 {
            get {
                return ResourceManager.GetString("Error21", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Фискальный регистратор заблокирован, проводиться процедура передачи данных.
        /// </summary>
        internal static string Error22 {
            get {
                return ResourceManager.GetString("Error22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Фискальный регистратор заблокирован, требуеться провести X-отчет.
        /// </summary>
        internal static string Error23 {
            get {
                return ResourceManager.GetString("Error23", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Фискальный регистратор заблокирован, требуеться провести Z-отчет.
        /// </summary>
        internal static string Error24 {
            get {
                return ResourceManager.GetString("Error24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Фискальный регистратор заблокирован, исчерпан лимит котрольной ленты.
        /// </summary>
        internal static string Error25 {
            get {
                return ResourceManager.GetString("Error25", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не задан Смешаный режим опреации.
        /// </summary>
        internal static string Error26 {
            get {
                return ResourceManager.GetString("Error26", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выплата невозможна, отсутствует сумма в денежном ящике.
        /// </summary>
        internal static string Error27 {
            get {
                return ResourceManager.GetString("Error27", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Фискальный регистратор не зарегистрирован и не дает вводить количество записей в электронном журнале.
        /// </summary>
        internal static string Error28 {
            get {
                return ResourceManager.GetString("Error28", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Печать отчета о регистрации невозможна, нестыковка данных фискального памяти и контрольного журнала или ошибки в их работе.
        /// </summary>
        internal static string Error29 {
            get {
                return ResourceManager.GetString("Error29", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Недостаточно бумаги.
        /// </summary>
        internal static string Error3 {
            get {
                return ResourceManager.GetString("Error3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Печать не возможна: исчерпана лента контрольного журнала.
        /// </summary>
        internal static string Error30 {
            get {
                return ResourceManager.GetString("Error30", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нажаты одновременно кнопки на ФР.
        /// </summary>
        internal static string Error31 {
            get {
                return ResourceManager.GetString("Error31", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Итог больше 9999999.99.
        /// </summary>
        internal static string Error4 {
            get {
                return ResourceManager.GetString("Error4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неккоректное количество.
        /// </summary>
        internal static string Error5 {
            get {
                return ResourceManager.GetString("Error5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Чек закрыт.
        /// </summary>
        internal static string Error6 {
            get {
                return ResourceManager.GetString("Error6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неккоректный код операции.
        /// </summary>
        internal static string Error7 {
            get {
                return ResourceManager.GetString("Error7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неккоректная скидка.
        /// </summary>
        internal static string Error8 {
            get {
                return ResourceManager.GetString("Error8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Чек не открыт.
        /// </summary>
        internal static string Error9 {
            get {
                return ResourceManager.GetString("Error9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на FM общая ошибка.
        /// </summary>
        internal static string FMError1 {
            get {
                return ResourceManager.GetString("FMError1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Условия окружающей среды выходят за допустимые параметры.
        /// </summary>
        internal static string FMError10 {
            get {
                return ResourceManager.GetString("FMError10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Заблокирован модуль.
        /// </summary>
        internal static string FMError11 {
            get {
                return ResourceManager.GetString("FMError11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Фискальная память заполнена.
        /// </summary>
        internal static string FMError2 {
            get {
                return ResourceManager.GetString("FMError2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на FM не заполнен.
        /// </summary>
        internal static string FMError3 {
            get {
                return ResourceManager.GetString("FMError3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка чтения FM.
        /// </summary>
        internal static string FMError4 {
            get {
                return ResourceManager.GetString("FMError4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сумма восстановления FM не равна сумма FM.
        /// </summary>
        internal static string FMError5 {
            get {
                return ResourceManager.GetString("FMError5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на FR не зарегестрирован, ошибка FM.
        /// </summary>
        internal static string FMError6 {
            get {
                return ResourceManager.GetString("FMError6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка записи доп. счетчиков FM.
        /// </summary>
        internal static string FMError7 {
            get {
                return ResourceManager.GetString("FMError7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нет заводского номера.
        /// </summary>
        internal static string FMError8 {
            get {
                return ResourceManager.GetString("FMError8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка разделения итога перед аннулизацией.
        /// </summary>
        internal static string FMError9 {
            get {
                return ResourceManager.GetString("FMError9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на onAcknowledgesal имеет положительный ответ.
        /// </summary>
        internal static string IsAcknowledgesException {
            get {
                return ResourceManager.GetString("IsAcknowledgesException", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Максимум {0} байт данных за одну отсылку.
        /// </summary>
        internal static string MaxData {
            get {
                return ResourceManager.GetString("MaxData", resourceCulture);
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
        ///   Ищет локализованную строку, похожую на Нет количество байт для чтения.
        /// </summary>
        internal static string NotReadCountBytes {
            get {
                return ResourceManager.GetString("NotReadCountBytes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нечего читать.
        /// </summary>
        internal static string NotReadResult {
            get {
                return ResourceManager.GetString("NotReadResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Принятая последовательность данных не является верной.
        /// </summary>
        internal static string NotTrueTestDataPacket {
            get {
                return ResourceManager.GetString("NotTrueTestDataPacket", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нежего писать.
        /// </summary>
        internal static string NotWriteResult {
            get {
                return ResourceManager.GetString("NotWriteResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Чек пустой.
        /// </summary>
        internal static string NullReceipt {
            get {
                return ResourceManager.GetString("NullReceipt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Безналичный.
        /// </summary>
        internal static string PaymentComentCard {
            get {
                return ResourceManager.GetString("PaymentComentCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Наличный.
        /// </summary>
        internal static string PaymentComentCash {
            get {
                return ResourceManager.GetString("PaymentComentCash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Чек.
        /// </summary>
        internal static string PaymentComentCheck {
            get {
                return ResourceManager.GetString("PaymentComentCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Кредит.
        /// </summary>
        internal static string PaymentComentCredit {
            get {
                return ResourceManager.GetString("PaymentComentCredit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Принтер уже подключен.
        /// </summary>
        internal static string PrinterAlreadyOpen {
            get {
                return ResourceManager.GetString("PrinterAlreadyOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Принтер не подключен.
        /// </summary>
        internal static string PrinterNotOpen {
            get {
                return ResourceManager.GetString("PrinterNotOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неккоректный COM порт.
        /// </summary>
        internal static string PrinterNotPort {
            get {
                return ResourceManager.GetString("PrinterNotPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тип принтера.
        /// </summary>
        internal static string PrinterType {
            get {
                return ResourceManager.GetString("PrinterType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Возврат.
        /// </summary>
        internal static string Refund {
            get {
                return ResourceManager.GetString("Refund", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сообщения не поддерживаються оборудованием.
        /// </summary>
        internal static string ReportNotSupport {
            get {
                return ResourceManager.GetString("ReportNotSupport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Общая ошибка SD.
        /// </summary>
        internal static string SdError1 {
            get {
                return ResourceManager.GetString("SdError1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 26 ошибка SD.
        /// </summary>
        internal static string SdError10 {
            get {
                return ResourceManager.GetString("SdError10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 25 ошибка SD.
        /// </summary>
        internal static string SdError11 {
            get {
                return ResourceManager.GetString("SdError11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 24 ошибка SD.
        /// </summary>
        internal static string SdError12 {
            get {
                return ResourceManager.GetString("SdError12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 23 ошибка SD.
        /// </summary>
        internal static string SdError13 {
            get {
                return ResourceManager.GetString("SdError13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 22 ошибка SD.
        /// </summary>
        internal static string SdError14 {
            get {
                return ResourceManager.GetString("SdError14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 21 ошибка SD.
        /// </summary>
        internal static string SdError15 {
            get {
                return ResourceManager.GetString("SdError15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 20 ошибка SD.
        /// </summary>
        internal static string SdError16 {
            get {
                return ResourceManager.GetString("SdError16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 17 ошибка SD.
        /// </summary>
        internal static string SdError17 {
            get {
                return ResourceManager.GetString("SdError17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 14 ошибка SD.
        /// </summary>
        internal static string SdError18 {
            get {
                return ResourceManager.GetString("SdError18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 10 ошибка SD.
        /// </summary>
        internal static string SdError19 {
            get {
                return ResourceManager.GetString("SdError19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 2 ошибка SD.
        /// </summary>
        internal static string SdError2 {
            get {
                return ResourceManager.GetString("SdError2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 9 ошибка SD.
        /// </summary>
        internal static string SdError3 {
            get {
                return ResourceManager.GetString("SdError3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 8 ошибка SD.
        /// </summary>
        internal static string SdError4 {
            get {
                return ResourceManager.GetString("SdError4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 7 ошибка SD.
        /// </summary>
        internal static string SdError5 {
            get {
                return ResourceManager.GetString("SdError5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 6 ошибка SD.
        /// </summary>
        internal static string SdError6 {
            get {
                return ResourceManager.GetString("SdError6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 5 ошибка SD.
        /// </summary>
        internal static string SdError7 {
            get {
                return ResourceManager.GetString("SdError7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 3 ошибка SD.
        /// </summary>
        internal static string SdError8 {
            get {
                return ResourceManager.GetString("SdError8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 1 ошибка SD.
        /// </summary>
        internal static string SdError9 {
            get {
                return ResourceManager.GetString("SdError9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Скоросць.
        /// </summary>
        internal static string Speed {
            get {
                return ResourceManager.GetString("Speed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Для протокола RS232 необходимо указать скорость принтера 9600;.
        /// </summary>
        internal static string SpeedRs232NotCorrect {
            get {
                return ResourceManager.GetString("SpeedRs232NotCorrect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сумма.
        /// </summary>
        internal static string Sum {
            get {
                return ResourceManager.GetString("Sum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на неизвестная ошибка.
        /// </summary>
        internal static string UnknownError {
            get {
                return ResourceManager.GetString("UnknownError", resourceCulture);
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
