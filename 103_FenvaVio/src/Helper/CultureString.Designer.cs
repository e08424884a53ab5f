namespace FenvaVio.Helper {
    /// <summary>
    ///   Класс ресурсов со строгой типизацией для поиска локализованных строк и пр.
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FenvaVio.Helper.CultureString", typeof(CultureString).Assembly);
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
        
        internal static string CancelReceipt {
            get {
                return ResourceManager.GetString("CancelReceipt", resourceCulture);
            }
        }
        
        internal static string CashIn {
            get {
                return ResourceManager.GetString("CashIn", resourceCulture);
            }
        }
        
        internal static string CashNo {
            get {
                return ResourceManager.GetString("CashNo", resourceCulture);
            }
        }
        
        internal static string CashOut {
            get {
                return ResourceManager.GetString("CashOut", resourceCulture);
            }
        }
        
        internal static string CorruptedPacketData {
            get {
                return ResourceManager.GetString("CorruptedPacketData", resourceCulture);
            }
        }
        
        internal static string CountError {
            get {
                return ResourceManager.GetString("CountError", resourceCulture);
            }
        }
        
        internal static string CurrencyName {
            get {
                return ResourceManager.GetString("CurrencyName", resourceCulture);
            }
        }
        
        internal static string Customer {
            get {
                return ResourceManager.GetString("Customer", resourceCulture);
            }
        }
        
        internal static string DocumentAlreadyOpen {
            get {
                return ResourceManager.GetString("DocumentAlreadyOpen", resourceCulture);
            }
        }
        
        internal static string DocumentNotOpen {
            get {
                return ResourceManager.GetString("DocumentNotOpen", resourceCulture);
            }
        }
        
        internal static string EmptyDataException {
            get {
                return ResourceManager.GetString("EmptyDataException", resourceCulture);
            }
        }
        
        internal static string Error1 {
            get {
                return ResourceManager.GetString("Error1", resourceCulture);
            }
        }
        
        internal static string Error10 {
            get {
                return ResourceManager.GetString("Error10", resourceCulture);
            }
        }
        
        internal static string Error11 {
            get {
                return ResourceManager.GetString("Error11", resourceCulture);
            }
        }
        
        internal static string Error12 {
            get {
                return ResourceManager.GetString("Error12", resourceCulture);
            }
        }
        
        internal static string Error13 {
            get {
                return ResourceManager.GetString("Error13", resourceCulture);
            }
        }
        
        internal static string Error14 {
            get {
                return ResourceManager.GetString("Error14", resourceCulture);
            }
        }
        
        internal static string Error15 {
            get {
                return ResourceManager.GetString("Error15", resourceCulture);
            }
        }
        
        internal static string Error16 {
            get {
                return ResourceManager.GetString("Error16", resourceCulture);
            }
        }
        
        internal static string Error17 {
            get {
                return ResourceManager.GetString("Error17", resourceCulture);
            }
        }
        
        internal static string Error18 {
            get {
                return ResourceManager.GetString("Error18", resourceCulture);
            }
        }
        
        internal static string Error19 {
            get {
                return ResourceManager.GetString("Error19", resourceCulture);
            }
        }
        
        internal static string Error2 {
            get {
                return ResourceManager.GetString("Error2", resourceCulture);
            }
        }
        
        internal static string Error20 {
            get {
                return ResourceManager.GetString("Error20", resourceCulture);
            }
        }
        
        internal static string Error21 {
            get {
                return ResourceManager.GetString("Error21", resourceCulture);
            }
        }
        
        internal static string Error22 {
            get {
                return ResourceManager.GetString("Error22", resourceCulture);
            }
        }
        
        internal static string Error23 {
            get {
                return ResourceManager.GetString("Error23", resourceCulture);
            }
        }
        
        internal static string Error24 {
            get {
                return ResourceManager.GetString("Error24", resourceCulture);
            }
        }
        
        internal static string Error25 {
            get {
                return ResourceManager.GetString("Error25", resourceCulture);
            }
        }
        
        internal static string Error26 {
            get {
                return ResourceManager.GetString("Error26", resourceCulture);
            }
        }
        
        internal static string Error27 {
            get {
                return ResourceManager.GetString("Error27", resourceCulture);
            }
        }
        
        internal static string Error28 {
            get {
                return ResourceManager.GetString("Error28", resourceCulture);
            }
        }
        
        internal static string Error29 {
            get {
                return ResourceManager.GetString("Error29", resourceCulture);
            }
        }
        
        internal static string Error3 {
            get {
                return ResourceManager.GetString("Error3", resourceCulture);
            }
        }
        
        internal static string Error30 {
            get {
                return ResourceManager.GetString("Error30", resourceCulture);
            }
        }
        
        internal static string Error31 {
            get {
                return ResourceManager.GetString("Error31", resourceCulture);
            }
        }
        
        internal static string Error32 {
            get {
                return ResourceManager.GetString("Error32", resourceCulture);
            }
        }
        
        internal static string Error34 {
            get {
                return ResourceManager.GetString("Error34", resourceCulture);
            }
        }
        
        internal static string Error35 {
            get {
                return ResourceManager.GetString("Error35", resourceCulture);
            }
        }
        
        internal static string Error36 {
            get {
                return ResourceManager.GetString("Error36", resourceCulture);
            }
        }
        
        internal static string Error4 {
            get {
                return ResourceManager.GetString("Error4", resourceCulture);
            }
        }
        
        internal static string Error5 {
            get {
                return ResourceManager.GetString("Error5", resourceCulture);
            }
        }
        
        internal static string Error6 {
            get {
                return ResourceManager.GetString("Error6", resourceCulture);
            }
        }
        
        internal static string Error7 {
            get {
                return ResourceManager.GetString("Error7", resourceCulture);
            }
        }
        
        internal static string Error8 {
            get {
                return ResourceManager.GetString("Error8", resourceCulture);
            }
        }
        
        internal static string Error9 {
            get {
                return ResourceManager.GetString("Error9", resourceCulture);
            }
        }
        
        internal static string FMError1 {
            get {
                return ResourceManager.GetString("FMError1", resourceCulture);
            }
        }
        
        internal static string FMError10 {
            get {
                return ResourceManager.GetString("FMError10", resourceCulture);
            }
        }
        
        internal static string FMError11 {
            get {
                return ResourceManager.GetString("FMError11", resourceCulture);
            }
        }
        
        internal static string FMError2 {
            get {
                return ResourceManager.GetString("FMError2", resourceCulture);
            }
        }
        
        internal static string FMError3 {
            get {
                return ResourceManager.GetString("FMError3", resourceCulture);
            }
        }
        
        internal static string FMError4 {
            get {
                return ResourceManager.GetString("FMError4", resourceCulture);
            }
        }
        
        internal static string FMError5 {
            get {
                return ResourceManager.GetString("FMError5", resourceCulture);
            }
        }
        
        internal static string FMError6 {
            get {
                return ResourceManager.GetString("FMError6", resourceCulture);
            }
        }
        
        internal static string FMError7 {
            get {
                return ResourceManager.GetString("FMError7", resourceCulture);
            }
        }
        
        internal static string FMError8 {
            get {
                return ResourceManager.GetString("FMError8", resourceCulture);
            }
        }
        
        internal static string FMError9 {
            get {
                return ResourceManager.GetString("FMError9", resourceCulture);
            }
        }
        
        internal static string IsAcknowledgesException {
            get {
                return ResourceManager.GetString("IsAcknowledgesException", resourceCulture);
            }
        }
        
        internal static string MaxData {
            get {
                return ResourceManager.GetString("MaxData", resourceCulture);
            }
        }
        
        internal static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        internal static string NotReadCountBytes {
            get {
                return ResourceManager.GetString("NotReadCountBytes", resourceCulture);
            }
        }
        
        internal static string NotReadResult {
            get {
                return ResourceManager.GetString("NotReadResult", resourceCulture);
            }
        }
        
        internal static string NotTrueTestDataPacket {
            get {
                return ResourceManager.GetString("NotTrueTestDataPacket", resourceCulture);
            }
        }
        
        internal static string NotWriteResult {
            get {
                return ResourceManager.GetString("NotWriteResult", resourceCulture);
            }
        }
        
        internal static string PaymentComentCard {
            get {
                return ResourceManager.GetString("PaymentComentCard", resourceCulture);
            }
        }
        
        internal static string PaymentComentCash {
            get {
                return ResourceManager.GetString("PaymentComentCash", resourceCulture);
            }
        }
        
        internal static string PaymentComentCheck {
            get {
                return ResourceManager.GetString("PaymentComentCheck", resourceCulture);
            }
        }
        
        internal static string PaymentComentCredit {
            get {
                return ResourceManager.GetString("PaymentComentCredit", resourceCulture);
            }
        }
        
        internal static string PaymentNotCorrect {
            get {
                return ResourceManager.GetString("PaymentNotCorrect", resourceCulture);
            }
        }
        
        internal static string PaymentNotFound {
            get {
                return ResourceManager.GetString("PaymentNotFound", resourceCulture);
            }
        }
        
        internal static string PrinterAlreadyOpen {
            get {
                return ResourceManager.GetString("PrinterAlreadyOpen", resourceCulture);
            }
        }
        
        internal static string PrinterNotOpen {
            get {
                return ResourceManager.GetString("PrinterNotOpen", resourceCulture);
            }
        }
        
        internal static string PrinterNotPort {
            get {
                return ResourceManager.GetString("PrinterNotPort", resourceCulture);
            }
        }
        
        internal static string PrinterType {
            get {
                return ResourceManager.GetString("PrinterType", resourceCulture);
            }
        }
        
        internal static string Refund {
            get {
                return ResourceManager.GetString("Refund", resourceCulture);
            }
        }
        
        internal static string ReportNotSupport {
            get {
                return ResourceManager.GetString("ReportNotSupport", resourceCulture);
            }
        }
        
        internal static string SdError1 {
            get {
                return ResourceManager.GetString("SdError1", resourceCulture);
            }
        }
        
        internal static string SdError10 {
            get {
                return ResourceManager.GetString("SdError10", resourceCulture);
            }
        }
        
        internal static string SdError11 {
            get {
                return ResourceManager.GetString("SdError11", resourceCulture);
            }
        }
        
        internal static string SdError12 {
            get {
                return ResourceManager.GetString("SdError12", resourceCulture);
            }
        }
        
        internal static string SdError13 {
            get {
                return ResourceManager.GetString("SdError13", resourceCulture);
            }
        }
        
        internal static string SdError14 {
            get {
                return ResourceManager.GetString("SdError14", resourceCulture);
            }
        }
        
        internal static string SdError15 {
            get {
                return ResourceManager.GetString("SdError15", resourceCulture);
            }
        }
        
        internal static string SdError16 {
            get {
                return ResourceManager.GetString("SdError16", resourceCulture);
            }
        }
        
        internal static string SdError17 {
            get {
                return ResourceManager.GetString("SdError17", resourceCulture);
            }
        }
        
        internal static string SdError18 {
            get {
                return ResourceManager.GetString("SdError18", resourceCulture);
            }
        }
        
        internal static string SdError19 {
            get {
                return ResourceManager.GetString("SdError19", resourceCulture);
            }
        }
        
        internal static string SdError2 {
            get {
                return ResourceManager.GetString("SdError2", resourceCulture);
            }
        }
        
        internal static string SdError3 {
            get {
                return ResourceManager.GetString("SdError3", resourceCulture);
            }
        }
        
        internal static string SdError4 {
            get {
                return ResourceManager.GetString("SdError4", resourceCulture);
            }
        }
        
        internal static string SdError5 {
            get {
                return ResourceManager.GetString("SdError5", resourceCulture);
            }
        }
        
        internal static string SdError6 {
            get {
                return ResourceManager.GetString("SdError6", resourceCulture);
            }
        }
        
        internal static string SdError7 {
            get {
                return ResourceManager.GetString("SdError7", resourceCulture);
            }
        }
        
        internal static string SdError8 {
            get {
                return ResourceManager.GetString("SdError8", resourceCulture);
            }
        }
        
        internal static string SdError9 {
            get {
                return ResourceManager.GetString("SdError9", resourceCulture);
            }
        }
        
        internal static string SknoError1 {
            get {
                return ResourceManager.GetString("SknoError1", resourceCulture);
            }
        }
        
        internal static string SknoError10 {
            get {
                return ResourceManager.GetString("SknoError10", resourceCulture);
            }
        }
        
        internal static string SknoError11 {
            get {
                return ResourceManager.GetString("SknoError11", resourceCulture);
            }
        }
        
        internal static string SknoError12 {
            get {
                return ResourceManager.GetString("SknoError12", resourceCulture);
            }
        }
        
        internal static string SknoError13 {
            get {
                return ResourceManager.GetString("SknoError13", resourceCulture);
            }
        }
        
        internal static string SknoError14 {
            get {
                return ResourceManager.GetString("SknoError14", resourceCulture);
            }
        }
        
        internal static string SknoError2 {
            get {
                return ResourceManager.GetString("SknoError2", resourceCulture);
            }
        }
        
        internal static string SknoError3 {
            get {
                return ResourceManager.GetString("SknoError3", resourceCulture);
            }
        }
        
        internal static string SknoError4 {
            get {
                return ResourceManager.GetString("SknoError4", resourceCulture);
            }
        }
        
        internal static string SknoError5 {
            get {
                return ResourceManager.GetString("SknoError5", resourceCulture);
            }
        }
        
        internal static string SknoError6 {
            get {
                return ResourceManager.GetString("SknoError6", resourceCulture);
            }
        }
        
        internal static string SknoError7 {
            get {
                return ResourceManager.GetString("SknoError7", resourceCulture);
            }
        }
        
        internal static string SknoError8 {
            get {
                return ResourceManager.GetString("SknoError8", resourceCulture);
            }
        }
        
        internal static string SknoError9 {
            get {
                return ResourceManager.GetString("SknoError9", resourceCulture);
            }
        }
        
        internal static string Speed {
            get {
                return ResourceManager.GetString("Speed", resourceCulture);
            }
        }
        
        internal static string SpeedRs232NotCorrect {
            get {
                return ResourceManager.GetString("SpeedRs232NotCorrect", resourceCulture);
            }
        }
        
        internal static string Sum {
            get {
                return ResourceManager.GetString("Sum", resourceCulture);
            }
        }
        
        internal static string TestReceipt {
            get {
                return ResourceManager.GetString("TestReceipt", resourceCulture);
            }
        }
        
        internal static string UnknownError {
            get {
                return ResourceManager.GetString("UnknownError", resourceCulture);
            }
        }
        
        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
    }
}
