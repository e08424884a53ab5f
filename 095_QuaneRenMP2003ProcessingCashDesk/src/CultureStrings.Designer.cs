namespace QuaneRen.MP2003.ProcessingCashDesk.Entities {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и перезапустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuaneRen.MP2003.ProcessingCashDesk.Entities.CultureStrings", typeof(CultureStrings).Assembly);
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
        
        internal static string Anonymous {
            get {
                return ResourceManager.GetString("Anonymous", resourceCulture);
            }
        }
        
        internal static string Calc {
            get {
                return ResourceManager.GetString("Calc", resourceCulture);
            }
        }
        
        internal static string CalcExt {
            get {
                return ResourceManager.GetString("CalcExt", resourceCulture);
            }
        }
        
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        internal static string Cash {
            get {
                return ResourceManager.GetString("Cash", resourceCulture);
            }
        }
        
        internal static string Cashless {
            get {
                return ResourceManager.GetString("Cashless", resourceCulture);
            }
        }
        
        internal static string CashProfileForCurrentSarea {
            get {
                return ResourceManager.GetString("CashProfileForCurrentSarea", resourceCulture);
            }
        }
        
        internal static string ClearBlank {
            get {
                return ResourceManager.GetString("ClearBlank", resourceCulture);
            }
        }
        
        internal static string Credit {
            get {
                return ResourceManager.GetString("Credit", resourceCulture);
            }
        }
        
        internal static string DefaultCustomPaymentItem {
            get {
                return ResourceManager.GetString("DefaultCustomPaymentItem", resourceCulture);
            }
        }
        
        internal static string Deposit {
            get {
                return ResourceManager.GetString("Deposit", resourceCulture);
            }
        }
        
        internal static string DepositPaymentItem {
            get {
                return ResourceManager.GetString("DepositPaymentItem", resourceCulture);
            }
        }
        
        internal static string Down {
            get {
                return ResourceManager.GetString("Down", resourceCulture);
            }
        }
        
        internal static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }
        
        internal static string FastKeysAboutOk {
            get {
                return ResourceManager.GetString("FastKeysAboutOk", resourceCulture);
            }
        }
        
        internal static string FastKeysAboutOkExt {
            get {
                return ResourceManager.GetString("FastKeysAboutOkExt", resourceCulture);
            }
        }
        
        internal static string FastKeysAdministrationSettingsController {
            get {
                return ResourceManager.GetString("FastKeysAdministrationSettingsController", resourceCulture);
            }
        }
        
        internal static string FastKeysAdministrationSettingsControllerExt {
            get {
                return ResourceManager.GetString("FastKeysAdministrationSettingsControllerExt", resourceCulture);
            }
        }
        
        internal static string FastKeysBlockCashDesk {
            get {
                return ResourceManager.GetString("FastKeysBlockCashDesk", resourceCulture);
            }
        }
        
        internal static string FastKeysBlockCashDeskExt {
            get {
                return ResourceManager.GetString("FastKeysBlockCashDeskExt", resourceCulture);
            }
        }
        
        internal static string FastKeysCashierCashCalculator {
            get {
                return ResourceManager.GetString("FastKeysCashierCashCalculator", resourceCulture);
            }
        }
        
        internal static string FastKeysCashierCashCalculatorExt {
            get {
                return ResourceManager.GetString("FastKeysCashierCashCalculatorExt", resourceCulture);
            }
        }
        
        internal static string FastKeysCashierCashIO {
            get {
                return ResourceManager.GetString("FastKeysCashierCashIO", resourceCulture);
            }
        }
        
        internal static string FastKeysCashierCashIOExt {
            get {
                return ResourceManager.GetString("FastKeysCashierCashIOExt", resourceCulture);
            }
        }
        
        internal static string FastKeysCashierOpenCashBox {
            get {
                return ResourceManager.GetString("FastKeysCashierOpenCashBox", resourceCulture);
            }
        }
        
        internal static string FastKeysCashierOpenCashBoxExt {
            get {
                return ResourceManager.GetString("FastKeysCashierOpenCashBoxExt", resourceCulture);
            }
        }
        
        internal static string FastKeysCashierReceiptCopy {
            get {
                return ResourceManager.GetString("FastKeysCashierReceiptCopy", resourceCulture);
            }
        }
        
        internal static string FastKeysCashierReceiptCopyExt {
            get {
                return ResourceManager.GetString("FastKeysCashierReceiptCopyExt", resourceCulture);
            }
        }
        
        internal static string FastKeysCashIn {
            get {
                return ResourceManager.GetString("FastKeysCashIn", resourceCulture);
            }
        }
        
        internal static string FastKeysCashInExt {
            get {
                return ResourceManager.GetString("FastKeysCashInExt", resourceCulture);
            }
        }
        
        internal static string FastKeysCashOut {
            get {
                return ResourceManager.GetString("FastKeysCashOut", resourceCulture);
            }
        }
        
        internal static string FastKeysCashOutExt {
            get {
                return ResourceManager.GetString("FastKeysCashOutExt", resourceCulture);
            }
        }
        
        internal static string FastKeysEndSession {
            get {
                return ResourceManager.GetString("FastKeysEndSession", resourceCulture);
            }
        }
        
        internal static string FastKeysEndSessionExt {
            get {
                return ResourceManager.GetString("FastKeysEndSessionExt", resourceCulture);
            }
        }
        
        internal static string FastKeysEndWorkDay {
            get {
                return ResourceManager.GetString("FastKeysEndWorkDay", resourceCulture);
            }
        }
        
        internal static string FastKeysEndWorkDayExt {
            get {
                return ResourceManager.GetString("FastKeysEndWorkDayExt", resourceCulture);
            }
        }
        
        internal static string FastKeysEnterExtReportGlobal {
            get {
                return ResourceManager.GetString("FastKeysEnterExtReportGlobal", resourceCulture);
            }
        }
        
        internal static string FastKeysEnterExtReportGlobalExt {
            get {
                return ResourceManager.GetString("FastKeysEnterExtReportGlobalExt", resourceCulture);
            }
        }
        
        internal static string FastKeysEscapeMainExitMenu {
            get {
                return ResourceManager.GetString("FastKeysEscapeMainExitMenu", resourceCulture);
            }
        }
        
        internal static string FastKeysEscapeMainExitMenuExt {
            get {
                return ResourceManager.GetString("FastKeysEscapeMainExitMenuExt", resourceCulture);
            }
        }
        
        internal static string FastKeysExitCashDesk {
            get {
                return ResourceManager.GetString("FastKeysExitCashDesk", resourceCulture);
            }
        }
        
        internal static string FastKeysExitCashDeskExt {
            get {
                return ResourceManager.GetString("FastKeysExitCashDeskExt", resourceCulture);
            }
        }
        
        internal static string FastKeysExtReportCancel {
            get {
                return ResourceManager.GetString("FastKeysExtReportCancel", resourceCulture);
            }
        }
        
        internal static string FastKeysExtReportCancelExt {
            get {
                return ResourceManager.GetString("FastKeysExtReportCancelExt", resourceCulture);
            }
        }
        
        internal static string FastKeysExtReportNext {
            get {
                return ResourceManager.GetString("FastKeysExtReportNext", resourceCulture);
            }
        }
        
        internal static string FastKeysExtReportNextExt {
            get {
                return ResourceManager.GetString("FastKeysExtReportNextExt", resourceCulture);
            }
        }
        
        internal static string FastKeysExtReportOk {
            get {
                return ResourceManager.GetString("FastKeysExtReportOk", resourceCulture);
            }
        }
        
        internal static string FastKeysExtReportOkExt {
            get {
                return ResourceManager.GetString("FastKeysExtReportOkExt", resourceCulture);
            }
        }
        
        internal static string FastKeysExtReportPrevious {
            get {
                return ResourceManager.GetString("FastKeysExtReportPrevious", resourceCulture);
            }
        }
        
        internal static string FastKeysExtReportPreviousExt {
            get {
                return ResourceManager.GetString("FastKeysExtReportPreviousExt", resourceCulture);
            }
        }
        
        internal static string FastKeysFastReportPrint {
            get {
                return ResourceManager.GetString("FastKeysFastReportPrint", resourceCulture);
            }
        }
        
        internal static string FastKeysFastReportPrintController {
            get {
                return ResourceManager.GetString("FastKeysFastReportPrintController", resourceCulture);
            }
        }
        
        internal static string FastKeysFastReportPrintExt {
            get {
                return ResourceManager.GetString("FastKeysFastReportPrintExt", resourceCulture);
            }
        }
        
        internal static string FastKeysHelp {
            get {
                return ResourceManager.GetString("FastKeysHelp", resourceCulture);
            }
        }
        
        internal static string FastKeysHelpExt {
            get {
                return ResourceManager.GetString("FastKeysHelpExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskAboutController {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskAboutController", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskAboutControllerExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskAboutControllerExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskAcceptPayment {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskAcceptPayment", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskAcceptPaymentExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskAcceptPaymentExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskAccountController {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskAccountController", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskAccountControllerExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskAccountControllerExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskAdditionalServices {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskAdditionalServices", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskAdditionalServicesExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskAdditionalServicesExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskAdministrationMenuController {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskAdministrationMenuController", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskAdministrationMenuControllerExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskAdministrationMenuControllerExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskBackExtendedMenu {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskBackExtendedMenu", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskBackExtendedMenuExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskBackExtendedMenuExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskCalcBackspace {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskCalcBackspace", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskCalcBackspaceExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskCalcBackspaceExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskCalcDivide {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskCalcDivide", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskCalcDivideExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskCalcDivideExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskCalcEquality {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskCalcEquality", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskCalcEqualityExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskCalcEqualityExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskCalcMultiply {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskCalcMultiply", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskCalcMultiplyExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskCalcMultiplyExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskCalcSigned {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskCalcSigned", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskCalcSignedExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskCalcSignedExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskCalcSubtract {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskCalcSubtract", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskCalcSubtractExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskCalcSubtractExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskCalcSum {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskCalcSum", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskCalcSumExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskCalcSumExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskCalcViewChange {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskCalcViewChange", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskCalcViewChangeExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskCalcViewChangeExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskCashierMenuController {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskCashierMenuController", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskCashierMenuControllerExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskCashierMenuControllerExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskChargeLoop {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskChargeLoop", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskChargeLoopExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskChargeLoopExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskCLAccountClosingSpecify {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskCLAccountClosingSpecify", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskCLAccountClosingSpecifyExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskCLAccountClosingSpecifyExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskClientController {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskClientController", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskClientControllerExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskClientControllerExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskClosedLoopController {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskClosedLoopController", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskClosedLoopControllerExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskClosedLoopControllerExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskCloseLoop {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskCloseLoop", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskCloseLoopExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskCloseLoopExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskCLPrintReport {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskCLPrintReport", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskCLPrintReportExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskCLPrintReportExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskCLPrintToScreen {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskCLPrintToScreen", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskCLPrintToScreenExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskCLPrintToScreenExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskExitPaymentForm {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskExitPaymentForm", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskExitPaymentFormExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskExitPaymentFormExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskExtendedMenuController {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskExtendedMenuController", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskExtendedMenuControllerExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskExtendedMenuControllerExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskFindRefundReceiptController {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskFindRefundReceiptController", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskFindRefundReceiptControllerExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskFindRefundReceiptControllerExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskInvoiceController {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskInvoiceController", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskInvoiceControllerExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskInvoiceControllerExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskMainFormExit {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskMainFormExit", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskMainFormExitExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskMainFormExitExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskNotReturnPawning {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskNotReturnPawning", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskNotReturnPawningExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskNotReturnPawningExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskOpenLoop {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskOpenLoop", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskOpenLoopExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskOpenLoopExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskPageDown {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskPageDown", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskPageDownExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskPageDownExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskPageUp {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskPageUp", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskPageUpExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskPageUpExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskPrintMenuController {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskPrintMenuController", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskPrintMenuControllerExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskPrintMenuControllerExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskRefundBodyCancel {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskRefundBodyCancel", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskRefundBodyCancelExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskRefundBodyCancelExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskRefundBodySpecify {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskRefundBodySpecify", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskRefundBodySpecifyExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskRefundBodySpecifyExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskRefundReasonController {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskRefundReasonController", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskRefundReasonControllerExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskRefundReasonControllerExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskReportMenuController {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskReportMenuController", resourceCulture);
            }
        }
        
        internal static string FastKeysPCashDeskReportMenuControllerExt {
            get {
                return ResourceManager.GetString("FastKeysPCashDeskReportMenuControllerExt", resourceCulture);
            }
        }
        
        internal static string FastKeysPrinterTestReceiptController {
            get {
                return ResourceManager.GetString("FastKeysPrinterTestReceiptController", resourceCulture);
            }
        }
        
        internal static string FastKeysPrinterTestReceiptControllerExt {
            get {
                return ResourceManager.GetString("FastKeysPrinterTestReceiptControllerExt", resourceCulture);
            }
        }
        
        internal static string FastKeysRecieptPaymentQuestionCancel {
            get {
                return ResourceManager.GetString("FastKeysRecieptPaymentQuestionCancel", resourceCulture);
            }
        }
        
        internal static string FastKeysRecieptPaymentQuestionCancelExt {
            get {
                return ResourceManager.GetString("FastKeysRecieptPaymentQuestionCancelExt", resourceCulture);
            }
        }
        
        internal static string FastKeysRecieptPaymentQuestionOk {
            get {
                return ResourceManager.GetString("FastKeysRecieptPaymentQuestionOk", resourceCulture);
            }
        }
        
        internal static string FastKeysRecieptPaymentQuestionOkExt {
            get {
                return ResourceManager.GetString("FastKeysRecieptPaymentQuestionOkExt", resourceCulture);
            }
        }
        
        internal static string FastKeysRecieptPaymentQuestionRepeat {
            get {
                return ResourceManager.GetString("FastKeysRecieptPaymentQuestionRepeat", resourceCulture);
            }
        }
        
        internal static string FastKeysRecieptPaymentQuestionRepeatExt {
            get {
                return ResourceManager.GetString("FastKeysRecieptPaymentQuestionRepeatExt", resourceCulture);
            }
        }
        
        internal static string FastKeysRefundBodyAddItems {
            get {
                return ResourceManager.GetString("FastKeysRefundBodyAddItems", resourceCulture);
            }
        }
        
        internal static string FastKeysRefundBodyAddItemsExt {
            get {
                return ResourceManager.GetString("FastKeysRefundBodyAddItemsExt", resourceCulture);
            }
        }
        
        internal static string FastKeysRefundBodyClearItems {
            get {
                return ResourceManager.GetString("FastKeysRefundBodyClearItems", resourceCulture);
            }
        }
        
        internal static string FastKeysRefundBodyClearItemsExt {
            get {
                return ResourceManager.GetString("FastKeysRefundBodyClearItemsExt", resourceCulture);
            }
        }
        
        internal static string FastKeysRefundBodySetCount {
            get {
                return ResourceManager.GetString("FastKeysRefundBodySetCount", resourceCulture);
            }
        }
        
        internal static string FastKeysRefundBodySetCountExt {
            get {
                return ResourceManager.GetString("FastKeysRefundBodySetCountExt", resourceCulture);
            }
        }
        
        internal static string FastKeysReportPrintSavedSalesController {
            get {
                return ResourceManager.GetString("FastKeysReportPrintSavedSalesController", resourceCulture);
            }
        }
        
        internal static string FastKeysReportPrintSavedSalesControllerExt {
            get {
                return ResourceManager.GetString("FastKeysReportPrintSavedSalesControllerExt", resourceCulture);
            }
        }
        
        internal static string FastKeysReportPrintXByArticleController {
            get {
                return ResourceManager.GetString("FastKeysReportPrintXByArticleController", resourceCulture);
            }
        }
        
        internal static string FastKeysReportPrintXController {
            get {
                return ResourceManager.GetString("FastKeysReportPrintXController", resourceCulture);
            }
        }
        
        internal static string FastKeysReportPrintZByDateController {
            get {
                return ResourceManager.GetString("FastKeysReportPrintZByDateController", resourceCulture);
            }
        }
        
        internal static string FastKeysReportPrintZByNumberController {
            get {
                return ResourceManager.GetString("FastKeysReportPrintZByNumberController", resourceCulture);
            }
        }
        
        internal static string FastKeysRestartCashDesk {
            get {
                return ResourceManager.GetString("FastKeysRestartCashDesk", resourceCulture);
            }
        }
        
        internal static string FastKeysRestartCashDeskExt {
            get {
                return ResourceManager.GetString("FastKeysRestartCashDeskExt", resourceCulture);
            }
        }
        
        internal static string Left {
            get {
                return ResourceManager.GetString("Left", resourceCulture);
            }
        }
        
        internal static string Named {
            get {
                return ResourceManager.GetString("Named", resourceCulture);
            }
        }
        
        internal static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }
        
        internal static string PCashDeskChargeAccount {
            get {
                return ResourceManager.GetString("PCashDeskChargeAccount", resourceCulture);
            }
        }
        
        internal static string PCashDeskChargeAccountExt {
            get {
                return ResourceManager.GetString("PCashDeskChargeAccountExt", resourceCulture);
            }
        }
        
        internal static string PCashDeskChoiceClientForm {
            get {
                return ResourceManager.GetString("PCashDeskChoiceClientForm", resourceCulture);
            }
        }
        
        internal static string PCashDeskChoiceClientFormExt {
            get {
                return ResourceManager.GetString("PCashDeskChoiceClientFormExt", resourceCulture);
            }
        }
        
        internal static string PCashDeskCloseAccount {
            get {
                return ResourceManager.GetString("PCashDeskCloseAccount", resourceCulture);
            }
        }
        
        internal static string PCashDeskCloseAccountExt {
            get {
                return ResourceManager.GetString("PCashDeskCloseAccountExt", resourceCulture);
            }
        }
        
        internal static string PCashDeskCreateCard {
            get {
                return ResourceManager.GetString("PCashDeskCreateCard", resourceCulture);
            }
        }
        
        internal static string PCashDeskCreateCardExt {
            get {
                return ResourceManager.GetString("PCashDeskCreateCardExt", resourceCulture);
            }
        }
        
        internal static string PCashDeskCreateClient {
            get {
                return ResourceManager.GetString("PCashDeskCreateClient", resourceCulture);
            }
        }
        
        internal static string PCashDeskCreateClientExt {
            get {
                return ResourceManager.GetString("PCashDeskCreateClientExt", resourceCulture);
            }
        }
        
        internal static string PCashDeskDeleteCard {
            get {
                return ResourceManager.GetString("PCashDeskDeleteCard", resourceCulture);
            }
        }
        
        internal static string PCashDeskDeleteCardExt {
            get {
                return ResourceManager.GetString("PCashDeskDeleteCardExt", resourceCulture);
            }
        }
        
        internal static string PCashDeskDeleteClient {
            get {
                return ResourceManager.GetString("PCashDeskDeleteClient", resourceCulture);
            }
        }
        
        internal static string PCashDeskDeleteClientExt {
            get {
                return ResourceManager.GetString("PCashDeskDeleteClientExt", resourceCulture);
            }
        }
        
        internal static string PCashDeskEditAccount {
            get {
                return ResourceManager.GetString("PCashDeskEditAccount", resourceCulture);
            }
        }
        
        internal static string PCashDeskEditAccountExt {
            get {
                return ResourceManager.GetString("PCashDeskEditAccountExt", resourceCulture);
            }
        }
        
        internal static string PCashDeskEditCard {
            get {
                return ResourceManager.GetString("PCashDeskEditCard", resourceCulture);
            }
        }
        
        internal static string PCashDeskEditCardExt {
            get {
                return ResourceManager.GetString("PCashDeskEditCardExt", resourceCulture);
            }
        }
        
        internal static string PCashDeskEditClient {
            get {
                return ResourceManager.GetString("PCashDeskEditClient", resourceCulture);
            }
        }
        
        internal static string PCashDeskEditClientExt {
            get {
                return ResourceManager.GetString("PCashDeskEditClientExt", resourceCulture);
            }
        }
        
        internal static string PCashDeskFindAccount {
            get {
                return ResourceManager.GetString("PCashDeskFindAccount", resourceCulture);
            }
        }
        
        internal static string PCashDeskFindAccountExt {
            get {
                return ResourceManager.GetString("PCashDeskFindAccountExt", resourceCulture);
            }
        }
        
        internal static string PCashDeskFindCard {
            get {
                return ResourceManager.GetString("PCashDeskFindCard", resourceCulture);
            }
        }
        
        internal static string PCashDeskFindCardExt {
            get {
                return ResourceManager.GetString("PCashDeskFindCardExt", resourceCulture);
            }
        }
        
        internal static string PCashDeskOpenAccount {
            get {
                return ResourceManager.GetString("PCashDeskOpenAccount", resourceCulture);
            }
        }
        
        internal static string PCashDeskOpenAccountExt {
            get {
                return ResourceManager.GetString("PCashDeskOpenAccountExt", resourceCulture);
            }
        }
        
        internal static string PCashDeskRefundPositionClosedLoop {
            get {
                return ResourceManager.GetString("PCashDeskRefundPositionClosedLoop", resourceCulture);
            }
        }
        
        internal static string PCashDeskRefundPositionClosedLoopExt {
            get {
                return ResourceManager.GetString("PCashDeskRefundPositionClosedLoopExt", resourceCulture);
            }
        }
        
        internal static string PCashDeskShiftingAccount {
            get {
                return ResourceManager.GetString("PCashDeskShiftingAccount", resourceCulture);
            }
        }
        
        internal static string PCashDeskShiftingAccountExt {
            get {
                return ResourceManager.GetString("PCashDeskShiftingAccountExt", resourceCulture);
            }
        }
        
        internal static string PCashDeskWithdrawAccount {
            get {
                return ResourceManager.GetString("PCashDeskWithdrawAccount", resourceCulture);
            }
        }
        
        internal static string PCashDeskWithdrawAccountExt {
            get {
                return ResourceManager.GetString("PCashDeskWithdrawAccountExt", resourceCulture);
            }
        }
        
        internal static string ReceiptNumberForNoFiscalReceipt {
            get {
                return ResourceManager.GetString("ReceiptNumberForNoFiscalReceipt", resourceCulture);
            }
        }
        
        internal static string ReceiptNumberForNoFiscalRefundReceipt {
            get {
                return ResourceManager.GetString("ReceiptNumberForNoFiscalRefundReceipt", resourceCulture);
            }
        }
        
        internal static string Refresh {
            get {
                return ResourceManager.GetString("Refresh", resourceCulture);
            }
        }
        
        internal static string RequestItemKeyIsExist {
            get {
                return ResourceManager.GetString("RequestItemKeyIsExist", resourceCulture);
            }
        }
        
        internal static string Right {
            get {
                return ResourceManager.GetString("Right", resourceCulture);
            }
        }
        
        internal static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }
        
        internal static string Space {
            get {
                return ResourceManager.GetString("Space", resourceCulture);
            }
        }
        
        internal static string UnknownPaymentType {
            get {
                return ResourceManager.GetString("UnknownPaymentType", resourceCulture);
            }
        }
        
        internal static string Up {
            get {
                return ResourceManager.GetString("Up", resourceCulture);
            }
        }
        
        internal static string WinCalculator {
            get {
                return ResourceManager.GetString("WinCalculator", resourceCulture);
            }
        }
        
        internal static string WinCalculatorExt {
            get {
                return ResourceManager.GetString("WinCalculatorExt", resourceCulture);
            }
        }
    }
}
