/*
 * Maps each CashierPermissions value to two display texts, a short one and a long one, both read
 * from CultureStrings properties. The static constructor creates two dictionaries and fills them
 * through Init before any member of the class can be used, so the public getters only read tables
 * that are already filled. GetShortDescription and GetLongDescription each do one lookup and
 * return an empty string when the permission has no entry. After Init returns, no code in the
 * class adds, removes or replaces an entry, so the contents stay fixed for as long as the type
 * stays loaded.
 */
using System.Collections.Generic;

namespace QuaneRen.MP2003.Globals.CashDesk
{
    /// <summary>
    /// All members are static. An instance of this class holds no state of its own, so callers use
    /// the getters through the type name, as in
    /// CashierPermissionDescription.GetShortDescription(CashierPermissions.CashIn).
    /// </summary>
    public class CashierPermissionDescription
    {
        /// <summary>
        /// Holds the short text for each permission and is filled only by the first block of Init.
        /// Keys are compared by the enum's underlying value with the default comparer, so two enum
        /// members that share a number count as one key here.
        /// </summary>
        private static Dictionary<CashierPermissions, string> shortDescription;
        /// <summary>
        /// Holds the long text for each permission and is filled only by the second block of Init.
        /// Its key set is separate from shortDescription, so a permission can have one text and not
        /// the other. In that case the matching getter returns an empty string for the side with no
        /// entry.
        /// </summary>
        private static Dictionary<CashierPermissions, string> longDescription;

        /// <summary>
        /// The runtime runs this once, before the first access to any static member, and other
        /// threads wait until it finishes. If any Add in Init throws, for example on a duplicate
        /// key, the exception reaches the caller as a TypeInitializationException. Every later call
        /// to either getter then throws as well, for as long as the type stays loaded.
        /// </summary>
        static CashierPermissionDescription()
        {
            // Both dictionaries must exist before Init runs, because Init calls Add on them
            // directly. Moving the Init call above these two lines would throw a
            // NullReferenceException inside the type initializer.
            shortDescription = new Dictionary<CashierPermissions, string>();
            longDescription = new Dictionary<CashierPermissions, string>();
            // Init is private and is called only from here. A second call would throw on its first
            // Add, because ExitCash would already be a key.
            Init();
        }

        /// <summary>
        /// Returns the short text for pvg, or string.Empty when pvg has no entry, so callers never
        /// see a KeyNotFoundException from this method. Because CashierPermissions is an enum, pvg
        /// cannot be null. A value cast from a number that no member uses is simply not found, and
        /// it also yields an empty string.
        /// </summary>
        public static string GetShortDescription(CashierPermissions pvg)
        {
            // The check runs before the indexer because the indexer throws KeyNotFoundException
            // for a key that is not present. This check turns that case into an empty string
            // instead. For example, GetShortDescription(CashierPermissions.CashOut) finds the key
            // added in Init and goes on to the indexer.
            if (!shortDescription.ContainsKey(pvg))
                return string.Empty;

            // Returns the string that the matching CultureStrings property returned when Init ran.
            // If that property would return a different text later, this lookup still gives the
            // earlier one. For example, CashOut maps to whatever CultureStrings.CashPvgCashOut
            // returned at type initialization.
            return shortDescription[pvg];
        }

        /// <summary>
        /// Works like GetShortDescription but reads longDescription. The two getters are
        /// independent: a non-empty short text does not mean the long text is non-empty. A caller
        /// that shows both texts should handle each empty result on its own.
        /// </summary>
        public static string GetLongDescription(CashierPermissions pvg)
        {
            // As in the short getter, this check keeps the indexer from throwing
            // KeyNotFoundException. Any permission without an Add call in the second block of Init
            // comes back as an empty string, and this includes any enum member that has no line
            // there.
            if (!longDescription.ContainsKey(pvg))
                return string.Empty;

            // The stored value comes from a CultureStrings property named CashPvgLong followed by
            // the permission name. That property was read once, in Init, and this line only
            // returns the stored reference.
            return longDescription[pvg];
        }

