#pragma warning disable 1591

namespace QuaneRen.Devices.Printers.WelteVan {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class CultureStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CultureStrings() {
        }
        
        /// <summary>
        ///   Возврат кэшированного экземпляра ResourceManager, используемого этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuaneRen.Devices.Printers.WelteVan.CultureStrings", typeof(CultureStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Переопределяет свойство CurrentUICulture текущего потока для всех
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
        
        internal static string AddPaymentSums {
            get {
                return ResourceManager.GetString("AddPaymentSums", resourceCulture);
            }
        }
        
        internal static string Cashier {
            get {
                return ResourceManager.GetString("Cashier", resourceCulture);
            }
        }
        
        internal static string CashNo {
            get {
                return ResourceManager.GetString("CashNo", resourceCulture);
            }
        }
        
        internal static string CopyNo {
            get {
                return ResourceManager.GetString("CopyNo", resourceCulture);
            }
        }
        
        internal static string CorruptPacketPacket {
            get {
                return ResourceManager.GetString("CorruptPacketPacket", resourceCulture);
            }
        }
        
        internal static string Customer {
            get {
                return ResourceManager.GetString("Customer", resourceCulture);
            }
        }
        
        internal static string DateTimeCorrupt {
            get {
                return ResourceManager.GetString("DateTimeCorrupt", resourceCulture);
            }
        }
        
