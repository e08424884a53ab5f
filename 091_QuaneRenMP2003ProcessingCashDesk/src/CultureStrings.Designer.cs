//------------------------------------------------------------------------------
// The controllers' strings (091 has no designer of its own: the names are those its code reads,
// each text is written from its name).
//------------------------------------------------------------------------------

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers {
    using System;
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CultureStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal CultureStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuaneRen.MP2003.ProcessingCashDesk.Controllers.CultureStrings", typeof(CultureStrings).Assembly);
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
        
        /// <summary>
        ///   Looks up a localized string similar to Account closing.
        /// </summary>
        internal static string AccountClosing {
            get {
                return ResourceManager.GetString("AccountClosing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Account is blocked.
        /// </summary>
        internal static string AccountIsBlocked {
            get {
                return ResourceManager.GetString("AccountIsBlocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Account is closed.
        /// </summary>
        internal static string AccountIsClosed {
            get {
                return ResourceManager.GetString("AccountIsClosed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Account sum is not zero.
        /// </summary>
        internal static string AccountSumIsZero {
            get {
                return ResourceManager.GetString("AccountSumIsZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Account type not specified.
        /// </summary>
        internal static string AccountTypeNotSpecified {
            get {
                return ResourceManager.GetString("AccountTypeNotSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Action documen service caption.
        /// </summary>
        internal static string ActionDocumenServiceCaption {
            get {
                return ResourceManager.GetString("ActionDocumenServiceCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Action document not closed.
        /// </summary>
        internal static string ActionDocumentNotClosed {
            get {
                return ResourceManager.GetString("ActionDocumentNotClosed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Action document runing.
        /// </summary>
        internal static string ActionDocumentRuning {
            get {
                return ResourceManager.GetString("ActionDocumentRuning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Administrator.
        /// </summary>
        internal static string Administrator {
            get {
                return ResourceManager.GetString("Administrator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Art report printing.
        /// </summary>
        internal static string ArtReportPrinting {
            get {
                return ResourceManager.GetString("ArtReportPrinting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Autorization subsystem not have devices.
        /// </summary>
        internal static string AutorizationSubsystemNotHaveDevices {
            get {
                return ResourceManager.GetString("AutorizationSubsystemNotHaveDevices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base currency.
        /// </summary>
        internal static string BaseCurrency {
            get {
                return ResourceManager.GetString("BaseCurrency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Basic account type not exist {0}.
        /// </summary>
        internal static string BasicAccountTypeNotExist {
            get {
                return ResourceManager.GetString("BasicAccountTypeNotExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Basic account type not specify.
        /// </summary>
        internal static string BasicAccountTypeNotSpecify {
            get {
                return ResourceManager.GetString("BasicAccountTypeNotSpecify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Basic type not same pawning type.
        /// </summary>
        internal static string BasicTypeNotSamePawningType {
            get {
                return ResourceManager.GetString("BasicTypeNotSamePawningType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Basic type not same pawning type2.
        /// </summary>
        internal static string BasicTypeNotSamePawningType2 {
            get {
                return ResourceManager.GetString("BasicTypeNotSamePawningType2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Basic type same bonus type.
        /// </summary>
        internal static string BasicTypeSameBonusType {
            get {
                return ResourceManager.GetString("BasicTypeSameBonusType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Basic type same pawning type.
        /// </summary>
        internal static string BasicTypeSamePawningType {
            get {
                return ResourceManager.GetString("BasicTypeSamePawningType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Blocked account must be zero balance.
        /// </summary>
        internal static string BlockedAccountMustBeZeroBalance {
            get {
                return ResourceManager.GetString("BlockedAccountMustBeZeroBalance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bonus account type not exist {0}.
        /// </summary>
        internal static string BonusAccountTypeNotExist {
            get {
                return ResourceManager.GetString("BonusAccountTypeNotExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bonus account type not specify.
        /// </summary>
        internal static string BonusAccountTypeNotSpecify {
            get {
                return ResourceManager.GetString("BonusAccountTypeNotSpecify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bonus cancel.
        /// </summary>
        internal static string BonusCancel {
            get {
                return ResourceManager.GetString("BonusCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bonus payment.
        /// </summary>
        internal static string BonusPayment {
            get {
                return ResourceManager.GetString("BonusPayment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bonus refund.
        /// </summary>
        internal static string BonusRefund {
            get {
                return ResourceManager.GetString("BonusRefund", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bonus type is credit.
        /// </summary>
        internal static string BonusTypeIsCredit {
            get {
                return ResourceManager.GetString("BonusTypeIsCredit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bonus type same pawning type.
        /// </summary>
        internal static string BonusTypeSamePawningType {
            get {
                return ResourceManager.GetString("BonusTypeSamePawningType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel action document question.
        /// </summary>
        internal static string CancelActionDocumentQuestion {
            get {
                return ResourceManager.GetString("CancelActionDocumentQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card cancel.
        /// </summary>
        internal static string CardCancel {
            get {
                return ResourceManager.GetString("CardCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card code not specified.
        /// </summary>
        internal static string CardCodeNotSpecified {
            get {
                return ResourceManager.GetString("CardCodeNotSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card is locked {0}.
        /// </summary>
        internal static string CardIsLocked {
            get {
                return ResourceManager.GetString("CardIsLocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card not found {0}.
        /// </summary>
        internal static string CardNotFound {
            get {
                return ResourceManager.GetString("CardNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card payment.
        /// </summary>
        internal static string CardPayment {
            get {
                return ResourceManager.GetString("CardPayment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card refund.
        /// </summary>
        internal static string CardRefund {
            get {
                return ResourceManager.GetString("CardRefund", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cash box have not money.
        /// </summary>
        internal static string CashBoxHaveNotMoney {
            get {
                return ResourceManager.GetString("CashBoxHaveNotMoney", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cash desk not work.
        /// </summary>
        internal static string CashDeskNotWork {
            get {
                return ResourceManager.GetString("CashDeskNotWork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cash in.
        /// </summary>
        internal static string CashIn {
            get {
                return ResourceManager.GetString("CashIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cash out.
        /// </summary>
        internal static string CashOut {
            get {
                return ResourceManager.GetString("CashOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cashier disabled.
        /// </summary>
        internal static string CashierDisabled {
            get {
                return ResourceManager.GetString("CashierDisabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cashier group disabled.
        /// </summary>
        internal static string CashierGroupDisabled {
            get {
                return ResourceManager.GetString("CashierGroupDisabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cashier not have permissions for current sarea.
        /// </summary>
        internal static string CashierNotHavePermissionsForCurrentSarea {
            get {
                return ResourceManager.GetString("CashierNotHavePermissionsForCurrentSarea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Charge account art not found.
        /// </summary>
        internal static string ChargeAccountArtNotFound {
            get {
                return ResourceManager.GetString("ChargeAccountArtNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Charge account art not specify.
        /// </summary>
        internal static string ChargeAccountArtNotSpecify {
            get {
                return ResourceManager.GetString("ChargeAccountArtNotSpecify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Charge form caption {0}.
        /// </summary>
        internal static string ChargeFormCaption {
            get {
                return ResourceManager.GetString("ChargeFormCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Charge sum.
        /// </summary>
        internal static string ChargeSum {
            get {
                return ResourceManager.GetString("ChargeSum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Charge sum is greater account sum.
        /// </summary>
        internal static string ChargeSumIsGreaterAccountSum {
            get {
                return ResourceManager.GetString("ChargeSumIsGreaterAccountSum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clean data base.
        /// </summary>
        internal static string CleanDataBase {
            get {
                return ResourceManager.GetString("CleanDataBase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear action documen question.
        /// </summary>
        internal static string ClearActionDocumenQuestion {
            get {
                return ResourceManager.GetString("ClearActionDocumenQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Client group not specified.
        /// </summary>
        internal static string ClientGroupNotSpecified {
            get {
                return ResourceManager.GetString("ClientGroupNotSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Client is locked {0}.
        /// </summary>
        internal static string ClientIsLocked {
            get {
                return ResourceManager.GetString("ClientIsLocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Client name not specified.
        /// </summary>
        internal static string ClientNameNotSpecified {
            get {
                return ResourceManager.GetString("ClientNameNotSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close cashier smena.
        /// </summary>
        internal static string CloseCashierSmena {
            get {
                return ResourceManager.GetString("CloseCashierSmena", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close sess before close work day.
        /// </summary>
        internal static string CloseSessBeforeCloseWorkDay {
            get {
                return ResourceManager.GetString("CloseSessBeforeCloseWorkDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close work day.
        /// </summary>
        internal static string CloseWorkDay {
            get {
                return ResourceManager.GetString("CloseWorkDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Corrupt tax grp id.
        /// </summary>
        internal static string CorruptTaxGrpId {
            get {
                return ResourceManager.GetString("CorruptTaxGrpId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Creating invoice.
        /// </summary>
        internal static string CreatingInvoice {
            get {
                return ResourceManager.GetString("CreatingInvoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Currency not specified.
        /// </summary>
        internal static string CurrencyNotSpecified {
            get {
                return ResourceManager.GetString("CurrencyNotSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Currency not specify.
        /// </summary>
        internal static string CurrencyNotSpecify {
            get {
                return ResourceManager.GetString("CurrencyNotSpecify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Db type not support.
        /// </summary>
        internal static string DBTypeNotSupport {
            get {
                return ResourceManager.GetString("DBTypeNotSupport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit profile.
        /// </summary>
        internal static string EditProfile {
            get {
                return ResourceManager.GetString("EditProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End lic.
        /// </summary>
        internal static string EndLic {
            get {
                return ResourceManager.GetString("EndLic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End lic2 {0}.
        /// </summary>
        internal static string EndLic2 {
            get {
                return ResourceManager.GetString("EndLic2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End or restart.
        /// </summary>
        internal static string EndOrRestart {
            get {
                return ResourceManager.GetString("EndOrRestart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End or restart caption.
        /// </summary>
        internal static string EndOrRestartCaption {
            get {
                return ResourceManager.GetString("EndOrRestartCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ext group not specify.
        /// </summary>
        internal static string ExtGroupNotSpecify {
            get {
                return ResourceManager.GetString("ExtGroupNotSpecify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ext shifting controller name {0} {1}.
        /// </summary>
        internal static string ExtShiftingControllerName {
            get {
                return ResourceManager.GetString("ExtShiftingControllerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fiscal receipt num.
        /// </summary>
        internal static string FiscalReceiptNum {
            get {
                return ResourceManager.GetString("FiscalReceiptNum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to From action document.
        /// </summary>
        internal static string FromActionDocument {
            get {
                return ResourceManager.GetString("FromActionDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Incorrect operation sum.
        /// </summary>
        internal static string IncorrectOperationSum {
            get {
                return ResourceManager.GetString("IncorrectOperationSum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Info caption.
        /// </summary>
        internal static string InfoCaption {
            get {
                return ResourceManager.GetString("InfoCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Init action document service.
        /// </summary>
        internal static string InitActionDocumentService {
            get {
                return ResourceManager.GetString("InitActionDocumentService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Init cash desk components.
        /// </summary>
        internal static string InitCashDeskComponents {
            get {
                return ResourceManager.GetString("InitCashDeskComponents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Init device manager.
        /// </summary>
        internal static string InitDeviceManager {
            get {
                return ResourceManager.GetString("InitDeviceManager", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Init online service manager.
        /// </summary>
        internal static string InitOnlineServiceManager {
            get {
                return ResourceManager.GetString("InitOnlineServiceManager", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invoice receipt not found.
        /// </summary>
        internal static string InvoiceReceiptNotFound {
            get {
                return ResourceManager.GetString("InvoiceReceiptNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is account charge {0} {1} {2} {3}.
        /// </summary>
        internal static string IsAccountCharge {
            get {
                return ResourceManager.GetString("IsAccountCharge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is account close {0}.
        /// </summary>
        internal static string IsAccountClose {
            get {
                return ResourceManager.GetString("IsAccountClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is account open {0}.
        /// </summary>
        internal static string IsAccountOpen {
            get {
                return ResourceManager.GetString("IsAccountOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is account shift {0} {1} {2} {3}.
        /// </summary>
        internal static string IsAccountShift {
            get {
                return ResourceManager.GetString("IsAccountShift", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is account withdraw {0} {1} {2} {3}.
        /// </summary>
        internal static string IsAccountWithdraw {
            get {
                return ResourceManager.GetString("IsAccountWithdraw", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is card create {0}.
        /// </summary>
        internal static string IsCardCreate {
            get {
                return ResourceManager.GetString("IsCardCreate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is card delete {0}.
        /// </summary>
        internal static string IsCardDelete {
            get {
                return ResourceManager.GetString("IsCardDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is card update {0}.
        /// </summary>
        internal static string IsCardUpdate {
            get {
                return ResourceManager.GetString("IsCardUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is client create.
        /// </summary>
        internal static string IsClientCreate {
            get {
                return ResourceManager.GetString("IsClientCreate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is client delete {0}.
        /// </summary>
        internal static string IsClientDelete {
            get {
                return ResourceManager.GetString("IsClientDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is client update {0}.
        /// </summary>
        internal static string IsClientUpdate {
            get {
                return ResourceManager.GetString("IsClientUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Limited mode.
        /// </summary>
        internal static string LimitedMode {
            get {
                return ResourceManager.GetString("LimitedMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading articles.
        /// </summary>
        internal static string LoadingArticles {
            get {
                return ResourceManager.GetString("LoadingArticles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading receipt data.
        /// </summary>
        internal static string LoadingReceiptData {
            get {
                return ResourceManager.GetString("LoadingReceiptData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loadinig profile.
        /// </summary>
        internal static string LoadinigProfile {
            get {
                return ResourceManager.GetString("LoadinigProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local profile not found.
        /// </summary>
        internal static string LocalProfileNotFound {
            get {
                return ResourceManager.GetString("LocalProfileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log permissions denied.
        /// </summary>
        internal static string LogPermissionsDenied {
            get {
                return ResourceManager.GetString("LogPermissionsDenied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loyalty club.
        /// </summary>
        internal static string LoyaltyClub {
            get {
                return ResourceManager.GetString("LoyaltyClub", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Main account type not specify.
        /// </summary>
        internal static string MainAccountTypeNotSpecify {
            get {
                return ResourceManager.GetString("MainAccountTypeNotSpecify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max credit exceeded.
        /// </summary>
        internal static string MaxCreditExceeded {
            get {
                return ResourceManager.GetString("MaxCreditExceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max credit is zero.
        /// </summary>
        internal static string MaxCreditIsZero {
            get {
                return ResourceManager.GetString("MaxCreditIsZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Need synchronization printer tax.
        /// </summary>
        internal static string NeedSynchronizationPrinterTax {
            get {
                return ResourceManager.GetString("NeedSynchronizationPrinterTax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Need synchronization printer time.
        /// </summary>
        internal static string NeedSynchronizationPrinterTime {
            get {
                return ResourceManager.GetString("NeedSynchronizationPrinterTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        internal static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No fiscal payment type.
        /// </summary>
        internal static string NoFiscalPaymentType {
            get {
                return ResourceManager.GetString("NoFiscalPaymentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No sale data for doc print.
        /// </summary>
        internal static string NoSaleDataForDocPrint {
            get {
                return ResourceManager.GetString("NoSaleDataForDocPrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not accounts for moving.
        /// </summary>
        internal static string NotAccountsForMoving {
            get {
                return ResourceManager.GetString("NotAccountsForMoving", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not enough money.
        /// </summary>
        internal static string NotEnoughMoney {
            get {
                return ResourceManager.GetString("NotEnoughMoney", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not enough money in cash box for close account.
        /// </summary>
        internal static string NotEnoughMoneyInCashBoxForCloseAccount {
            get {
                return ResourceManager.GetString("NotEnoughMoneyInCashBoxForCloseAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not enough pawning sum {0}.
        /// </summary>
        internal static string NotEnoughPawningSum {
            get {
                return ResourceManager.GetString("NotEnoughPawningSum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not found art not found.
        /// </summary>
        internal static string NotFoundArtNotFound {
            get {
                return ResourceManager.GetString("NotFoundArtNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not found art not specify.
        /// </summary>
        internal static string NotFoundArtNotSpecify {
            get {
                return ResourceManager.GetString("NotFoundArtNotSpecify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not found terminal for payment type.
        /// </summary>
        internal static string NotFoundTerminalForPaymentType {
            get {
                return ResourceManager.GetString("NotFoundTerminalForPaymentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not info for refund payment.
        /// </summary>
        internal static string NotInfoForRefundPayment {
            get {
                return ResourceManager.GetString("NotInfoForRefundPayment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not load data from server question.
        /// </summary>
        internal static string NotLoadDataFromServerQuestion {
            get {
                return ResourceManager.GetString("NotLoadDataFromServerQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not payment type.
        /// </summary>
        internal static string NotPaymentType {
            get {
                return ResourceManager.GetString("NotPaymentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not permission open all cashier session.
        /// </summary>
        internal static string NotPermissionOpenAllCashierSession {
            get {
                return ResourceManager.GetString("NotPermissionOpenAllCashierSession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not receive all sales for invoice.
        /// </summary>
        internal static string NotReceiveAllSalesForInvoice {
            get {
                return ResourceManager.GetString("NotReceiveAllSalesForInvoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Online profile not loading.
        /// </summary>
        internal static string OnlineProfileNotLoading {
            get {
                return ResourceManager.GetString("OnlineProfileNotLoading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Online refund not run.
        /// </summary>
        internal static string OnlineRefundNotRun {
            get {
                return ResourceManager.GetString("OnlineRefundNotRun", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pack prc not found.
        /// </summary>
        internal static string PackPrcNotFound {
            get {
                return ResourceManager.GetString("PackPrcNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pawning account type not exist {0}.
        /// </summary>
        internal static string PawningAccountTypeNotExist {
            get {
                return ResourceManager.GetString("PawningAccountTypeNotExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pawning account type not specify.
        /// </summary>
        internal static string PawningAccountTypeNotSpecify {
            get {
                return ResourceManager.GetString("PawningAccountTypeNotSpecify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pawning art not found.
        /// </summary>
        internal static string PawningArtNotFound {
            get {
                return ResourceManager.GetString("PawningArtNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pawning art not specify.
        /// </summary>
        internal static string PawningArtNotSpecify {
            get {
                return ResourceManager.GetString("PawningArtNotSpecify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Payment scheme not specify.
        /// </summary>
        internal static string PaymentSchemeNotSpecify {
            get {
                return ResourceManager.GetString("PaymentSchemeNotSpecify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Press space.
        /// </summary>
        internal static string PressSpace {
            get {
                return ResourceManager.GetString("PressSpace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print null rec begin work day.
        /// </summary>
        internal static string PrintNullRecBeginWorkDay {
            get {
                return ResourceManager.GetString("PrintNullRecBeginWorkDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print payment question {0}.
        /// </summary>
        internal static string PrintPaymentQuestion {
            get {
                return ResourceManager.GetString("PrintPaymentQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print x report.
        /// </summary>
        internal static string PrintXReport {
            get {
                return ResourceManager.GetString("PrintXReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print z report.
        /// </summary>
        internal static string PrintZReport {
            get {
                return ResourceManager.GetString("PrintZReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Processing server wait.
        /// </summary>
        internal static string ProcessingServerWait {
            get {
                return ResourceManager.GetString("ProcessingServerWait", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Question caption.
        /// </summary>
        internal static string QuestionCaption {
            get {
                return ResourceManager.GetString("QuestionCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receipt closing.
        /// </summary>
        internal static string ReceiptClosing {
            get {
                return ResourceManager.GetString("ReceiptClosing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receipt copy printing.
        /// </summary>
        internal static string ReceiptCopyPrinting {
            get {
                return ResourceManager.GetString("ReceiptCopyPrinting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receipt not found.
        /// </summary>
        internal static string ReceiptNotFound {
            get {
                return ResourceManager.GetString("ReceiptNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receipt printing.
        /// </summary>
        internal static string ReceiptPrinting {
            get {
                return ResourceManager.GetString("ReceiptPrinting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refund receipt no close question.
        /// </summary>
        internal static string RefundReceiptNoCloseQuestion {
            get {
                return ResourceManager.GetString("RefundReceiptNoCloseQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report printer not found.
        /// </summary>
        internal static string ReportPrinterNotFound {
            get {
                return ResourceManager.GetString("ReportPrinterNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restart.
        /// </summary>
        internal static string Restart {
            get {
                return ResourceManager.GetString("Restart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restore charge account action documen question.
        /// </summary>
        internal static string RestoreChargeAccountActionDocumenQuestion {
            get {
                return ResourceManager.GetString("RestoreChargeAccountActionDocumenQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restore close credit action documen question.
        /// </summary>
        internal static string RestoreCloseCreditActionDocumenQuestion {
            get {
                return ResourceManager.GetString("RestoreCloseCreditActionDocumenQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restore close deposit action documen question.
        /// </summary>
        internal static string RestoreCloseDepositActionDocumenQuestion {
            get {
                return ResourceManager.GetString("RestoreCloseDepositActionDocumenQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restore invoice refund receipt action documen question.
        /// </summary>
        internal static string RestoreInvoiceRefundReceiptActionDocumenQuestion {
            get {
                return ResourceManager.GetString("RestoreInvoiceRefundReceiptActionDocumenQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restore open credit action documen question.
        /// </summary>
        internal static string RestoreOpenCreditActionDocumenQuestion {
            get {
                return ResourceManager.GetString("RestoreOpenCreditActionDocumenQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restore open deposit action documen question.
        /// </summary>
        internal static string RestoreOpenDepositActionDocumenQuestion {
            get {
                return ResourceManager.GetString("RestoreOpenDepositActionDocumenQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restore refund receipt action documen question.
        /// </summary>
        internal static string RestoreRefundReceiptActionDocumenQuestion {
            get {
                return ResourceManager.GetString("RestoreRefundReceiptActionDocumenQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to S area not found.
        /// </summary>
        internal static string SAreaNotFound {
            get {
                return ResourceManager.GetString("SAreaNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to S area price level not found.
        /// </summary>
        internal static string SAreaPriceLevelNotFound {
            get {
                return ResourceManager.GetString("SAreaPriceLevelNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sale service {0}.
        /// </summary>
        internal static string SaleService {
            get {
                return ResourceManager.GetString("SaleService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saved sales report printing.
        /// </summary>
        internal static string SavedSalesReportPrinting {
            get {
                return ResourceManager.GetString("SavedSalesReportPrinting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search param is empty.
        /// </summary>
        internal static string SearchParamIsEmpty {
            get {
                return ResourceManager.GetString("SearchParamIsEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Service code not found {0}.
        /// </summary>
        internal static string ServiceCodeNotFound {
            get {
                return ResourceManager.GetString("ServiceCodeNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sess not open question.
        /// </summary>
        internal static string SessNotOpenQuestion {
            get {
                return ResourceManager.GetString("SessNotOpenQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Session already opened.
        /// </summary>
        internal static string SessionAlreadyOpened {
            get {
                return ResourceManager.GetString("SessionAlreadyOpened", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Session closing.
        /// </summary>
        internal static string SessionClosing {
            get {
                return ResourceManager.GetString("SessionClosing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Session not open cash in.
        /// </summary>
        internal static string SessionNotOpenCashIn {
            get {
                return ResourceManager.GetString("SessionNotOpenCashIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Session not opened.
        /// </summary>
        internal static string SessionNotOpened {
            get {
                return ResourceManager.GetString("SessionNotOpened", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Session not opened question.
        /// </summary>
        internal static string SessionNotOpenedQuestion {
            get {
                return ResourceManager.GetString("SessionNotOpenedQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Session opening.
        /// </summary>
        internal static string SessionOpening {
            get {
                return ResourceManager.GetString("SessionOpening", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Settings error.
        /// </summary>
        internal static string SettingsError {
            get {
                return ResourceManager.GetString("SettingsError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shifting sum.
        /// </summary>
        internal static string ShiftingSum {
            get {
                return ResourceManager.GetString("ShiftingSum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shot down.
        /// </summary>
        internal static string ShotDown {
            get {
                return ResourceManager.GetString("ShotDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stopping data sync.
        /// </summary>
        internal static string StoppingDataSync {
            get {
                return ResourceManager.GetString("StoppingDataSync", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Synchronization printer tax.
        /// </summary>
        internal static string SynchronizationPrinterTax {
            get {
                return ResourceManager.GetString("SynchronizationPrinterTax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Synchronization printer time.
        /// </summary>
        internal static string SynchronizationPrinterTime {
            get {
                return ResourceManager.GetString("SynchronizationPrinterTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Terminal not selected.
        /// </summary>
        internal static string TerminalNotSelected {
            get {
                return ResourceManager.GetString("TerminalNotSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test receipt printing.
        /// </summary>
        internal static string TestReceiptPrinting {
            get {
                return ResourceManager.GetString("TestReceiptPrinting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Too much payment sum.
        /// </summary>
        internal static string TooMuchPaymentSum {
            get {
                return ResourceManager.GetString("TooMuchPaymentSum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Too small payment sum.
        /// </summary>
        internal static string TooSmallPaymentSum {
            get {
                return ResourceManager.GetString("TooSmallPaymentSum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown payment type.
        /// </summary>
        internal static string UnknownPaymentType {
            get {
                return ResourceManager.GetString("UnknownPaymentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown transaction type.
        /// </summary>
        internal static string UnknownTransactionType {
            get {
                return ResourceManager.GetString("UnknownTransactionType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wait find art.
        /// </summary>
        internal static string WaitFindArt {
            get {
                return ResourceManager.GetString("WaitFindArt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wait global account openning.
        /// </summary>
        internal static string WaitGlobalAccountOpenning {
            get {
                return ResourceManager.GetString("WaitGlobalAccountOpenning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning caption.
        /// </summary>
        internal static string WarningCaption {
            get {
                return ResourceManager.GetString("WarningCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Withdraw form caption {0}.
        /// </summary>
        internal static string WithdrawFormCaption {
            get {
                return ResourceManager.GetString("WithdrawFormCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Withdraw sum.
        /// </summary>
        internal static string WithdrawSum {
            get {
                return ResourceManager.GetString("WithdrawSum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Withdraw sum is greater account sum.
        /// </summary>
        internal static string WithdrawSumIsGreaterAccountSum {
            get {
                return ResourceManager.GetString("WithdrawSumIsGreaterAccountSum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Work day already opened.
        /// </summary>
        internal static string WorkDayAlreadyOpened {
            get {
                return ResourceManager.GetString("WorkDayAlreadyOpened", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Work day closing.
        /// </summary>
        internal static string WorkDayClosing {
            get {
                return ResourceManager.GetString("WorkDayClosing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Work day corrupt time.
        /// </summary>
        internal static string WorkDayCorruptTime {
            get {
                return ResourceManager.GetString("WorkDayCorruptTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Work day exceed.
        /// </summary>
        internal static string WorkDayExceed {
            get {
                return ResourceManager.GetString("WorkDayExceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Work day not open.
        /// </summary>
        internal static string WorkDayNotOpen {
            get {
                return ResourceManager.GetString("WorkDayNotOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Work day not opened.
        /// </summary>
        internal static string WorkDayNotOpened {
            get {
                return ResourceManager.GetString("WorkDayNotOpened", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Work day opening.
        /// </summary>
        internal static string WorkDayOpening {
            get {
                return ResourceManager.GetString("WorkDayOpening", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Work day time.
        /// </summary>
        internal static string WorkDayTime {
            get {
                return ResourceManager.GetString("WorkDayTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Work end.
        /// </summary>
        internal static string WorkEnd {
            get {
                return ResourceManager.GetString("WorkEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to X report printing.
        /// </summary>
        internal static string XReportPrinting {
            get {
                return ResourceManager.GetString("XReportPrinting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Z report printing.
        /// </summary>
        internal static string ZReportPrinting {
            get {
                return ResourceManager.GetString("ZReportPrinting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Нет.
        /// </summary>
        internal static string CheckPropertyNo {
            get {
                return ResourceManager.GetString("CheckPropertyNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Да.
        /// </summary>
        internal static string CheckPropertyYes {
            get {
                return ResourceManager.GetString("CheckPropertyYes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Печать заказов на этой кассе не поддерживается.
        /// </summary>
        internal static string OrderPrinterNotSupported {
            get {
                return ResourceManager.GetString("OrderPrinterNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Не удалось загрузить данные с сервера..
        /// </summary>
        internal static string NotLoadDataFromServer {
            get {
                return ResourceManager.GetString("NotLoadDataFromServer", resourceCulture);
            }
        }
    }
}