        /// <summary>
        /// Fills both dictionaries, the short texts first and then the long ones. Each Add reads
        /// one CultureStrings property at once, so every property used here is evaluated during
        /// type initialization. An exception from any of these properties stops the rest of Init
        /// and leaves the type unusable, as the static constructor comment explains. The order of
        /// the Add calls has no effect on lookups; it only decides which duplicate key, if any,
        /// throws first.
        /// </summary>
        private static void Init()
        {
            // Short-text block. Every key passed to Add must be distinct, because Dictionary.Add
            // throws ArgumentException when the key is already present, and inside the type
            // initializer that makes every later getter call throw. When adding a permission, give
            // it one line here and one line in the long block below, so that both getters return
            // text for it.
            shortDescription.Add(CashierPermissions.ExitCash, CultureStrings.CashPvgExitCash);
            shortDescription.Add(CashierPermissions.AddArt, CultureStrings.CashPvgAddArt);
            shortDescription.Add(CashierPermissions.AddDiscCard, CultureStrings.CashPvgAddDiscCard);
            shortDescription.Add(CashierPermissions.OpenReceipt, CultureStrings.CashPvgOpenReceipt);
            shortDescription.Add(CashierPermissions.MoveSlot, CultureStrings.CashPvgMoveSlot);
            shortDescription.Add(CashierPermissions.EnterReceiptBody, CultureStrings.CashPvgEnterReceiptBody);
            shortDescription.Add(CashierPermissions.CancelReceiptItem, CultureStrings.CashPvgCancelReceiptItem);
            shortDescription.Add(CashierPermissions.EnterReceiptPaymentMode, CultureStrings.CashPvgEnterReceiptPaymentMode);
            shortDescription.Add(CashierPermissions.ExitReceiptPaymentMode, CultureStrings.CashPvgExitReceiptPaymentMode);
            // The payment kinds below (cash, card, bonus) are separate keys. Each cancellation of
            // a payment kind further down is yet another key, so a text for PaymentCash says
            // nothing about CancelPaymentCash.
            shortDescription.Add(CashierPermissions.PaymentCash, CultureStrings.CashPvgPaymentCash);
            shortDescription.Add(CashierPermissions.PaymentCard, CultureStrings.CashPvgPaymentCard);
            shortDescription.Add(CashierPermissions.PaymentBonus, CultureStrings.CashPvgPaymentBonus);
            shortDescription.Add(CashierPermissions.PaymentTypeChange, CultureStrings.CashPvgPaymentTypeChange);
            shortDescription.Add(CashierPermissions.PaymentQuestionOk, CultureStrings.CashPvgPaymentQuestionOk);
            shortDescription.Add(CashierPermissions.PaymentQuestionCancel, CultureStrings.CashPvgPaymentQuestionCancel);
            shortDescription.Add(CashierPermissions.PaymentQuestionRepeat, CultureStrings.CashPvgPaymentQuestionRepeat);
            shortDescription.Add(CashierPermissions.ExitReceiptBody, CultureStrings.CashPvgExitReceiptBody);
            // Each of these three cancellation keys gets its own text. Removing one of these lines
            // makes GetShortDescription return an empty string for that permission only, and the
            // other two are unchanged.
            shortDescription.Add(CashierPermissions.CancelPaymentCash, CultureStrings.CashPvgCancelPaymentCash);
            shortDescription.Add(CashierPermissions.CancelPaymentCard, CultureStrings.CashPvgCancelPaymentCard);
            shortDescription.Add(CashierPermissions.CancelPaymentBonus, CultureStrings.CashPvgCancelPaymentBonus);
            shortDescription.Add(CashierPermissions.CancelReceipt, CultureStrings.CashPvgCancelReceipt);
            // There are six quantity keys: decrease and increase, each split into three variants.
            // They are independent entries, so the text for DecreaseWeightQuantity is not reused
            // for IncreaseWeightQuantity or for the NoWeight and Partial variants.
            shortDescription.Add(CashierPermissions.DecreaseWeightQuantity, CultureStrings.CashPvgDecreaseWeightQuantity);
            shortDescription.Add(CashierPermissions.DecreaseNoWeightQuantity, CultureStrings.CashPvgDecreaseNoWeightQuantity);
            shortDescription.Add(CashierPermissions.DecreasePartialQuantity, CultureStrings.CashPvgDecreasePartialQuantity);
            shortDescription.Add(CashierPermissions.IncreaseWeightQuantity, CultureStrings.CashPvgIncreaseWeightQuantity);
            shortDescription.Add(CashierPermissions.IncreaseNoWeightQuantity, CultureStrings.CashPvgIncreaseNoWeightQuantity);
            shortDescription.Add(CashierPermissions.IncreasePartialQuantity, CultureStrings.CashPvgIncreasePartialQuantity);
            // OpenAllCashierSession and OpenSession are distinct keys with distinct texts. The
            // lookup does not relate one to the other.
            shortDescription.Add(CashierPermissions.OpenAllCashierSession, CultureStrings.CashPvgOpenAllCashierSession);
            shortDescription.Add(CashierPermissions.OpenSession, CultureStrings.CashPvgOpenSession);
            shortDescription.Add(CashierPermissions.CloseSession, CultureStrings.CashPvgCloseSession);
            shortDescription.Add(CashierPermissions.CloseWorkDay, CultureStrings.CashPvgCloseWorkDay);
            shortDescription.Add(CashierPermissions.SetSettings, CultureStrings.CashPvgSetSettings);
            shortDescription.Add(CashierPermissions.PrintTestReceipt, CultureStrings.CashPvgPrintTestReceipt);
            shortDescription.Add(CashierPermissions.CashIn, CultureStrings.CashPvgCashIn);
            shortDescription.Add(CashierPermissions.CashOut, CultureStrings.CashPvgCashOut);
            shortDescription.Add(CashierPermissions.OpenCashBox, CultureStrings.CashPvgOpenCashBox);
            // These are five menu-entry permissions, one for each menu name, and each needs its
            // own entry in both blocks.
            shortDescription.Add(CashierPermissions.EnterExtendedMenu, CultureStrings.CashPvgEnterExtendedMenu);
            shortDescription.Add(CashierPermissions.EnterCashierMenu, CultureStrings.CashPvgEnterCashierMenu);
            shortDescription.Add(CashierPermissions.EnterPrinterMenu, CultureStrings.CashPvgEnterPrinterMenu);
            shortDescription.Add(CashierPermissions.EnterReportMenu, CultureStrings.CashPvgEnterReportMenu);
            shortDescription.Add(CashierPermissions.EnterAdminMenu, CultureStrings.CashPvgEnterAdminMenu);
            // Report permissions. ReportPrintZ, ReportPrintZByNumber and ReportPrintZByDate are
            // three separate keys, and ReportPrintXByArticle is separate from ReportPrintX. Each
            // one's text comes only from its own CultureStrings property.
            shortDescription.Add(CashierPermissions.ReportPrintX, CultureStrings.CashPvgReportPrintX);
            shortDescription.Add(CashierPermissions.ReportPrintZByNumber, CultureStrings.CashPvgReportPrintZByNumber);
            shortDescription.Add(CashierPermissions.ReportPrintZByDate, CultureStrings.CashPvgReportPrintZByDate);
            shortDescription.Add(CashierPermissions.ReportPrintXByArticle, CultureStrings.CashPvgReportPrintXByArticle);
            shortDescription.Add(CashierPermissions.ReportPrintZ, CultureStrings.CashPvgReportPrintZ);
            shortDescription.Add(CashierPermissions.ExitIfOpenReceipt, CultureStrings.CashPvgExitIfOpenReceipt);
            shortDescription.Add(CashierPermissions.PrintCopyLastReceipt, CultureStrings.CashPvgPrintCopyLastReceipt);
            // Refund entries start here. The refund payment keys further down, such as
            // PaymentRefundReceiptCash, are distinct from the sale payment keys above, so each one
            // needs its own line.
            shortDescription.Add(CashierPermissions.FindRefundEnter, CultureStrings.CashPvgFindRefundEnter);
            shortDescription.Add(CashierPermissions.RefundReceiptSetCount, CultureStrings.CashPvgRefundReceiptSetCount);
            shortDescription.Add(CashierPermissions.RefundReceiptSetAllCount, CultureStrings.CashPvgRefundReceiptSetAllCount);
            shortDescription.Add(CashierPermissions.RefundReceiptClearAllCount, CultureStrings.CashPvgRefundReceiptClearAllCount);
            shortDescription.Add(CashierPermissions.RefundReasonChange, CultureStrings.CashPvgRefundReasonChange);
            shortDescription.Add(CashierPermissions.RefundReasonEnter, CultureStrings.CashPvgRefundReasonEnter);
            shortDescription.Add(CashierPermissions.RefundBodyEnter, CultureStrings.CashPvgRefundBodyEnter);
            shortDescription.Add(CashierPermissions.OpenRefundReceipt, CultureStrings.CashPvgOpenRefundReceipt);
            shortDescription.Add(CashierPermissions.OpenCopyReceipt, CultureStrings.CashPvgOpenCopyReceipt);
            shortDescription.Add(CashierPermissions.EnterRefundReceiptPaymentMode, CultureStrings.CashPvgEnterRefundReceiptPaymentMode);
            shortDescription.Add(CashierPermissions.PaymentRefundReceiptCash, CultureStrings.CashPvgPaymentRefundReceiptCash);
            shortDescription.Add(CashierPermissions.ChooseRefundEnter, CultureStrings.CashPvgChooseRefundEnter);
            shortDescription.Add(CashierPermissions.CancelReceiptItemEnter, CultureStrings.CashPvgCancelReceiptItemEnter);
            // AddDiscountCard is a different key from AddDiscCard near the top of this block, and
            // each has its own CultureStrings property. This works only while the two enum members
            // have different underlying values; if they share one, this Add throws as a duplicate.
            shortDescription.Add(CashierPermissions.AddDiscountCard, CultureStrings.CashPvgAddDiscountCard);
            shortDescription.Add(CashierPermissions.CancelReceiptDiscount, CultureStrings.CashPvgCancelReceiptDiscount);
            shortDescription.Add(CashierPermissions.FindArticleEnter, CultureStrings.CashPvgFindArticleEnter);
            shortDescription.Add(CashierPermissions.PaymentRefundReceiptCard, CultureStrings.CashPvgPaymentRefundReceiptCard);
            shortDescription.Add(CashierPermissions.PaymentRefundReceiptBonus, CultureStrings.CashPvgPaymentRefundReceiptBonus);
            shortDescription.Add(CashierPermissions.ExitRefundReceiptBody, CultureStrings.CashPvgExitRefundReceiptBody);
            shortDescription.Add(CashierPermissions.SynchronizationPrinterTax, CultureStrings.CashPvgSynchronizationPrinterTax);
            shortDescription.Add(CashierPermissions.SynchronizationPrinterTime, CultureStrings.CashPvgSynchronizationPrinterTime);
            // Manual discount entries come in receipt and receipt-item pairs, and each member of a
            // pair is its own key. The Enter and InputEnter variants are further separate keys,
            // six in all, followed by the item cancellation on the next line.
            shortDescription.Add(CashierPermissions.ReceiptManualDiscount, CultureStrings.CashPvgReceiptManualDiscount);
            shortDescription.Add(CashierPermissions.ReceiptItemManualDiscount, CultureStrings.CashPvgReceiptItemManualDiscount);
            shortDescription.Add(CashierPermissions.ReceiptManualDiscountEnter, CultureStrings.CashPvgReceiptManualDiscountEnter);
            shortDescription.Add(CashierPermissions.ReceiptItemManualDiscountEnter, CultureStrings.CashPvgReceiptItemManualDiscountEnter);
            shortDescription.Add(CashierPermissions.ReceiptManualDiscountInputEnter, CultureStrings.CashPvgReceiptManualDiscountInputEnter);
            shortDescription.Add(CashierPermissions.ReceiptItemManualDiscountInputEnter, CultureStrings.CashPvgReceiptItemManualDiscountInputEnter);
            shortDescription.Add(CashierPermissions.CancelReceiptItemManualDiscount, CultureStrings.CashPvgCancelReceiptItemManualDiscount);
            // Bank terminal entries. ChoiceBankTerminalEnter and ChoiceBankTerminal are two keys,
            // and ConfirmBankTerminalPayment further down is another, so each can show different
            // text.
            shortDescription.Add(CashierPermissions.ChoiceBankTerminalEnter, CultureStrings.CashPvgChoiceBankTerminalEnter);
            shortDescription.Add(CashierPermissions.ChoiceBankTerminal, CultureStrings.CashPvgChoiceBankTerminal);
            shortDescription.Add(CashierPermissions.BreakBankTerminalPayment, CultureStrings.CashPvgBreakBankTerminalPayment);
            // Postponed receipt entries. The key on the third line here and its resource property
            // are written the same way in both blocks. Keep both spellings exactly as they stand,
            // because the enum member and the CultureStrings property are referenced by that exact
            // identifier.
            shortDescription.Add(CashierPermissions.SavePostponedReceipt, CultureStrings.CashPvgSavePostponedReceipt);
            shortDescription.Add(CashierPermissions.LoadPostponedReceipt, CultureStrings.CashPvgLoadPostponedReceipt);
            shortDescription.Add(CashierPermissions.ChoicePostponedReceiptЕnter, CultureStrings.CashPvgChoicePostponedReceiptЕnter);
            // The four Avans keys each get their own text. PrintAvansOut near the end of the block
            // is another separate key.
            shortDescription.Add(CashierPermissions.ChangeAvansMode, CultureStrings.CashPvgChangeAvansMode);
            shortDescription.Add(CashierPermissions.AvansReceiptEnter, CultureStrings.CashPvgAvansReceiptEnter);
            shortDescription.Add(CashierPermissions.FindAvansReceiptOk, CultureStrings.CashPvgFindAvansReceiptOk);
            shortDescription.Add(CashierPermissions.AvansReceiptBodyOk, CultureStrings.CashPvgAvansReceiptBodyOk);
            // Credit payment, refund payment and cancellation are three keys, following the same
            // pattern used above for cash, card and bonus.
            shortDescription.Add(CashierPermissions.PaymentCredit, CultureStrings.CashPvgPaymentCredit);
            shortDescription.Add(CashierPermissions.PaymentRefundReceiptCredit, CultureStrings.CashPvgPaymentRefundReceiptCredit);
            shortDescription.Add(CashierPermissions.CancelPaymentCredit, CultureStrings.CashPvgCancelPaymentCredit);
            shortDescription.Add(CashierPermissions.AddCoupon, CultureStrings.CashPvgAddCoupon);
            shortDescription.Add(CashierPermissions.ConfirmBankTerminalPayment, CultureStrings.CashPvgConfirmBankTerminalPayment);
            shortDescription.Add(CashierPermissions.PaymentNoFiscal, CultureStrings.CashPvgPaymentNoFiscal);
            shortDescription.Add(CashierPermissions.PaymentRefundReceiptNoFiscal, CultureStrings.CashPvgPaymentRefundReceiptNoFiscal);
            // Restaurant entries. Entering the restaurant and entering or leaving the restaurant
            // receipt body are separate keys, and so is ChangePlaceNumber.
            // GoToPlaceFromRestaurantReceiptBody further down is separate as well.
            shortDescription.Add(CashierPermissions.EnterRestaurant, CultureStrings.CashPvgEnterRestaurant);
            shortDescription.Add(CashierPermissions.ExitRestaurantReceiptBody, CultureStrings.CashPvgExitRestaurantReceiptBody);
            shortDescription.Add(CashierPermissions.EnterRestaurantReceiptBody, CultureStrings.CashPvgEnterRestaurantReceiptBody);
            shortDescription.Add(CashierPermissions.ChangePlaceNumber, CultureStrings.CashPvgChangePlaceNumber); 
			shortDescription.Add(CashierPermissions.ExtReportEnter, CultureStrings.CashPvgExtReportEnter);
            shortDescription.Add(CashierPermissions.ExtReportOk, CultureStrings.CashPvgExtReportOk);
            // Order handling entries. JoinOrders and DevideOrder each have an Enter variant on
            // later lines, and MoveOrder has MoveOrderEnter. Each of these is its own key and
            // needs its own line in both blocks.
            shortDescription.Add(CashierPermissions.ChoosePackages, CultureStrings.CashPvgChoosePackages);
            shortDescription.Add(CashierPermissions.MoveOrder, CultureStrings.CashPvgMoveOrder);
            shortDescription.Add(CashierPermissions.EnterOrders, CultureStrings.CashPvgEnterOrders);
            shortDescription.Add(CashierPermissions.SaveOrder, CultureStrings.CashPvgSaveOrder);
            shortDescription.Add(CashierPermissions.NewOrder, CultureStrings.CashPvgNewOrder);
            shortDescription.Add(CashierPermissions.WorkAllCashierOrder, CultureStrings.CashPvgWorkAllCashierOrder);
            shortDescription.Add(CashierPermissions.PrintOrder, CultureStrings.CashPvgPrintOrder);
            shortDescription.Add(CashierPermissions.ReleasePrintOrderFlag, CultureStrings.CashPvgReleasePrintOrderFlag);
            shortDescription.Add(CashierPermissions.SetGuestCount, CultureStrings.CashPvgSetGuestCount);
            shortDescription.Add(CashierPermissions.SetWaiter, CultureStrings.CashPvgSetWaiter);
            shortDescription.Add(CashierPermissions.JoinOrders, CultureStrings.CashPvgJoinOrders);
            shortDescription.Add(CashierPermissions.DevideOrder, CultureStrings.CashPvgDevideOrder);
            shortDescription.Add(CashierPermissions.JoinOrdersEnter, CultureStrings.CashPvgJoinOrdersEnter);
            shortDescription.Add(CashierPermissions.DevideOrderEnter, CultureStrings.CashPvgDevideOrderEnter);
            shortDescription.Add(CashierPermissions.MoveOrderEnter, CultureStrings.CashPvgMoveOrderEnter);
            shortDescription.Add(CashierPermissions.ReleaseBlockingPlace, CultureStrings.CashPvgReleaseBlockingPlace);
            // Online receipt cancellation keys, followed by two keys for setting a reason. The
            // receipt-level and item-level variants are separate, so one can have text while the
            // other has none.
            shortDescription.Add(CashierPermissions.CancelOnlineReceipt, CultureStrings.CashPvgCancelOnlineReceipt);
            shortDescription.Add(CashierPermissions.CancelOnlineReceiptItem, CultureStrings.CashPvgCancelOnlineReceiptItem);
            shortDescription.Add(CashierPermissions.PerformanceEnter, CultureStrings.CashPvgPerformanceEnter);
            shortDescription.Add(CashierPermissions.SetCancelOrderReason, CultureStrings.CashPvgSetCancelOrderReason);
            shortDescription.Add(CashierPermissions.SetCancelReceiptItemReason, CultureStrings.CashPvgSetCancelReceiptItemReason);
            shortDescription.Add(CashierPermissions.CancelPaymenNoFical, CultureStrings.CashPvgCancelPaymenNoFical);
            shortDescription.Add(CashierPermissions.BreakOnlinePrint, CultureStrings.CashPvgBreakOnlinePrint);
            shortDescription.Add(CashierPermissions.BreakSecondaryPrint, CultureStrings.CashPvgBreakSecondaryPrint);
            // There are six tariffication keys: start, stop and pause, each in a plain form and a
            // Manual form.
            shortDescription.Add(CashierPermissions.TarifficationStart, CultureStrings.CashPvgTarifficationStart);
            shortDescription.Add(CashierPermissions.TarifficationStop, CultureStrings.CashPvgTarifficationStop);
            shortDescription.Add(CashierPermissions.TarifficationPause, CultureStrings.CashPvgTarifficationPause);
            shortDescription.Add(CashierPermissions.ManualTarifficationStart, CultureStrings.CashPvgManualTarifficationStart);
            shortDescription.Add(CashierPermissions.ManualTarifficationStop, CultureStrings.CashPvgManualTarifficationStop);
            shortDescription.Add(CashierPermissions.ManualTarifficationPause, CultureStrings.CashPvgManualTarifficationPause);
            shortDescription.Add(CashierPermissions.CancelSavedReceiptItem, CultureStrings.CashPvgCancelSavedReceiptItem);
            shortDescription.Add(CashierPermissions.CancelReceiptWithoutItems, CultureStrings.CashPvgCancelReceiptWithoutItems);
            shortDescription.Add(CashierPermissions.ExitHallChoise, CultureStrings.CashPvgExitHallChoise);
            shortDescription.Add(CashierPermissions.PaymentProcessing, CultureStrings.CashPvgPaymentProcessing);
            // PaymentRefundReceiptProcessing follows the same sale and refund split as the other
            // payment kinds. Its text is independent of PaymentProcessing on the line above.
            shortDescription.Add(CashierPermissions.PaymentRefundReceiptProcessing, CultureStrings.CashPvgPaymentRefundReceiptProcessing);
            // Entries whose keys start with LS. The LSAccountMode, LSClientMode and LSCLMode
            // groups below repeat similar action names, such as ChoiceClient and FindClientByCard.
            // Even so, every one is a distinct key with its own property, so a text shown in one
            // mode is never reused for another.
            shortDescription.Add(CashierPermissions.LSClosedLoopEnter, CultureStrings.CashPvgLSClosedLoopEnter);
            shortDescription.Add(CashierPermissions.LSClientEnter, CultureStrings.CashPvgLSClientEnter);
            shortDescription.Add(CashierPermissions.LSAccountEnter, CultureStrings.CashPvgLSAccountEnter);
            shortDescription.Add(CashierPermissions.LSPrintDocWithoutSales, CultureStrings.CashPvgLSPrintDocWithoutSales);
            shortDescription.Add(CashierPermissions.PrintReceiptWarrany, CultureStrings.CashPvgPrintReceiptWarrany);
            shortDescription.Add(CashierPermissions.PrintReceiptItemWarrany, CultureStrings.CashPvgPrintReceiptItemWarrany);
            shortDescription.Add(CashierPermissions.LSAccountModeChoiceClient, CultureStrings.CashPvgLSAccountModeChoiceClient);
            shortDescription.Add(CashierPermissions.LSAccountModeFindClientByCard, CultureStrings.CashPvgLSAccountModeFindClientByCard);
            shortDescription.Add(CashierPermissions.LSAccountModeChoiceAccount, CultureStrings.CashPvgLSAccountModeChoiceAccount);
            shortDescription.Add(CashierPermissions.LSAccountModeOpenAccount, CultureStrings.CashPvgLSAccountModeOpenAccount);
            shortDescription.Add(CashierPermissions.LSAccountModeCloseAccount, CultureStrings.CashPvgLSAccountModeCloseAccount);
            shortDescription.Add(CashierPermissions.LSAccountModeChargeAccount, CultureStrings.CashPvgLSAccountModeChargeAccount);
            shortDescription.Add(CashierPermissions.LSAccountModeWithdrawAccount, CultureStrings.CashPvgLSAccountModeWithdrawAccount);
            shortDescription.Add(CashierPermissions.LSAccountModeMovementAccount, CultureStrings.CashPvgLSAccountModeMovementAccount);
            shortDescription.Add(CashierPermissions.LSClientModeChoiceClient, CultureStrings.CashPvgLSClientModeChoiceClient);
            shortDescription.Add(CashierPermissions.LSClientModeFindClientByCard, CultureStrings.CashPvgLSClientModeFindClientByCard);
            shortDescription.Add(CashierPermissions.LSClientModeChoiceCard, CultureStrings.CashPvgLSClientModeChoiceCard);
            shortDescription.Add(CashierPermissions.LSClientModeFormWork, CultureStrings.CashPvgLSClientModeFormWork);
            shortDescription.Add(CashierPermissions.LSClientModeCreateClient, CultureStrings.CashPvgLSClientModeCreateClient);
            shortDescription.Add(CashierPermissions.LSClientModeEditClient, CultureStrings.CashPvgLSClientModeEditClient);
            shortDescription.Add(CashierPermissions.LSClientModeChangeClientGroup, CultureStrings.CashPvgLSClientModeChangeClientGroup);
            shortDescription.Add(CashierPermissions.LSClientModeCreateCard, CultureStrings.CashPvgLSClientModeCreateCard);
            shortDescription.Add(CashierPermissions.LSClientModeEditCard, CultureStrings.CashPvgLSClientModeEditCard);
            // LSCLMode entries. LSCLModeCloseForNotActualBasicAccount further down belongs to the
            // same family but is a different key from LSCLModeClose.
            shortDescription.Add(CashierPermissions.LSCLModeChoiceClient, CultureStrings.CashPvgLSCLModeChoiceClient);
            shortDescription.Add(CashierPermissions.LSCLModeFindClientByCard, CultureStrings.CashPvgLSCLModeFindClientByCard);
            shortDescription.Add(CashierPermissions.LSCLModeOpen, CultureStrings.CashPvgLSCLModeOpen);
            shortDescription.Add(CashierPermissions.LSCLModeCharge, CultureStrings.CashPvgLSCLModeCharge);
            shortDescription.Add(CashierPermissions.LSCLModeClose, CultureStrings.CashPvgLSCLModeClose);
            shortDescription.Add(CashierPermissions.LSCLModeAdditionalServices, CultureStrings.CashPvgLSCLModeAdditionalServices);
            shortDescription.Add(CashierPermissions.LSCLModePrintInvoiceToScreen, CultureStrings.CashPvgLSCLModePrintInvoiceToScreen);
            shortDescription.Add(CashierPermissions.LSCLModeShowInvoice, CultureStrings.CashPvgLSCLModeShowInvoice);
            shortDescription.Add(CashierPermissions.LSCLModePrintInvoice, CultureStrings.CashPvgLSCLModePrintInvoice);
            shortDescription.Add(CashierPermissions.LSCLModeRefundPosition, CultureStrings.CashPvgLSCLModeRefundPosition);
            shortDescription.Add(CashierPermissions.LSCLModePawningReturn, CultureStrings.CashPvgLSCLModePawningReturn);
            // Mixed entries follow. Each Add here follows the same rule as the rest of the block:
            // a key may appear only once, and its value is read from CultureStrings at type
            // initialization.
            shortDescription.Add(CashierPermissions.ReportPrintSavedSales, CultureStrings.CashPvgReportPrintSavedSales);
            shortDescription.Add(CashierPermissions.ExitIfNoSendedRecords, CultureStrings.CashPvgExitIfNoSendedRecords);
            shortDescription.Add(CashierPermissions.GoToPlaceFromRestaurantReceiptBody, CultureStrings.CashPvgGoToPlaceFromRestaurantReceiptBody);
            shortDescription.Add(CashierPermissions.DecreaseSavedCount, CultureStrings.CashPvgDecreaseSavedCount);
            shortDescription.Add(CashierPermissions.MarkOrderAsMain, CultureStrings.CashPvgMarkOrderAsMain);
            shortDescription.Add(CashierPermissions.CancelTentativeOrder, CultureStrings.CashPvgCancelTentativeOrder);
            shortDescription.Add(CashierPermissions.CancelTentativeOrderItem, CultureStrings.CashPvgCancelTentativeOrderItem);
            shortDescription.Add(CashierPermissions.DecreaseTentativeOrderCount, CultureStrings.CashPvgDecreaseTentativeOrderCount);
            shortDescription.Add(CashierPermissions.PaymentOrderInOtherCashierSmena, CultureStrings.CashPvgPaymentOrderInOtherCashierSmena);
            shortDescription.Add(CashierPermissions.LSCLModeCloseForNotActualBasicAccount, CultureStrings.CashPvgLSCLModeCloseForNotActualBasicAccount);
            shortDescription.Add(CashierPermissions.ShowClientAccountsInfo, CultureStrings.CashPvgShowClientAccountsInfo);
            shortDescription.Add(CashierPermissions.NullCashInForOpenSession, CultureStrings.CashPvgNullCashInForOpenSession);
            shortDescription.Add(CashierPermissions.FindArticleExtExit, CultureStrings.CashPvgFindArticleExtExit);
            shortDescription.Add(CashierPermissions.FindArticleExtEnter, CultureStrings.CashPvgFindArticleExtEnter);
            shortDescription.Add(CashierPermissions.PrintAvansOut, CultureStrings.CashPvgPrintAvansOut);
            shortDescription.Add(CashierPermissions.ShowUserPrinterReport, CultureStrings.CashPvgShowUserPrinterReport);
            // These two receipt-closing keys apply to receipts that contain particular kinds of
            // items. Each has its own text and is independent of CancelReceipt and the other
            // receipt keys.
            shortDescription.Add(CashierPermissions.CloseReceiptContainsAgeRestrictionItem, CultureStrings.CashPvgCloseReceiptContainsAgeRestrictionItem);
            shortDescription.Add(CashierPermissions.CloseReceiptContainsAntiShopliftingDeviceItem, CultureStrings.CashPvgCloseReceiptContainsAntiShopliftingDeviceItem);
            shortDescription.Add(CashierPermissions.ReceiptItemPackEnter, CultureStrings.CashPvgReceiptItemPackEnter);
            shortDescription.Add(CashierPermissions.ConfirmPackIntoPackChoose, CultureStrings.CashPvgConfirmPackIntoPackChoose);
            shortDescription.Add(CashierPermissions.ShowBankTerminalUserForm, CultureStrings.CashPvgShowBankTerminalUserForm);
            shortDescription.Add(CashierPermissions.ChooseArticleFormOK, CultureStrings.CashPvgChooseArticleFormOK);
            shortDescription.Add(CashierPermissions.ChooseArticleFormCancel, CultureStrings.CashPvgChooseArticleFormCancel);
            // PaymentExt1 to PaymentExt3 and their refund counterparts are six distinct keys. For
            // example, GetShortDescription(CashierPermissions.PaymentExt2) returns only the
            // CashPvgPaymentExt2 text, never the Ext1 or Ext3 text.
            shortDescription.Add(CashierPermissions.PaymentExt1, CultureStrings.CashPvgPaymentExt1);
            shortDescription.Add(CashierPermissions.PaymentExt2, CultureStrings.CashPvgPaymentExt2);
            shortDescription.Add(CashierPermissions.PaymentExt3, CultureStrings.CashPvgPaymentExt3);
            shortDescription.Add(CashierPermissions.PaymentRefundReceiptExt1, CultureStrings.CashPvgPaymentRefundReceiptExt1);
            shortDescription.Add(CashierPermissions.PaymentRefundReceiptExt2, CultureStrings.CashPvgPaymentRefundReceiptExt2);
            // This is the last short entry, and the short block holds 197 Add calls. The long
            // block below holds the same 197 keys in the same order, so with the current lists no
            // permission has one text without the other.
            shortDescription.Add(CashierPermissions.PaymentRefundReceiptExt3, CultureStrings.CashPvgPaymentRefundReceiptExt3);


            // Long-text block. A key here should also appear in the short block above if both
            // getters are to return text for it. Keys are matched by enum value, not by position,
            // so keeping the two lists in the same order helps readability but is not needed for
            // correctness. The properties read here are the CashPvgLong counterparts of the short
            // ones.
            longDescription.Add(CashierPermissions.ExitCash, CultureStrings.CashPvgLongExitCash);
            longDescription.Add(CashierPermissions.AddArt, CultureStrings.CashPvgLongAddArt);
            longDescription.Add(CashierPermissions.AddDiscCard, CultureStrings.CashPvgLongAddDiscCard);
            longDescription.Add(CashierPermissions.OpenReceipt, CultureStrings.CashPvgLongOpenReceipt);
            longDescription.Add(CashierPermissions.MoveSlot, CultureStrings.CashPvgLongMoveSlot);
            longDescription.Add(CashierPermissions.EnterReceiptBody, CultureStrings.CashPvgLongEnterReceiptBody);
            longDescription.Add(CashierPermissions.CancelReceiptItem, CultureStrings.CashPvgLongCancelReceiptItem);
            longDescription.Add(CashierPermissions.EnterReceiptPaymentMode, CultureStrings.CashPvgLongEnterReceiptPaymentMode);
            longDescription.Add(CashierPermissions.ExitReceiptPaymentMode, CultureStrings.CashPvgLongExitReceiptPaymentMode);
            // Long texts for the three sale payment kinds. Each is read from its own CashPvgLong
            // property, independently of the short text for the same key.
            longDescription.Add(CashierPermissions.PaymentCash, CultureStrings.CashPvgLongPaymentCash);
            longDescription.Add(CashierPermissions.PaymentCard, CultureStrings.CashPvgLongPaymentCard);
            longDescription.Add(CashierPermissions.PaymentBonus, CultureStrings.CashPvgLongPaymentBonus);
            longDescription.Add(CashierPermissions.PaymentTypeChange, CultureStrings.CashPvgLongPaymentTypeChange);
            longDescription.Add(CashierPermissions.PaymentQuestionOk, CultureStrings.CashPvgLongPaymentQuestionOk);
            longDescription.Add(CashierPermissions.PaymentQuestionCancel, CultureStrings.CashPvgLongPaymentQuestionCancel);
            longDescription.Add(CashierPermissions.PaymentQuestionRepeat, CultureStrings.CashPvgLongPaymentQuestionRepeat);
            longDescription.Add(CashierPermissions.ExitReceiptBody, CultureStrings.CashPvgLongExitReceiptBody);
            // Long texts for cancellations. A duplicate key anywhere in this block throws
            // ArgumentException just as it would in the short block, even when the short block has
            // no duplicate.
            longDescription.Add(CashierPermissions.CancelPaymentCash, CultureStrings.CashPvgLongCancelPaymentCash);
            longDescription.Add(CashierPermissions.CancelPaymentCard, CultureStrings.CashPvgLongCancelPaymentCard);
            longDescription.Add(CashierPermissions.CancelPaymentBonus, CultureStrings.CashPvgLongCancelPaymentBonus);
            longDescription.Add(CashierPermissions.CancelReceipt, CultureStrings.CashPvgLongCancelReceipt);
            longDescription.Add(CashierPermissions.DecreaseWeightQuantity, CultureStrings.CashPvgLongDecreaseWeightQuantity);
            longDescription.Add(CashierPermissions.DecreaseNoWeightQuantity, CultureStrings.CashPvgLongDecreaseNoWeightQuantity);
            longDescription.Add(CashierPermissions.DecreasePartialQuantity, CultureStrings.CashPvgLongDecreasePartialQuantity);
            longDescription.Add(CashierPermissions.IncreaseWeightQuantity, CultureStrings.CashPvgLongIncreaseWeightQuantity);
            longDescription.Add(CashierPermissions.IncreaseNoWeightQuantity, CultureStrings.CashPvgLongIncreaseNoWeightQuantity);
            longDescription.Add(CashierPermissions.IncreasePartialQuantity, CultureStrings.CashPvgLongIncreasePartialQuantity);
            // Long texts for sessions and the work day. Like all entries, they are stored once and
            // are not refreshed if the CultureStrings value would change later.
            longDescription.Add(CashierPermissions.OpenAllCashierSession, CultureStrings.CashPvgLongOpenAllCashierSession);
            longDescription.Add(CashierPermissions.OpenSession, CultureStrings.CashPvgLongOpenSession);
            longDescription.Add(CashierPermissions.CloseSession, CultureStrings.CashPvgLongCloseSession);
            longDescription.Add(CashierPermissions.CloseWorkDay, CultureStrings.CashPvgLongCloseWorkDay);
            longDescription.Add(CashierPermissions.SetSettings, CultureStrings.CashPvgLongSetSettings);
            longDescription.Add(CashierPermissions.PrintTestReceipt, CultureStrings.CashPvgLongPrintTestReceipt);
            longDescription.Add(CashierPermissions.CashIn, CultureStrings.CashPvgLongCashIn);
            longDescription.Add(CashierPermissions.CashOut, CultureStrings.CashPvgLongCashOut);
            longDescription.Add(CashierPermissions.OpenCashBox, CultureStrings.CashPvgLongOpenCashBox);
            // Long texts for the menus. GetLongDescription(CashierPermissions.EnterAdminMenu)
            // returns the string read here, and a permission without a line in this block gets an
            // empty string.
            longDescription.Add(CashierPermissions.EnterExtendedMenu, CultureStrings.CashPvgLongEnterExtendedMenu);
            longDescription.Add(CashierPermissions.EnterCashierMenu, CultureStrings.CashPvgLongEnterCashierMenu);
            longDescription.Add(CashierPermissions.EnterPrinterMenu, CultureStrings.CashPvgLongEnterPrinterMenu);
            longDescription.Add(CashierPermissions.EnterReportMenu, CultureStrings.CashPvgLongEnterReportMenu);
            longDescription.Add(CashierPermissions.EnterAdminMenu, CultureStrings.CashPvgLongEnterAdminMenu);
            // Long texts for reports, one per report key, in the same order as the short block.
            longDescription.Add(CashierPermissions.ReportPrintX, CultureStrings.CashPvgLongReportPrintX);
            longDescription.Add(CashierPermissions.ReportPrintZByNumber, CultureStrings.CashPvgLongReportPrintZByNumber);
            longDescription.Add(CashierPermissions.ReportPrintZByDate, CultureStrings.CashPvgLongReportPrintZByDate);
            longDescription.Add(CashierPermissions.ReportPrintXByArticle, CultureStrings.CashPvgLongReportPrintXByArticle);
            longDescription.Add(CashierPermissions.ReportPrintZ, CultureStrings.CashPvgLongReportPrintZ);
            longDescription.Add(CashierPermissions.ExitIfOpenReceipt, CultureStrings.CashPvgLongExitIfOpenReceipt);
            longDescription.Add(CashierPermissions.PrintCopyLastReceipt, CultureStrings.CashPvgLongPrintCopyLastReceipt);
            // Long texts for refunds. The refund and sale payment keys are distinct, so the long
            // text for PaymentCash above is never returned for PaymentRefundReceiptCash.
            longDescription.Add(CashierPermissions.FindRefundEnter, CultureStrings.CashPvgLongFindRefundEnter);
            longDescription.Add(CashierPermissions.RefundReceiptSetCount, CultureStrings.CashPvgLongRefundReceiptSetCount);
            longDescription.Add(CashierPermissions.RefundReceiptSetAllCount, CultureStrings.CashPvgLongRefundReceiptSetAllCount);
            longDescription.Add(CashierPermissions.RefundReceiptClearAllCount, CultureStrings.CashPvgLongRefundReceiptClearAllCount);
            longDescription.Add(CashierPermissions.RefundReasonChange, CultureStrings.CashPvgLongRefundReasonChange);
            longDescription.Add(CashierPermissions.RefundReasonEnter, CultureStrings.CashPvgLongRefundReasonEnter);
            longDescription.Add(CashierPermissions.RefundBodyEnter, CultureStrings.CashPvgLongRefundBodyEnter);
            longDescription.Add(CashierPermissions.OpenRefundReceipt, CultureStrings.CashPvgLongOpenRefundReceipt);
            longDescription.Add(CashierPermissions.OpenCopyReceipt, CultureStrings.CashPvgLongOpenCopyReceipt);
            longDescription.Add(CashierPermissions.EnterRefundReceiptPaymentMode, CultureStrings.CashPvgLongEnterRefundReceiptPaymentMode);
            longDescription.Add(CashierPermissions.PaymentRefundReceiptCash, CultureStrings.CashPvgLongPaymentRefundReceiptCash);
            longDescription.Add(CashierPermissions.ChooseRefundEnter, CultureStrings.CashPvgLongChooseRefundEnter);
            longDescription.Add(CashierPermissions.CancelReceiptItemEnter, CultureStrings.CashPvgLongCancelReceiptItemEnter);
            longDescription.Add(CashierPermissions.AddDiscountCard, CultureStrings.CashPvgLongAddDiscountCard);
            longDescription.Add(CashierPermissions.CancelReceiptDiscount, CultureStrings.CashPvgLongCancelReceiptDiscount);
            longDescription.Add(CashierPermissions.FindArticleEnter, CultureStrings.CashPvgLongFindArticleEnter);
            longDescription.Add(CashierPermissions.PaymentRefundReceiptCard, CultureStrings.CashPvgLongPaymentRefundReceiptCard);
            longDescription.Add(CashierPermissions.PaymentRefundReceiptBonus, CultureStrings.CashPvgLongPaymentRefundReceiptBonus);
            longDescription.Add(CashierPermissions.ExitRefundReceiptBody, CultureStrings.CashPvgLongExitRefundReceiptBody);
            longDescription.Add(CashierPermissions.SynchronizationPrinterTax, CultureStrings.CashPvgLongSynchronizationPrinterTax);
            longDescription.Add(CashierPermissions.SynchronizationPrinterTime, CultureStrings.CashPvgLongSynchronizationPrinterTime);
            // Long texts for the six manual discount keys (receipt and item) and for the item
            // discount cancellation.
            longDescription.Add(CashierPermissions.ReceiptManualDiscount, CultureStrings.CashPvgLongReceiptManualDiscount);
            longDescription.Add(CashierPermissions.ReceiptItemManualDiscount, CultureStrings.CashPvgLongReceiptItemManualDiscount);
            longDescription.Add(CashierPermissions.ReceiptManualDiscountEnter, CultureStrings.CashPvgLongReceiptManualDiscountEnter);
            longDescription.Add(CashierPermissions.ReceiptItemManualDiscountEnter, CultureStrings.CashPvgLongReceiptItemManualDiscountEnter);
            longDescription.Add(CashierPermissions.ReceiptManualDiscountInputEnter, CultureStrings.CashPvgLongReceiptManualDiscountInputEnter);
            longDescription.Add(CashierPermissions.ReceiptItemManualDiscountInputEnter, CultureStrings.CashPvgLongReceiptItemManualDiscountInputEnter);
            longDescription.Add(CashierPermissions.CancelReceiptItemManualDiscount, CultureStrings.CashPvgLongCancelReceiptItemManualDiscount);
            // Long texts for the bank terminal. Each is stored separately from its short
            // counterpart, so the two getters may return unrelated strings for the same key.
            longDescription.Add(CashierPermissions.ChoiceBankTerminalEnter, CultureStrings.CashPvgLongChoiceBankTerminalEnter);
            longDescription.Add(CashierPermissions.ChoiceBankTerminal, CultureStrings.CashPvgLongChoiceBankTerminal);
            longDescription.Add(CashierPermissions.BreakBankTerminalPayment, CultureStrings.CashPvgLongBreakBankTerminalPayment);
            // The third key here uses the same identifier as in the short block. Both must match
            // the enum member exactly.
            longDescription.Add(CashierPermissions.SavePostponedReceipt, CultureStrings.CashPvgLongSavePostponedReceipt);
            longDescription.Add(CashierPermissions.LoadPostponedReceipt, CultureStrings.CashPvgLongLoadPostponedReceipt);
            longDescription.Add(CashierPermissions.ChoicePostponedReceiptЕnter, CultureStrings.CashPvgLongChoicePostponedReceiptЕnter);
            // Long texts for the Avans keys, each tied to its own CashPvgLong property.
            longDescription.Add(CashierPermissions.ChangeAvansMode, CultureStrings.CashPvgLongChangeAvansMode);
            longDescription.Add(CashierPermissions.AvansReceiptEnter, CultureStrings.CashPvgLongAvansReceiptEnter);
            longDescription.Add(CashierPermissions.FindAvansReceiptOk, CultureStrings.CashPvgLongFindAvansReceiptOk);
            longDescription.Add(CashierPermissions.AvansReceiptBodyOk, CultureStrings.CashPvgLongAvansReceiptBodyOk);
            // Long texts for credit payment, covering sale, refund and cancellation.
            longDescription.Add(CashierPermissions.PaymentCredit, CultureStrings.CashPvgLongPaymentCredit);
            longDescription.Add(CashierPermissions.PaymentRefundReceiptCredit, CultureStrings.CashPvgLongPaymentRefundReceiptCredit);
            longDescription.Add(CashierPermissions.CancelPaymentCredit, CultureStrings.CashPvgLongCancelPaymentCredit);
            longDescription.Add(CashierPermissions.AddCoupon, CultureStrings.CashPvgLongAddCoupon);
            longDescription.Add(CashierPermissions.ConfirmBankTerminalPayment, CultureStrings.CashPvgLongConfirmBankTerminalPayment);
            longDescription.Add(CashierPermissions.PaymentNoFiscal, CultureStrings.CashPvgLongPaymentNoFiscal);
            longDescription.Add(CashierPermissions.PaymentRefundReceiptNoFiscal, CultureStrings.CashPvgLongPaymentRefundReceiptNoFiscal);
            // Long texts for the restaurant. These and the order entries after them are looked up
            // like every other key, because the dictionary itself has no grouping.
            longDescription.Add(CashierPermissions.EnterRestaurant, CultureStrings.CashPvgLongEnterRestaurant);
            longDescription.Add(CashierPermissions.ExitRestaurantReceiptBody, CultureStrings.CashPvgLongExitRestaurantReceiptBody);
            longDescription.Add(CashierPermissions.EnterRestaurantReceiptBody, CultureStrings.CashPvgLongEnterRestaurantReceiptBody);
            longDescription.Add(CashierPermissions.ChangePlaceNumber, CultureStrings.CashPvgLongChangePlaceNumber);  
			longDescription.Add(CashierPermissions.ExtReportEnter, CultureStrings.CashPvgLongExtReportEnter);
            longDescription.Add(CashierPermissions.ExtReportOk, CultureStrings.CashPvgLongExtReportOk);
            longDescription.Add(CashierPermissions.ChoosePackages, CultureStrings.CashPvgLongChoosePackages);
            // Long texts for orders, including the Enter variants of join, divide and move, each a
            // distinct key.
            longDescription.Add(CashierPermissions.MoveOrder, CultureStrings.CashPvgLongMoveOrder);
            longDescription.Add(CashierPermissions.EnterOrders, CultureStrings.CashPvgLongEnterOrders);
            longDescription.Add(CashierPermissions.SaveOrder, CultureStrings.CashPvgLongSaveOrder);
            longDescription.Add(CashierPermissions.NewOrder, CultureStrings.CashPvgLongNewOrder);
            longDescription.Add(CashierPermissions.WorkAllCashierOrder, CultureStrings.CashPvgLongWorkAllCashierOrder);
            longDescription.Add(CashierPermissions.PrintOrder, CultureStrings.CashPvgLongPrintOrder);
            longDescription.Add(CashierPermissions.ReleasePrintOrderFlag, CultureStrings.CashPvgLongReleasePrintOrderFlag);
            longDescription.Add(CashierPermissions.SetGuestCount, CultureStrings.CashPvgLongSetGuestCount);
            longDescription.Add(CashierPermissions.SetWaiter, CultureStrings.CashPvgLongSetWaiter);
            longDescription.Add(CashierPermissions.JoinOrders, CultureStrings.CashPvgLongJoinOrders);
            longDescription.Add(CashierPermissions.DevideOrder, CultureStrings.CashPvgLongDevideOrder);
            longDescription.Add(CashierPermissions.JoinOrdersEnter, CultureStrings.CashPvgLongJoinOrdersEnter);
            longDescription.Add(CashierPermissions.DevideOrderEnter, CultureStrings.CashPvgLongDevideOrderEnter);
            longDescription.Add(CashierPermissions.MoveOrderEnter, CultureStrings.CashPvgLongMoveOrderEnter);
            longDescription.Add(CashierPermissions.ReleaseBlockingPlace, CultureStrings.CashPvgLongReleaseBlockingPlace);
            // Long texts for online cancellation and for setting a reason.
            longDescription.Add(CashierPermissions.CancelOnlineReceipt, CultureStrings.CashPvgLongCancelOnlineReceipt);
            longDescription.Add(CashierPermissions.CancelOnlineReceiptItem, CultureStrings.CashPvgLongCancelOnlineReceiptItem);
            longDescription.Add(CashierPermissions.PerformanceEnter, CultureStrings.CashPvgLongPerformanceEnter);
            longDescription.Add(CashierPermissions.SetCancelOrderReason, CultureStrings.CashPvgLongSetCancelOrderReason);
            longDescription.Add(CashierPermissions.SetCancelReceiptItemReason, CultureStrings.CashPvgLongSetCancelReceiptItemReason);
            longDescription.Add(CashierPermissions.CancelPaymenNoFical, CultureStrings.CashPvgLongCancelPaymenNoFical);
            longDescription.Add(CashierPermissions.BreakOnlinePrint, CultureStrings.CashPvgLongBreakOnlinePrint);
            longDescription.Add(CashierPermissions.BreakSecondaryPrint, CultureStrings.CashPvgLongBreakSecondaryPrint);
            // Long texts for tariffication: six keys, in plain and Manual forms.
            longDescription.Add(CashierPermissions.TarifficationStart, CultureStrings.CashPvgLongTarifficationStart);
            longDescription.Add(CashierPermissions.TarifficationStop, CultureStrings.CashPvgLongTarifficationStop);
            longDescription.Add(CashierPermissions.TarifficationPause, CultureStrings.CashPvgLongTarifficationPause);
            longDescription.Add(CashierPermissions.ManualTarifficationStart, CultureStrings.CashPvgLongManualTarifficationStart);
            longDescription.Add(CashierPermissions.ManualTarifficationStop, CultureStrings.CashPvgLongManualTarifficationStop);
            longDescription.Add(CashierPermissions.ManualTarifficationPause, CultureStrings.CashPvgLongManualTarifficationPause);
            longDescription.Add(CashierPermissions.CancelSavedReceiptItem, CultureStrings.CashPvgLongCancelSavedReceiptItem);
            longDescription.Add(CashierPermissions.CancelReceiptWithoutItems, CultureStrings.CashPvgLongCancelReceiptWithoutItems);
            longDescription.Add(CashierPermissions.ExitHallChoise, CultureStrings.CashPvgLongExitHallChoise);
            // Long texts for processing payment, for sale and for refund.
            longDescription.Add(CashierPermissions.PaymentProcessing, CultureStrings.CashPvgLongPaymentProcessing);
            longDescription.Add(CashierPermissions.PaymentRefundReceiptProcessing, CultureStrings.CashPvgLongPaymentRefundReceiptProcessing);
            // Long texts for the keys that start with LS. Every mode has its own entries, even
            // where action names repeat across modes.
            longDescription.Add(CashierPermissions.LSClosedLoopEnter, CultureStrings.CashPvgLongLSClosedLoopEnter);
            longDescription.Add(CashierPermissions.LSClientEnter, CultureStrings.CashPvgLongLSClientEnter);
            longDescription.Add(CashierPermissions.LSAccountEnter, CultureStrings.CashPvgLongLSAccountEnter);
            longDescription.Add(CashierPermissions.LSPrintDocWithoutSales, CultureStrings.CashPvgLongLSPrintDocWithoutSales);
            longDescription.Add(CashierPermissions.PrintReceiptWarrany, CultureStrings.CashPvgLongPrintReceiptWarrany);
            longDescription.Add(CashierPermissions.PrintReceiptItemWarrany, CultureStrings.CashPvgLongPrintReceiptItemWarrany);
            // Long texts for the eight LSAccountMode keys.
            longDescription.Add(CashierPermissions.LSAccountModeChoiceClient, CultureStrings.CashPvgLongLSAccountModeChoiceClient);
            longDescription.Add(CashierPermissions.LSAccountModeFindClientByCard, CultureStrings.CashPvgLongLSAccountModeFindClientByCard);
            longDescription.Add(CashierPermissions.LSAccountModeChoiceAccount, CultureStrings.CashPvgLongLSAccountModeChoiceAccount);
            longDescription.Add(CashierPermissions.LSAccountModeOpenAccount, CultureStrings.CashPvgLongLSAccountModeOpenAccount);
            longDescription.Add(CashierPermissions.LSAccountModeCloseAccount, CultureStrings.CashPvgLongLSAccountModeCloseAccount);
            longDescription.Add(CashierPermissions.LSAccountModeChargeAccount, CultureStrings.CashPvgLongLSAccountModeChargeAccount);
            longDescription.Add(CashierPermissions.LSAccountModeWithdrawAccount, CultureStrings.CashPvgLongLSAccountModeWithdrawAccount);
            longDescription.Add(CashierPermissions.LSAccountModeMovementAccount, CultureStrings.CashPvgLongLSAccountModeMovementAccount);
            // Long texts for the nine LSClientMode keys.
            longDescription.Add(CashierPermissions.LSClientModeChoiceClient, CultureStrings.CashPvgLongLSClientModeChoiceClient);
            longDescription.Add(CashierPermissions.LSClientModeFindClientByCard, CultureStrings.CashPvgLongLSClientModeFindClientByCard);
            longDescription.Add(CashierPermissions.LSClientModeChoiceCard, CultureStrings.CashPvgLongLSClientModeChoiceCard);
            longDescription.Add(CashierPermissions.LSClientModeFormWork, CultureStrings.CashPvgLongLSClientModeFormWork);
            longDescription.Add(CashierPermissions.LSClientModeCreateClient, CultureStrings.CashPvgLongLSClientModeCreateClient);
            longDescription.Add(CashierPermissions.LSClientModeEditClient, CultureStrings.CashPvgLongLSClientModeEditClient);
            longDescription.Add(CashierPermissions.LSClientModeChangeClientGroup, CultureStrings.CashPvgLongLSClientModeChangeClientGroup);
            longDescription.Add(CashierPermissions.LSClientModeCreateCard, CultureStrings.CashPvgLongLSClientModeCreateCard);
            longDescription.Add(CashierPermissions.LSClientModeEditCard, CultureStrings.CashPvgLongLSClientModeEditCard);
            // Long texts for the eleven LSCLMode keys that start here.
            longDescription.Add(CashierPermissions.LSCLModeChoiceClient, CultureStrings.CashPvgLongLSCLModeChoiceClient);
            longDescription.Add(CashierPermissions.LSCLModeFindClientByCard, CultureStrings.CashPvgLongLSCLModeFindClientByCard);
            longDescription.Add(CashierPermissions.LSCLModeOpen, CultureStrings.CashPvgLongLSCLModeOpen);
            longDescription.Add(CashierPermissions.LSCLModeCharge, CultureStrings.CashPvgLongLSCLModeCharge);
            longDescription.Add(CashierPermissions.LSCLModeClose, CultureStrings.CashPvgLongLSCLModeClose);
            longDescription.Add(CashierPermissions.LSCLModeAdditionalServices, CultureStrings.CashPvgLongLSCLModeAdditionalServices);
            longDescription.Add(CashierPermissions.LSCLModePrintInvoiceToScreen, CultureStrings.CashPvgLongLSCLModePrintInvoiceToScreen);
            longDescription.Add(CashierPermissions.LSCLModeShowInvoice, CultureStrings.CashPvgLongLSCLModeShowInvoice);
            longDescription.Add(CashierPermissions.LSCLModePrintInvoice, CultureStrings.CashPvgLongLSCLModePrintInvoice);
            longDescription.Add(CashierPermissions.LSCLModeRefundPosition, CultureStrings.CashPvgLongLSCLModeRefundPosition);
            longDescription.Add(CashierPermissions.LSCLModePawningReturn, CultureStrings.CashPvgLongLSCLModePawningReturn);
            // Remaining long texts. Each follows the same rule: one Add per key, read at type
            // initialization.
            longDescription.Add(CashierPermissions.ReportPrintSavedSales, CultureStrings.CashPvgLongReportPrintSavedSales);
            longDescription.Add(CashierPermissions.ExitIfNoSendedRecords, CultureStrings.CashPvgLongExitIfNoSendedRecords);
            longDescription.Add(CashierPermissions.GoToPlaceFromRestaurantReceiptBody, CultureStrings.CashPvgLongGoToPlaceFromRestaurantReceiptBody);
            longDescription.Add(CashierPermissions.DecreaseSavedCount, CultureStrings.CashPvgLongDecreaseSavedCount);
            longDescription.Add(CashierPermissions.MarkOrderAsMain, CultureStrings.CashPvgLongMarkOrderAsMain);
            longDescription.Add(CashierPermissions.CancelTentativeOrder, CultureStrings.CashPvgLongCancelTentativeOrder);
            longDescription.Add(CashierPermissions.CancelTentativeOrderItem, CultureStrings.CashPvgLongCancelTentativeOrderItem);
            longDescription.Add(CashierPermissions.DecreaseTentativeOrderCount, CultureStrings.CashPvgLongDecreaseTentativeOrderCount);
            longDescription.Add(CashierPermissions.PaymentOrderInOtherCashierSmena, CultureStrings.CashPvgLongPaymentOrderInOtherCashierSmena);
            longDescription.Add(CashierPermissions.LSCLModeCloseForNotActualBasicAccount, CultureStrings.CashPvgLongLSCLModeCloseForNotActualBasicAccount);
            longDescription.Add(CashierPermissions.ShowClientAccountsInfo, CultureStrings.CashPvgLongShowClientAccountsInfo);
            longDescription.Add(CashierPermissions.NullCashInForOpenSession, CultureStrings.CashPvgLongNullCashInForOpenSession);
            longDescription.Add(CashierPermissions.FindArticleExtExit, CultureStrings.CashPvgLongFindArticleExtExit);
            longDescription.Add(CashierPermissions.FindArticleExtEnter, CultureStrings.CashPvgLongFindArticleExtEnter);
            longDescription.Add(CashierPermissions.PrintAvansOut, CultureStrings.CashPvgLongPrintAvansOut);
            longDescription.Add(CashierPermissions.ShowUserPrinterReport, CultureStrings.CashPvgLongShowUserPrinterReport);
            // Long texts for the two receipt-closing keys that depend on the items a receipt
            // contains.
            longDescription.Add(CashierPermissions.CloseReceiptContainsAgeRestrictionItem, CultureStrings.CashPvgLongCloseReceiptContainsAgeRestrictionItem);
            longDescription.Add(CashierPermissions.CloseReceiptContainsAntiShopliftingDeviceItem, CultureStrings.CashPvgLongCloseReceiptContainsAntiShopliftingDeviceItem);
            longDescription.Add(CashierPermissions.ReceiptItemPackEnter, CultureStrings.CashPvgLongReceiptItemPackEnter);
            longDescription.Add(CashierPermissions.ConfirmPackIntoPackChoose, CultureStrings.CashPvgLongConfirmPackIntoPackChoose);
            longDescription.Add(CashierPermissions.ShowBankTerminalUserForm, CultureStrings.CashPvgLongShowBankTerminalUserForm);
            longDescription.Add(CashierPermissions.ChooseArticleFormOK, CultureStrings.CashPvgLongChooseArticleFormOK);
            longDescription.Add(CashierPermissions.ChooseArticleFormCancel, CultureStrings.CashPvgLongChooseArticleFormCancel);
            // Long texts for the Ext payment keys, sale and refund, six in total.
            longDescription.Add(CashierPermissions.PaymentExt1, CultureStrings.CashPvgLongPaymentExt1);
            longDescription.Add(CashierPermissions.PaymentExt2, CultureStrings.CashPvgLongPaymentExt2);
            longDescription.Add(CashierPermissions.PaymentExt3, CultureStrings.CashPvgLongPaymentExt3);
            longDescription.Add(CashierPermissions.PaymentRefundReceiptExt1, CultureStrings.CashPvgLongPaymentRefundReceiptExt1);
            longDescription.Add(CashierPermissions.PaymentRefundReceiptExt2, CultureStrings.CashPvgLongPaymentRefundReceiptExt2);
            // This is the last entry. After this call both dictionaries are complete and the
            // static constructor returns, so the getters can serve lookups. Nothing in the class
            // writes to either dictionary again.
            longDescription.Add(CashierPermissions.PaymentRefundReceiptExt3, CultureStrings.CashPvgLongPaymentRefundReceiptExt3);

        }


    }
}
