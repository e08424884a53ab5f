namespace QuaneRen.MP2003.CashDesk.MCCCashDeskStd {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX, а затем перезапустите ResGen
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
        ///   Возвращает кэшированный экземпляр ResourceManager, используемый этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuaneRen.MP2003.CashDesk.MCCCashDeskStd.CultureStrings", typeof(CultureStrings).Assembly);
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
        ///   Поиск локализованного представления по умолчанию для ArticleFoundMessageCenterClient.
        /// </summary>
        internal static string MCCArticleFoundBottomComment {
            get {
                return ResourceManager.GetString("MCCArticleFoundBottomComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для ArticleFoundMessageCenterClient.
        /// </summary>
        internal static string MCCArticleFoundName {
            get {
                return ResourceManager.GetString("MCCArticleFoundName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для ArticleFoundMessageCenterClientSecondaryPrint.
        /// </summary>
        internal static string MCCArticleFoundSecondaryPrintBottomComment {
            get {
                return ResourceManager.GetString("MCCArticleFoundSecondaryPrintBottomComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для ArticleGroupFoundMessageCenterClient.
        /// </summary>
        internal static string MCCArticleGroupFoundBottomComment {
            get {
                return ResourceManager.GetString("MCCArticleGroupFoundBottomComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для ArticleGroupFoundMessageCenter.
        /// </summary>
        internal static string MCCArticleGroupFoundName {
            get {
                return ResourceManager.GetString("MCCArticleGroupFoundName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для ArticleGroupFoundMessageCenterSecondaryPrint.
        /// </summary>
        internal static string MCCArticleGroupFoundSecondaryPrintBottomComment {
            get {
                return ResourceManager.GetString("MCCArticleGroupFoundSecondaryPrintBottomComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для BonusIdBottomComment.
        /// </summary>
        internal static string MCCBonusIdBottomComment {
            get {
                return ResourceManager.GetString("MCCBonusIdBottomComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для BonusIdName.
        /// </summary>
        internal static string MCCBonusIdName {
            get {
                return ResourceManager.GetString("MCCBonusIdName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для BonusIdSecondaryPrint.
        /// </summary>
        internal static string MCCBonusIdSecondaryPrintBottomComment {
            get {
                return ResourceManager.GetString("MCCBonusIdSecondaryPrintBottomComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для BonusOfferIdBottomComment.
        /// </summary>
        internal static string MCCBonusOfferIdBottomComment {
            get {
                return ResourceManager.GetString("MCCBonusOfferIdBottomComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для BonusOfferIdName.
        /// </summary>
        internal static string MCCBonusOfferIdName {
            get {
                return ResourceManager.GetString("MCCBonusOfferIdName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для BonusOfferIdSecondaryPrint.
        /// </summary>
        internal static string MCCBonusOfferIdSecondaryPrintBottomComment {
            get {
                return ResourceManager.GetString("MCCBonusOfferIdSecondaryPrintBottomComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для ChipsCountComment.
        /// </summary>
        internal static string MCCChipsCountComment {
            get {
                return ResourceManager.GetString("MCCChipsCountComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для ChipsCountName.
        /// </summary>
        internal static string MCCChipsCountName {
            get {
                return ResourceManager.GetString("MCCChipsCountName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для ClientGroupFoundMessageCenterClient.
        /// </summary>
        internal static string MCCClientGroupFoundBottomComment {
            get {
                return ResourceManager.GetString("MCCClientGroupFoundBottomComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для ClientGroupFoundMessageCenterClient.
        /// </summary>
        internal static string MCCClientGroupFoundName {
            get {
                return ResourceManager.GetString("MCCClientGroupFoundName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для ClientGroupFoundMessageCenterClientSecondaryPrint.
        /// </summary>
        internal static string MCCClientGroupFoundSecondaryPrintBottomComment {
            get {
                return ResourceManager.GetString("MCCClientGroupFoundSecondaryPrintBottomComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для MCCClntSum.
        /// </summary>
        internal static string MCCClntSumBottomComment {
            get {
                return ResourceManager.GetString("MCCClntSumBottomComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для MCCClntSum.
        /// </summary>
        internal static string MCCClntSumName {
            get {
                return ResourceManager.GetString("MCCClntSumName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для DiscIdBottomComment.
        /// </summary>
        internal static string MCCDiscIdBottomComment {
            get {
                return ResourceManager.GetString("MCCDiscIdBottomComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для DiscIdName.
        /// </summary>
        internal static string MCCDiscIdName {
            get {
                return ResourceManager.GetString("MCCDiscIdName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для DiscIdSecondaryPrint.
        /// </summary>
        internal static string MCCDiscIdSecondaryPrintBottomComment {
            get {
                return ResourceManager.GetString("MCCDiscIdSecondaryPrintBottomComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для HappyBirthdayMessageCenterClient.
        /// </summary>
        internal static string MCCHappyBirthdayBottomComment {
            get {
                return ResourceManager.GetString("MCCHappyBirthdayBottomComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для HappyBirthdayMessageCenterClient.
        /// </summary>
        internal static string MCCHappyBirthdayBottomLine {
            get {
                return ResourceManager.GetString("MCCHappyBirthdayBottomLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для HappyBirthdayMessageCenterClient.
        /// </summary>
        internal static string MCCHappyBirthdayName {
            get {
                return ResourceManager.GetString("MCCHappyBirthdayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для HappyBirthdayMessageCenterPayment.
        /// </summary>
        internal static string MCCHappyBirthdayPaymentWindow {
            get {
                return ResourceManager.GetString("MCCHappyBirthdayPaymentWindow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для HappyBirthdayMessageCenterPrint.
        /// </summary>
        internal static string MCCHappyBirthdayReceiptPrint {
            get {
                return ResourceManager.GetString("MCCHappyBirthdayReceiptPrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для HappyBirthdayMessageCenterPrintSecondary.
        /// </summary>
        internal static string MCCHappyBirthdaySecondaryPrintBottomComment {
            get {
                return ResourceManager.GetString("MCCHappyBirthdaySecondaryPrintBottomComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для OfferIdBottomComment.
        /// </summary>
        internal static string MCCOfferIdBottomComment {
            get {
                return ResourceManager.GetString("MCCOfferIdBottomComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для OfferIdName.
        /// </summary>
        internal static string MCCOfferIdName {
            get {
                return ResourceManager.GetString("MCCOfferIdName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для OfferIdSecondaryPrint.
        /// </summary>
        internal static string MCCOfferIdSecondaryPrintBottomComment {
            get {
                return ResourceManager.GetString("MCCOfferIdSecondaryPrintBottomComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для ReceiptItemCountBottomComment.
        /// </summary>
        internal static string MCCReceiptItemCountBottomComment {
            get {
                return ResourceManager.GetString("MCCReceiptItemCountBottomComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для ReceiptItemCountName.
        /// </summary>
        internal static string MCCReceiptItemCountName {
            get {
                return ResourceManager.GetString("MCCReceiptItemCountName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для ReceiptItemCountSecondaryPrint.
        /// </summary>
        internal static string MCCReceiptItemCountSecondaryPrintBottomComment {
            get {
                return ResourceManager.GetString("MCCReceiptItemCountSecondaryPrintBottomComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для ReceiptSumBottomComment.
        /// </summary>
        internal static string MCCReceiptSumBottomComment {
            get {
                return ResourceManager.GetString("MCCReceiptSumBottomComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для ReceiptSumName.
        /// </summary>
        internal static string MCCReceiptSumName {
            get {
                return ResourceManager.GetString("MCCReceiptSumName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для ReceiptSumSecondaryPrint.
        /// </summary>
        internal static string MCCReceiptSumSecondaryPrintBottomComment {
            get {
                return ResourceManager.GetString("MCCReceiptSumSecondaryPrintBottomComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованного представления по умолчанию для MessageCenterClientCondParsError.
        /// </summary>
        internal static string MessageCenterClientCondParsError {
            get {
                return ResourceManager.GetString("MessageCenterClientCondParsError", resourceCulture);
            }
        }
    }
}