        internal static string DeviceFriendlyName {
            get {
                return ResourceManager.GetString("DeviceFriendlyName", resourceCulture);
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
        
        internal static string ErrorReciveTax {
            get {
                return ResourceManager.GetString("ErrorReciveTax", resourceCulture);
            }
        }
        
        internal static string FiscalMemoryFailed {
            get {
                return ResourceManager.GetString("FiscalMemoryFailed", resourceCulture);
            }
        }
        
        internal static string FunctionBlocking {
            get {
                return ResourceManager.GetString("FunctionBlocking", resourceCulture);
            }
        }
        
        internal static string FunctionNotSupport {
            get {
                return ResourceManager.GetString("FunctionNotSupport", resourceCulture);
            }
        }
        
        internal static string IndicatorError {
            get {
                return ResourceManager.GetString("IndicatorError", resourceCulture);
            }
        }
        
        internal static string LowVoltage {
            get {
                return ResourceManager.GetString("LowVoltage", resourceCulture);
            }
        }
        
        internal static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        internal static string NotCloseRecNotMoney {
            get {
                return ResourceManager.GetString("NotCloseRecNotMoney", resourceCulture);
            }
        }
        
        internal static string NotRecive {
            get {
                return ResourceManager.GetString("NotRecive", resourceCulture);
            }
        }
        
        internal static string NotReciveTax {
            get {
                return ResourceManager.GetString("NotReciveTax", resourceCulture);
            }
        }
        
        internal static string NullReceipt {
            get {
                return ResourceManager.GetString("NullReceipt", resourceCulture);
            }
        }
        
        internal static string PaperOut {
            get {
                return ResourceManager.GetString("PaperOut", resourceCulture);
            }
        }
        
        internal static string PrinterAlreadyOpen {
            get {
                return ResourceManager.GetString("PrinterAlreadyOpen", resourceCulture);
            }
        }
        
        internal static string PrinterBusy {
            get {
                return ResourceManager.GetString("PrinterBusy", resourceCulture);
            }
        }
        
        internal static string PrinterNotOpen {
            get {
                return ResourceManager.GetString("PrinterNotOpen", resourceCulture);
            }
        }
        
        internal static string PrinterNotReady {
            get {
                return ResourceManager.GetString("PrinterNotReady", resourceCulture);
            }
        }
        
        internal static string PrintShortZReport {
            get {
                return ResourceManager.GetString("PrintShortZReport", resourceCulture);
            }
        }
        
        internal static string QuantityTooMuch {
            get {
                return ResourceManager.GetString("QuantityTooMuch", resourceCulture);
            }
        }
        
        internal static string ReceiptCantClose {
            get {
                return ResourceManager.GetString("ReceiptCantClose", resourceCulture);
            }
        }
        
        internal static string ReceiptNo {
            get {
                return ResourceManager.GetString("ReceiptNo", resourceCulture);
            }
        }
        
        internal static string ReciveBatPacket {
            get {
                return ResourceManager.GetString("ReciveBatPacket", resourceCulture);
            }
        }
        
        internal static string ReciveNo {
            get {
                return ResourceManager.GetString("ReciveNo", resourceCulture);
            }
        }
        
        internal static string RefundByReceipt {
            get {
                return ResourceManager.GetString("RefundByReceipt", resourceCulture);
            }
        }
        
        internal static string Rest {
            get {
                return ResourceManager.GetString("Rest", resourceCulture);
            }
        }
        
        internal static string SmenaTooLong {
            get {
                return ResourceManager.GetString("SmenaTooLong", resourceCulture);
            }
        }
        
        internal static string String1 {
            get {
                return ResourceManager.GetString("String1", resourceCulture);
            }
        }
        
        internal static string String10 {
            get {
                return ResourceManager.GetString("String10", resourceCulture);
            }
        }
        
        internal static string String11 {
            get {
                return ResourceManager.GetString("String11", resourceCulture);
            }
        }
        
        internal static string String12 {
            get {
                return ResourceManager.GetString("String12", resourceCulture);
            }
        }
        
        internal static string String13 {
            get {
                return ResourceManager.GetString("String13", resourceCulture);
            }
        }
        
        internal static string String14 {
            get {
                return ResourceManager.GetString("String14", resourceCulture);
            }
        }
        
        internal static string String15 {
            get {
                return ResourceManager.GetString("String15", resourceCulture);
            }
        }
        
        internal static string String16 {
            get {
                return ResourceManager.GetString("String16", resourceCulture);
            }
        }
        
        internal static string String17 {
            get {
                return ResourceManager.GetString("String17", resourceCulture);
            }
        }
        
        internal static string String18 {
            get {
                return ResourceManager.GetString("String18", resourceCulture);
            }
        }
        
        internal static string String19 {
            get {
                return ResourceManager.GetString("String19", resourceCulture);
            }
        }
        
        internal static string String2 {
            get {
                return ResourceManager.GetString("String2", resourceCulture);
            }
        }
        
        internal static string String20 {
            get {
                return ResourceManager.GetString("String20", resourceCulture);
            }
        }
        
        internal static string String21 {
            get {
                return ResourceManager.GetString("String21", resourceCulture);
            }
        }
        
        internal static string String22 {
            get {
                return ResourceManager.GetString("String22", resourceCulture);
            }
        }
        
        internal static string String23 {
            get {
                return ResourceManager.GetString("String23", resourceCulture);
            }
        }
        
        internal static string String24 {
            get {
                return ResourceManager.GetString("String24", resourceCulture);
            }
        }
        
        internal static string String25 {
            get {
                return ResourceManager.GetString("String25", resourceCulture);
            }
        }
        
        internal static string String26 {
            get {
                return ResourceManager.GetString("String26", resourceCulture);
            }
        }
        
        internal static string String27 {
            get {
                return ResourceManager.GetString("String27", resourceCulture);
            }
        }
        
        internal static string String28 {
            get {
                return ResourceManager.GetString("String28", resourceCulture);
            }
        }
        
        internal static string String29 {
            get {
                return ResourceManager.GetString("String29", resourceCulture);
            }
        }
        
        internal static string String3 {
            get {
                return ResourceManager.GetString("String3", resourceCulture);
            }
        }
        
        internal static string String30 {
            get {
                return ResourceManager.GetString("String30", resourceCulture);
            }
        }
        
        internal static string String31 {
            get {
                return ResourceManager.GetString("String31", resourceCulture);
            }
        }
        
        internal static string String32 {
            get {
                return ResourceManager.GetString("String32", resourceCulture);
            }
        }
        
        internal static string String33 {
            get {
                return ResourceManager.GetString("String33", resourceCulture);
            }
        }
        
        internal static string String34 {
            get {
                return ResourceManager.GetString("String34", resourceCulture);
            }
        }
        
        internal static string String35 {
            get {
                return ResourceManager.GetString("String35", resourceCulture);
            }
        }
        
        internal static string String36 {
            get {
                return ResourceManager.GetString("String36", resourceCulture);
            }
        }
        
        internal static string String37 {
            get {
                return ResourceManager.GetString("String37", resourceCulture);
            }
        }
        
        internal static string String4 {
            get {
                return ResourceManager.GetString("String4", resourceCulture);
            }
        }
        
        internal static string String5 {
            get {
                return ResourceManager.GetString("String5", resourceCulture);
            }
        }
        
        internal static string String6 {
            get {
                return ResourceManager.GetString("String6", resourceCulture);
            }
        }
        
        internal static string String7 {
            get {
                return ResourceManager.GetString("String7", resourceCulture);
            }
        }
        
        internal static string String8 {
            get {
                return ResourceManager.GetString("String8", resourceCulture);
            }
        }
        
        internal static string String9 {
            get {
                return ResourceManager.GetString("String9", resourceCulture);
            }
        }
        
        internal static string SummaToMuth {
            get {
                return ResourceManager.GetString("SummaToMuth", resourceCulture);
            }
        }
        
        internal static string UnknownNumbersType {
            get {
                return ResourceManager.GetString("UnknownNumbersType", resourceCulture);
            }
        }
        
        internal static string UnknownPayment {
            get {
                return ResourceManager.GetString("UnknownPayment", resourceCulture);
            }
        }
        
        internal static string UnknownTax {
            get {
                return ResourceManager.GetString("UnknownTax", resourceCulture);
            }
        }
        
        internal static string VersionNotSupport {
            get {
                return ResourceManager.GetString("VersionNotSupport", resourceCulture);
            }
        }
        
        internal static string VersionNotSupportForStatus {
            get {
                return ResourceManager.GetString("VersionNotSupportForStatus", resourceCulture);
            }
        }
        
        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
    }
}
