namespace QuaneRen.Devices.Printers.Mibenia {
    /// <summary>
    ///   Строки драйверов MARIA-301 (ресурс CultureStrings.resx рядом).
    /// </summary>
    internal class CultureStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal CultureStrings() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("QuaneRen.Devices.Printers.Mibenia.CultureStrings", typeof(CultureStrings).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AnswerNotRecived {
            get {
                return ResourceManager.GetString("AnswerNotRecived", resourceCulture);
            }
        }
        
        internal static string ArtNumToMatch {
            get {
                return ResourceManager.GetString("ArtNumToMatch", resourceCulture);
            }
        }
        
        internal static string BadTaxGrp {
            get {
                return ResourceManager.GetString("BadTaxGrp", resourceCulture);
            }
        }
        
        internal static string BadTaxNumber {
            get {
                return ResourceManager.GetString("BadTaxNumber", resourceCulture);
            }
        }
        
        internal static string BaudrateDescription {
            get {
                return ResourceManager.GetString("BaudrateDescription", resourceCulture);
            }
        }
        
        internal static string Card {
            get {
                return ResourceManager.GetString("Card", resourceCulture);
            }
        }
        
        internal static string Cash {
            get {
                return ResourceManager.GetString("Cash", resourceCulture);
            }
        }
        
        internal static string CashNo {
            get {
                return ResourceManager.GetString("CashNo", resourceCulture);
            }
        }
        
        internal static string Cashier {
            get {
                return ResourceManager.GetString("Cashier", resourceCulture);
            }
        }
        
        internal static string Check {
            get {
                return ResourceManager.GetString("Check", resourceCulture);
            }
        }
        
        internal static string CompositeTax {
            get {
                return ResourceManager.GetString("CompositeTax", resourceCulture);
            }
        }
        
        internal static string CompositeTax1 {
            get {
                return ResourceManager.GetString("CompositeTax1", resourceCulture);
            }
        }
        
        internal static string CompositeTax2 {
            get {
                return ResourceManager.GetString("CompositeTax2", resourceCulture);
            }
        }
        
        internal static string CopyNo {
            get {
                return ResourceManager.GetString("CopyNo", resourceCulture);
            }
        }
        
        internal static string CorruptPacket {
            get {
                return ResourceManager.GetString("CorruptPacket", resourceCulture);
            }
        }
        
        internal static string Credit {
            get {
                return ResourceManager.GetString("Credit", resourceCulture);
            }
        }
        
        internal static string Customer {
            get {
                return ResourceManager.GetString("Customer", resourceCulture);
            }
        }
        
        internal static string FunctionNotSupport {
            get {
                return ResourceManager.GetString("FunctionNotSupport", resourceCulture);
            }
        }
        
        internal static string Discount {
            get {
                return ResourceManager.GetString("Discount", resourceCulture);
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
        
        internal static string ErrorSetBaudrate {
            get {
                return ResourceManager.GetString("ErrorSetBaudrate", resourceCulture);
            }
        }
        
        internal static string FunctionNotSupportExtPayments {
            get {
                return ResourceManager.GetString("FunctionNotSupportExtPayments", resourceCulture);
            }
        }
        
        internal static string HARDBADHSET {
            get {
                return ResourceManager.GetString("HARDBADHSET", resourceCulture);
            }
        }
        
        internal static string HARDCUTTER {
            get {
                return ResourceManager.GetString("HARDCUTTER", resourceCulture);
            }
        }
        
        internal static string HARDEXTDISP {
            get {
                return ResourceManager.GetString("HARDEXTDISP", resourceCulture);
            }
        }
        
        internal static string HARDLCD {
            get {
                return ResourceManager.GetString("HARDLCD", resourceCulture);
            }
        }
        
        internal static string HARDMEMORY {
            get {
                return ResourceManager.GetString("HARDMEMORY", resourceCulture);
            }
        }
        
        internal static string HARDPAPER {
            get {
                return ResourceManager.GetString("HARDPAPER", resourceCulture);
            }
        }
        
        internal static string HARDPOINT {
            get {
                return ResourceManager.GetString("HARDPOINT", resourceCulture);
            }
        }
        
        internal static string HARDSENSOR {
            get {
                return ResourceManager.GetString("HARDSENSOR", resourceCulture);
            }
        }
        
        internal static string HARDTIMER {
            get {
                return ResourceManager.GetString("HARDTIMER", resourceCulture);
            }
        }
        
        internal static string HARDTXD {
            get {
                return ResourceManager.GetString("HARDTXD", resourceCulture);
            }
        }
        
        internal static string HARDUCCLOW {
            get {
                return ResourceManager.GetString("HARDUCCLOW", resourceCulture);
            }
        }
        
        internal static string IndicatorDescription {
            get {
                return ResourceManager.GetString("IndicatorDescription", resourceCulture);
            }
        }
        
        internal static string IsRegisterNewByBuchCodeDescription {
            get {
                return ResourceManager.GetString("IsRegisterNewByBuchCodeDescription", resourceCulture);
            }
        }
        
        internal static string MariaM301T3PlusFriendlyName {
            get {
                return ResourceManager.GetString("MariaM301T3PlusFriendlyName", resourceCulture);
            }
        }
        
        internal static string MariaM301T7FriendlyName {
            get {
                return ResourceManager.GetString("MariaM301T7FriendlyName", resourceCulture);
            }
        }
        
        internal static string MEM_ERROR_CODE_01 {
            get {
                return ResourceManager.GetString("MEM_ERROR_CODE_01", resourceCulture);
            }
        }
        
        internal static string MEM_ERROR_CODE_02 {
            get {
                return ResourceManager.GetString("MEM_ERROR_CODE_02", resourceCulture);
            }
        }
        
        internal static string MEM_ERROR_CODE_05 {
            get {
                return ResourceManager.GetString("MEM_ERROR_CODE_05", resourceCulture);
            }
        }
        
        internal static string MEM_ERROR_CODE_06 {
            get {
                return ResourceManager.GetString("MEM_ERROR_CODE_06", resourceCulture);
            }
        }
        
        internal static string MEM_ERROR_CODE_07 {
            get {
                return ResourceManager.GetString("MEM_ERROR_CODE_07", resourceCulture);
            }
        }
        
        internal static string MEM_ERROR_CODE_08 {
            get {
                return ResourceManager.GetString("MEM_ERROR_CODE_08", resourceCulture);
            }
        }
        
        internal static string MEM_ERROR_CODE_10 {
            get {
                return ResourceManager.GetString("MEM_ERROR_CODE_10", resourceCulture);
            }
        }
        
        internal static string MEM_ERROR_CODE_11 {
            get {
                return ResourceManager.GetString("MEM_ERROR_CODE_11", resourceCulture);
            }
        }
        
        internal static string MEM_ERROR_CODE_12 {
            get {
                return ResourceManager.GetString("MEM_ERROR_CODE_12", resourceCulture);
            }
        }
        
        internal static string MEM_ERROR_CODE_13 {
            get {
                return ResourceManager.GetString("MEM_ERROR_CODE_13", resourceCulture);
            }
        }
        
        internal static string MEM_ERROR_CODE_14 {
            get {
                return ResourceManager.GetString("MEM_ERROR_CODE_14", resourceCulture);
            }
        }
        
        internal static string MEM_ERROR_CODE_19 {
            get {
                return ResourceManager.GetString("MEM_ERROR_CODE_19", resourceCulture);
            }
        }
        
        internal static string MEM_ERROR_CODE_20 {
            get {
                return ResourceManager.GetString("MEM_ERROR_CODE_20", resourceCulture);
            }
        }
        
        internal static string MEM_ERROR_CODE_21 {
            get {
                return ResourceManager.GetString("MEM_ERROR_CODE_21", resourceCulture);
            }
        }
        
        internal static string MEM_ERROR_CODE_22 {
            get {
                return ResourceManager.GetString("MEM_ERROR_CODE_22", resourceCulture);
            }
        }
        
        internal static string MEM_ERROR_CODE_23 {
            get {
                return ResourceManager.GetString("MEM_ERROR_CODE_23", resourceCulture);
            }
        }
        
        internal static string MEM_ERROR_CODE_25 {
            get {
                return ResourceManager.GetString("MEM_ERROR_CODE_25", resourceCulture);
            }
        }
        
        internal static string MEM_ERROR_CODE_27 {
            get {
                return ResourceManager.GetString("MEM_ERROR_CODE_27", resourceCulture);
            }
        }
        
        internal static string MEM_ERROR_CODE_28 {
            get {
                return ResourceManager.GetString("MEM_ERROR_CODE_28", resourceCulture);
            }
        }
        
        internal static string NDS {
            get {
                return ResourceManager.GetString("NDS", resourceCulture);
            }
        }
        
        internal static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        internal static string OneStringIndicator {
            get {
                return ResourceManager.GetString("OneStringIndicator", resourceCulture);
            }
        }
        
        internal static string PortTypeCorrupt {
            get {
                return ResourceManager.GetString("PortTypeCorrupt", resourceCulture);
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
        
        internal static string PrintShortZReport {
            get {
                return ResourceManager.GetString("PrintShortZReport", resourceCulture);
            }
        }
        
        internal static string RefundByReceipt {
            get {
                return ResourceManager.GetString("RefundByReceipt", resourceCulture);
            }
        }
        
        internal static string RegisterNew {
            get {
                return ResourceManager.GetString("RegisterNew", resourceCulture);
            }
        }
        
        internal static string RegisterNewByBuchCode {
            get {
                return ResourceManager.GetString("RegisterNewByBuchCode", resourceCulture);
            }
        }
        
        internal static string Rest {
            get {
                return ResourceManager.GetString("Rest", resourceCulture);
            }
        }
        
        internal static string RTC_ERROR_CODE_01 {
            get {
                return ResourceManager.GetString("RTC_ERROR_CODE_01", resourceCulture);
            }
        }
        
        internal static string RTC_ERROR_CODE_02 {
            get {
                return ResourceManager.GetString("RTC_ERROR_CODE_02", resourceCulture);
            }
        }
        
        internal static string RTC_ERROR_CODE_03 {
            get {
                return ResourceManager.GetString("RTC_ERROR_CODE_03", resourceCulture);
            }
        }
        
        internal static string RTC_ERROR_CODE_04 {
            get {
                return ResourceManager.GetString("RTC_ERROR_CODE_04", resourceCulture);
            }
        }
        
        internal static string RTC_ERROR_CODE_05 {
            get {
                return ResourceManager.GetString("RTC_ERROR_CODE_05", resourceCulture);
            }
        }
        
        internal static string SHUTDOWN {
            get {
                return ResourceManager.GetString("SHUTDOWN", resourceCulture);
            }
        }
        
        internal static string SOFT24HOUR {
            get {
                return ResourceManager.GetString("SOFT24HOUR", resourceCulture);
            }
        }
        
        internal static string SOFTARTMODE {
            get {
                return ResourceManager.GetString("SOFTARTMODE", resourceCulture);
            }
        }
        
        internal static string SOFTBADART {
            get {
                return ResourceManager.GetString("SOFTBADART", resourceCulture);
            }
        }
        
        internal static string SOFTBADCS {
            get {
                return ResourceManager.GetString("SOFTBADCS", resourceCulture);
            }
        }
        
        internal static string SOFTBADDISC {
            get {
                return ResourceManager.GetString("SOFTBADDISC", resourceCulture);
            }
        }
        
        internal static string SOFTBLOCK {
            get {
                return ResourceManager.GetString("SOFTBLOCK", resourceCulture);
            }
        }
        
        internal static string SOFTCHECK {
            get {
                return ResourceManager.GetString("SOFTCHECK", resourceCulture);
            }
        }
        
        internal static string SOFTCOMMAN {
            get {
                return ResourceManager.GetString("SOFTCOMMAN", resourceCulture);
            }
        }
        
        internal static string SOFTCOPY {
            get {
                return ResourceManager.GetString("SOFTCOPY", resourceCulture);
            }
        }
        
        internal static string SOFTDIFART {
            get {
                return ResourceManager.GetString("SOFTDIFART", resourceCulture);
            }
        }
        
        internal static string SOFTFMFULL {
            get {
                return ResourceManager.GetString("SOFTFMFULL", resourceCulture);
            }
        }
        
        internal static string SOFTNREP {
            get {
                return ResourceManager.GetString("SOFTNREP", resourceCulture);
            }
        }
        
        internal static string SOFTOVART {
            get {
                return ResourceManager.GetString("SOFTOVART", resourceCulture);
            }
        }
        
        internal static string SOFTOVER {
            get {
                return ResourceManager.GetString("SOFTOVER", resourceCulture);
            }
        }
        
        internal static string SOFTPAPER {
            get {
                return ResourceManager.GetString("SOFTPAPER", resourceCulture);
            }
        }
        
        internal static string SOFTPARAM {
            get {
                return ResourceManager.GetString("SOFTPARAM", resourceCulture);
            }
        }
        
        internal static string SOFTPROTOC {
            get {
                return ResourceManager.GetString("SOFTPROTOC", resourceCulture);
            }
        }
        
        internal static string SOFTREGIST {
            get {
                return ResourceManager.GetString("SOFTREGIST", resourceCulture);
            }
        }
        
        internal static string SOFTREPL {
            get {
                return ResourceManager.GetString("SOFTREPL", resourceCulture);
            }
        }
        
        internal static string SOFTSLNREP {
            get {
                return ResourceManager.GetString("SOFTSLNREP", resourceCulture);
            }
        }
        
        internal static string SOFTSLPROG {
            get {
                return ResourceManager.GetString("SOFTSLPROG", resourceCulture);
            }
        }
        
        internal static string SOFTSLWORK {
            get {
                return ResourceManager.GetString("SOFTSLWORK", resourceCulture);
            }
        }
        
        internal static string SOFTSLZREP {
            get {
                return ResourceManager.GetString("SOFTSLZREP", resourceCulture);
            }
        }
        
        internal static string SOFTSYSLOC {
            get {
                return ResourceManager.GetString("SOFTSYSLOC", resourceCulture);
            }
        }
        
        internal static string SOFTTXTOUT {
            get {
                return ResourceManager.GetString("SOFTTXTOUT", resourceCulture);
            }
        }
        
        internal static string SOFTUPAS {
            get {
                return ResourceManager.GetString("SOFTUPAS", resourceCulture);
            }
        }
        
        internal static string SOFTZREPOR {
            get {
                return ResourceManager.GetString("SOFTZREPOR", resourceCulture);
            }
        }
        
        internal static string TimeDeltaToMatch {
            get {
                return ResourceManager.GetString("TimeDeltaToMatch", resourceCulture);
            }
        }
        
        internal static string Total {
            get {
                return ResourceManager.GetString("Total", resourceCulture);
            }
        }
        
        internal static string TwoStringIndicator {
            get {
                return ResourceManager.GetString("TwoStringIndicator", resourceCulture);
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
