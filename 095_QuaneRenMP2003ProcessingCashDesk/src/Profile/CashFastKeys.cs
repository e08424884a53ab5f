/*
 * Keeps the cash desk's keyboard shortcuts: a table that maps each FastKeys id to a FastKey object
 * holding a key code and two display texts, plus a list of the shortcuts that are currently
 * active. The constructor fills the table in three steps. It first adds the built-in defaults,
 * then adds a keyless entry for every enum value still missing, and then overwrites key codes from
 * a saved id-to-int map. Callers read entries through the indexer, add or drop active shortcuts
 * with AddCurrentFastKey and RemoveCurrentFastKey, and read them back sorted from CurrentFastKeys.
 * DbFastKeySet turns the table back into an id-to-int map of the same form the constructor
 * accepts, so the bindings can be saved and passed in again later.
 */
namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile {
    using System;
    using System.Collections.Generic;
    using QuaneRen.MP2003.Globals.CashDesk;
    using System.Windows.Forms;

    /// <summary>
    /// The FastKey objects it hands out are the ones stored in its table. A change a caller makes
    /// to one of them, such as to its Key, therefore shows up in DbFastKeySet and CurrentFastKeys.
    /// </summary>
    public class CashFastKeys {
        /// <summary>
        /// Lookup table keyed by id. After the constructor it holds an entry for every value
        /// defined in FastKeys. An int cast to FastKeys that names no value has no entry, and
        /// looking it up throws KeyNotFoundException.
        /// </summary>
        Dictionary<FastKeys, FastKey> fastKeys = new Dictionary<FastKeys, FastKey>();
        /// <summary>
        /// Active shortcuts, taken from the table above, so they are the same objects.
        /// AddCurrentFastKey keeps at most one copy of each, and the CurrentFastKeys getter
        /// reorders this list in place.
        /// </summary>
        List<FastKey> currentFastKeys = new List<FastKey>();

        /// <summary>
        /// A null map is allowed and yields the defaults only. Example: passing { Help:
        /// (int)Keys.F2 } gives Help the key F2, keeps its texts and leaves every other id at its
        /// default.
        /// </summary>
        public CashFastKeys(Dictionary<FastKeys, int> fastKeys) {
            Init(fastKeys);
        }

        /// <summary>
        /// Looks the id up in the table, which throws for an id with no entry, and appends that
        /// entry only when the list does not already hold it. Calling this twice for Help therefore
        /// leaves a single Help entry. The order of the calls does not matter to readers, because
        /// CurrentFastKeys sorts before it returns.
        /// </summary>
        public void AddCurrentFastKey(FastKeys fastKey) {
            if (!currentFastKeys.Contains(fastKeys[fastKey])) {
                currentFastKeys.Add(fastKeys[fastKey]);
            }
        }

        /// <summary>
        /// List.Remove drops the first matching entry and returns false when the id is not active,
        /// so removing an id that was never added does nothing. The table lookup still throws for
        /// an id with no entry.
        /// </summary>
        public void RemoveCurrentFastKey(FastKeys fastKey) {
            currentFastKeys.Remove(fastKeys[fastKey]);
        }

        /// <summary>
        /// Each read returns a new array, so a caller may keep or reorder it without affecting this
        /// object. The elements are still the shared FastKey objects.
        /// </summary>
        public FastKey[] CurrentFastKeys {
            get {
                // The sort runs in place on every read, so the stored list keeps the comparer's
                // order afterwards. List.Sort is not stable, so entries the comparer ranks equal
                // may come back in any order.
                currentFastKeys.Sort(new FastKeyComparer());
                return currentFastKeys.ToArray();
            }
        }

        /// <summary>
        /// Returns the table entry itself, not a copy. Because the constructor fills every defined
        /// id, any defined FastKeys value finds an entry, even one without a default; its Key is
        /// then Keys.None.
        /// </summary>
        public FastKey this[FastKeys fastKey] {
            get {
                return fastKeys[fastKey];
            }
        }

        /// <summary>
        /// Builds a fresh map on each read, with the key code cast to int. Example: with defaults
        /// only, Help maps to (int)Keys.F1, which is 112, and an id added by the fill step in Init
        /// maps to 0 (Keys.None). Passing the result to the constructor rebuilds the same key
        /// codes. Texts are not part of the map; they come again from SetDefault or the id name.
        /// </summary>
        public Dictionary<FastKeys, int> DbFastKeySet {
            get {
                Dictionary<FastKeys, int> result = new Dictionary<FastKeys, int>();
                // Every table entry is written, including those whose key is Keys.None, so the map
                // has exactly as many pairs as the table.
                foreach (FastKeys e in fastKeys.Keys) {
                    result.Add(e, (int)fastKeys[e].Key);
                }
                
                return result;
            }
        }

        /// <summary>
        /// Order matters: defaults first, then the keyless fill, then saved codes. The fill only
        /// adds ids that SetDefault left out, so it must come after it. Saved codes come last so
        /// they win over both.
        /// </summary>
        private void Init(Dictionary<FastKeys, int> fastKeys) {
            // Runs on the still-empty table. SetDefault uses Dictionary.Add, which throws
            // ArgumentException if an id is already present.
            SetDefault();

            // Ids without a default get no key (Keys.None) and their own name, so that every screen
            // finds an entry for the ids it asks for; a saved value below gives them a key.
            foreach (FastKeys e in Enum.GetValues(typeof(FastKeys))) {
                if (!this.fastKeys.ContainsKey(e)) {
                    this.fastKeys.Add(e, new FastKey(e, Keys.None, e.ToString(), e.ToString()));
                }
            }

            // A null map skips this step, and the table keeps its defaults and keyless entries
            // unchanged.
            if (fastKeys != null) {
                foreach (FastKeys e in fastKeys.Keys) {
                    // Ids without a saved value keep their defaults.
                    if (this.fastKeys.ContainsKey(e)) {
                        // Only the Key is replaced; the entry object and its texts stay. The int
                        // is cast straight to Keys, the reverse of the (int) cast in DbFastKeySet.
                        // Example: a saved 113 for Help becomes Keys.F2.
                        this.fastKeys[e].Key = (Keys)fastKeys[e];
                    }
                }
            }
        }

        /// <summary>
        /// Each call passes the id, its key code and two display texts. An id may appear only once
        /// here, since Dictionary.Add throws on a repeated id, so this may only run on a table that
        /// holds none of these ids, as in Init. Key codes repeat freely across ids: Escape, Enter
        /// and D1 to D4 each serve several.
        /// </summary>
        private void SetDefault() {
            fastKeys.Add(FastKeys.Help, new FastKey(FastKeys.Help, Keys.F1, CultureStrings.FastKeysHelp, CultureStrings.FastKeysHelpExt));
            fastKeys.Add(FastKeys.PCashDeskMainFormExit, new FastKey(FastKeys.PCashDeskMainFormExit, Keys.Escape, CultureStrings.FastKeysPCashDeskMainFormExit, CultureStrings.FastKeysPCashDeskMainFormExitExt));
            fastKeys.Add(FastKeys.Ok, new FastKey(FastKeys.Ok, Keys.Enter, CultureStrings.Ok, CultureStrings.Ok));
            // Escape is shared by Cancel, PCashDeskMainFormExit and the clear-blank, exit-menu,
            // ExtReportCancel and refund-cancel ids below. The table does not keep ids apart by
            // key.
            fastKeys.Add(FastKeys.Cancel, new FastKey(FastKeys.Cancel, Keys.Escape, CultureStrings.Cancel, CultureStrings.Cancel));
            //CLEAR
            fastKeys.Add(FastKeys.ExtendedMenuClearBlank, new FastKey(FastKeys.ExtendedMenuClearBlank, Keys.Escape, CultureStrings.ClearBlank, CultureStrings.ClearBlank));
            fastKeys.Add(FastKeys.Exit, new FastKey(FastKeys.Exit, Keys.F12, CultureStrings.Exit, CultureStrings.Exit));
            fastKeys.Add(FastKeys.Up, new FastKey(FastKeys.Up, Keys.Up, CultureStrings.Up, CultureStrings.Up));
            fastKeys.Add(FastKeys.Down, new FastKey(FastKeys.Down, Keys.Down, CultureStrings.Down, CultureStrings.Down));
            fastKeys.Add(FastKeys.Right, new FastKey(FastKeys.Right, Keys.Right, CultureStrings.Right, CultureStrings.Right));
            fastKeys.Add(FastKeys.Left, new FastKey(FastKeys.Left, Keys.Left, CultureStrings.Left, CultureStrings.Left));
            fastKeys.Add(FastKeys.Refresh, new FastKey(FastKeys.Refresh, Keys.F5, CultureStrings.Refresh, CultureStrings.Refresh));
            fastKeys.Add(FastKeys.Search, new FastKey(FastKeys.Search, Keys.F7, CultureStrings.Search, CultureStrings.Search));
            //Данные по карте
            fastKeys.Add(FastKeys.PCashDeskCreateCard, new FastKey(FastKeys.PCashDeskCreateCard, Keys.LButton | Keys.MButton | Keys.Back | Keys.Space | Keys.Alt, CultureStrings.PCashDeskCreateCard, CultureStrings.PCashDeskCreateCardExt));
            fastKeys.Add(FastKeys.PCashDeskEditCard, new FastKey(FastKeys.PCashDeskEditCard, Keys.E | Keys.Alt, CultureStrings.PCashDeskEditCard, CultureStrings.PCashDeskEditCardExt));
            // Same scheme with RButton (2) in place of LButton: 2 + 4 + 8 + 32 = 46, the value of
            // Keys.Delete, giving Alt+Delete.
            fastKeys.Add(FastKeys.PCashDeskDeleteCard, new FastKey(FastKeys.PCashDeskDeleteCard, Keys.RButton | Keys.MButton | Keys.Back | Keys.Space | Keys.Alt, CultureStrings.PCashDeskDeleteCard, CultureStrings.PCashDeskDeleteCardExt));
            //Данные по владельцу
            fastKeys.Add(FastKeys.PCashDeskCreateClient, new FastKey(FastKeys.PCashDeskCreateClient, Keys.LButton | Keys.MButton | Keys.Back | Keys.Space | Keys.Control, CultureStrings.PCashDeskCreateClient, CultureStrings.PCashDeskCreateClientExt));
            fastKeys.Add(FastKeys.PCashDeskEditClient, new FastKey(FastKeys.PCashDeskEditClient, Keys.E | Keys.Control, CultureStrings.PCashDeskEditClient, CultureStrings.PCashDeskEditClientExt));
            // 46 again with Control, giving Ctrl+Delete.
            fastKeys.Add(FastKeys.PCashDeskDeleteClient, new FastKey(FastKeys.PCashDeskDeleteClient, Keys.RButton | Keys.MButton | Keys.Back | Keys.Space | Keys.Control, CultureStrings.PCashDeskDeleteClient, CultureStrings.PCashDeskDeleteClientExt));
            //Поиск
            fastKeys.Add(FastKeys.PCashDeskFindCard, new FastKey(FastKeys.PCashDeskFindCard, Keys.F7 | Keys.Alt, CultureStrings.PCashDeskFindCard, CultureStrings.PCashDeskFindCardExt));
            fastKeys.Add(FastKeys.PCashDeskChoiceClientForm, new FastKey(FastKeys.PCashDeskChoiceClientForm, Keys.F7 | Keys.Control, CultureStrings.PCashDeskChoiceClientForm, CultureStrings.PCashDeskChoiceClientFormExt));
            fastKeys.Add(FastKeys.PCashDeskFindAccount, new FastKey(FastKeys.PCashDeskFindAccount, Keys.F7 | Keys.Alt, CultureStrings.PCashDeskFindAccount, CultureStrings.PCashDeskFindAccountExt));
            //Все по аккаунтам
            fastKeys.Add(FastKeys.PCashDeskOpenAccount, new FastKey(FastKeys.PCashDeskOpenAccount, Keys.Insert, CultureStrings.PCashDeskOpenAccount, CultureStrings.PCashDeskOpenAccountExt));
            // Alt+E repeats the PCashDeskEditCard default.
            fastKeys.Add(FastKeys.PCashDeskEditAccount, new FastKey(FastKeys.PCashDeskEditAccount, Keys.E | Keys.Alt, CultureStrings.PCashDeskEditAccount, CultureStrings.PCashDeskEditAccountExt));
            fastKeys.Add(FastKeys.PCashDeskCloseAccount, new FastKey(FastKeys.PCashDeskCloseAccount, Keys.Delete, CultureStrings.PCashDeskCloseAccount, CultureStrings.PCashDeskCloseAccountExt));
            // Oemplus and OemMinus are the plus and minus keys outside the numeric keypad. The
            // same pair is reused below for cash in and out, loop charge, calculator and refund
            // item ids.
            fastKeys.Add(FastKeys.PCashDeskChargeAccount, new FastKey(FastKeys.PCashDeskChargeAccount, Keys.Oemplus, CultureStrings.PCashDeskChargeAccount, CultureStrings.PCashDeskChargeAccountExt));
            fastKeys.Add(FastKeys.PCashDeskWithdrawAccount, new FastKey(FastKeys.PCashDeskWithdrawAccount, Keys.OemMinus, CultureStrings.PCashDeskWithdrawAccount, CultureStrings.PCashDeskWithdrawAccountExt));
            // Keys.Divide is the numeric keypad slash, which is also bound to PCashDeskCalcDivide.
            fastKeys.Add(FastKeys.PCashDeskShiftingAccount, new FastKey(FastKeys.PCashDeskShiftingAccount, Keys.Divide, CultureStrings.PCashDeskShiftingAccount, CultureStrings.PCashDeskShiftingAccountExt));
            //ГЛАВНОЕ меню + Расширенное меню
            fastKeys.Add(FastKeys.PCashDeskClosedLoopController, new FastKey(FastKeys.PCashDeskClosedLoopController, Keys.D1, CultureStrings.FastKeysPCashDeskClosedLoopController, CultureStrings.FastKeysPCashDeskClosedLoopControllerExt));
            fastKeys.Add(FastKeys.PCashDeskClientController, new FastKey(FastKeys.PCashDeskClientController, Keys.D2, CultureStrings.FastKeysPCashDeskClientController, CultureStrings.FastKeysPCashDeskClientControllerExt));
            fastKeys.Add(FastKeys.PCashDeskAccountController, new FastKey(FastKeys.PCashDeskAccountController, Keys.D3, CultureStrings.FastKeysPCashDeskAccountController, CultureStrings.FastKeysPCashDeskAccountControllerExt));
            fastKeys.Add(FastKeys.PCashDeskFindRefundReceiptController, new FastKey(FastKeys.PCashDeskFindRefundReceiptController, Keys.D4, CultureStrings.FastKeysPCashDeskFindRefundReceiptController, CultureStrings.FastKeysPCashDeskFindRefundReceiptControllerExt));
            // Right and Left also move into and out of the extended menu, with the same codes as
            // the Right and Left ids above.
            fastKeys.Add(FastKeys.PCashDeskExtendedMenuController, new FastKey(FastKeys.PCashDeskExtendedMenuController, Keys.Right, CultureStrings.FastKeysPCashDeskExtendedMenuController, CultureStrings.FastKeysPCashDeskExtendedMenuControllerExt));
            fastKeys.Add(FastKeys.PCashDeskBackExtendedMenu, new FastKey(FastKeys.PCashDeskBackExtendedMenu, Keys.Left, CultureStrings.FastKeysPCashDeskBackExtendedMenu, CultureStrings.FastKeysPCashDeskBackExtendedMenuExt));
            fastKeys.Add(FastKeys.PCashDeskCashierMenuController, new FastKey(FastKeys.PCashDeskCashierMenuController, Keys.D1, CultureStrings.FastKeysPCashDeskCashierMenuController, CultureStrings.FastKeysPCashDeskCashierMenuControllerExt));
            fastKeys.Add(FastKeys.PCashDeskPrintMenuController, new FastKey(FastKeys.PCashDeskPrintMenuController, Keys.D2, CultureStrings.FastKeysPCashDeskPrintMenuController, CultureStrings.FastKeysPCashDeskPrintMenuControllerExt));
            fastKeys.Add(FastKeys.PCashDeskReportMenuController, new FastKey(FastKeys.PCashDeskReportMenuController, Keys.D3, CultureStrings.FastKeysPCashDeskReportMenuController, CultureStrings.FastKeysPCashDeskReportMenuControllerExt));
            fastKeys.Add(FastKeys.PCashDeskAdministrationMenuController, new FastKey(FastKeys.PCashDeskAdministrationMenuController, Keys.D4, CultureStrings.FastKeysPCashDeskAdministrationMenuController, CultureStrings.FastKeysPCashDeskAdministrationMenuControllerExt));
            fastKeys.Add(FastKeys.AdministrationSettingsController, new FastKey(FastKeys.AdministrationSettingsController, Keys.D1, CultureStrings.FastKeysAdministrationSettingsController, CultureStrings.FastKeysAdministrationSettingsControllerExt));
            fastKeys.Add(FastKeys.PCashDeskAboutController, new FastKey(FastKeys.PCashDeskAboutController, Keys.D2, CultureStrings.FastKeysPCashDeskAboutController, CultureStrings.FastKeysPCashDeskAboutControllerExt));

            //МЕНЮ
            fastKeys.Add(FastKeys.PrinterTestReceiptController, new FastKey(FastKeys.PrinterTestReceiptController, Keys.D1, CultureStrings.FastKeysPrinterTestReceiptController, CultureStrings.FastKeysPrinterTestReceiptControllerExt));
            // The report ids here pass the same CultureStrings value as both texts, so their short
            // and extended texts match. ReportPrintSavedSalesController at the end of the group
            // has its own extended text.
            fastKeys.Add(FastKeys.ReportPrintXController, new FastKey(FastKeys.ReportPrintXController, Keys.D1, CultureStrings.FastKeysReportPrintXController, CultureStrings.FastKeysReportPrintXController));
            fastKeys.Add(FastKeys.ReportPrintZByDateController, new FastKey(FastKeys.ReportPrintZByDateController, Keys.D2, CultureStrings.FastKeysReportPrintZByDateController, CultureStrings.FastKeysReportPrintZByDateController));
            fastKeys.Add(FastKeys.ReportPrintZByNumberController, new FastKey(FastKeys.ReportPrintZByNumberController, Keys.D3, CultureStrings.FastKeysReportPrintZByNumberController, CultureStrings.FastKeysReportPrintZByNumberController));
            fastKeys.Add(FastKeys.ReportPrintXByArticleController, new FastKey(FastKeys.ReportPrintXByArticleController, Keys.D4, CultureStrings.FastKeysReportPrintXByArticleController, CultureStrings.FastKeysReportPrintXByArticleController));
            fastKeys.Add(FastKeys.FastReportPrintController, new FastKey(FastKeys.FastReportPrintController, Keys.D5, CultureStrings.FastKeysFastReportPrintController, CultureStrings.FastKeysFastReportPrintController));
            fastKeys.Add(FastKeys.ReportPrintSavedSalesController, new FastKey(FastKeys.ReportPrintSavedSalesController, Keys.D6, CultureStrings.FastKeysReportPrintSavedSalesController, CultureStrings.FastKeysReportPrintSavedSalesControllerExt));

            // Cashier ids take D1 to D4. EndSession takes D5, and the ids after it start again at
            // D1.
            fastKeys.Add(FastKeys.CashierCashIO, new FastKey(FastKeys.CashierCashIO, Keys.D1, CultureStrings.FastKeysCashierCashIO, CultureStrings.FastKeysCashierCashIOExt));
            fastKeys.Add(FastKeys.CashierOpenCashBox, new FastKey(FastKeys.CashierOpenCashBox, Keys.D2, CultureStrings.FastKeysCashierOpenCashBox, CultureStrings.FastKeysCashierOpenCashBoxExt));
            fastKeys.Add(FastKeys.CashierCashCalculator, new FastKey(FastKeys.CashierCashCalculator, Keys.D3, CultureStrings.FastKeysCashierCashCalculator, CultureStrings.FastKeysCashierCashCalculatorExt));
            fastKeys.Add(FastKeys.CashierReceiptCopy, new FastKey(FastKeys.CashierReceiptCopy, Keys.D4, CultureStrings.FastKeysCashierReceiptCopy, CultureStrings.FastKeysCashierReceiptCopyExt));

            fastKeys.Add(FastKeys.EndSession, new FastKey(FastKeys.EndSession, Keys.D5, CultureStrings.FastKeysEndSession, CultureStrings.FastKeysEndSessionExt));
            fastKeys.Add(FastKeys.EndWorkDay, new FastKey(FastKeys.EndWorkDay, Keys.D1, CultureStrings.FastKeysEndWorkDay, CultureStrings.FastKeysEndWorkDayExt));
            fastKeys.Add(FastKeys.BlockCashDesk, new FastKey(FastKeys.BlockCashDesk, Keys.D2, CultureStrings.FastKeysBlockCashDesk, CultureStrings.FastKeysBlockCashDeskExt));
            fastKeys.Add(FastKeys.ExitCashDesk, new FastKey(FastKeys.ExitCashDesk, Keys.D3, CultureStrings.FastKeysExitCashDesk, CultureStrings.FastKeysExitCashDeskExt));
            fastKeys.Add(FastKeys.RestartCashDesk, new FastKey(FastKeys.RestartCashDesk, Keys.D4, CultureStrings.FastKeysRestartCashDesk, CultureStrings.FastKeysRestartCashDeskExt));
            fastKeys.Add(FastKeys.EscapeMainExitMenu, new FastKey(FastKeys.EscapeMainExitMenu, Keys.Escape, CultureStrings.FastKeysEscapeMainExitMenu, CultureStrings.FastKeysEscapeMainExitMenuExt));
            // Plain P with no modifier. FastReportPrint is a separate id from
            // FastReportPrintController above, which defaults to D5.
            fastKeys.Add(FastKeys.FastReportPrint, new FastKey(FastKeys.FastReportPrint, Keys.P, CultureStrings.FastKeysFastReportPrint, CultureStrings.FastKeysFastReportPrintExt));
            //END
            fastKeys.Add(FastKeys.ExtReportPrevious, new FastKey(FastKeys.ExtReportPrevious, Keys.Up, CultureStrings.FastKeysExtReportPrevious, CultureStrings.FastKeysExtReportPreviousExt));
            fastKeys.Add(FastKeys.ExtReportNext, new FastKey(FastKeys.ExtReportNext, Keys.Down, CultureStrings.FastKeysExtReportNext, CultureStrings.FastKeysExtReportNextExt));
            fastKeys.Add(FastKeys.ExtReportOk, new FastKey(FastKeys.ExtReportOk, Keys.Enter, CultureStrings.FastKeysExtReportOk, CultureStrings.FastKeysExtReportOkExt));
            fastKeys.Add(FastKeys.ExtReportCancel, new FastKey(FastKeys.ExtReportCancel, Keys.Escape, CultureStrings.FastKeysExtReportCancel, CultureStrings.FastKeysExtReportCancelExt));

            // CashIn and CashOut take plus and minus. F9Plus and F9Minus at the end reuse both
            // these keys and these texts.
            fastKeys.Add(FastKeys.CashIn, new FastKey(FastKeys.CashIn, Keys.Oemplus, CultureStrings.FastKeysCashIn, CultureStrings.FastKeysCashInExt));
            fastKeys.Add(FastKeys.CashOut, new FastKey(FastKeys.CashOut, Keys.OemMinus, CultureStrings.FastKeysCashOut, CultureStrings.FastKeysCashOutExt));
            //PCashDeskMainForm
            fastKeys.Add(FastKeys.PCashDeskOpenLoop, new FastKey(FastKeys.PCashDeskOpenLoop, Keys.Insert, CultureStrings.FastKeysPCashDeskOpenLoop, CultureStrings.FastKeysPCashDeskOpenLoopExt));
            fastKeys.Add(FastKeys.PCashDeskChargeLoop, new FastKey(FastKeys.PCashDeskChargeLoop, Keys.Oemplus, CultureStrings.FastKeysPCashDeskChargeLoop, CultureStrings.FastKeysPCashDeskChargeLoopExt));
            fastKeys.Add(FastKeys.PCashDeskCloseLoop, new FastKey(FastKeys.PCashDeskCloseLoop, Keys.Delete, CultureStrings.FastKeysPCashDeskCloseLoop, CultureStrings.FastKeysPCashDeskCloseLoopExt));

            // F3 is also the default of PCashDeskRefundReasonController and
            // RecieptPaymentQuestionCancel.
            fastKeys.Add(FastKeys.PCashDeskAcceptPayment, new FastKey(FastKeys.PCashDeskAcceptPayment, Keys.F3, CultureStrings.FastKeysPCashDeskAcceptPayment, CultureStrings.FastKeysPCashDeskAcceptPaymentExt));
            // Enter is also the default of Ok, ExtReportOk, the calculator equals, AboutOk and the
            // refund and account-closing confirm ids.
            fastKeys.Add(FastKeys.PCashDeskExitPaymentForm, new FastKey(FastKeys.PCashDeskExitPaymentForm, Keys.Enter, CultureStrings.FastKeysPCashDeskExitPaymentForm, CultureStrings.FastKeysPCashDeskExitPaymentFormExt));
            // F6 is shared with PCashDeskInvoiceController and PCashDeskCalcViewChange.
            fastKeys.Add(FastKeys.PCashDeskNotReturnPawning, new FastKey(FastKeys.PCashDeskNotReturnPawning, Keys.F6, CultureStrings.FastKeysPCashDeskNotReturnPawning, CultureStrings.FastKeysPCashDeskNotReturnPawningExt));

            fastKeys.Add(FastKeys.Calc, new FastKey(FastKeys.Calc, Keys.F11, CultureStrings.Calc, CultureStrings.CalcExt));
            // The Alt flag gives Alt+F11 a key code different from plain F11, so Calc and
            // WinCalculator stay distinct.
            fastKeys.Add(FastKeys.WinCalculator, new FastKey(FastKeys.WinCalculator, Keys.F11 | Keys.Alt, CultureStrings.WinCalculator, CultureStrings.WinCalculatorExt));
            //CashLoop
            fastKeys.Add(FastKeys.PCashDeskCLPrintReport, new FastKey(FastKeys.PCashDeskCLPrintReport, Keys.F9, CultureStrings.FastKeysPCashDeskCLPrintReport, CultureStrings.FastKeysPCashDeskCLPrintReportExt));
            fastKeys.Add(FastKeys.PCashDeskCLPrintToScreen, new FastKey(FastKeys.PCashDeskCLPrintToScreen, Keys.F5, CultureStrings.FastKeysPCashDeskCLPrintToScreen, CultureStrings.FastKeysPCashDeskCLPrintToScreenExt));
            //Накладные
            fastKeys.Add(FastKeys.PCashDeskInvoiceController, new FastKey(FastKeys.PCashDeskInvoiceController, Keys.F6, CultureStrings.FastKeysPCashDeskInvoiceController, CultureStrings.FastKeysPCashDeskInvoiceControllerExt));

            //Калькулятор
            fastKeys.Add(FastKeys.PCashDeskCalcDivide, new FastKey(FastKeys.PCashDeskCalcDivide, Keys.Divide, CultureStrings.FastKeysPCashDeskCalcDivide, CultureStrings.FastKeysPCashDeskCalcDivideExt));
            fastKeys.Add(FastKeys.PCashDeskCalcMultiply, new FastKey(FastKeys.PCashDeskCalcMultiply, Keys.Multiply, CultureStrings.FastKeysPCashDeskCalcMultiply, CultureStrings.FastKeysPCashDeskCalcMultiplyExt));
            fastKeys.Add(FastKeys.PCashDeskCalcSubtract, new FastKey(FastKeys.PCashDeskCalcSubtract, Keys.OemMinus, CultureStrings.FastKeysPCashDeskCalcSubtract, CultureStrings.FastKeysPCashDeskCalcSubtractExt));
            fastKeys.Add(FastKeys.PCashDeskCalcSum, new FastKey(FastKeys.PCashDeskCalcSum, Keys.Oemplus, CultureStrings.FastKeysPCashDeskCalcSum, CultureStrings.FastKeysPCashDeskCalcSumExt));
            fastKeys.Add(FastKeys.PCashDeskCalcEquality, new FastKey(FastKeys.PCashDeskCalcEquality, Keys.Enter, CultureStrings.FastKeysPCashDeskCalcEquality, CultureStrings.FastKeysPCashDeskCalcEqualityExt));
            fastKeys.Add(FastKeys.PCashDeskCalcSigned, new FastKey(FastKeys.PCashDeskCalcSigned, Keys.F9, CultureStrings.FastKeysPCashDeskCalcSigned, CultureStrings.FastKeysPCashDeskCalcSignedExt));
            fastKeys.Add(FastKeys.PCashDeskCalcViewChange, new FastKey(FastKeys.PCashDeskCalcViewChange, Keys.F6, CultureStrings.FastKeysPCashDeskCalcViewChange, CultureStrings.FastKeysPCashDeskCalcViewChangeExt));
            fastKeys.Add(FastKeys.PCashDeskCalcBackspace, new FastKey(FastKeys.PCashDeskCalcBackspace, Keys.Back, CultureStrings.FastKeysPCashDeskCalcBackspace, CultureStrings.FastKeysPCashDeskCalcBackspaceExt));
            fastKeys.Add(FastKeys.PCashDeskRefundReasonController, new FastKey(FastKeys.PCashDeskRefundReasonController, Keys.F3, CultureStrings.FastKeysPCashDeskRefundReasonController, CultureStrings.FastKeysPCashDeskRefundReasonControllerExt));
            fastKeys.Add(FastKeys.PCashDeskRefundBodySpecify, new FastKey(FastKeys.PCashDeskRefundBodySpecify, Keys.Enter, CultureStrings.FastKeysPCashDeskRefundBodySpecify, CultureStrings.FastKeysPCashDeskRefundBodySpecifyExt));
            fastKeys.Add(FastKeys.PCashDeskRefundBodyCancel, new FastKey(FastKeys.PCashDeskRefundBodyCancel, Keys.Escape, CultureStrings.FastKeysPCashDeskRefundBodyCancel, CultureStrings.FastKeysPCashDeskRefundBodyCancelExt));

            fastKeys.Add(FastKeys.RefundBodyClearItems, new FastKey(FastKeys.RefundBodyClearItems, Keys.OemMinus, CultureStrings.FastKeysRefundBodyClearItems, CultureStrings.FastKeysRefundBodyClearItemsExt));
            fastKeys.Add(FastKeys.RefundBodyAddItems, new FastKey(FastKeys.RefundBodyAddItems, Keys.Oemplus, CultureStrings.FastKeysRefundBodyAddItems, CultureStrings.FastKeysRefundBodyAddItemsExt));
            // Space on its own, a key that in the card and client entries above appears only as a
            // bit inside a combination.
            fastKeys.Add(FastKeys.RefundBodySetCount, new FastKey(FastKeys.RefundBodySetCount, Keys.Space, CultureStrings.FastKeysRefundBodySetCount, CultureStrings.FastKeysRefundBodySetCountExt));
            
            // F8 here and F2 three lines below appear nowhere else in this table.
            fastKeys.Add(FastKeys.PCashDeskRefundPositionClosedLoop, new FastKey(FastKeys.PCashDeskRefundPositionClosedLoop, Keys.F8, CultureStrings.PCashDeskRefundPositionClosedLoop, CultureStrings.PCashDeskRefundPositionClosedLoopExt));
            fastKeys.Add(FastKeys.PCashDeskPageUp, new FastKey(FastKeys.PCashDeskPageUp, Keys.PageUp, CultureStrings.FastKeysPCashDeskPageUp, CultureStrings.FastKeysPCashDeskPageUpExt));
            fastKeys.Add(FastKeys.PCashDeskPageDown, new FastKey(FastKeys.PCashDeskPageDown, Keys.PageDown, CultureStrings.FastKeysPCashDeskPageDown, CultureStrings.FastKeysPCashDeskPageDownExt));
            fastKeys.Add(FastKeys.PCashDeskAdditionalServices, new FastKey(FastKeys.PCashDeskAdditionalServices, Keys.F2, CultureStrings.FastKeysPCashDeskAdditionalServices, CultureStrings.FastKeysPCashDeskAdditionalServicesExt));
            fastKeys.Add(FastKeys.PCashDeskCLAccountClosingSpecify, new FastKey(FastKeys.PCashDeskCLAccountClosingSpecify, Keys.Enter, CultureStrings.FastKeysPCashDeskCLAccountClosingSpecify, CultureStrings.FastKeysPCashDeskCLAccountClosingSpecifyExt));
            //About
            fastKeys.Add(FastKeys.AboutOk, new FastKey(FastKeys.AboutOk, Keys.Enter, CultureStrings.FastKeysAboutOk, CultureStrings.FastKeysAboutOkExt));

            //RecieptPaymentQuestion
            fastKeys.Add(FastKeys.RecieptPaymentQuestionCancel, new FastKey(FastKeys.RecieptPaymentQuestionCancel, Keys.F3, CultureStrings.FastKeysRecieptPaymentQuestionCancel, CultureStrings.FastKeysRecieptPaymentQuestionCancelExt));
            fastKeys.Add(FastKeys.RecieptPaymentQuestionOk, new FastKey(FastKeys.RecieptPaymentQuestionOk, Keys.F4, CultureStrings.FastKeysRecieptPaymentQuestionOk, CultureStrings.FastKeysRecieptPaymentQuestionOkExt));
            fastKeys.Add(FastKeys.RecieptPaymentQuestionRepeat, new FastKey(FastKeys.RecieptPaymentQuestionRepeat, Keys.F5, CultureStrings.FastKeysRecieptPaymentQuestionRepeat, CultureStrings.FastKeysRecieptPaymentQuestionRepeatExt));

            // The Control flag keeps Ctrl+F3 apart from plain F3.
            fastKeys.Add(FastKeys.EnterExtReportGlobal, new FastKey(FastKeys.EnterExtReportGlobal, Keys.F3 | Keys.Control, CultureStrings.FastKeysEnterExtReportGlobal, CultureStrings.FastKeysEnterExtReportGlobalExt));

            //OCHISTIT - Esc - BlankControl
            fastKeys.Add(FastKeys.ClearBlank, new FastKey(FastKeys.ClearBlank, Keys.Escape, CultureStrings.ClearBlank, CultureStrings.ClearBlank));
            //VIDETB
            fastKeys.Add(FastKeys.F12, new FastKey(FastKeys.F12, Keys.F12, CultureStrings.Exit, CultureStrings.Exit));
            fastKeys.Add(FastKeys.DownLF, new FastKey(FastKeys.DownLF, Keys.Down, CultureStrings.Down, CultureStrings.Down));
            fastKeys.Add(FastKeys.LeftLF, new FastKey(FastKeys.LeftLF, Keys.Left, CultureStrings.Left, CultureStrings.Left));
            fastKeys.Add(FastKeys.RigthRF, new FastKey(FastKeys.RigthRF, Keys.Right, CultureStrings.Right, CultureStrings.Right));
            fastKeys.Add(FastKeys.UpRF, new FastKey(FastKeys.UpRF, Keys.Up, CultureStrings.Up, CultureStrings.Up));
            // Repeats the CashIn key and texts. As a separate entry, rebinding CashIn leaves this
            // one unchanged, and the same holds for F9Minus and CashOut.
            fastKeys.Add(FastKeys.F9Plus, new FastKey(FastKeys.F9Plus, Keys.Oemplus, CultureStrings.FastKeysCashIn, CultureStrings.FastKeysCashInExt));
            fastKeys.Add(FastKeys.F9Minus, new FastKey(FastKeys.F9Minus, Keys.OemMinus, CultureStrings.FastKeysCashOut, CultureStrings.FastKeysCashOutExt));
        }
    }
}
