namespace QuaneRen.MP2003.CashDesk.EventCenterClients.POSIntellect {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CultureStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CultureStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuaneRen.MP2003.CashDesk.EventCenterClients.POSIntellect.CultureStrings", typeof(CultureStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AddArticle {
            get {
                return ResourceManager.GetString("AddArticle", resourceCulture);
            }
        }
        
        internal static string AddArticleDenied {
            get {
                return ResourceManager.GetString("AddArticleDenied", resourceCulture);
            }
        }
        
        internal static string AddArticleTry {
            get {
                return ResourceManager.GetString("AddArticleTry", resourceCulture);
            }
        }
        
        internal static string AddCoupon {
            get {
                return ResourceManager.GetString("AddCoupon", resourceCulture);
            }
        }
        
        internal static string AddCouponDenied {
            get {
                return ResourceManager.GetString("AddCouponDenied", resourceCulture);
            }
        }
        
        internal static string AddCouponTry {
            get {
                return ResourceManager.GetString("AddCouponTry", resourceCulture);
            }
        }
        
        internal static string AddDiscountCard {
            get {
                return ResourceManager.GetString("AddDiscountCard", resourceCulture);
            }
        }
        
        internal static string AddDiscountCardDenied {
            get {
                return ResourceManager.GetString("AddDiscountCardDenied", resourceCulture);
            }
        }
        
        internal static string AddDiscountCardTry {
            get {
                return ResourceManager.GetString("AddDiscountCardTry", resourceCulture);
            }
        }
        
        internal static string AvansReceiptBodyOk {
            get {
                return ResourceManager.GetString("AvansReceiptBodyOk", resourceCulture);
            }
        }
        
        internal static string AvansReceiptBodyOkDenied {
            get {
                return ResourceManager.GetString("AvansReceiptBodyOkDenied", resourceCulture);
            }
        }
        
        internal static string AvansReceiptBodyOkTry {
            get {
                return ResourceManager.GetString("AvansReceiptBodyOkTry", resourceCulture);
            }
        }
        
        internal static string AvansReceiptEnter {
            get {
                return ResourceManager.GetString("AvansReceiptEnter", resourceCulture);
            }
        }
        
        internal static string AvansReceiptEnterDenied {
            get {
                return ResourceManager.GetString("AvansReceiptEnterDenied", resourceCulture);
            }
        }
        
        internal static string AvansReceiptEnterTry {
            get {
                return ResourceManager.GetString("AvansReceiptEnterTry", resourceCulture);
            }
        }
        
        internal static string BreakBankTerminalPayment {
            get {
                return ResourceManager.GetString("BreakBankTerminalPayment", resourceCulture);
            }
        }
        
        internal static string BreakBankTerminalPaymentDenied {
            get {
                return ResourceManager.GetString("BreakBankTerminalPaymentDenied", resourceCulture);
            }
        }
        
        internal static string BreakBankTerminalPaymentTry {
            get {
                return ResourceManager.GetString("BreakBankTerminalPaymentTry", resourceCulture);
            }
        }
        
        internal static string CancelPaymentReceipt {
            get {
                return ResourceManager.GetString("CancelPaymentReceipt", resourceCulture);
            }
        }
        
        internal static string CancelPaymentReceiptDenied {
            get {
                return ResourceManager.GetString("CancelPaymentReceiptDenied", resourceCulture);
            }
        }
        
        internal static string CancelPaymentReceiptTry {
            get {
                return ResourceManager.GetString("CancelPaymentReceiptTry", resourceCulture);
            }
        }
        
        internal static string CancelReceipt {
            get {
                return ResourceManager.GetString("CancelReceipt", resourceCulture);
            }
        }
        
        internal static string CancelReceiptDenied {
            get {
                return ResourceManager.GetString("CancelReceiptDenied", resourceCulture);
            }
        }
        
        internal static string CancelReceiptDiscount {
            get {
                return ResourceManager.GetString("CancelReceiptDiscount", resourceCulture);
            }
        }
        
        internal static string CancelReceiptDiscountDenied {
            get {
                return ResourceManager.GetString("CancelReceiptDiscountDenied", resourceCulture);
            }
        }
        
        internal static string CancelReceiptDiscountTry {
            get {
                return ResourceManager.GetString("CancelReceiptDiscountTry", resourceCulture);
            }
        }
        
        internal static string CancelReceiptItem {
            get {
                return ResourceManager.GetString("CancelReceiptItem", resourceCulture);
            }
        }
        
        internal static string CancelReceiptItemDenied {
            get {
                return ResourceManager.GetString("CancelReceiptItemDenied", resourceCulture);
            }
        }
        
        internal static string CancelReceiptItemEnter {
            get {
                return ResourceManager.GetString("CancelReceiptItemEnter", resourceCulture);
            }
        }
        
        internal static string CancelReceiptItemEnterDenied {
            get {
                return ResourceManager.GetString("CancelReceiptItemEnterDenied", resourceCulture);
            }
        }
        
        internal static string CancelReceiptItemEnterTry {
            get {
                return ResourceManager.GetString("CancelReceiptItemEnterTry", resourceCulture);
            }
        }
        
        internal static string CancelReceiptItemManualDiscount {
            get {
                return ResourceManager.GetString("CancelReceiptItemManualDiscount", resourceCulture);
            }
        }
        
        internal static string CancelReceiptItemManualDiscountDenied {
            get {
                return ResourceManager.GetString("CancelReceiptItemManualDiscountDenied", resourceCulture);
            }
        }
        
        internal static string CancelReceiptItemManualDiscountTry {
            get {
                return ResourceManager.GetString("CancelReceiptItemManualDiscountTry", resourceCulture);
            }
        }
        
        internal static string CancelReceiptItemTry {
            get {
                return ResourceManager.GetString("CancelReceiptItemTry", resourceCulture);
            }
        }
        
        internal static string CancelReceiptTry {
            get {
                return ResourceManager.GetString("CancelReceiptTry", resourceCulture);
            }
        }
        
        internal static string CashierLogon {
            get {
                return ResourceManager.GetString("CashierLogon", resourceCulture);
            }
        }
        
        internal static string CashierLogonDenied {
            get {
                return ResourceManager.GetString("CashierLogonDenied", resourceCulture);
            }
        }
        
        internal static string CashierRisePermissions {
            get {
                return ResourceManager.GetString("CashierRisePermissions", resourceCulture);
            }
        }
        
        internal static string CashierRisePermissionsDenied {
            get {
                return ResourceManager.GetString("CashierRisePermissionsDenied", resourceCulture);
            }
        }
        
        internal static string CashierTryLogon {
            get {
                return ResourceManager.GetString("CashierTryLogon", resourceCulture);
            }
        }
        
        internal static string CashierTryRisePermissions {
            get {
                return ResourceManager.GetString("CashierTryRisePermissions", resourceCulture);
            }
        }
        
        internal static string CashIO {
            get {
                return ResourceManager.GetString("CashIO", resourceCulture);
            }
        }
        
        internal static string CashIODenied {
            get {
                return ResourceManager.GetString("CashIODenied", resourceCulture);
            }
        }
        
        internal static string CashIOTry {
            get {
                return ResourceManager.GetString("CashIOTry", resourceCulture);
            }
        }
        
        internal static string ChangeAvansMode {
            get {
                return ResourceManager.GetString("ChangeAvansMode", resourceCulture);
            }
        }
        
        internal static string ChangeAvansModeDenied {
            get {
                return ResourceManager.GetString("ChangeAvansModeDenied", resourceCulture);
            }
        }
        
        internal static string ChangeAvansModeTry {
            get {
                return ResourceManager.GetString("ChangeAvansModeTry", resourceCulture);
            }
        }
        
        internal static string ChoiceBankTerminal {
            get {
                return ResourceManager.GetString("ChoiceBankTerminal", resourceCulture);
            }
        }
        
        internal static string ChoiceBankTerminalDenied {
            get {
                return ResourceManager.GetString("ChoiceBankTerminalDenied", resourceCulture);
            }
        }
        
        internal static string ChoiceBankTerminalEnter {
            get {
                return ResourceManager.GetString("ChoiceBankTerminalEnter", resourceCulture);
            }
        }
        
        internal static string ChoiceBankTerminalEnterDenied {
            get {
                return ResourceManager.GetString("ChoiceBankTerminalEnterDenied", resourceCulture);
            }
        }
        
        internal static string ChoiceBankTerminalEnterTry {
            get {
                return ResourceManager.GetString("ChoiceBankTerminalEnterTry", resourceCulture);
            }
        }
        
        internal static string ChoiceBankTerminalTry {
            get {
                return ResourceManager.GetString("ChoiceBankTerminalTry", resourceCulture);
            }
        }
        
        internal static string ChoicePostponedReceiptЕnter {
            get {
                return ResourceManager.GetString("ChoicePostponedReceiptЕnter", resourceCulture);
            }
        }
        
        internal static string ChoicePostponedReceiptЕnterDenied {
            get {
                return ResourceManager.GetString("ChoicePostponedReceiptЕnterDenied", resourceCulture);
            }
        }
        
        internal static string ChoicePostponedReceiptЕnterTry {
            get {
                return ResourceManager.GetString("ChoicePostponedReceiptЕnterTry", resourceCulture);
            }
        }
        
        internal static string ChooseRefundEnter {
            get {
                return ResourceManager.GetString("ChooseRefundEnter", resourceCulture);
            }
        }
        
        internal static string ChooseRefundEnterDenied {
            get {
                return ResourceManager.GetString("ChooseRefundEnterDenied", resourceCulture);
            }
        }
        
        internal static string ChooseRefundEnterTry {
            get {
                return ResourceManager.GetString("ChooseRefundEnterTry", resourceCulture);
            }
        }
        
        internal static string CloseReceipt {
            get {
                return ResourceManager.GetString("CloseReceipt", resourceCulture);
            }
        }
        
        internal static string CloseReceiptDenied {
            get {
                return ResourceManager.GetString("CloseReceiptDenied", resourceCulture);
            }
        }
        
        internal static string CloseReceiptTry {
            get {
                return ResourceManager.GetString("CloseReceiptTry", resourceCulture);
            }
        }
        
        internal static string CloseSession {
            get {
                return ResourceManager.GetString("CloseSession", resourceCulture);
            }
        }
        
        internal static string CloseSessionDenied {
            get {
                return ResourceManager.GetString("CloseSessionDenied", resourceCulture);
            }
        }
        
        internal static string CloseSessionTry {
            get {
                return ResourceManager.GetString("CloseSessionTry", resourceCulture);
            }
        }
        
        internal static string CloseWorkDay {
            get {
                return ResourceManager.GetString("CloseWorkDay", resourceCulture);
            }
        }
        
        internal static string CloseWorkDayDenied {
            get {
                return ResourceManager.GetString("CloseWorkDayDenied", resourceCulture);
            }
        }
        
        internal static string CloseWorkDayTry {
            get {
                return ResourceManager.GetString("CloseWorkDayTry", resourceCulture);
            }
        }
        
        internal static string ConfirmBankTerminalPayment {
            get {
                return ResourceManager.GetString("ConfirmBankTerminalPayment", resourceCulture);
            }
        }
        
        internal static string ConfirmBankTerminalPaymentDenied {
            get {
                return ResourceManager.GetString("ConfirmBankTerminalPaymentDenied", resourceCulture);
            }
        }
        
        internal static string ConfirmBankTerminalPaymentTry {
            get {
                return ResourceManager.GetString("ConfirmBankTerminalPaymentTry", resourceCulture);
            }
        }
        
        internal static string ConfirmSystemTime {
            get {
                return ResourceManager.GetString("ConfirmSystemTime", resourceCulture);
            }
        }
        
        internal static string ConfirmSystemTimeDenied {
            get {
                return ResourceManager.GetString("ConfirmSystemTimeDenied", resourceCulture);
            }
        }
        
        internal static string ConfirmSystemTimeTry {
            get {
                return ResourceManager.GetString("ConfirmSystemTimeTry", resourceCulture);
            }
        }
        
        internal static string DecreaseQuantity {
            get {
                return ResourceManager.GetString("DecreaseQuantity", resourceCulture);
            }
        }
        
        internal static string DecreaseQuantityDenied {
            get {
                return ResourceManager.GetString("DecreaseQuantityDenied", resourceCulture);
            }
        }
        
        internal static string DecreaseQuantityTry {
            get {
                return ResourceManager.GetString("DecreaseQuantityTry", resourceCulture);
            }
        }
        
        internal static string EnterAdminMenu {
            get {
                return ResourceManager.GetString("EnterAdminMenu", resourceCulture);
            }
        }
        
        internal static string EnterAdminMenuDenied {
            get {
                return ResourceManager.GetString("EnterAdminMenuDenied", resourceCulture);
            }
        }
        
        internal static string EnterAdminMenuTry {
            get {
                return ResourceManager.GetString("EnterAdminMenuTry", resourceCulture);
            }
        }
        
        internal static string EnterCashierMenu {
            get {
                return ResourceManager.GetString("EnterCashierMenu", resourceCulture);
            }
        }
        
        internal static string EnterCashierMenuDenied {
            get {
                return ResourceManager.GetString("EnterCashierMenuDenied", resourceCulture);
            }
        }
        
        internal static string EnterCashierMenuTry {
            get {
                return ResourceManager.GetString("EnterCashierMenuTry", resourceCulture);
            }
        }
        
        internal static string EnterExtendedMenu {
            get {
                return ResourceManager.GetString("EnterExtendedMenu", resourceCulture);
            }
        }
        
        internal static string EnterExtendedMenuDenied {
            get {
                return ResourceManager.GetString("EnterExtendedMenuDenied", resourceCulture);
            }
        }
        
        internal static string EnterExtendedMenuTry {
            get {
                return ResourceManager.GetString("EnterExtendedMenuTry", resourceCulture);
            }
        }
        
        internal static string EnterPrinterMenu {
            get {
                return ResourceManager.GetString("EnterPrinterMenu", resourceCulture);
            }
        }
        
        internal static string EnterPrinterMenuDenied {
            get {
                return ResourceManager.GetString("EnterPrinterMenuDenied", resourceCulture);
            }
        }
        
        internal static string EnterPrinterMenuTry {
            get {
                return ResourceManager.GetString("EnterPrinterMenuTry", resourceCulture);
            }
        }
        
        internal static string EnterReceiptBody {
            get {
                return ResourceManager.GetString("EnterReceiptBody", resourceCulture);
            }
        }
        
        internal static string EnterReceiptBodyDenied {
            get {
                return ResourceManager.GetString("EnterReceiptBodyDenied", resourceCulture);
            }
        }
        
        internal static string EnterReceiptBodyTry {
            get {
                return ResourceManager.GetString("EnterReceiptBodyTry", resourceCulture);
            }
        }
        
        internal static string EnterReceiptPaymentMode {
            get {
                return ResourceManager.GetString("EnterReceiptPaymentMode", resourceCulture);
            }
        }
        
        internal static string EnterReceiptPaymentModeDenied {
            get {
                return ResourceManager.GetString("EnterReceiptPaymentModeDenied", resourceCulture);
            }
        }
        
        internal static string EnterReceiptPaymentModeTry {
            get {
                return ResourceManager.GetString("EnterReceiptPaymentModeTry", resourceCulture);
            }
        }
        
        internal static string EnterReportMenu {
            get {
                return ResourceManager.GetString("EnterReportMenu", resourceCulture);
            }
        }
        
        internal static string EnterReportMenuDenied {
            get {
                return ResourceManager.GetString("EnterReportMenuDenied", resourceCulture);
            }
        }
        
        internal static string EnterReportMenuTry {
            get {
                return ResourceManager.GetString("EnterReportMenuTry", resourceCulture);
            }
        }
        
        internal static string ExitReceiptBody {
            get {
                return ResourceManager.GetString("ExitReceiptBody", resourceCulture);
            }
        }
        
        internal static string ExitReceiptBodyDenied {
            get {
                return ResourceManager.GetString("ExitReceiptBodyDenied", resourceCulture);
            }
        }
        
        internal static string ExitReceiptBodyTry {
            get {
                return ResourceManager.GetString("ExitReceiptBodyTry", resourceCulture);
            }
        }
        
        internal static string ExitReceiptPaymentMode {
            get {
                return ResourceManager.GetString("ExitReceiptPaymentMode", resourceCulture);
            }
        }
        
        internal static string ExitReceiptPaymentModeDenied {
            get {
                return ResourceManager.GetString("ExitReceiptPaymentModeDenied", resourceCulture);
            }
        }
        
        internal static string ExitReceiptPaymentModeTry {
            get {
                return ResourceManager.GetString("ExitReceiptPaymentModeTry", resourceCulture);
            }
        }
        
        internal static string ExitRefundReceiptBody {
            get {
                return ResourceManager.GetString("ExitRefundReceiptBody", resourceCulture);
            }
        }
        
        internal static string ExitRefundReceiptBodyDenied {
            get {
                return ResourceManager.GetString("ExitRefundReceiptBodyDenied", resourceCulture);
            }
        }
        
        internal static string ExitRefundReceiptBodyTry {
            get {
                return ResourceManager.GetString("ExitRefundReceiptBodyTry", resourceCulture);
            }
        }
        
        internal static string FindArticleEnter {
            get {
                return ResourceManager.GetString("FindArticleEnter", resourceCulture);
            }
        }
        
        internal static string FindArticleEnterDenied {
            get {
                return ResourceManager.GetString("FindArticleEnterDenied", resourceCulture);
            }
        }
        
        internal static string FindArticleEnterTry {
            get {
                return ResourceManager.GetString("FindArticleEnterTry", resourceCulture);
            }
        }
        
        internal static string FindAvansReceiptOk {
            get {
                return ResourceManager.GetString("FindAvansReceiptOk", resourceCulture);
            }
        }
        
        internal static string FindAvansReceiptOkDenied {
            get {
                return ResourceManager.GetString("FindAvansReceiptOkDenied", resourceCulture);
            }
        }
        
        internal static string FindAvansReceiptOkTry {
            get {
                return ResourceManager.GetString("FindAvansReceiptOkTry", resourceCulture);
            }
        }
        
        internal static string FindNulabelReceiptOk {
            get {
                return ResourceManager.GetString("FindNulabelReceiptOk", resourceCulture);
            }
        }
        
        internal static string FindNulabelReceiptOkDenied {
            get {
                return ResourceManager.GetString("FindNulabelReceiptOkDenied", resourceCulture);
            }
        }
        
        internal static string FindNulabelReceiptOkTry {
            get {
                return ResourceManager.GetString("FindNulabelReceiptOkTry", resourceCulture);
            }
        }
        
        internal static string FindRefundEnter {
            get {
                return ResourceManager.GetString("FindRefundEnter", resourceCulture);
            }
        }
        
        internal static string FindRefundEnterDenied {
            get {
                return ResourceManager.GetString("FindRefundEnterDenied", resourceCulture);
            }
        }
        
        internal static string FindRefundEnterTry {
            get {
                return ResourceManager.GetString("FindRefundEnterTry", resourceCulture);
            }
        }
        
        internal static string Finish {
            get {
                return ResourceManager.GetString("Finish", resourceCulture);
            }
        }
        
        internal static string Finished {
            get {
                return ResourceManager.GetString("Finished", resourceCulture);
            }
        }
        
        internal static string IncreaseQuantity {
            get {
                return ResourceManager.GetString("IncreaseQuantity", resourceCulture);
            }
        }
        
        internal static string IncreaseQuantityDenied {
            get {
                return ResourceManager.GetString("IncreaseQuantityDenied", resourceCulture);
            }
        }
        
        internal static string IncreaseQuantityTry {
            get {
                return ResourceManager.GetString("IncreaseQuantityTry", resourceCulture);
            }
        }
        
        internal static string LoadPostponedReceipt {
            get {
                return ResourceManager.GetString("LoadPostponedReceipt", resourceCulture);
            }
        }
        
        internal static string LoadPostponedReceiptDenied {
            get {
                return ResourceManager.GetString("LoadPostponedReceiptDenied", resourceCulture);
            }
        }
        
        internal static string LoadPostponedReceiptTry {
            get {
                return ResourceManager.GetString("LoadPostponedReceiptTry", resourceCulture);
            }
        }
        
        internal static string MoveSlot {
            get {
                return ResourceManager.GetString("MoveSlot", resourceCulture);
            }
        }
        
        internal static string MoveSlotDenied {
            get {
                return ResourceManager.GetString("MoveSlotDenied", resourceCulture);
            }
        }
        
        internal static string MoveSlotTry {
            get {
                return ResourceManager.GetString("MoveSlotTry", resourceCulture);
            }
        }
        
        internal static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        internal static string NulabelReasonChange {
            get {
                return ResourceManager.GetString("NulabelReasonChange", resourceCulture);
            }
        }
        
        internal static string NulabelReasonChangeDenied {
            get {
                return ResourceManager.GetString("NulabelReasonChangeDenied", resourceCulture);
            }
        }
        
        internal static string NulabelReasonChangeTry {
            get {
                return ResourceManager.GetString("NulabelReasonChangeTry", resourceCulture);
            }
        }
        
        internal static string NulabelReasonEnter {
            get {
                return ResourceManager.GetString("NulabelReasonEnter", resourceCulture);
            }
        }
        
        internal static string NulabelReasonEnterDenied {
            get {
                return ResourceManager.GetString("NulabelReasonEnterDenied", resourceCulture);
            }
        }
        
        internal static string NulabelReasonEnterTry {
            get {
                return ResourceManager.GetString("NulabelReasonEnterTry", resourceCulture);
            }
        }
        
        internal static string NulabelReceiptEnter {
            get {
                return ResourceManager.GetString("NulabelReceiptEnter", resourceCulture);
            }
        }
        
        internal static string NulabelReceiptEnterDenied {
            get {
                return ResourceManager.GetString("NulabelReceiptEnterDenied", resourceCulture);
            }
        }
        
        internal static string NulabelReceiptEnterTry {
            get {
                return ResourceManager.GetString("NulabelReceiptEnterTry", resourceCulture);
            }
        }
        
        internal static string OpenCashBox {
            get {
                return ResourceManager.GetString("OpenCashBox", resourceCulture);
            }
        }
        
        internal static string OpenCashBoxDenied {
            get {
                return ResourceManager.GetString("OpenCashBoxDenied", resourceCulture);
            }
        }
        
        internal static string OpenCashBoxTry {
            get {
                return ResourceManager.GetString("OpenCashBoxTry", resourceCulture);
            }
        }
        
        internal static string OpenReceipt {
            get {
                return ResourceManager.GetString("OpenReceipt", resourceCulture);
            }
        }
        
        internal static string OpenReceiptDenied {
            get {
                return ResourceManager.GetString("OpenReceiptDenied", resourceCulture);
            }
        }
        
        internal static string OpenReceiptTry {
            get {
                return ResourceManager.GetString("OpenReceiptTry", resourceCulture);
            }
        }
        
        internal static string OpenSession {
            get {
                return ResourceManager.GetString("OpenSession", resourceCulture);
            }
        }
        
        internal static string OpenSessionDenied {
            get {
                return ResourceManager.GetString("OpenSessionDenied", resourceCulture);
            }
        }
        
        internal static string OpenSessionTry {
            get {
                return ResourceManager.GetString("OpenSessionTry", resourceCulture);
            }
        }
        
        internal static string PaymentQuestion {
            get {
                return ResourceManager.GetString("PaymentQuestion", resourceCulture);
            }
        }
        
        internal static string PaymentQuestionDenied {
            get {
                return ResourceManager.GetString("PaymentQuestionDenied", resourceCulture);
            }
        }
        
        internal static string PaymentQuestionTry {
            get {
                return ResourceManager.GetString("PaymentQuestionTry", resourceCulture);
            }
        }
        
        internal static string PaymentReceipt {
            get {
                return ResourceManager.GetString("PaymentReceipt", resourceCulture);
            }
        }
        
        internal static string PaymentReceiptDenied {
            get {
                return ResourceManager.GetString("PaymentReceiptDenied", resourceCulture);
            }
        }
        
        internal static string PaymentReceiptTry {
            get {
                return ResourceManager.GetString("PaymentReceiptTry", resourceCulture);
            }
        }
        
        internal static string PaymentTypeChange {
            get {
                return ResourceManager.GetString("PaymentTypeChange", resourceCulture);
            }
        }
        
        internal static string PaymentTypeChangeDenied {
            get {
                return ResourceManager.GetString("PaymentTypeChangeDenied", resourceCulture);
            }
        }
        
        internal static string PaymentTypeChangeTry {
            get {
                return ResourceManager.GetString("PaymentTypeChangeTry", resourceCulture);
            }
        }
        
        internal static string PortNotCorrect {
            get {
                return ResourceManager.GetString("PortNotCorrect", resourceCulture);
            }
        }
        
        internal static string PrintCopyLastReceipt {
            get {
                return ResourceManager.GetString("PrintCopyLastReceipt", resourceCulture);
            }
        }
        
        internal static string PrintCopyLastReceiptDenied {
            get {
                return ResourceManager.GetString("PrintCopyLastReceiptDenied", resourceCulture);
            }
        }
        
        internal static string PrintCopyLastReceiptTry {
            get {
                return ResourceManager.GetString("PrintCopyLastReceiptTry", resourceCulture);
            }
        }
        
        internal static string PrintTestReceipt {
            get {
                return ResourceManager.GetString("PrintTestReceipt", resourceCulture);
            }
        }
        
        internal static string PrintTestReceiptDenied {
            get {
                return ResourceManager.GetString("PrintTestReceiptDenied", resourceCulture);
            }
        }
        
        internal static string PrintTestReceiptTry {
            get {
                return ResourceManager.GetString("PrintTestReceiptTry", resourceCulture);
            }
        }
        
        internal static string ReceiptItemManualDiscount {
            get {
                return ResourceManager.GetString("ReceiptItemManualDiscount", resourceCulture);
            }
        }
        
        internal static string ReceiptItemManualDiscountDenied {
            get {
                return ResourceManager.GetString("ReceiptItemManualDiscountDenied", resourceCulture);
            }
        }
        
        internal static string ReceiptItemManualDiscountEnter {
            get {
                return ResourceManager.GetString("ReceiptItemManualDiscountEnter", resourceCulture);
            }
        }
        
        internal static string ReceiptItemManualDiscountEnterDenied {
            get {
                return ResourceManager.GetString("ReceiptItemManualDiscountEnterDenied", resourceCulture);
            }
        }
        
        internal static string ReceiptItemManualDiscountEnterTry {
            get {
                return ResourceManager.GetString("ReceiptItemManualDiscountEnterTry", resourceCulture);
            }
        }
        
        internal static string ReceiptItemManualDiscountInputEnter {
            get {
                return ResourceManager.GetString("ReceiptItemManualDiscountInputEnter", resourceCulture);
            }
        }
        
        internal static string ReceiptItemManualDiscountInputEnterDenied {
            get {
                return ResourceManager.GetString("ReceiptItemManualDiscountInputEnterDenied", resourceCulture);
            }
        }
        
        internal static string ReceiptItemManualDiscountInputEnterTry {
            get {
                return ResourceManager.GetString("ReceiptItemManualDiscountInputEnterTry", resourceCulture);
            }
        }
        
        internal static string ReceiptItemManualDiscountTry {
            get {
                return ResourceManager.GetString("ReceiptItemManualDiscountTry", resourceCulture);
            }
        }
        
        internal static string ReceiptManualDiscount {
            get {
                return ResourceManager.GetString("ReceiptManualDiscount", resourceCulture);
            }
        }
        
        internal static string ReceiptManualDiscountDenied {
            get {
                return ResourceManager.GetString("ReceiptManualDiscountDenied", resourceCulture);
            }
        }
        
        internal static string ReceiptManualDiscountEnter {
            get {
                return ResourceManager.GetString("ReceiptManualDiscountEnter", resourceCulture);
            }
        }
        
        internal static string ReceiptManualDiscountEnterDenied {
            get {
                return ResourceManager.GetString("ReceiptManualDiscountEnterDenied", resourceCulture);
            }
        }
        
        internal static string ReceiptManualDiscountEnterTry {
            get {
                return ResourceManager.GetString("ReceiptManualDiscountEnterTry", resourceCulture);
            }
        }
        
        internal static string ReceiptManualDiscountInputEnter {
            get {
                return ResourceManager.GetString("ReceiptManualDiscountInputEnter", resourceCulture);
            }
        }
        
        internal static string ReceiptManualDiscountInputEnterDenied {
            get {
                return ResourceManager.GetString("ReceiptManualDiscountInputEnterDenied", resourceCulture);
            }
        }
        
        internal static string ReceiptManualDiscountInputEnterTry {
            get {
                return ResourceManager.GetString("ReceiptManualDiscountInputEnterTry", resourceCulture);
            }
        }
        
        internal static string ReceiptManualDiscountTry {
            get {
                return ResourceManager.GetString("ReceiptManualDiscountTry", resourceCulture);
            }
        }
        
        internal static string RefundBodyEnter {
            get {
                return ResourceManager.GetString("RefundBodyEnter", resourceCulture);
            }
        }
        
        internal static string RefundBodyEnterDenied {
            get {
                return ResourceManager.GetString("RefundBodyEnterDenied", resourceCulture);
            }
        }
        
        internal static string RefundBodyEnterTry {
            get {
                return ResourceManager.GetString("RefundBodyEnterTry", resourceCulture);
            }
        }
        
        internal static string RefundReasonChange {
            get {
                return ResourceManager.GetString("RefundReasonChange", resourceCulture);
            }
        }
        
        internal static string RefundReasonChangeDenied {
            get {
                return ResourceManager.GetString("RefundReasonChangeDenied", resourceCulture);
            }
        }
        
        internal static string RefundReasonChangeTry {
            get {
                return ResourceManager.GetString("RefundReasonChangeTry", resourceCulture);
            }
        }
        
        internal static string RefundReasonEnter {
            get {
                return ResourceManager.GetString("RefundReasonEnter", resourceCulture);
            }
        }
        
        internal static string RefundReasonEnterDenied {
            get {
                return ResourceManager.GetString("RefundReasonEnterDenied", resourceCulture);
            }
        }
        
        internal static string RefundReasonEnterTry {
            get {
                return ResourceManager.GetString("RefundReasonEnterTry", resourceCulture);
            }
        }
        
        internal static string RefundReceiptClearAllCount {
            get {
                return ResourceManager.GetString("RefundReceiptClearAllCount", resourceCulture);
            }
        }
        
        internal static string RefundReceiptClearAllCountDenied {
            get {
                return ResourceManager.GetString("RefundReceiptClearAllCountDenied", resourceCulture);
            }
        }
        
        internal static string RefundReceiptClearAllCountTry {
            get {
                return ResourceManager.GetString("RefundReceiptClearAllCountTry", resourceCulture);
            }
        }
        
        internal static string RefundReceiptSetAllCount {
            get {
                return ResourceManager.GetString("RefundReceiptSetAllCount", resourceCulture);
            }
        }
        
        internal static string RefundReceiptSetAllCountDenied {
            get {
                return ResourceManager.GetString("RefundReceiptSetAllCountDenied", resourceCulture);
            }
        }
        
        internal static string RefundReceiptSetAllCountTry {
            get {
                return ResourceManager.GetString("RefundReceiptSetAllCountTry", resourceCulture);
            }
        }
        
        internal static string RefundReceiptSetCount {
            get {
                return ResourceManager.GetString("RefundReceiptSetCount", resourceCulture);
            }
        }
        
        internal static string RefundReceiptSetCountDenied {
            get {
                return ResourceManager.GetString("RefundReceiptSetCountDenied", resourceCulture);
            }
        }
        
        internal static string RefundReceiptSetCountTry {
            get {
                return ResourceManager.GetString("RefundReceiptSetCountTry", resourceCulture);
            }
        }
        
        internal static string ReportPrint {
            get {
                return ResourceManager.GetString("ReportPrint", resourceCulture);
            }
        }
        
        internal static string ReportPrintDenied {
            get {
                return ResourceManager.GetString("ReportPrintDenied", resourceCulture);
            }
        }
        
        internal static string ReportPrintTry {
            get {
                return ResourceManager.GetString("ReportPrintTry", resourceCulture);
            }
        }
        
        internal static string SavePostponedReceipt {
            get {
                return ResourceManager.GetString("SavePostponedReceipt", resourceCulture);
            }
        }
        
        internal static string SavePostponedReceiptDenied {
            get {
                return ResourceManager.GetString("SavePostponedReceiptDenied", resourceCulture);
            }
        }
        
        internal static string SavePostponedReceiptTry {
            get {
                return ResourceManager.GetString("SavePostponedReceiptTry", resourceCulture);
            }
        }
        
        internal static string SetSettings {
            get {
                return ResourceManager.GetString("SetSettings", resourceCulture);
            }
        }
        
        internal static string SetSettingsDenied {
            get {
                return ResourceManager.GetString("SetSettingsDenied", resourceCulture);
            }
        }
        
        internal static string SetSettingsTry {
            get {
                return ResourceManager.GetString("SetSettingsTry", resourceCulture);
            }
        }
        
        internal static string Start {
            get {
                return ResourceManager.GetString("Start", resourceCulture);
            }
        }
        
        internal static string Started {
            get {
                return ResourceManager.GetString("Started", resourceCulture);
            }
        }
        
        internal static string SynchronizationPrinterTax {
            get {
                return ResourceManager.GetString("SynchronizationPrinterTax", resourceCulture);
            }
        }
        
        internal static string SynchronizationPrinterTaxDenied {
            get {
                return ResourceManager.GetString("SynchronizationPrinterTaxDenied", resourceCulture);
            }
        }
        
        internal static string SynchronizationPrinterTaxTry {
            get {
                return ResourceManager.GetString("SynchronizationPrinterTaxTry", resourceCulture);
            }
        }
        
        internal static string SynchronizationPrinterTime {
            get {
                return ResourceManager.GetString("SynchronizationPrinterTime", resourceCulture);
            }
        }
        
        internal static string SynchronizationPrinterTimeDenied {
            get {
                return ResourceManager.GetString("SynchronizationPrinterTimeDenied", resourceCulture);
            }
        }
        
        internal static string SynchronizationPrinterTimeTry {
            get {
                return ResourceManager.GetString("SynchronizationPrinterTimeTry", resourceCulture);
            }
        }
        
        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
    }
}
