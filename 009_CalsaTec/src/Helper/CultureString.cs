namespace CalsaTec.Helper {
    /// <summary>
    ///   Строки драйвера SA-97 (CultureString.resx); тексты ошибок SAError&lt;n&gt; и состояний
    ///   Status&lt;n&gt; Sa97Manager читает из того же ресурса по имени.
    /// </summary>
    internal class CultureString {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CalsaTec.Helper.CultureString", typeof(CultureString).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string CancelReceipt {
            get { return ResourceManager.GetString("CancelReceipt", resourceCulture); }
        }

        internal static string CashIn {
            get { return ResourceManager.GetString("CashIn", resourceCulture); }
        }

        internal static string CashOut {
            get { return ResourceManager.GetString("CashOut", resourceCulture); }
        }

        internal static string CorruptedPacketData {
            get { return ResourceManager.GetString("CorruptedPacketData", resourceCulture); }
        }

        internal static string CurrencyName {
            get { return ResourceManager.GetString("CurrencyName", resourceCulture); }
        }

        internal static string Customer {
            get { return ResourceManager.GetString("Customer", resourceCulture); }
        }

        internal static string DocumentAlreadyOpen {
            get { return ResourceManager.GetString("DocumentAlreadyOpen", resourceCulture); }
        }

        internal static string DocumentNotOpen {
            get { return ResourceManager.GetString("DocumentNotOpen", resourceCulture); }
        }

        internal static string EmptyDataException {
            get { return ResourceManager.GetString("EmptyDataException", resourceCulture); }
        }

        internal static string FunctionNotSupport {
            get { return ResourceManager.GetString("FunctionNotSupport", resourceCulture); }
        }

        internal static string IsAcknowledgesException {
            get { return ResourceManager.GetString("IsAcknowledgesException", resourceCulture); }
        }

        internal static string NotReadCountBytes {
            get { return ResourceManager.GetString("NotReadCountBytes", resourceCulture); }
        }

        internal static string NotReadResult {
            get { return ResourceManager.GetString("NotReadResult", resourceCulture); }
        }

        internal static string NotWriteResult {
            get { return ResourceManager.GetString("NotWriteResult", resourceCulture); }
        }

        internal static string NullReceipt {
            get { return ResourceManager.GetString("NullReceipt", resourceCulture); }
        }

        internal static string PrinterAlreadyOpen {
            get { return ResourceManager.GetString("PrinterAlreadyOpen", resourceCulture); }
        }

        internal static string PrinterNotOpen {
            get { return ResourceManager.GetString("PrinterNotOpen", resourceCulture); }
        }

        internal static string PrinterType {
            get { return ResourceManager.GetString("PrinterType", resourceCulture); }
        }

        internal static string Refund {
            get { return ResourceManager.GetString("Refund", resourceCulture); }
        }

        internal static string SACountError {
            get { return ResourceManager.GetString("SACountError", resourceCulture); }
        }

        internal static string Speed {
            get { return ResourceManager.GetString("Speed", resourceCulture); }
        }

        internal static string Sum {
            get { return ResourceManager.GetString("Sum", resourceCulture); }
        }

        internal static string UnknownError {
            get { return ResourceManager.GetString("UnknownError", resourceCulture); }
        }
    }
}
