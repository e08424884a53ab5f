/*
 * Builds the cash desk's table of keyboard shortcuts. Init goes through a long fixed list of
 * actions named by FastKeys members and, for each one, writes a new FastKey into the fastKeys
 * collection under that same member. The key stored for each entry is the value InitKey returns
 * when given the caller's CASHPROFILEKEY data table, the action and an inline
 * System.Windows.Forms.Keys value that serves as that action's default. Init never reads the table
 * itself; it only passes it on, so InitKey sees whatever the table holds when Init is called. The
 * entries are grouped by the screen or dialog whose name begins the action, and a block of general
 * keys comes last.
 */
using System.Windows.Forms;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.CashDesk.Globals
{
	/// <summary>
	/// Summary description for CashProfile.
	/// </summary>
	public sealed partial class CashProfile
	{
        #region Nested type: CashFastKey

        public partial class CashFastKey
		{
            #region Internal

            /// <summary>
            /// Fills the shortcut slots in one pass of independent assignments, with no branching
            /// or loops. Each statement names one FastKeys member three times: as the fastKeys
            /// index, as the FastKey constructor's first argument and as InitKey's second argument.
            /// The trailing Keys value is that action's default. When adding or copying a
            /// statement, keep all three occurrences on the same member, or one action's key ends
            /// up stored under another action's slot. keyTable goes unchanged into every InitKey
            /// call and is not checked here, so a null table reaches InitKey as null. Calling Init
            /// again assigns a fresh FastKey to each slot.
            /// </summary>
            internal void Init(CashProfileDataSet.CASHPROFILEKEYDataTable keyTable)
            {
                // Main cash screen entries start here. OperationCash defaults to plain F1. The
                // general F1Key entry near the end also defaults to plain F1, so two slots can
                // start out with an identical key value.
                fastKeys[FastKeys.OperationCash] = new FastKey(FastKeys.OperationCash, InitKey(keyTable, FastKeys.OperationCash, Keys.F1));

                // AnnulPositionCash defaults to plain F11 with no modifier bits. It is not equal
                // to the DialogBarCode default further down, which adds the Alt bit to the same
                // F11 code.
                fastKeys[FastKeys.AnnulPositionCash] = new FastKey(FastKeys.AnnulPositionCash, InitKey(keyTable, FastKeys.AnnulPositionCash, Keys.F11));

                // Keys.D1 is the top-row digit 1. The numeric keypad's 1 has its own member,
                // Keys.NumPad1, and does not equal this default. Digit defaults throughout this
                // method use the D-members only.
                fastKeys[FastKeys.GetAmountCash] =
                    new FastKey(FastKeys.GetAmountCash, InitKey(keyTable, FastKeys.GetAmountCash, Keys.D1));

                // The four quantity-cursor defaults are the plain arrow keys with no modifier.
                // They have the same Keys values as many dialog arrow entries below, so only the
                // action member tells these slots apart.
                fastKeys[FastKeys.QuantityMoveRightCash] =
                    new FastKey(FastKeys.QuantityMoveRightCash, InitKey(keyTable, FastKeys.QuantityMoveRightCash, Keys.Right));

                fastKeys[FastKeys.QuantityMoveLeftCash] =
                    new FastKey(FastKeys.QuantityMoveLeftCash, InitKey(keyTable, FastKeys.QuantityMoveLeftCash, Keys.Left));

                fastKeys[FastKeys.QuantityMoveDownCash] =
                    new FastKey(FastKeys.QuantityMoveDownCash, InitKey(keyTable, FastKeys.QuantityMoveDownCash, Keys.Down));

                fastKeys[FastKeys.QuantityMoveUpCash] =
                    new FastKey(FastKeys.QuantityMoveUpCash, InitKey(keyTable, FastKeys.QuantityMoveUpCash, Keys.Up));

                // The quantity accept action defaults to Keys.Escape. Many cancel and close
                // entries below use the same value.
                fastKeys[FastKeys.QuantityAcceptCash] =
                    new FastKey(FastKeys.QuantityAcceptCash, InitKey(keyTable, FastKeys.QuantityAcceptCash, Keys.Escape));


                // The subtotal action on the main screen defaults to plain F9. InvoiceSearchOk and
                // DialogCalculatorClear further down also start from F9.
                fastKeys[FastKeys.WorkAmountSubTotalCash] =
                    new FastKey(FastKeys.WorkAmountSubTotalCash, InitKey(keyTable, FastKeys.WorkAmountSubTotalCash, Keys.F9));

                // This statement and the CustomerDataFindCash statement that follows both default
                // to F4. Init does not compare defaults with each other, so two actions can share
                // one key without any error here.
                fastKeys[FastKeys.CustomerDataEditCash] =
                    new FastKey(FastKeys.CustomerDataEditCash, InitKey(keyTable, FastKeys.CustomerDataEditCash, Keys.F4));

                fastKeys[FastKeys.CustomerDataFindCash] =
                    new FastKey(FastKeys.CustomerDataFindCash, InitKey(keyTable, FastKeys.CustomerDataFindCash, Keys.F4));


                // Keys.Return has the same enum value as Keys.Enter (0x0D). The general Enter
                // entry at the end and every Return default in this method therefore hold one
                // identical code.
                fastKeys[FastKeys.DialogAcceptCash]
                    = new FastKey(FastKeys.DialogAcceptCash, InitKey(keyTable, FastKeys.DialogAcceptCash, Keys.Return));
                // The generic dialog cancel defaults to Escape. The DialogCanceleCash member is
                // used here exactly as it is spelled.
                fastKeys[FastKeys.DialogCanceleCash]
                    = new FastKey(FastKeys.DialogCanceleCash, InitKey(keyTable, FastKeys.DialogCanceleCash, Keys.Escape));

                // The telephone-number list's vertical movement defaults to the plain Down and Up
                // arrows.
                fastKeys[FastKeys.DialogTelephoneNumberMoveDownCash] =
                    new FastKey(FastKeys.DialogTelephoneNumberMoveDownCash, InitKey(keyTable, FastKeys.DialogTelephoneNumberMoveDownCash, Keys.Down));

                fastKeys[FastKeys.DialogTelephoneNumberMoveUpCash] =
                    new FastKey(FastKeys.DialogTelephoneNumberMoveUpCash, InitKey(keyTable, FastKeys.DialogTelephoneNumberMoveUpCash, Keys.Up));

                // The document dialog group gives F3 to both Accept and Edit, F4 to Remove, F5 to
                // Check, Return to Ok and Escape to Cancel. With F3 shared inside one dialog, the
                // defaults alone do not tell Accept and Edit apart.
                fastKeys[FastKeys.DialogDocumentAcceptCash] =
                    new FastKey(FastKeys.DialogDocumentAcceptCash, InitKey(keyTable, FastKeys.DialogDocumentAcceptCash, Keys.F3));
                fastKeys[FastKeys.DialogDocumentOkCash] = new FastKey(FastKeys.DialogDocumentOkCash, InitKey(keyTable, FastKeys.DialogDocumentOkCash, Keys.Return));
                fastKeys[FastKeys.DialogDocumentCancelCash] = new FastKey(FastKeys.DialogDocumentCancelCash, InitKey(keyTable, FastKeys.DialogDocumentCancelCash, Keys.Escape));
                fastKeys[FastKeys.DialogDocumentEditCash] = new FastKey(FastKeys.DialogDocumentEditCash, InitKey(keyTable, FastKeys.DialogDocumentEditCash, Keys.F3));
                // Document Remove defaults to F4. DialogRouteRemove and
                // DialogTelephoneNumberRemove further down also use F4.
                fastKeys[FastKeys.DialogDocumentRemoveCash] = new FastKey(FastKeys.DialogDocumentRemoveCash, InitKey(keyTable, FastKeys.DialogDocumentRemoveCash, Keys.F4));
                fastKeys[FastKeys.DialogDocumentCheckCash] = new FastKey(FastKeys.DialogDocumentCheckCash, InitKey(keyTable, FastKeys.DialogDocumentCheckCash, Keys.F5));

                // Payment-type choices use top-row digits: cash 1, card 2, credit 4 and
                // certificate 5. D3 is not used in this group.
                fastKeys[FastKeys.DialogPaymentTypeCash] = new FastKey(FastKeys.DialogPaymentTypeCash, InitKey(keyTable, FastKeys.DialogPaymentTypeCash, Keys.D1));
                fastKeys[FastKeys.DialogPaymentTypeCard] = new FastKey(FastKeys.DialogPaymentTypeCard, InitKey(keyTable, FastKeys.DialogPaymentTypeCard, Keys.D2));
                fastKeys[FastKeys.DialogPaymentTypeCredit] = new FastKey(FastKeys.DialogPaymentTypeCredit, InitKey(keyTable, FastKeys.DialogPaymentTypeCredit, Keys.D4));
                fastKeys[FastKeys.DialogPaymentTypeCertificate] = new FastKey(FastKeys.DialogPaymentTypeCertificate, InitKey(keyTable, FastKeys.DialogPaymentTypeCertificate, Keys.D5));

                // Return-type choices reuse the payment-type digits for cash (1), card (2) and
                // credit (4). Bonus takes D3, and Cancel uses Escape.
                fastKeys[FastKeys.DialogReturnTypeCash] = new FastKey(FastKeys.DialogReturnTypeCash, InitKey(keyTable, FastKeys.DialogReturnTypeCash, Keys.D1));
                fastKeys[FastKeys.DialogReturnTypeCard] = new FastKey(FastKeys.DialogReturnTypeCard, InitKey(keyTable, FastKeys.DialogReturnTypeCard, Keys.D2));
                fastKeys[FastKeys.DialogReturnTypeCredit] = new FastKey(FastKeys.DialogReturnTypeCredit, InitKey(keyTable, FastKeys.DialogReturnTypeCredit, Keys.D4));
                fastKeys[FastKeys.DialogReturnTypeBonus] = new FastKey(FastKeys.DialogReturnTypeBonus, InitKey(keyTable, FastKeys.DialogReturnTypeBonus, Keys.D3));
                fastKeys[FastKeys.DialogReturnTypeCancel] = new FastKey(FastKeys.DialogReturnTypeCancel, InitKey(keyTable, FastKeys.DialogReturnTypeCancel, Keys.Escape));

                // The delayed-document dialog accepts on F3, leaves on Escape and moves with the
                // plain Up and Down arrows.
                fastKeys[FastKeys.DialogDelayDocumentAccept] =
                    new FastKey(FastKeys.DialogDelayDocumentAccept, InitKey(keyTable, FastKeys.DialogDelayDocumentAccept, Keys.F3));
                fastKeys[FastKeys.DialogDelayDocumentEscape] =
                    new FastKey(FastKeys.DialogDelayDocumentEscape, InitKey(keyTable, FastKeys.DialogDelayDocumentEscape, Keys.Escape));
                fastKeys[FastKeys.DialogDelayDocumentMoveDown] = new FastKey(FastKeys.DialogDelayDocumentMoveDown, InitKey(keyTable, FastKeys.DialogDelayDocumentMoveDown, Keys.Down));
                fastKeys[FastKeys.DialogDelayDocumentMoveUp] = new FastKey(FastKeys.DialogDelayDocumentMoveUp, InitKey(keyTable, FastKeys.DialogDelayDocumentMoveUp, Keys.Up));

                // The discount dialog uses D1 to D5 for percent, amount, price, coupon and card.
                // Both Close and Cancel default to Escape.
                fastKeys[FastKeys.DialogDiscountClose] = new FastKey(FastKeys.DialogDiscountClose, InitKey(keyTable, FastKeys.DialogDiscountClose, Keys.Escape));
                fastKeys[FastKeys.DialogDiscountCard] = new FastKey(FastKeys.DialogDiscountCard, InitKey(keyTable, FastKeys.DialogDiscountCard, Keys.D5));
                fastKeys[FastKeys.DialogDiscountPercent] = new FastKey(FastKeys.DialogDiscountPercent, InitKey(keyTable, FastKeys.DialogDiscountPercent, Keys.D1));
                fastKeys[FastKeys.DialogDiscountAmount] = new FastKey(FastKeys.DialogDiscountAmount, InitKey(keyTable, FastKeys.DialogDiscountAmount, Keys.D2));
                fastKeys[FastKeys.DialogDiscountPrice] = new FastKey(FastKeys.DialogDiscountPrice, InitKey(keyTable, FastKeys.DialogDiscountPrice, Keys.D3));
                fastKeys[FastKeys.DialogDiscountCoupon] = new FastKey(FastKeys.DialogDiscountCoupon, InitKey(keyTable, FastKeys.DialogDiscountCoupon, Keys.D4));
                fastKeys[FastKeys.DialogDiscountCancel] = new FastKey(FastKeys.DialogDiscountCancel, InitKey(keyTable, FastKeys.DialogDiscountCancel, Keys.Escape));

                // Keys.Oemplus and Keys.OemMinus are the main-keyboard plus/equals and minus keys.
                // They are not the numeric keypad's Keys.Add and Keys.Subtract, so a press on the
                // keypad does not equal these defaults.
                fastKeys[FastKeys.DialogQuantityPlus] = new FastKey(FastKeys.DialogQuantityPlus, InitKey(keyTable, FastKeys.DialogQuantityPlus, Keys.Oemplus));
                fastKeys[FastKeys.DialogQuantityMinus] = new FastKey(FastKeys.DialogQuantityMinus, InitKey(keyTable, FastKeys.DialogQuantityMinus, Keys.OemMinus));
                fastKeys[FastKeys.DialogQuantityCancel] = new FastKey(FastKeys.DialogQuantityCancel, InitKey(keyTable, FastKeys.DialogQuantityCancel, Keys.Escape));
                // The quantity dialog has all four plain arrow keys as separate movement actions,
                // the same values as the main screen's quantity-cursor entries.
                fastKeys[FastKeys.DialogQuantityMoveDown] = new FastKey(FastKeys.DialogQuantityMoveDown, InitKey(keyTable, FastKeys.DialogQuantityMoveDown, Keys.Down));
                fastKeys[FastKeys.DialogQuantityMoveUp] = new FastKey(FastKeys.DialogQuantityMoveUp, InitKey(keyTable, FastKeys.DialogQuantityMoveUp, Keys.Up));
                fastKeys[FastKeys.DialogQuantityMoveRight] = new FastKey(FastKeys.DialogQuantityMoveRight, InitKey(keyTable, FastKeys.DialogQuantityMoveRight, Keys.Right));
                fastKeys[FastKeys.DialogQuantityMoveLeft] = new FastKey(FastKeys.DialogQuantityMoveLeft, InitKey(keyTable, FastKeys.DialogQuantityMoveLeft, Keys.Left));

                // The operation choice uses D1 to D4 for sale, return, service and debt. Back
                // defaults to the Left arrow rather than Escape, as it does in the sale-type,
                // return-operation and service-type groups that follow.
                fastKeys[FastKeys.DialogOperationSale] = new FastKey(FastKeys.DialogOperationSale, InitKey(keyTable, FastKeys.DialogOperationSale, Keys.D1));
                fastKeys[FastKeys.DialogOperationReturn] = new FastKey(FastKeys.DialogOperationReturn, InitKey(keyTable, FastKeys.DialogOperationReturn, Keys.D2));
                fastKeys[FastKeys.DialogOperationService] = new FastKey(FastKeys.DialogOperationService, InitKey(keyTable, FastKeys.DialogOperationService, Keys.D3));
                fastKeys[FastKeys.DialogOperationDebt] = new FastKey(FastKeys.DialogOperationDebt, InitKey(keyTable, FastKeys.DialogOperationDebt, Keys.D4));
                fastKeys[FastKeys.DialogOperationBack] = new FastKey(FastKeys.DialogOperationBack, InitKey(keyTable, FastKeys.DialogOperationBack, Keys.Left));

                // Sale types do not take digits in the order they are written. Retail is 1,
                // wholesale 2 and credit 3, but web is 4 and order is 5. Back is the Left arrow.
                fastKeys[FastKeys.DialogSaleTypeRetail] = new FastKey(FastKeys.DialogSaleTypeRetail, InitKey(keyTable, FastKeys.DialogSaleTypeRetail, Keys.D1));
                fastKeys[FastKeys.DialogSaleTypeWholesale] = new FastKey(FastKeys.DialogSaleTypeWholesale, InitKey(keyTable, FastKeys.DialogSaleTypeWholesale, Keys.D2));
                fastKeys[FastKeys.DialogSaleTypeCredit] = new FastKey(FastKeys.DialogSaleTypeCredit, InitKey(keyTable, FastKeys.DialogSaleTypeCredit, Keys.D3));
                fastKeys[FastKeys.DialogSaleTypeOrder] = new FastKey(FastKeys.DialogSaleTypeOrder, InitKey(keyTable, FastKeys.DialogSaleTypeOrder, Keys.D5));
                fastKeys[FastKeys.DialogSaleTypeWeb] = new FastKey(FastKeys.DialogSaleTypeWeb, InitKey(keyTable, FastKeys.DialogSaleTypeWeb, Keys.D4));
                fastKeys[FastKeys.DialogSaleTypeBack] = new FastKey(FastKeys.DialogSaleTypeBack, InitKey(keyTable, FastKeys.DialogSaleTypeBack, Keys.Left));

                // Return operation choices: cheque D1, invoice D2, free D3, and Back on the Left
                // arrow.
                fastKeys[FastKeys.DialogReturnOperationCheque] = new FastKey(FastKeys.DialogReturnOperationCheque, InitKey(keyTable, FastKeys.DialogReturnOperationCheque, Keys.D1));
                fastKeys[FastKeys.DialogReturnOperationInvoice] = new FastKey(FastKeys.DialogReturnOperationInvoice, InitKey(keyTable, FastKeys.DialogReturnOperationInvoice, Keys.D2));
                fastKeys[FastKeys.DialogReturnOperationFree] = new FastKey(FastKeys.DialogReturnOperationFree, InitKey(keyTable, FastKeys.DialogReturnOperationFree, Keys.D3));
                fastKeys[FastKeys.DialogReturnOperationBack] = new FastKey(FastKeys.DialogReturnOperationBack, InitKey(keyTable, FastKeys.DialogReturnOperationBack, Keys.Left));

                // Service types use each of the digits 1 to 5 once: repair 1, delivery 2, install
                // 3, other 4 and warranty 5. Back is the Left arrow.
                fastKeys[FastKeys.DialogServiceTypeRepair] = new FastKey(FastKeys.DialogServiceTypeRepair, InitKey(keyTable, FastKeys.DialogServiceTypeRepair, Keys.D1));
                fastKeys[FastKeys.DialogServiceTypeWarranty] = new FastKey(FastKeys.DialogServiceTypeWarranty, InitKey(keyTable, FastKeys.DialogServiceTypeWarranty, Keys.D5));
                fastKeys[FastKeys.DialogServiceTypeInstall] = new FastKey(FastKeys.DialogServiceTypeInstall, InitKey(keyTable, FastKeys.DialogServiceTypeInstall, Keys.D3));
                fastKeys[FastKeys.DialogServiceTypeDelivery] = new FastKey(FastKeys.DialogServiceTypeDelivery, InitKey(keyTable, FastKeys.DialogServiceTypeDelivery, Keys.D2));
                fastKeys[FastKeys.DialogServiceTypeOther] = new FastKey(FastKeys.DialogServiceTypeOther, InitKey(keyTable, FastKeys.DialogServiceTypeOther, Keys.D4));
                fastKeys[FastKeys.DialogServiceTypeBack] = new FastKey(FastKeys.DialogServiceTypeBack, InitKey(keyTable, FastKeys.DialogServiceTypeBack, Keys.Left));

                // The positions dialog uses main-keyboard plus and minus, F6 for edit, Return to
                // accept, Escape to cancel and plain Up and Down to move.
                fastKeys[FastKeys.DialogPositionsPlus] = new FastKey(FastKeys.DialogPositionsPlus, InitKey(keyTable, FastKeys.DialogPositionsPlus, Keys.Oemplus));
                fastKeys[FastKeys.DialogPositionsMinus] = new FastKey(FastKeys.DialogPositionsMinus, InitKey(keyTable, FastKeys.DialogPositionsMinus, Keys.OemMinus));
                fastKeys[FastKeys.DialogPositionsEdit] = new FastKey(FastKeys.DialogPositionsEdit, InitKey(keyTable, FastKeys.DialogPositionsEdit, Keys.F6));
                fastKeys[FastKeys.DialogPositionsAccept] = new FastKey(FastKeys.DialogPositionsAccept, InitKey(keyTable, FastKeys.DialogPositionsAccept, Keys.Return));
                fastKeys[FastKeys.DialogPositionsCancel] = new FastKey(FastKeys.DialogPositionsCancel, InitKey(keyTable, FastKeys.DialogPositionsCancel, Keys.Escape));
                fastKeys[FastKeys.DialogPositionsMoveDown] = new FastKey(FastKeys.DialogPositionsMoveDown, InitKey(keyTable, FastKeys.DialogPositionsMoveDown, Keys.Down));
                fastKeys[FastKeys.DialogPositionsMoveUp] = new FastKey(FastKeys.DialogPositionsMoveUp, InitKey(keyTable, FastKeys.DialogPositionsMoveUp, Keys.Up));

                // Customer search accepts on Return, cancels on Escape, moves with the arrows and
                // starts a barcode action on F3. The product-search and telephone-filter groups
                // also use F3 for barcode.
                fastKeys[FastKeys.DialogCustomerSearchAccept] = new FastKey(FastKeys.DialogCustomerSearchAccept, InitKey(keyTable, FastKeys.DialogCustomerSearchAccept, Keys.Return));
                fastKeys[FastKeys.DialogCustomerSearchCancel] = new FastKey(FastKeys.DialogCustomerSearchCancel, InitKey(keyTable, FastKeys.DialogCustomerSearchCancel, Keys.Escape));
                fastKeys[FastKeys.DialogCustomerSearchMoveDown] = new FastKey(FastKeys.DialogCustomerSearchMoveDown, InitKey(keyTable, FastKeys.DialogCustomerSearchMoveDown, Keys.Down));
                fastKeys[FastKeys.DialogCustomerSearchMoveUp] = new FastKey(FastKeys.DialogCustomerSearchMoveUp, InitKey(keyTable, FastKeys.DialogCustomerSearchMoveUp, Keys.Up));
                fastKeys[FastKeys.DialogCustomerSearchBarCode] = new FastKey(FastKeys.DialogCustomerSearchBarCode, InitKey(keyTable, FastKeys.DialogCustomerSearchBarCode, Keys.F3));

                // In the currency dialog, Cancel and Close both default to Escape. Select uses the
                // Space bar, and DialogGiftCertificateSelect further down does the same.
                fastKeys[FastKeys.DialogCurrencyAccept] = new FastKey(FastKeys.DialogCurrencyAccept, InitKey(keyTable, FastKeys.DialogCurrencyAccept, Keys.Return));
                fastKeys[FastKeys.DialogCurrencyCancel] = new FastKey(FastKeys.DialogCurrencyCancel, InitKey(keyTable, FastKeys.DialogCurrencyCancel, Keys.Escape));
                fastKeys[FastKeys.DialogCurrencyMinus] = new FastKey(FastKeys.DialogCurrencyMinus, InitKey(keyTable, FastKeys.DialogCurrencyMinus, Keys.OemMinus));
                fastKeys[FastKeys.DialogCurrencyPlus] = new FastKey(FastKeys.DialogCurrencyPlus, InitKey(keyTable, FastKeys.DialogCurrencyPlus, Keys.Oemplus));
                fastKeys[FastKeys.DialogCurrencySelect] = new FastKey(FastKeys.DialogCurrencySelect, InitKey(keyTable, FastKeys.DialogCurrencySelect, Keys.Space));
                fastKeys[FastKeys.DialogCurrencyMoveDown] = new FastKey(FastKeys.DialogCurrencyMoveDown, InitKey(keyTable, FastKeys.DialogCurrencyMoveDown, Keys.Down));
                fastKeys[FastKeys.DialogCurrencyMoveUp] = new FastKey(FastKeys.DialogCurrencyMoveUp, InitKey(keyTable, FastKeys.DialogCurrencyMoveUp, Keys.Up));
                fastKeys[FastKeys.DialogCurrencyClose] = new FastKey(FastKeys.DialogCurrencyClose, InitKey(keyTable, FastKeys.DialogCurrencyClose, Keys.Escape));

                // Product search repeats the customer-search layout of F3, Return, Escape and
                // arrows, and adds Insert on F12.
                fastKeys[FastKeys.DialogProductSearchBarCode] = new FastKey(FastKeys.DialogProductSearchBarCode, InitKey(keyTable, FastKeys.DialogProductSearchBarCode, Keys.F3));
                fastKeys[FastKeys.DialogProductSearchAccept] = new FastKey(FastKeys.DialogProductSearchAccept, InitKey(keyTable, FastKeys.DialogProductSearchAccept, Keys.Return));
                fastKeys[FastKeys.DialogProductSearchCancel] = new FastKey(FastKeys.DialogProductSearchCancel, InitKey(keyTable, FastKeys.DialogProductSearchCancel, Keys.Escape));
                fastKeys[FastKeys.DialogProductSearchMoveDown] = new FastKey(FastKeys.DialogProductSearchMoveDown, InitKey(keyTable, FastKeys.DialogProductSearchMoveDown, Keys.Down));
                fastKeys[FastKeys.DialogProductSearchMoveUp] = new FastKey(FastKeys.DialogProductSearchMoveUp, InitKey(keyTable, FastKeys.DialogProductSearchMoveUp, Keys.Up));
                fastKeys[FastKeys.DialogProductSearchInsert] = new FastKey(FastKeys.DialogProductSearchInsert, InitKey(keyTable, FastKeys.DialogProductSearchInsert, Keys.F12));

                // In the payment-claim dialog, Cancel and Close both default to Escape.
                fastKeys[FastKeys.DialogPaymentClaimAccept] = new FastKey(FastKeys.DialogPaymentClaimAccept, InitKey(keyTable, FastKeys.DialogPaymentClaimAccept, Keys.Return));
                fastKeys[FastKeys.DialogPaymentClaimCancel] = new FastKey(FastKeys.DialogPaymentClaimCancel, InitKey(keyTable, FastKeys.DialogPaymentClaimCancel, Keys.Escape));
                fastKeys[FastKeys.DialogPaymentClaimMoveDown] = new FastKey(FastKeys.DialogPaymentClaimMoveDown, InitKey(keyTable, FastKeys.DialogPaymentClaimMoveDown, Keys.Down));
                fastKeys[FastKeys.DialogPaymentClaimMoveUp] = new FastKey(FastKeys.DialogPaymentClaimMoveUp, InitKey(keyTable, FastKeys.DialogPaymentClaimMoveUp, Keys.Up));
                fastKeys[FastKeys.DialogPaymentClaimClose] = new FastKey(FastKeys.DialogPaymentClaimClose, InitKey(keyTable, FastKeys.DialogPaymentClaimClose, Keys.Escape));

                // Debt payment adds Generate on F7 to the usual Return, Escape and arrow defaults.
                fastKeys[FastKeys.DialogPaymentDebtPaymentGenerate] =
                    new FastKey(FastKeys.DialogPaymentDebtPaymentGenerate, InitKey(keyTable, FastKeys.DialogPaymentDebtPaymentGenerate, Keys.F7));
                fastKeys[FastKeys.DialogPaymentDebtPaymentAccept] = new FastKey(FastKeys.DialogPaymentDebtPaymentAccept, InitKey(keyTable, FastKeys.DialogPaymentDebtPaymentAccept, Keys.Return));
                fastKeys[FastKeys.DialogPaymentDebtPaymentClose] = new FastKey(FastKeys.DialogPaymentDebtPaymentClose, InitKey(keyTable, FastKeys.DialogPaymentDebtPaymentClose, Keys.Escape));
                fastKeys[FastKeys.DialogPaymentDebtPaymentMoveDown] = new FastKey(FastKeys.DialogPaymentDebtPaymentMoveDown, InitKey(keyTable, FastKeys.DialogPaymentDebtPaymentMoveDown, Keys.Down));
                fastKeys[FastKeys.DialogPaymentDebtPaymentMoveUp] = new FastKey(FastKeys.DialogPaymentDebtPaymentMoveUp, InitKey(keyTable, FastKeys.DialogPaymentDebtPaymentMoveUp, Keys.Up));

                // Incoming payment uses Return, Escape and the Up and Down arrows. Up is assigned
                // before Down here, but each statement writes its own slot.
                fastKeys[FastKeys.DialogPaymentInComingPaymentAccept] = new FastKey(FastKeys.DialogPaymentInComingPaymentAccept, InitKey(keyTable, FastKeys.DialogPaymentInComingPaymentAccept, Keys.Return));
                fastKeys[FastKeys.DialogPaymentInComingPaymentClose] = new FastKey(FastKeys.DialogPaymentInComingPaymentClose, InitKey(keyTable, FastKeys.DialogPaymentInComingPaymentClose, Keys.Escape));
                fastKeys[FastKeys.DialogPaymentInComingPaymentMoveUp] = new FastKey(FastKeys.DialogPaymentInComingPaymentMoveUp, InitKey(keyTable, FastKeys.DialogPaymentInComingPaymentMoveUp, Keys.Up));
                fastKeys[FastKeys.DialogPaymentInComingPaymentMoveDown] = new FastKey(FastKeys.DialogPaymentInComingPaymentMoveDown, InitKey(keyTable, FastKeys.DialogPaymentInComingPaymentMoveDown, Keys.Down));

                // For the wholesaler warranty list, Up and Down move. Minus and Plus use the Left
                // and Right arrows instead of the OEM minus and plus keys.
                fastKeys[FastKeys.DialogWarrantyWholesalerMoveUp]
                    = new FastKey(FastKeys.DialogWarrantyWholesalerMoveUp, InitKey(keyTable, FastKeys.DialogWarrantyWholesalerMoveUp, Keys.Up));
                fastKeys[FastKeys.DialogWarrantyWholesalerMoveDown]
                    = new FastKey(FastKeys.DialogWarrantyWholesalerMoveDown, InitKey(keyTable, FastKeys.DialogWarrantyWholesalerMoveDown, Keys.Down));
                fastKeys[FastKeys.DialogWarrantyWholesalerMinus]
                    = new FastKey(FastKeys.DialogWarrantyWholesalerMinus, InitKey(keyTable, FastKeys.DialogWarrantyWholesalerMinus, Keys.Left));
                fastKeys[FastKeys.DialogWarrantyWholesalerPlus]
                    = new FastKey(FastKeys.DialogWarrantyWholesalerPlus, InitKey(keyTable, FastKeys.DialogWarrantyWholesalerPlus, Keys.Right));
                fastKeys[FastKeys.DialogWarrantyWholesalerClose]
                    = new FastKey(FastKeys.DialogWarrantyWholesalerClose, InitKey(keyTable, FastKeys.DialogWarrantyWholesalerClose, Keys.Escape));

                // Keys.C is the bare letter C with no modifier bits. A Ctrl+C press carries the
                // Control bit as well, so it is a different value from this default.
                fastKeys[FastKeys.DialogWarrantyCardMarriageClear] =
                    new FastKey(FastKeys.DialogWarrantyCardMarriageClear, InitKey(keyTable, FastKeys.DialogWarrantyCardMarriageClear, Keys.C));
                // Warranty card generation defaults to F5. The card dialog's remaining entries are
                // Return, Escape and the arrows.
                fastKeys[FastKeys.DialogWarrantyCardGenerate] =
                    new FastKey(FastKeys.DialogWarrantyCardGenerate, InitKey(keyTable, FastKeys.DialogWarrantyCardGenerate, Keys.F5));
                fastKeys[FastKeys.DialogWarrantyCardMoveUp] = new FastKey(FastKeys.DialogWarrantyCardMoveUp, InitKey(keyTable, FastKeys.DialogWarrantyCardMoveUp, Keys.Up));
                fastKeys[FastKeys.DialogWarrantyCardMoveDown] = new FastKey(FastKeys.DialogWarrantyCardMoveDown, InitKey(keyTable, FastKeys.DialogWarrantyCardMoveDown, Keys.Down));
                fastKeys[FastKeys.DialogWarrantyCardAccept] =
                    new FastKey(FastKeys.DialogWarrantyCardAccept, InitKey(keyTable, FastKeys.DialogWarrantyCardAccept, Keys.Return));
                fastKeys[FastKeys.DialogWarrantyCardClose] =
                    new FastKey(FastKeys.DialogWarrantyCardClose, InitKey(keyTable, FastKeys.DialogWarrantyCardClose, Keys.Escape));

                // The work-break dialog uses the common Return, Escape, Down and Up set.
                fastKeys[FastKeys.DialogWorkBreakAccept] = new FastKey(FastKeys.DialogWorkBreakAccept, InitKey(keyTable, FastKeys.DialogWorkBreakAccept, Keys.Return));
                fastKeys[FastKeys.DialogWorkBreakCancel] = new FastKey(FastKeys.DialogWorkBreakCancel, InitKey(keyTable, FastKeys.DialogWorkBreakCancel, Keys.Escape));
                fastKeys[FastKeys.DialogWorkBreakMoveDown] = new FastKey(FastKeys.DialogWorkBreakMoveDown, InitKey(keyTable, FastKeys.DialogWorkBreakMoveDown, Keys.Down));
                fastKeys[FastKeys.DialogWorkBreakMoveUp] = new FastKey(FastKeys.DialogWorkBreakMoveUp, InitKey(keyTable, FastKeys.DialogWorkBreakMoveUp, Keys.Up));

                // Creating a service component moves with the arrows, confirms with Return through
                // the member named Enter2 and clears with Escape.
                fastKeys[FastKeys.DialogServiceComponentCreateUp] = new FastKey(FastKeys.DialogServiceComponentCreateUp, InitKey(keyTable, FastKeys.DialogServiceComponentCreateUp, Keys.Up));
                fastKeys[FastKeys.DialogServiceComponentCreateDown] = new FastKey(FastKeys.DialogServiceComponentCreateDown, InitKey(keyTable, FastKeys.DialogServiceComponentCreateDown, Keys.Down));
                fastKeys[FastKeys.DialogServiceComponentCreateEnter2] = new FastKey(FastKeys.DialogServiceComponentCreateEnter2, InitKey(keyTable, FastKeys.DialogServiceComponentCreateEnter2, Keys.Return));
                fastKeys[FastKeys.DialogServiceComponentCreateClean] = new FastKey(FastKeys.DialogServiceComponentCreateClean, InitKey(keyTable, FastKeys.DialogServiceComponentCreateClean, Keys.Escape));

                // Keys.Next and Keys.Prior are enum aliases for PageDown (0x22) and PageUp (0x21).
                // These two defaults are therefore the same values as the ScrollDown and ScrollUp
                // defaults at the end.
                fastKeys[FastKeys.DialogListViewNumber]   = new FastKey(FastKeys.DialogListViewNumber,   InitKey(keyTable, FastKeys.DialogListViewNumber,   Keys.Next));
                fastKeys[FastKeys.DialogListViewCurrency] = new FastKey(FastKeys.DialogListViewCurrency, InitKey(keyTable, FastKeys.DialogListViewCurrency, Keys.Prior));
                fastKeys[FastKeys.DialogListViewUp]       = new FastKey(FastKeys.DialogListViewUp,       InitKey(keyTable, FastKeys.DialogListViewUp,       Keys.Up));
                fastKeys[FastKeys.DialogListViewDown]     = new FastKey(FastKeys.DialogListViewDown,     InitKey(keyTable, FastKeys.DialogListViewDown,     Keys.Down));
                fastKeys[FastKeys.DialogListViewSelect]   = new FastKey(FastKeys.DialogListViewSelect,   InitKey(keyTable, FastKeys.DialogListViewSelect,   Keys.Return));
                fastKeys[FastKeys.DialogListViewClose]    = new FastKey(FastKeys.DialogListViewClose,    InitKey(keyTable, FastKeys.DialogListViewClose,    Keys.Escape));

                // Invoice search filters on F8, opens a template with D3, accepts on Return,
                // cancels on Escape and moves sideways with Left and Right.
                fastKeys[FastKeys.DialogInvoiceSearchFilter]   = new FastKey(FastKeys.DialogInvoiceSearchFilter, InitKey(keyTable, FastKeys.DialogInvoiceSearchFilter, Keys.F8));
                fastKeys[FastKeys.DialogInvoiceSearchTemplate] = new FastKey(FastKeys.DialogInvoiceSearchTemplate, InitKey(keyTable, FastKeys.DialogInvoiceSearchTemplate, Keys.D3));
                fastKeys[FastKeys.DialogInvoiceSearchAccept]   = new FastKey(FastKeys.DialogInvoiceSearchAccept, InitKey(keyTable, FastKeys.DialogInvoiceSearchAccept, Keys.Return));
                fastKeys[FastKeys.DialogInvoiceSearchCancel]   = new FastKey(FastKeys.DialogInvoiceSearchCancel, InitKey(keyTable, FastKeys.DialogInvoiceSearchCancel, Keys.Escape));
                fastKeys[FastKeys.DialogInvoiceSearchMoveRight] = new FastKey(FastKeys.DialogInvoiceSearchMoveRight, InitKey(keyTable, FastKeys.DialogInvoiceSearchMoveRight, Keys.Right));
                fastKeys[FastKeys.DialogInvoiceSearchMoveLeft] = new FastKey(FastKeys.DialogInvoiceSearchMoveLeft, InitKey(keyTable, FastKeys.DialogInvoiceSearchMoveLeft, Keys.Left));
                // The invoice search result list uses Return, Escape, Down and Up, the same values
                // as the search form itself.
                fastKeys[FastKeys.DialogInvoiceSearchResultAccept] = new FastKey(FastKeys.DialogInvoiceSearchResultAccept, InitKey(keyTable, FastKeys.DialogInvoiceSearchResultAccept, Keys.Return));
                fastKeys[FastKeys.DialogInvoiceSearchResultCancel] = new FastKey(FastKeys.DialogInvoiceSearchResultCancel, InitKey(keyTable, FastKeys.DialogInvoiceSearchResultCancel, Keys.Escape));
                fastKeys[FastKeys.DialogInvoiceSearchResultMoveDown] = new FastKey(FastKeys.DialogInvoiceSearchResultMoveDown, InitKey(keyTable, FastKeys.DialogInvoiceSearchResultMoveDown, Keys.Down));
                fastKeys[FastKeys.DialogInvoiceSearchResultMoveUp] = new FastKey(FastKeys.DialogInvoiceSearchResultMoveUp, InitKey(keyTable, FastKeys.DialogInvoiceSearchResultMoveUp, Keys.Up));
                // Inside the invoice selection, D2 selects all and D4 returns. Return, Escape,
                // Left, Up and Down keep their usual roles.
                fastKeys[FastKeys.DialogInvoiceSearchSelectAll] = new FastKey(FastKeys.DialogInvoiceSearchSelectAll, InitKey(keyTable, FastKeys.DialogInvoiceSearchSelectAll, Keys.D2));
                // Keys.F1 | Keys.Control sets the Control modifier bit (0x20000) on top of the F1
                // key code (0x70), which gives Ctrl+F1. The value equals a KeyEventArgs.KeyData
                // for Ctrl+F1 but not its KeyCode, because KeyCode carries no modifier bits.
                fastKeys[FastKeys.DialogInvoiceSearchSelectPrint] = new FastKey(FastKeys.DialogInvoiceSearchSelectPrint, InitKey(keyTable, FastKeys.DialogInvoiceSearchSelectPrint, Keys.F1 | Keys.Control));
                // The same Control-bit pattern gives Ctrl+F2 for e-mail sending. The following
                // statements give Ctrl+F10 for printing shipment papers and Ctrl+F11 for printing
                // a warranty card.
                fastKeys[FastKeys.DialogInvoiceSearchSelectEMailSend] = new FastKey(FastKeys.DialogInvoiceSearchSelectEMailSend, InitKey(keyTable, FastKeys.DialogInvoiceSearchSelectEMailSend, Keys.F2 | Keys.Control));
                fastKeys[FastKeys.DialogInvoiceSearchSelectPrintShipment] = new FastKey(FastKeys.DialogInvoiceSearchSelectPrintShipment, InitKey(keyTable, FastKeys.DialogInvoiceSearchSelectPrintShipment, Keys.F10 | Keys.Control));
                fastKeys[FastKeys.DialogInvoiceSearchSelectPrintWarrantyCard] = new FastKey(FastKeys.DialogInvoiceSearchSelectPrintWarrantyCard, InitKey(keyTable, FastKeys.DialogInvoiceSearchSelectPrintWarrantyCard, Keys.F11 | Keys.Control));
                fastKeys[FastKeys.DialogInvoiceSearchSelectAccept] = new FastKey(FastKeys.DialogInvoiceSearchSelectAccept, InitKey(keyTable, FastKeys.DialogInvoiceSearchSelectAccept, Keys.Return));
                fastKeys[FastKeys.DialogInvoiceSearchSelectMoveLeft] = new FastKey(FastKeys.DialogInvoiceSearchSelectMoveLeft, InitKey(keyTable, FastKeys.DialogInvoiceSearchSelectMoveLeft, Keys.Left));
                fastKeys[FastKeys.DialogInvoiceSearchSelectMoveUp] = new FastKey(FastKeys.DialogInvoiceSearchSelectMoveUp, InitKey(keyTable, FastKeys.DialogInvoiceSearchSelectMoveUp, Keys.Up));
                fastKeys[FastKeys.DialogInvoiceSearchSelectMoveDown] = new FastKey(FastKeys.DialogInvoiceSearchSelectMoveDown, InitKey(keyTable, FastKeys.DialogInvoiceSearchSelectMoveDown, Keys.Down));
                fastKeys[FastKeys.DialogInvoiceSearchSelectReturn] = new FastKey(FastKeys.DialogInvoiceSearchSelectReturn, InitKey(keyTable, FastKeys.DialogInvoiceSearchSelectReturn, Keys.D4));
                fastKeys[FastKeys.DialogInvoiceSearchSelectCancel] = new FastKey(FastKeys.DialogInvoiceSearchSelectCancel, InitKey(keyTable, FastKeys.DialogInvoiceSearchSelectCancel, Keys.Escape));

                // The invoice search filters form uses F7 for receipt type, F8 for status and
                // Escape to close. Its F8 matches the search form's own filter key.
                fastKeys[FastKeys.DialogInvoiceSearchFiltersReceiptType] = new FastKey(FastKeys.DialogInvoiceSearchFiltersReceiptType, InitKey(keyTable, FastKeys.DialogInvoiceSearchFiltersReceiptType, Keys.F7));
                fastKeys[FastKeys.DialogInvoiceSearchFiltersStatus] = new FastKey(FastKeys.DialogInvoiceSearchFiltersStatus, InitKey(keyTable, FastKeys.DialogInvoiceSearchFiltersStatus, Keys.F8));
                fastKeys[FastKeys.DialogInvoiceSearchFiltersClose] = new FastKey(FastKeys.DialogInvoiceSearchFiltersClose, InitKey(keyTable, FastKeys.DialogInvoiceSearchFiltersClose, Keys.Escape));

                // RButton (0x02), MButton (0x04) and Space (0x20) OR together to 0x26, which is
                // the code of Keys.Up. With Control added, this default is Ctrl+Up.
                fastKeys[FastKeys.DialogPaymentStateRowMoveUpFind] = new FastKey(FastKeys.DialogPaymentStateRowMoveUpFind, InitKey(keyTable, FastKeys.DialogPaymentStateRowMoveUpFind, Keys.RButton | Keys.MButton | Keys.Space | Keys.Control ));
                // Back (0x08) | Space (0x20) is 0x28, the code of Keys.Down. With Control added,
                // this default is Ctrl+Down and pairs with the Ctrl+Up entry above.
                fastKeys[FastKeys.DialogPaymentStateRowMoveDownFind] = new FastKey(FastKeys.DialogPaymentStateRowMoveDownFind, InitKey(keyTable, FastKeys.DialogPaymentStateRowMoveDownFind, Keys.Back | Keys.Space | Keys.Control));

                // Payment-state positions filter on F8 and print the provider list on F10. Edit
                // uses Ctrl+R (the R code plus the 0x20000 bit), and find uses Ctrl+P.
                fastKeys[FastKeys.DialogPaymentStatePositionsFilter] = new FastKey(FastKeys.DialogPaymentStatePositionsFilter, InitKey(keyTable, FastKeys.DialogPaymentStatePositionsFilter, Keys.F8));
                fastKeys[FastKeys.DialogPaymentStatePositionsEdit] = new FastKey(FastKeys.DialogPaymentStatePositionsEdit, InitKey(keyTable, FastKeys.DialogPaymentStatePositionsEdit, Keys.R | Keys.Control));
                fastKeys[FastKeys.DialogPaymentStatePositionsFind] = new FastKey(FastKeys.DialogPaymentStatePositionsFind, InitKey(keyTable, FastKeys.DialogPaymentStatePositionsFind, Keys.P | Keys.Control));
                fastKeys[FastKeys.DialogPaymentStatePositionsPrintProvider] = new FastKey(FastKeys.DialogPaymentStatePositionsPrintProvider, InitKey(keyTable, FastKeys.DialogPaymentStatePositionsPrintProvider, Keys.F10));

                // The payment-state barcode form uses D5 to D7 for warranty state, additional data
                // and annul. Information and Accept both default to Return.
                fastKeys[FastKeys.DialogPaymentStateBarCodeFormAdditional] = new FastKey(FastKeys.DialogPaymentStateBarCodeFormAdditional, InitKey(keyTable, FastKeys.DialogPaymentStateBarCodeFormAdditional, Keys.D6));
                fastKeys[FastKeys.DialogPaymentStateBarCodeFormWarrantyState] = new FastKey(FastKeys.DialogPaymentStateBarCodeFormWarrantyState, InitKey(keyTable, FastKeys.DialogPaymentStateBarCodeFormWarrantyState, Keys.D5));
                fastKeys[FastKeys.DialogPaymentStateBarCodeFormInformation] = new FastKey(FastKeys.DialogPaymentStateBarCodeFormInformation, InitKey(keyTable, FastKeys.DialogPaymentStateBarCodeFormInformation, Keys.Return));
                fastKeys[FastKeys.DialogPaymentStateBarCodeFormClose] = new FastKey(FastKeys.DialogPaymentStateBarCodeFormClose, InitKey(keyTable, FastKeys.DialogPaymentStateBarCodeFormClose, Keys.Escape));
                fastKeys[FastKeys.DialogPaymentStateBarCodeFormMoveDown] = new FastKey(FastKeys.DialogPaymentStateBarCodeFormMoveDown, InitKey(keyTable, FastKeys.DialogPaymentStateBarCodeFormMoveDown, Keys.Down));
                fastKeys[FastKeys.DialogPaymentStateBarCodeFormMoveUp] = new FastKey(FastKeys.DialogPaymentStateBarCodeFormMoveUp, InitKey(keyTable, FastKeys.DialogPaymentStateBarCodeFormMoveUp, Keys.Up));
                fastKeys[FastKeys.DialogPaymentStateBarCodeFormAccept] = new FastKey(FastKeys.DialogPaymentStateBarCodeFormAccept, InitKey(keyTable, FastKeys.DialogPaymentStateBarCodeFormAccept, Keys.Return));
                fastKeys[FastKeys.DialogPaymentStateBarCodeFormAnnul] = new FastKey(FastKeys.DialogPaymentStateBarCodeFormAnnul, InitKey(keyTable, FastKeys.DialogPaymentStateBarCodeFormAnnul, Keys.D7));

                // Keys.Alt is the 0x40000 modifier bit, so this default is Alt+F11. It does not
                // equal the plain F11 used for AnnulPositionCash on the main screen.
                fastKeys[FastKeys.DialogBarCode] =
                    new FastKey(FastKeys.DialogBarCode, InitKey(keyTable, FastKeys.DialogBarCode, Keys.F11 | Keys.Alt));
                fastKeys[FastKeys.DialogBarCodeCancel] =
                    new FastKey(FastKeys.DialogBarCodeCancel, InitKey(keyTable, FastKeys.DialogBarCodeCancel, Keys.Escape));

                // Inside the barcode dialog, Right and Left move, and the DialogBarCodeF2 entry
                // below holds plain F2.
                fastKeys[FastKeys.DialogBarCodeMoveRight] =
                    new FastKey(FastKeys.DialogBarCodeMoveRight, InitKey(keyTable, FastKeys.DialogBarCodeMoveRight, Keys.Right));
                fastKeys[FastKeys.DialogBarCodeMoveLeft] =
                    new FastKey(FastKeys.DialogBarCodeMoveLeft, InitKey(keyTable, FastKeys.DialogBarCodeMoveLeft, Keys.Left));

                fastKeys[FastKeys.DialogBarCodeF2] = new FastKey(FastKeys.DialogBarCodeF2, InitKey(keyTable, FastKeys.DialogBarCodeF2, Keys.F2));

                // InvoiceSearchOk defaults to plain F9. It sits apart from the other
                // invoice-search entries, but it is an independent slot like the rest.
                fastKeys[FastKeys.DialogInvoiceSearchOk]       = new FastKey(FastKeys.DialogInvoiceSearchOk, InitKey(keyTable, FastKeys.DialogInvoiceSearchOk, Keys.F9));

                // Route entries use F3 to append and F4 to remove.
                fastKeys[FastKeys.DialogRouteAppend] =
                    new FastKey(FastKeys.DialogRouteAppend, InitKey(keyTable, FastKeys.DialogRouteAppend, Keys.F3));
                fastKeys[FastKeys.DialogRouteRemove] =
                    new FastKey(FastKeys.DialogRouteRemove, InitKey(keyTable, FastKeys.DialogRouteRemove, Keys.F4));

                // The telephone-number dialog uses F4 to remove, F5 to check and F6 for ok. These
                // sit next to the Up and Down entries set earlier in this method.
                fastKeys[FastKeys.DialogTelephoneNumberRemove] =
                    new FastKey(FastKeys.DialogTelephoneNumberRemove, InitKey(keyTable, FastKeys.DialogTelephoneNumberRemove, Keys.F4));
                fastKeys[FastKeys.DialogTelephoneNumberCheck] =
                    new FastKey(FastKeys.DialogTelephoneNumberCheck, InitKey(keyTable, FastKeys.DialogTelephoneNumberCheck, Keys.F5));
                fastKeys[FastKeys.DialogTelephoneNumberOk] =
                    new FastKey(FastKeys.DialogTelephoneNumberOk, InitKey(keyTable, FastKeys.DialogTelephoneNumberOk, Keys.F6));

                // Keys.Q and Keys.W are bare letters. Customer phone and customer card shortcuts
                // are single unmodified key presses.
                fastKeys[FastKeys.DialogCustomerDataPhone] =
                    new FastKey(FastKeys.DialogCustomerDataPhone, InitKey(keyTable, FastKeys.DialogCustomerDataPhone, Keys.Q));
                fastKeys[FastKeys.DialogCustomerDataCard] =
                    new FastKey(FastKeys.DialogCustomerDataCard, InitKey(keyTable, FastKeys.DialogCustomerDataCard, Keys.W));

                // Customer data uses F10 for the post index, F7 for edit and F8 for accept. The
                // two statements after it bind Return to the member named Cancel and Escape to the
                // member named Escape.
                fastKeys[FastKeys.DialogCustomerDataPostIndex] = new FastKey(FastKeys.DialogCustomerDataPostIndex, InitKey(keyTable, FastKeys.DialogCustomerDataPostIndex, Keys.F10));

                fastKeys[FastKeys.DialogCustomerDataEdit] = new FastKey(FastKeys.DialogCustomerDataEdit, InitKey(keyTable, FastKeys.DialogCustomerDataEdit, Keys.F7));

                fastKeys[FastKeys.DialogCustomerDataAccept] = new FastKey(FastKeys.DialogCustomerDataAccept, InitKey(keyTable, FastKeys.DialogCustomerDataAccept, Keys.F8));
                fastKeys[FastKeys.DialogCustomerDataCancel] = new FastKey(FastKeys.DialogCustomerDataCancel, InitKey(keyTable, FastKeys.DialogCustomerDataCancel, Keys.Return));
                fastKeys[FastKeys.DialogCustomerDataEscape] = new FastKey(FastKeys.DialogCustomerDataEscape, InitKey(keyTable, FastKeys.DialogCustomerDataEscape, Keys.Escape));


                // ShowAddress defaults to F6 and ShowCards to F7. F7 is also the default of
                // DialogCustomerDataEdit above, so two customer-data actions start out on the same
                // key.
                fastKeys[FastKeys.DialogCustomerDataFastKeyShowAddress] = new FastKey(FastKeys.DialogCustomerDataFastKeyShowAddress, InitKey(keyTable, FastKeys.DialogCustomerDataFastKeyShowAddress, Keys.F6));
                fastKeys[FastKeys.DialogCustomerDataFastKeyShowCards] = new FastKey(FastKeys.DialogCustomerDataFastKeyShowCards, InitKey(keyTable, FastKeys.DialogCustomerDataFastKeyShowCards, Keys.F7));

                // The work-time position action defaults to the plain Right arrow.
                fastKeys[FastKeys.DialogPaymentWorkTimePosition] = new FastKey(FastKeys.DialogPaymentWorkTimePosition, InitKey(keyTable, FastKeys.DialogPaymentWorkTimePosition, Keys.Right));

                // LButton (0x01), RButton (0x02), MButton (0x04) and Space (0x20) OR together to
                // 0x27, the code of Keys.Right. With Control added, this default is Ctrl+Right.
                fastKeys[FastKeys.DialogPaymentState] = new FastKey(FastKeys.DialogPaymentState, InitKey(keyTable, FastKeys.DialogPaymentState, Keys.LButton|Keys.RButton|Keys.MButton|Keys.Space|Keys.Control ));
                // The payment-state print action uses the plain Left arrow with no modifier.
                fastKeys[FastKeys.DialogPaymentStatePrint] = new FastKey(FastKeys.DialogPaymentStatePrint, InitKey(keyTable, FastKeys.DialogPaymentStatePrint, Keys.Left));
                // LButton (0x01), MButton (0x04) and Space (0x20) give 0x25, the code of
                // Keys.Left, so this default is Ctrl+Left. It differs from the Print default one
                // statement above only by the Control bit.
                fastKeys[FastKeys.DialogPaymentStateMoveDown] = new FastKey(FastKeys.DialogPaymentStateMoveDown, InitKey(keyTable, FastKeys.DialogPaymentStateMoveDown, Keys.LButton | Keys.MButton | Keys.Space | Keys.Control));
                // Document search in the payment-state screen defaults to F6.
                fastKeys[FastKeys.DialogPaymentStateSearchDocument] = new FastKey(FastKeys.DialogPaymentStateSearchDocument, InitKey(keyTable, FastKeys.DialogPaymentStateSearchDocument, Keys.F6));

                // The payment-state rows list uses the common Up, Down, Return and Escape set.
                fastKeys[FastKeys.DialogPaymentStateRowsMoveUp] = new FastKey(FastKeys.DialogPaymentStateRowsMoveUp, InitKey(keyTable, FastKeys.DialogPaymentStateRowsMoveUp, Keys.Up));
                fastKeys[FastKeys.DialogPaymentStateRowsMoveDown] = new FastKey(FastKeys.DialogPaymentStateRowsMoveDown, InitKey(keyTable, FastKeys.DialogPaymentStateRowsMoveDown, Keys.Down));
                fastKeys[FastKeys.DialogPaymentStateRowsAccept] = new FastKey(FastKeys.DialogPaymentStateRowsAccept, InitKey(keyTable, FastKeys.DialogPaymentStateRowsAccept, Keys.Return));
                fastKeys[FastKeys.DialogPaymentStateRowsCancel] = new FastKey(FastKeys.DialogPaymentStateRowsCancel, InitKey(keyTable, FastKeys.DialogPaymentStateRowsCancel, Keys.Escape));

                // The services rows move with the plain Down and Up arrows, while the amount
                // changes use the Control-modified arrow codes that follow.
                fastKeys[FastKeys.DialogPaymentStateServicesRowMoveDown] = new FastKey(FastKeys.DialogPaymentStateServicesRowMoveDown, InitKey(keyTable, FastKeys.DialogPaymentStateServicesRowMoveDown, Keys.Down));
                fastKeys[FastKeys.DialogPaymentStateServicesRowMoveUp] = new FastKey(FastKeys.DialogPaymentStateServicesRowMoveUp, InitKey(keyTable, FastKeys.DialogPaymentStateServicesRowMoveUp, Keys.Up));
                // Back | Space | Control is Ctrl+Down (0x28 plus the 0x20000 bit). That is the
                // same value as DialogPaymentStateRowMoveDownFind above, here used for the
                // amount-plus action.
                fastKeys[FastKeys.DialogPaymentStateServicesAmountPlus] = new FastKey(FastKeys.DialogPaymentStateServicesAmountPlus, InitKey(keyTable, FastKeys.DialogPaymentStateServicesAmountPlus, Keys.Back | Keys.Space | Keys.Control));
                // RButton | MButton | Space | Control is Ctrl+Up (0x26 plus the Control bit), the
                // same value as DialogPaymentStateRowMoveUpFind, here used for the amount-minus
                // action.
                fastKeys[FastKeys.DialogPaymentStateServicesAmountMinus] = new FastKey(FastKeys.DialogPaymentStateServicesAmountMinus, InitKey(keyTable, FastKeys.DialogPaymentStateServicesAmountMinus, Keys.RButton | Keys.MButton | Keys.Space | Keys.Control ));
                // The amount correction action defaults to F6, and the search-type action that
                // follows uses Return.
                fastKeys[FastKeys.DialogPaymentStateServicesAmountCorrect] = new FastKey(FastKeys.DialogPaymentStateServicesAmountCorrect, InitKey(keyTable, FastKeys.DialogPaymentStateServicesAmountCorrect, Keys.F6));
                fastKeys[FastKeys.DialogPaymentStateServicesSearchType] = new FastKey(FastKeys.DialogPaymentStateServicesSearchType, InitKey(keyTable, FastKeys.DialogPaymentStateServicesSearchType, Keys.Return));

                // The bill group mixes modified and bare keys. Generate uses Alt+F2 (F2's code
                // with the 0x40000 bit), and the telephone debt, bill and list actions use the
                // letters S, B and P without modifiers.
                fastKeys[FastKeys.DialogPaymentStateBillGroupGenerate]      = new FastKey(FastKeys.DialogPaymentStateBillGroupGenerate,      InitKey(keyTable, FastKeys.DialogPaymentStateBillGroupGenerate,      Keys.F2 | Keys.Alt));
                fastKeys[FastKeys.DialogPaymentStateBillGroupTelephoneDebt] = new FastKey(FastKeys.DialogPaymentStateBillGroupTelephoneDebt, InitKey(keyTable, FastKeys.DialogPaymentStateBillGroupTelephoneDebt, Keys.S));
                fastKeys[FastKeys.DialogPaymentStateBillGroupTelephoneBill] = new FastKey(FastKeys.DialogPaymentStateBillGroupTelephoneBill, InitKey(keyTable, FastKeys.DialogPaymentStateBillGroupTelephoneBill, Keys.B));
                fastKeys[FastKeys.DialogPaymentStateBillGroupTelephoneList] = new FastKey(FastKeys.DialogPaymentStateBillGroupTelephoneList, InitKey(keyTable, FastKeys.DialogPaymentStateBillGroupTelephoneList, Keys.P));
                // Balance, claim and edit take F3, F1 and F2. Transfer uses the bare letter T.
                fastKeys[FastKeys.DialogPaymentStateBillGroupBalance] = new FastKey(FastKeys.DialogPaymentStateBillGroupBalance, InitKey(keyTable, FastKeys.DialogPaymentStateBillGroupBalance, Keys.F3));
                fastKeys[FastKeys.DialogPaymentStateBillGroupClaim] = new FastKey(FastKeys.DialogPaymentStateBillGroupClaim, InitKey(keyTable, FastKeys.DialogPaymentStateBillGroupClaim, Keys.F1));
                fastKeys[FastKeys.DialogPaymentStateBillGroupEdit] = new FastKey(FastKeys.DialogPaymentStateBillGroupEdit, InitKey(keyTable, FastKeys.DialogPaymentStateBillGroupEdit, Keys.F2));
                fastKeys[FastKeys.DialogPaymentStateBillGroupClose] = new FastKey(FastKeys.DialogPaymentStateBillGroupClose, InitKey(keyTable, FastKeys.DialogPaymentStateBillGroupClose, Keys.Escape));
                fastKeys[FastKeys.DialogPaymentStateBillGroupTransfer] = new FastKey(FastKeys.DialogPaymentStateBillGroupTransfer, InitKey(keyTable, FastKeys.DialogPaymentStateBillGroupTransfer, Keys.T));
                // The bill group Print action and TelephoneList both default to bare P.
                // Slip-cheque printing is kept separate as Ctrl+F3.
                fastKeys[FastKeys.DialogPaymentStateBillGroupPrint] = new FastKey(FastKeys.DialogPaymentStateBillGroupPrint, InitKey(keyTable, FastKeys.DialogPaymentStateBillGroupPrint, Keys.P));
                fastKeys[FastKeys.DialogPaymentStateBillGroupPrintSlipCheque] = new FastKey(FastKeys.DialogPaymentStateBillGroupPrintSlipCheque, InitKey(keyTable, FastKeys.DialogPaymentStateBillGroupPrintSlipCheque, Keys.F3 | Keys.Control));
                // The bill group closes with the usual Return, Escape, Down and Up defaults.
                // Close, assigned earlier in the group, also uses Escape.
                fastKeys[FastKeys.DialogPaymentStateBillGroupAccept] = new FastKey(FastKeys.DialogPaymentStateBillGroupAccept, InitKey(keyTable, FastKeys.DialogPaymentStateBillGroupAccept, Keys.Return));
                fastKeys[FastKeys.DialogPaymentStateBillGroupCancel] = new FastKey(FastKeys.DialogPaymentStateBillGroupCancel, InitKey(keyTable, FastKeys.DialogPaymentStateBillGroupCancel, Keys.Escape));
                fastKeys[FastKeys.DialogPaymentStateBillGroupMoveDown] = new FastKey(FastKeys.DialogPaymentStateBillGroupMoveDown, InitKey(keyTable, FastKeys.DialogPaymentStateBillGroupMoveDown, Keys.Down));
                fastKeys[FastKeys.DialogPaymentStateBillGroupMoveUp] = new FastKey(FastKeys.DialogPaymentStateBillGroupMoveUp, InitKey(keyTable, FastKeys.DialogPaymentStateBillGroupMoveUp, Keys.Up));

                // In the telephone bill group, Return edits the selected telephone and Escape
                // closes.
                fastKeys[FastKeys.DialogPaymentStateTelephoneBillGroupEditTelephone] = new FastKey(FastKeys.DialogPaymentStateTelephoneBillGroupEditTelephone, InitKey(keyTable, FastKeys.DialogPaymentStateTelephoneBillGroupEditTelephone, Keys.Return));
                fastKeys[FastKeys.DialogPaymentStateTelephoneBillGroupClose] = new FastKey(FastKeys.DialogPaymentStateTelephoneBillGroupClose, InitKey(keyTable, FastKeys.DialogPaymentStateTelephoneBillGroupClose, Keys.Escape));
                fastKeys[FastKeys.DialogPaymentStateTelephoneBillGroupMoveDown] = new FastKey(FastKeys.DialogPaymentStateTelephoneBillGroupMoveDown, InitKey(keyTable, FastKeys.DialogPaymentStateTelephoneBillGroupMoveDown, Keys.Down));
                fastKeys[FastKeys.DialogPaymentStateTelephoneBillGroupMoveUp] = new FastKey(FastKeys.DialogPaymentStateTelephoneBillGroupMoveUp, InitKey(keyTable, FastKeys.DialogPaymentStateTelephoneBillGroupMoveUp, Keys.Up));

                // In the refusal dialog, Accept and CustomerChoice both default to Return, and
                // Cancel uses Escape.
                fastKeys[FastKeys.DialogPaymentRefusalAccept] = new FastKey(FastKeys.DialogPaymentRefusalAccept, InitKey(keyTable, FastKeys.DialogPaymentRefusalAccept, Keys.Return));
                fastKeys[FastKeys.DialogPaymentRefusalCustomerChoice] = new FastKey(FastKeys.DialogPaymentRefusalCustomerChoice, InitKey(keyTable, FastKeys.DialogPaymentRefusalCustomerChoice, Keys.Return));
                fastKeys[FastKeys.DialogPaymentRefusalCancel] = new FastKey(FastKeys.DialogPaymentRefusalCancel, InitKey(keyTable, FastKeys.DialogPaymentRefusalCancel, Keys.Escape));

                // Web sale and web sale return both default to the bare letter W.
                // DialogCustomerDataCard above also uses W.
                fastKeys[FastKeys.DialogPaymentWebSale] = new FastKey(FastKeys.DialogPaymentWebSale, InitKey(keyTable, FastKeys.DialogPaymentWebSale, Keys.W));
                fastKeys[FastKeys.DialogPaymentWebSaleReturn] = new FastKey(FastKeys.DialogPaymentWebSaleReturn, InitKey(keyTable, FastKeys.DialogPaymentWebSaleReturn, Keys.W));

                // The user-select list inside debt payment services inserts on F12, the same
                // default as DialogProductSearchInsert.
                fastKeys[FastKeys.DialogPaymentDebtPaymentServicesUserSelectInsert] = new FastKey( FastKeys.DialogPaymentDebtPaymentServicesUserSelectInsert, InitKey( keyTable, FastKeys.DialogPaymentDebtPaymentServicesUserSelectInsert, Keys.F12 ) );
                fastKeys[FastKeys.DialogPaymentDebtPaymentServicesUserSelectCancel] = new FastKey( FastKeys.DialogPaymentDebtPaymentServicesUserSelectCancel, InitKey( keyTable, FastKeys.DialogPaymentDebtPaymentServicesUserSelectCancel, Keys.Escape ) );
                fastKeys[FastKeys.DialogPaymentDebtPaymentServicesUserSelectMoveUp] = new FastKey( FastKeys.DialogPaymentDebtPaymentServicesUserSelectMoveUp, InitKey( keyTable, FastKeys.DialogPaymentDebtPaymentServicesUserSelectMoveUp, Keys.Up ) );
                fastKeys[FastKeys.DialogPaymentDebtPaymentServicesUserSelectMoveDown] = new FastKey( FastKeys.DialogPaymentDebtPaymentServicesUserSelectMoveDown, InitKey( keyTable, FastKeys.DialogPaymentDebtPaymentServicesUserSelectMoveDown, Keys.Down ) );

                // The debt payment search runs on the Right arrow and is undone with the Left
                // arrow.
                fastKeys[FastKeys.DialogPaymentDebtPaymentSearch] = new FastKey(FastKeys.DialogPaymentDebtPaymentSearch, InitKey(keyTable, FastKeys.DialogPaymentDebtPaymentSearch, Keys.Right));
                fastKeys[FastKeys.DialogPaymentDebtPaymentUndoSearch] = new FastKey(FastKeys.DialogPaymentDebtPaymentUndoSearch, InitKey(keyTable, FastKeys.DialogPaymentDebtPaymentUndoSearch, Keys.Left));

                // Keys.Divide and Keys.Multiply are numeric-keypad keys, while calculator minus
                // and plus below use the main-keyboard OEM members. A keypad minus or plus press
                // therefore does not equal those two defaults.
                fastKeys[FastKeys.DialogCalculatorDivide] = new FastKey(FastKeys.DialogCalculatorDivide, InitKey(keyTable, FastKeys.DialogCalculatorDivide, Keys.Divide));
                fastKeys[FastKeys.DialogCalculatorMultiply] = new FastKey(FastKeys.DialogCalculatorMultiply, InitKey(keyTable, FastKeys.DialogCalculatorMultiply, Keys.Multiply));
                fastKeys[FastKeys.DialogCalculatorMinus] = new FastKey(FastKeys.DialogCalculatorMinus, InitKey(keyTable, FastKeys.DialogCalculatorMinus, Keys.OemMinus));
                fastKeys[FastKeys.DialogCalculatorPlus] = new FastKey(FastKeys.DialogCalculatorPlus, InitKey(keyTable, FastKeys.DialogCalculatorPlus, Keys.Oemplus));
                // The calculator computes its result on Return, clears on F9 and uses memory on
                // F6.
                fastKeys[FastKeys.DialogCalculatorResult] = new FastKey(FastKeys.DialogCalculatorResult, InitKey(keyTable, FastKeys.DialogCalculatorResult, Keys.Return));
                fastKeys[FastKeys.DialogCalculatorClear] = new FastKey(FastKeys.DialogCalculatorClear, InitKey(keyTable, FastKeys.DialogCalculatorClear, Keys.F9));
                fastKeys[FastKeys.DialogCalculatorMemory] = new FastKey(FastKeys.DialogCalculatorMemory, InitKey(keyTable, FastKeys.DialogCalculatorMemory, Keys.F6));

                // The telephone filter adds Refresh on F5 and a barcode action on F3 to the common
                // arrow, Return and Escape set.
                fastKeys[FastKeys.DialogTelephoneFilterMoveUp]   = new FastKey(FastKeys.DialogTelephoneFilterMoveUp,   InitKey(keyTable, FastKeys.DialogTelephoneFilterMoveUp,  Keys.Up));
                fastKeys[FastKeys.DialogTelephoneFilterMoveDown] = new FastKey(FastKeys.DialogTelephoneFilterMoveDown, InitKey(keyTable, FastKeys.DialogTelephoneFilterMoveDown,Keys.Down));
                fastKeys[FastKeys.DialogTelephoneFilterAccept]   = new FastKey(FastKeys.DialogTelephoneFilterAccept,   InitKey(keyTable, FastKeys.DialogTelephoneFilterAccept,  Keys.Return));
                fastKeys[FastKeys.DialogTelephoneFilterClose]    = new FastKey(FastKeys.DialogTelephoneFilterClose,    InitKey(keyTable, FastKeys.DialogTelephoneFilterClose,   Keys.Escape));
                fastKeys[FastKeys.DialogTelephoneFilterRefresh]  = new FastKey(FastKeys.DialogTelephoneFilterRefresh,  InitKey(keyTable, FastKeys.DialogTelephoneFilterRefresh, Keys.F5));
                fastKeys[FastKeys.DialogTelephoneFilterBarCode]  = new FastKey(FastKeys.DialogTelephoneFilterBarCode,  InitKey(keyTable, FastKeys.DialogTelephoneFilterBarCode, Keys.F3));

                // The barcode form searches on F3 and otherwise uses arrows, Return and Escape.
                fastKeys[FastKeys.DialogBarCodeFormMoveUp] = new FastKey(FastKeys.DialogBarCodeFormMoveUp, InitKey(keyTable, FastKeys.DialogBarCodeFormMoveUp, Keys.Up));
                fastKeys[FastKeys.DialogBarCodeFormMoveDown] = new FastKey(FastKeys.DialogBarCodeFormMoveDown, InitKey(keyTable, FastKeys.DialogBarCodeFormMoveDown, Keys.Down));
                fastKeys[FastKeys.DialogBarCodeFormAccept] = new FastKey(FastKeys.DialogBarCodeFormAccept, InitKey(keyTable, FastKeys.DialogBarCodeFormAccept, Keys.Return));
                fastKeys[FastKeys.DialogBarCodeFormClose] = new FastKey(FastKeys.DialogBarCodeFormClose, InitKey(keyTable, FastKeys.DialogBarCodeFormClose, Keys.Escape));
                fastKeys[FastKeys.DialogBarCodeFormSearch] = new FastKey(FastKeys.DialogBarCodeFormSearch, InitKey(keyTable, FastKeys.DialogBarCodeFormSearch, Keys.F3));

                // Warranty for service components confirms with Return, cancels through the member
                // named Cancel1 with Escape, and refreshes on F5.
                fastKeys[FastKeys.DialogServiceComponentWarrantyUp]   = new FastKey(FastKeys.DialogServiceComponentWarrantyUp,   InitKey(keyTable, FastKeys.DialogServiceComponentWarrantyUp,   Keys.Up));
                fastKeys[FastKeys.DialogServiceComponentWarrantyDown] = new FastKey(FastKeys.DialogServiceComponentWarrantyDown, InitKey(keyTable, FastKeys.DialogServiceComponentWarrantyDown, Keys.Down));
                fastKeys[FastKeys.DialogServiceComponentWarrantyOk]   = new FastKey(FastKeys.DialogServiceComponentWarrantyOk,   InitKey(keyTable, FastKeys.DialogServiceComponentWarrantyOk,   Keys.Return));
                fastKeys[FastKeys.DialogServiceComponentWarrantyCancel1]= new FastKey(FastKeys.DialogServiceComponentWarrantyCancel1,InitKey(keyTable, FastKeys.DialogServiceComponentWarrantyCancel1,Keys.Escape));
                fastKeys[FastKeys.DialogServiceComponentWarrantyRefresh] = new FastKey(FastKeys.DialogServiceComponentWarrantyRefresh, InitKey(keyTable, FastKeys.DialogServiceComponentWarrantyRefresh, Keys.F5));

                // Card search uses bare letters. Owner and Order both default to O, so those two
                // defaults cannot be told apart by key alone.
                fastKeys[FastKeys.DialogCardSearchMagnetic] = new FastKey(FastKeys.DialogCardSearchMagnetic, InitKey(keyTable, FastKeys.DialogCardSearchMagnetic, Keys.M));
                fastKeys[FastKeys.DialogCardSearchOwner] = new FastKey(FastKeys.DialogCardSearchOwner, InitKey(keyTable, FastKeys.DialogCardSearchOwner, Keys.O));
                fastKeys[FastKeys.DialogCardSearchOrder] = new FastKey(FastKeys.DialogCardSearchOrder, InitKey(keyTable, FastKeys.DialogCardSearchOrder, Keys.O));
                fastKeys[FastKeys.DialogCardSearchRegister] = new FastKey(FastKeys.DialogCardSearchRegister, InitKey(keyTable, FastKeys.DialogCardSearchRegister, Keys.R));
                fastKeys[FastKeys.DialogCardSearchInformation] = new FastKey(FastKeys.DialogCardSearchInformation, InitKey(keyTable, FastKeys.DialogCardSearchInformation, Keys.I));

                // Online web payment moves with the arrows, fetches data on Return and prints on
                // bare P. Debit uses Ctrl+F7.
                fastKeys[FastKeys.DialogWebOnlinePaymentMoveUp] =
                    new FastKey(FastKeys.DialogWebOnlinePaymentMoveUp, InitKey(keyTable, FastKeys.DialogWebOnlinePaymentMoveUp, Keys.Up));
                fastKeys[FastKeys.DialogWebOnlinePaymentMoveDown] =
                    new FastKey(FastKeys.DialogWebOnlinePaymentMoveDown, InitKey(keyTable, FastKeys.DialogWebOnlinePaymentMoveDown, Keys.Down));
                fastKeys[FastKeys.DialogWebOnlinePaymentGetDataAccept] =
                    new FastKey(FastKeys.DialogWebOnlinePaymentGetDataAccept, InitKey(keyTable, FastKeys.DialogWebOnlinePaymentGetDataAccept, Keys.Return));
                fastKeys[FastKeys.DialogWebOnlinePaymentPrint] =
                    new FastKey(FastKeys.DialogWebOnlinePaymentPrint, InitKey(keyTable, FastKeys.DialogWebOnlinePaymentPrint, Keys.P));
                fastKeys[FastKeys.DialogWebOnlinePaymentDebit] =
                    new FastKey(FastKeys.DialogWebOnlinePaymentDebit, InitKey(keyTable, FastKeys.DialogWebOnlinePaymentDebit, Keys.F7 | Keys.Control));

                // Gift certificates take their result on D5, adjust with main-keyboard minus and
                // plus, select with Space and print with bare P.
                fastKeys[FastKeys.DialogGiftCertificateResult] =
                    new FastKey(FastKeys.DialogGiftCertificateResult, InitKey(keyTable, FastKeys.DialogGiftCertificateResult, Keys.D5));
                fastKeys[FastKeys.DialogGiftCertificateMinus] = new FastKey(FastKeys.DialogGiftCertificateMinus, InitKey(keyTable, FastKeys.DialogGiftCertificateMinus, Keys.OemMinus));
                fastKeys[FastKeys.DialogGiftCertificatePlus] = new FastKey(FastKeys.DialogGiftCertificatePlus, InitKey(keyTable, FastKeys.DialogGiftCertificatePlus, Keys.Oemplus));
                fastKeys[FastKeys.DialogGiftCertificateSelect] = new FastKey(FastKeys.DialogGiftCertificateSelect, InitKey(keyTable, FastKeys.DialogGiftCertificateSelect, Keys.Space));
                fastKeys[FastKeys.DialogGiftCertificatePrint] = new FastKey(FastKeys.DialogGiftCertificatePrint, InitKey(keyTable, FastKeys.DialogGiftCertificatePrint, Keys.P));

                // Keys.H | Keys.Control gives Ctrl+H for holding a document. No default in this
                // method uses a bare H.
                fastKeys[FastKeys.HoldingDocument] = new FastKey(FastKeys.HoldingDocument, InitKey(keyTable, FastKeys.HoldingDocument, Keys.H | Keys.Control));

                // Works and services inside the payment state default to Ctrl+F4. Plain F4 is
                // shared by several other entries, but the Control bit makes this value different
                // from all of them.
                fastKeys[FastKeys.DialogPaymentStateWorksServicesServices] = new FastKey(FastKeys.DialogPaymentStateWorksServicesServices, InitKey(keyTable, FastKeys.DialogPaymentStateWorksServicesServices, Keys.F4 | Keys.Control));

                // The holding-document dialog accepts with Return, cancels with Escape, moves with
                // the arrows and removes with D5.
                fastKeys[FastKeys.DialogHoldingDocumentAccept] = new FastKey(FastKeys.DialogHoldingDocumentAccept, InitKey(keyTable, FastKeys.DialogHoldingDocumentAccept, Keys.Return));
                fastKeys[FastKeys.DialogHoldingDocumentCancel] = new FastKey(FastKeys.DialogHoldingDocumentCancel, InitKey(keyTable, FastKeys.DialogHoldingDocumentCancel, Keys.Escape));
                fastKeys[FastKeys.DialogHoldingDocumentMoveDown] = new FastKey(FastKeys.DialogHoldingDocumentMoveDown, InitKey(keyTable, FastKeys.DialogHoldingDocumentMoveDown, Keys.Down));
                fastKeys[FastKeys.DialogHoldingDocumentMoveUp] = new FastKey(FastKeys.DialogHoldingDocumentMoveUp, InitKey(keyTable, FastKeys.DialogHoldingDocumentMoveUp, Keys.Up));
                fastKeys[FastKeys.DialogHoldingDocumentRemove] = new FastKey(FastKeys.DialogHoldingDocumentRemove, InitKey(keyTable, FastKeys.DialogHoldingDocumentRemove, Keys.D5));

                // The general keys of the child screens (printer user reports and their dialogs).
                fastKeys[FastKeys.Back] = new FastKey(FastKeys.Back, InitKey(keyTable, FastKeys.Back, Keys.Escape));
                // Back and Esc both default to Escape. SecondAction at the end also does, so the
                // general set gives several names to one key.
                fastKeys[FastKeys.Esc] = new FastKey(FastKeys.Esc, InitKey(keyTable, FastKeys.Esc, Keys.Escape));
                // Enter holds Keys.Return, which is the same enum value as Keys.Enter.
                fastKeys[FastKeys.Enter] = new FastKey(FastKeys.Enter, InitKey(keyTable, FastKeys.Enter, Keys.Return));
                // General Plus and Minus use the main-keyboard OEM keys, like the dialog plus and
                // minus entries above.
                fastKeys[FastKeys.Plus] = new FastKey(FastKeys.Plus, InitKey(keyTable, FastKeys.Plus, Keys.Oemplus));
                fastKeys[FastKeys.Minus] = new FastKey(FastKeys.Minus, InitKey(keyTable, FastKeys.Minus, Keys.OemMinus));
                // Up and Down start out with the same defaults as MoveUp and MoveDown below. The
                // slots are separate, so a table value for one does not change the other.
                fastKeys[FastKeys.Up] = new FastKey(FastKeys.Up, InitKey(keyTable, FastKeys.Up, Keys.Up));
                fastKeys[FastKeys.Down] = new FastKey(FastKeys.Down, InitKey(keyTable, FastKeys.Down, Keys.Down));
                // F1Key to F4Key hold the bare function keys with no modifier bits. They do not
                // equal the Control- or Alt-modified F-key defaults used in the dialog groups.
                fastKeys[FastKeys.F1Key] = new FastKey(FastKeys.F1Key, InitKey(keyTable, FastKeys.F1Key, Keys.F1));
                fastKeys[FastKeys.F2Key] = new FastKey(FastKeys.F2Key, InitKey(keyTable, FastKeys.F2Key, Keys.F2));
                fastKeys[FastKeys.F3Key] = new FastKey(FastKeys.F3Key, InitKey(keyTable, FastKeys.F3Key, Keys.F3));
                fastKeys[FastKeys.F4Key] = new FastKey(FastKeys.F4Key, InitKey(keyTable, FastKeys.F4Key, Keys.F4));
                // PageUp and PageDown are the same enum values as Prior and Next. These scroll
                // defaults therefore equal the DialogListViewCurrency and DialogListViewNumber
                // defaults.
                fastKeys[FastKeys.ScrollUp] = new FastKey(FastKeys.ScrollUp, InitKey(keyTable, FastKeys.ScrollUp, Keys.PageUp));
                fastKeys[FastKeys.ScrollDown] = new FastKey(FastKeys.ScrollDown, InitKey(keyTable, FastKeys.ScrollDown, Keys.PageDown));
                fastKeys[FastKeys.MoveUp] = new FastKey(FastKeys.MoveUp, InitKey(keyTable, FastKeys.MoveUp, Keys.Up));
                fastKeys[FastKeys.MoveDown] = new FastKey(FastKeys.MoveDown, InitKey(keyTable, FastKeys.MoveDown, Keys.Down));
                // MoveLeft and MoveRight use the plain arrows, completing the four-way movement
                // set with MoveUp and MoveDown.
                fastKeys[FastKeys.MoveLeft] = new FastKey(FastKeys.MoveLeft, InitKey(keyTable, FastKeys.MoveLeft, Keys.Left));
                fastKeys[FastKeys.MoveRight] = new FastKey(FastKeys.MoveRight, InitKey(keyTable, FastKeys.MoveRight, Keys.Right));
                // FirstAction defaults to Return and SecondAction to Escape. These are the last
                // slots Init writes before it returns.
                fastKeys[FastKeys.FirstAction] = new FastKey(FastKeys.FirstAction, InitKey(keyTable, FastKeys.FirstAction, Keys.Return));
                fastKeys[FastKeys.SecondAction] = new FastKey(FastKeys.SecondAction, InitKey(keyTable, FastKeys.SecondAction, Keys.Escape));
            }
            #endregion
        }

        #endregion
    }
}
