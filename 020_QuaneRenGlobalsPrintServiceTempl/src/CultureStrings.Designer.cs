namespace QuaneRen.Globals.PrintService.Templates.Cheque {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // посредством такого средства, как ResGen или Visual Studio.
    // Для добавления или удаления члена измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuaneRen.Globals.PrintService.Templates.Cheque.CultureStrings", typeof(CultureStrings).Assembly);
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
        
        internal static string ChequeBodyFooterTemplateBandName {
            get {
                return ResourceManager.GetString("ChequeBodyFooterTemplateBandName", resourceCulture);
            }
        }
        
        internal static string ChequeBodyHeaderTemplateBand {
            get {
                return ResourceManager.GetString("ChequeBodyHeaderTemplateBand", resourceCulture);
            }
        }
        
        internal static string ChequeBodyTemplateBand {
            get {
                return ResourceManager.GetString("ChequeBodyTemplateBand", resourceCulture);
            }
        }
        
        internal static string ChequeOrderCancelFlagItem {
            get {
                return ResourceManager.GetString("ChequeOrderCancelFlagItem", resourceCulture);
            }
        }
        
        internal static string ChequePageFooterTemplateBand {
            get {
                return ResourceManager.GetString("ChequePageFooterTemplateBand", resourceCulture);
            }
        }
        
        internal static string ChequePageHeaderTemplateBand {
            get {
                return ResourceManager.GetString("ChequePageHeaderTemplateBand", resourceCulture);
            }
        }
        
        internal static string ChequePictureBox {
            get {
                return ResourceManager.GetString("ChequePictureBox", resourceCulture);
            }
        }
        
        internal static string ChequeReceipClientItem {
            get {
                return ResourceManager.GetString("ChequeReceipClientItem", resourceCulture);
            }
        }
        
        internal static string ChequeReceiptBarcodeItem {
            get {
                return ResourceManager.GetString("ChequeReceiptBarcodeItem", resourceCulture);
            }
        }
        
        internal static string ChequeReceiptBonusRestDateItem {
            get {
                return ResourceManager.GetString("ChequeReceiptBonusRestDateItem", resourceCulture);
            }
        }
        
        internal static string ChequeReceiptBonusRestItem {
            get {
                return ResourceManager.GetString("ChequeReceiptBonusRestItem", resourceCulture);
            }
        }
        
        internal static string ChequeReceiptCashDescItem {
            get {
                return ResourceManager.GetString("ChequeReceiptCashDescItem", resourceCulture);
            }
        }
        
        internal static string ChequeReceiptCashierItem {
            get {
                return ResourceManager.GetString("ChequeReceiptCashierItem", resourceCulture);
            }
        }
        
        internal static string ChequeReceiptClntGrpItem {
            get {
                return ResourceManager.GetString("ChequeReceiptClntGrpItem", resourceCulture);
            }
        }
        
        internal static string ChequeReceiptDateTimeItem {
            get {
                return ResourceManager.GetString("ChequeReceiptDateTimeItem", resourceCulture);
            }
        }
        
        internal static string ChequeReceiptDepartmentItem {
            get {
                return ResourceManager.GetString("ChequeReceiptDepartmentItem", resourceCulture);
            }
        }
        
        internal static string ChequeReceiptDiscountItem {
            get {
                return ResourceManager.GetString("ChequeReceiptDiscountItem", resourceCulture);
            }
        }
        
        internal static string ChequeReceiptDiscountNameItem {
            get {
                return ResourceManager.GetString("ChequeReceiptDiscountNameItem", resourceCulture);
            }
        }
        
        internal static string ChequeReceiptGoodItem {
            get {
                return ResourceManager.GetString("ChequeReceiptGoodItem", resourceCulture);
            }
        }
        
        internal static string ChequeReceiptGuestCountItem {
            get {
                return ResourceManager.GetString("ChequeReceiptGuestCountItem", resourceCulture);
            }
        }
        
        internal static string ChequeReceiptHallNameItem {
            get {
                return ResourceManager.GetString("ChequeReceiptHallNameItem", resourceCulture);
            }
        }
        
        internal static string ChequeReceiptItemDiscountItem {
            get {
                return ResourceManager.GetString("ChequeReceiptItemDiscountItem", resourceCulture);
            }
        }
        
        internal static string ChequeReceiptItemSumItem {
            get {
                return ResourceManager.GetString("ChequeReceiptItemSumItem", resourceCulture);
            }
        }
        
        internal static string ChequeReceiptNumberItem {
            get {
                return ResourceManager.GetString("ChequeReceiptNumberItem", resourceCulture);
            }
        }
        
        internal static string ChequeReceiptPositionIdItem {
            get {
                return ResourceManager.GetString("ChequeReceiptPositionIdItem", resourceCulture);
            }
        }
        
        internal static string ChequeReceiptPriceItem {
            get {
                return ResourceManager.GetString("ChequeReceiptPriceItem", resourceCulture);
            }
        }
        
        internal static string ChequeReceiptRotatedLabel {
            get {
                return ResourceManager.GetString("ChequeReceiptRotatedLabel", resourceCulture);
            }
        }
        
        internal static string ChequeReceiptSumItem {
            get {
                return ResourceManager.GetString("ChequeReceiptSumItem", resourceCulture);
            }
        }
        
        internal static string ChequeReceiptTableNameItem {
            get {
                return ResourceManager.GetString("ChequeReceiptTableNameItem", resourceCulture);
            }
        }
        
        internal static string ChequeReceiptTotalSumItem {
            get {
                return ResourceManager.GetString("ChequeReceiptTotalSumItem", resourceCulture);
            }
        }
        
        internal static string ChequeReceiptWaiterItem {
            get {
                return ResourceManager.GetString("ChequeReceiptWaiterItem", resourceCulture);
            }
        }
        
        internal static string ChequeRotatedTextItem {
            get {
                return ResourceManager.GetString("ChequeRotatedTextItem", resourceCulture);
            }
        }
        
        internal static string Text {
            get {
                return ResourceManager.GetString("Text", resourceCulture);
            }
        }
        
        internal static string ChequeTextTemplateItem {
            get {
                return ResourceManager.GetString("ChequeTextTemplateItem", resourceCulture);
            }
        }
        
        internal static string ChequServiceStatusItem {
            get {
                return ResourceManager.GetString("ChequServiceStatusItem", resourceCulture);
            }
        }
        
        internal static string ChequServiceTableItem {
            get {
                return ResourceManager.GetString("ChequServiceTableItem", resourceCulture);
            }
        }
        
        internal static string CommonPropertyTemplateBand {
            get {
                return ResourceManager.GetString("CommonPropertyTemplateBand", resourceCulture);
            }
        }
        
        internal static string CompositeTemplateItemBand {
            get {
                return ResourceManager.GetString("CompositeTemplateItemBand", resourceCulture);
            }
        }
        
        internal static string DiscountReceiptPosition {
            get {
                return ResourceManager.GetString("DiscountReceiptPosition", resourceCulture);
            }
        }
        
        internal static string FormatNotSupported {
            get {
                return ResourceManager.GetString("FormatNotSupported", resourceCulture);
            }
        }
        
        internal static string IndentMoreThanLength {
            get {
                return ResourceManager.GetString("IndentMoreThanLength", resourceCulture);
            }
        }
        
        internal static string ItemAddNotAllowed {
            get {
                return ResourceManager.GetString("ItemAddNotAllowed", resourceCulture);
            }
        }
        
        internal static string ItemNotAdded {
            get {
                return ResourceManager.GetString("ItemNotAdded", resourceCulture);
            }
        }
        
        internal static string LengthNotSet {
            get {
                return ResourceManager.GetString("LengthNotSet", resourceCulture);
            }
        }
        
        internal static string NameColumn {
            get {
                return ResourceManager.GetString("NameColumn", resourceCulture);
            }
        }
        
        internal static string PriceColumn {
            get {
                return ResourceManager.GetString("PriceColumn", resourceCulture);
            }
        }
        
        internal static string QuantityColumn {
            get {
                return ResourceManager.GetString("QuantityColumn", resourceCulture);
            }
        }
        
        internal static string ServiceItemAlredyAdded {
            get {
                return ResourceManager.GetString("ServiceItemAlredyAdded", resourceCulture);
            }
        }
        
        internal static string ServiceItemBarcode {
            get {
                return ResourceManager.GetString("ServiceItemBarcode", resourceCulture);
            }
        }
        
        internal static string ServiceItemCashier {
            get {
                return ResourceManager.GetString("ServiceItemCashier", resourceCulture);
            }
        }
        
        internal static string ServiceItemClntGrp {
            get {
                return ResourceManager.GetString("ServiceItemClntGrp", resourceCulture);
            }
        }
        
        internal static string ServiceItemOrderCancelFlag {
            get {
                return ResourceManager.GetString("ServiceItemOrderCancelFlag", resourceCulture);
            }
        }
        
        internal static string ServiceItemPositionId {
            get {
                return ResourceManager.GetString("ServiceItemPositionId", resourceCulture);
            }
        }
        
        internal static string ServiceItemReceiptDiscount {
            get {
                return ResourceManager.GetString("ServiceItemReceiptDiscount", resourceCulture);
            }
        }
        
        internal static string ServiceItemReceiptSum {
            get {
                return ResourceManager.GetString("ServiceItemReceiptSum", resourceCulture);
            }
        }
        
        internal static string ServiceItemReceiptTotalSum {
            get {
                return ResourceManager.GetString("ServiceItemReceiptTotalSum", resourceCulture);
            }
        }
        
        internal static string ServiceItemTextBonusRest {
            get {
                return ResourceManager.GetString("ServiceItemTextBonusRest", resourceCulture);
            }
        }
        
        internal static string ServiceItemTextBonusRestDate {
            get {
                return ResourceManager.GetString("ServiceItemTextBonusRestDate", resourceCulture);
            }
        }
        
        internal static string ServiceItemTextCashDesk {
            get {
                return ResourceManager.GetString("ServiceItemTextCashDesk", resourceCulture);
            }
        }
        
        internal static string ServiceItemTextClient {
            get {
                return ResourceManager.GetString("ServiceItemTextClient", resourceCulture);
            }
        }
        
        internal static string ServiceItemTextDepartament {
            get {
                return ResourceManager.GetString("ServiceItemTextDepartament", resourceCulture);
            }
        }
        
        internal static string ServiceItemTextDiscountName {
            get {
                return ResourceManager.GetString("ServiceItemTextDiscountName", resourceCulture);
            }
        }
        
        internal static string ServiceItemTextGood {
            get {
                return ResourceManager.GetString("ServiceItemTextGood", resourceCulture);
            }
        }
        
        internal static string ServiceItemTextGuestCount {
            get {
                return ResourceManager.GetString("ServiceItemTextGuestCount", resourceCulture);
            }
        }
        
        internal static string ServiceItemTextHallName {
            get {
                return ResourceManager.GetString("ServiceItemTextHallName", resourceCulture);
            }
        }
        
        internal static string ServiceItemTextItemDiscount {
            get {
                return ResourceManager.GetString("ServiceItemTextItemDiscount", resourceCulture);
            }
        }
        
        internal static string ServiceItemTextItemSum {
            get {
                return ResourceManager.GetString("ServiceItemTextItemSum", resourceCulture);
            }
        }
        
        internal static string ServiceItemTextPrice {
            get {
                return ResourceManager.GetString("ServiceItemTextPrice", resourceCulture);
            }
        }
        
        internal static string ServiceItemTextReceiptNumber {
            get {
                return ResourceManager.GetString("ServiceItemTextReceiptNumber", resourceCulture);
            }
        }
        
        internal static string ServiceItemTextStatus {
            get {
                return ResourceManager.GetString("ServiceItemTextStatus", resourceCulture);
            }
        }
        
        internal static string ServiceItemTextTable {
            get {
                return ResourceManager.GetString("ServiceItemTextTable", resourceCulture);
            }
        }
        
        internal static string ServiceItemTextTableName {
            get {
                return ResourceManager.GetString("ServiceItemTextTableName", resourceCulture);
            }
        }
        
        internal static string ServiceItemTextWaiter {
            get {
                return ResourceManager.GetString("ServiceItemTextWaiter", resourceCulture);
            }
        }
        
        internal static string SumColumn {
            get {
                return ResourceManager.GetString("SumColumn", resourceCulture);
            }
        }
        
        internal static string SummaryFieldAlredyAdded {
            get {
                return ResourceManager.GetString("SummaryFieldAlredyAdded", resourceCulture);
            }
        }
        
        internal static string SumReceiptPosition {
            get {
                return ResourceManager.GetString("SumReceiptPosition", resourceCulture);
            }
        }
        
        internal static string TemplateBandAredyAdded {
            get {
                return ResourceManager.GetString("TemplateBandAredyAdded", resourceCulture);
            }
        }
        
        internal static string TemplateError {
            get {
                return ResourceManager.GetString("TemplateError", resourceCulture);
            }
        }
        
        internal static string TemplateItemNotAllowed {
            get {
                return ResourceManager.GetString("TemplateItemNotAllowed", resourceCulture);
            }
        }
        
        internal static string TemplateNotLoaded {
            get {
                return ResourceManager.GetString("TemplateNotLoaded", resourceCulture);
            }
        }
        
        internal static string TicketBodyTemplateBandName {
            get {
                return ResourceManager.GetString("TicketBodyTemplateBandName", resourceCulture);
            }
        }
        
        internal static string TotalSumReceiptPosition {
            get {
                return ResourceManager.GetString("TotalSumReceiptPosition", resourceCulture);
            }
        }
        
        internal static string WorthColumn {
            get {
                return ResourceManager.GetString("WorthColumn", resourceCulture);
            }
        }
    }
}
