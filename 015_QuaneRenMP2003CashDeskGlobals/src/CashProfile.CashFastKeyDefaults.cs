/*
 * Builds the default table that ties each cash-desk action named in FastKeys to a Windows Forms
 * Keys value, either a single key or a key ORed with a modifier flag. The nested CashFastKey keeps
 * two collections per instance. The first, fastKeys, is a Hashtable from an action to a FastKey
 * object built from that same action and its key. The second, currentFastKeys, is an ArrayList
 * that the constructor leaves empty. The internal constructor fills fastKeys with one Add call per
 * action, so an action may appear only once, while many actions may share the same physical key.
 */
using System.Collections;
using System.Windows.Forms;

using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.CashDesk.Globals
{
	public sealed partial class CashProfile
	{

		public partial class CashFastKey
		{
			#region Поля
		
			/// <summary>
			/// Хранилище быстрых клавиш.
			/// </summary>
			private Hashtable fastKeys = new Hashtable();
		
			/// <summary>
			/// Хранилище отмеченных быстрых клавиш.
			/// </summary>
			private ArrayList currentFastKeys = new ArrayList();

			#endregion

			#region Конструкторы

			/// <summary>
			/// Only code in the same assembly can create this object. The field initializers run
			/// before this body, so fastKeys already holds a new, empty Hashtable when the first
			/// Add runs. Hashtable.Add throws ArgumentException when a key is already present.
			/// Listing an action twice below therefore makes the whole constructor fail, and the
			/// object never exists. Each line creates its own FastKey, so no two entries share one
			/// value object.
			/// </summary>
			internal CashFastKey()
			{				
				// Every line follows one pattern: the Hashtable key is the action, and the FastKey
				// receives the same action plus its default key. When an entry is edited or
				// copied, both occurrences of the action must be changed together, or the table
				// key and the stored object will name different actions.
				fastKeys.Add(FastKeys.AddQuantity, new FastKey(FastKeys.AddQuantity,Keys.F1));
				fastKeys.Add(FastKeys.AddWeight, new FastKey(FastKeys.AddWeight,Keys.F11));
				// Keys.D1 is the digit 1 on the main keyboard row, not NumPad1, which is a
				// separate Keys value. This same D1 is later given to several other actions, such
				// as CardPaymentCash, CashPaymentCash and the menu entries. That is allowed
				// because uniqueness is checked only on the action key.
				fastKeys.Add(FastKeys.AllSum, new FastKey(FastKeys.AllSum,Keys.D1));
				// The arrow keys Right, Left, Down and Up are handed to four authorization
				// actions, one each.
				fastKeys.Add(FastKeys.AuthorizeCardCash, new FastKey(FastKeys.AuthorizeCardCash,Keys.Right));
				fastKeys.Add(FastKeys.AuthorizeCash, new FastKey(FastKeys.AuthorizeCash,Keys.Left));
				fastKeys.Add(FastKeys.AuthorizeCheque, new FastKey(FastKeys.AuthorizeCheque,Keys.Down));
				fastKeys.Add(FastKeys.AuthorizeElements, new FastKey(FastKeys.AuthorizeElements,Keys.Up));
				fastKeys.Add(FastKeys.AuthorizeEscape, new FastKey(FastKeys.AuthorizeEscape,Keys.Escape));
				fastKeys.Add(FastKeys.AuthorizeF10, new FastKey(FastKeys.AuthorizeF10,Keys.F9));
				// AuthorizeF5 and AuthorizeF5Escape both receive Keys.F4. The Hashtable stores
				// them as two separate entries because their action keys differ.
				fastKeys.Add(FastKeys.AuthorizeF5, new FastKey(FastKeys.AuthorizeF5,Keys.F4));
				fastKeys.Add(FastKeys.AuthorizeF5Escape, new FastKey(FastKeys.AuthorizeF5Escape,Keys.F4));
				// Keys.Return and Keys.Enter have the same numeric value in Windows Forms. Either
				// name therefore gives the same stored key here and below.
				fastKeys.Add(FastKeys.AuthorizeF5Return, new FastKey(FastKeys.AuthorizeF5Return,Keys.Return));
				fastKeys.Add(FastKeys.AuthorizeF5Cancel, new FastKey(FastKeys.AuthorizeF5Cancel,Keys.Escape));
				fastKeys.Add(FastKeys.AuthorizeF5Up, new FastKey(FastKeys.AuthorizeF5Up,Keys.Down));
				fastKeys.Add(FastKeys.AuthorizeF5Down, new FastKey(FastKeys.AuthorizeF5Down,Keys.Up));
				fastKeys.Add(FastKeys.AuthorizeF5F3, new FastKey(FastKeys.AuthorizeF5F3,Keys.F3));
				fastKeys.Add(FastKeys.AuthorizeReceiptGrid, new FastKey(FastKeys.AuthorizeReceiptGrid,Keys.Return));
				fastKeys.Add(FastKeys.AuthReceiptGridEscape, new FastKey(FastKeys.AuthReceiptGridEscape,Keys.Escape));
				fastKeys.Add(FastKeys.AuthReceiptGridEsc, new FastKey(FastKeys.AuthReceiptGridEsc,Keys.F3));
				fastKeys.Add(FastKeys.BasketReceipt, new FastKey(FastKeys.BasketReceipt,Keys.F4));
				fastKeys.Add(FastKeys.CancelReceipt, new FastKey(FastKeys.CancelReceipt,Keys.F5));
				// The card-payment group uses the digit keys D1, D2, D4 and D5. The cash-payment
				// group that follows reuses D1, D2 and D4 under its own actions.
				fastKeys.Add(FastKeys.CardPaymentCash, new FastKey(FastKeys.CardPaymentCash,Keys.D1));
				fastKeys.Add(FastKeys.CardPaymentEscape, new FastKey(FastKeys.CardPaymentEscape,Keys.D2));
				fastKeys.Add(FastKeys.CardPaymentF10, new FastKey(FastKeys.CardPaymentF10,Keys.D4));
				fastKeys.Add(FastKeys.CardPaymentF5, new FastKey(FastKeys.CardPaymentF5,Keys.D5));				
				fastKeys.Add(FastKeys.CashPaymentCash, new FastKey(FastKeys.CashPaymentCash,Keys.D1));
				fastKeys.Add(FastKeys.CashPaymentEscape, new FastKey(FastKeys.CashPaymentEscape,Keys.D2));
				fastKeys.Add(FastKeys.CashPaymentF10, new FastKey(FastKeys.CashPaymentF10,Keys.D4));
				// CheckPrint is bound to the main-row digit 3 with no modifier.
				fastKeys.Add(FastKeys.CheckPrint, new FastKey(FastKeys.CheckPrint,Keys.D3));
				fastKeys.Add(FastKeys.CloseServicePlain, new FastKey(FastKeys.CloseServicePlain,Keys.Escape));
				fastKeys.Add(FastKeys.ConfigureEscape, new FastKey(FastKeys.ConfigureEscape,Keys.F3));
				fastKeys.Add(FastKeys.ConfigureGridEscape, new FastKey(FastKeys.ConfigureGridEscape,Keys.Escape));
				fastKeys.Add(FastKeys.ConfigureGridUp, new FastKey(FastKeys.ConfigureGridUp,Keys.Down));
				fastKeys.Add(FastKeys.ConfigureGridDown, new FastKey(FastKeys.ConfigureGridDown,Keys.Up));
				fastKeys.Add(FastKeys.ServiceMenuEscape, new FastKey(FastKeys.ServiceMenuEscape,Keys.Escape));
				// The service-menu entries are not added in numeric order: 5 comes first, then 1
				// to 4. Insertion order has no effect, because a Hashtable keeps no order of
				// insertion.
				fastKeys.Add(FastKeys.ServiceMenu5, new FastKey(FastKeys.ServiceMenu5,Keys.D5));
				fastKeys.Add(FastKeys.ServiceMenu1, new FastKey(FastKeys.ServiceMenu1,Keys.D1));
				fastKeys.Add(FastKeys.ServiceMenu2, new FastKey(FastKeys.ServiceMenu2,Keys.D2));
				fastKeys.Add(FastKeys.ServiceMenu3, new FastKey(FastKeys.ServiceMenu3,Keys.D3));
				fastKeys.Add(FastKeys.ServiceMenu4, new FastKey(FastKeys.ServiceMenu4,Keys.D4));
				fastKeys.Add(FastKeys.LimitsEscape, new FastKey(FastKeys.LimitsEscape,Keys.Escape));
				// Oemplus and OemMinus are the plus and minus keys on the main keyboard. They are
				// not the numeric-keypad Add and Subtract keys, which are different Keys values
				// and would not match these entries.
				fastKeys.Add(FastKeys.LimitsAccept, new FastKey(FastKeys.LimitsAccept,Keys.Oemplus));
				fastKeys.Add(FastKeys.LimitsCancel, new FastKey(FastKeys.LimitsCancel,Keys.OemMinus));
				fastKeys.Add(FastKeys.OperationsEscape, new FastKey(FastKeys.OperationsEscape,Keys.Escape));
				fastKeys.Add(FastKeys.OperationsDown, new FastKey(FastKeys.OperationsDown,Keys.Down));
				fastKeys.Add(FastKeys.OperationsUp, new FastKey(FastKeys.OperationsUp,Keys.Up));
				fastKeys.Add(FastKeys.OperationsRight, new FastKey(FastKeys.OperationsRight,Keys.Right));
				fastKeys.Add(FastKeys.OperationsLeft, new FastKey(FastKeys.OperationsLeft,Keys.Left));
				// The return, report and cash menus each reuse the digit keys from D1 upward, plus
				// Left. Each entry is kept apart by its own action key.
				fastKeys.Add(FastKeys.ReturnMenu1, new FastKey(FastKeys.ReturnMenu1,Keys.D1));
				fastKeys.Add(FastKeys.ReturnMenu2, new FastKey(FastKeys.ReturnMenu2,Keys.D2));
				fastKeys.Add(FastKeys.ReturnMenu3, new FastKey(FastKeys.ReturnMenu3,Keys.D3));
				fastKeys.Add(FastKeys.ReturnMenu4, new FastKey(FastKeys.ReturnMenu4,Keys.D4));
				fastKeys.Add(FastKeys.ReturnMenuLeft, new FastKey(FastKeys.ReturnMenuLeft,Keys.Left));
				fastKeys.Add(FastKeys.ReportMenu1, new FastKey(FastKeys.ReportMenu1,Keys.D1));
				fastKeys.Add(FastKeys.ReportMenu2, new FastKey(FastKeys.ReportMenu2,Keys.D2));
				fastKeys.Add(FastKeys.ReportMenu3, new FastKey(FastKeys.ReportMenu3,Keys.D3));
				// ReportMenuZReport and ReportMenu3 both carry Keys.D3. The table accepts this
				// because only the actions have to differ.
				fastKeys.Add(FastKeys.ReportMenuZReport, new FastKey(FastKeys.ReportMenuZReport,Keys.D3));
				fastKeys.Add(FastKeys.ReportMenu4, new FastKey(FastKeys.ReportMenu4,Keys.D4));
				fastKeys.Add(FastKeys.ReportMenuLeft, new FastKey(FastKeys.ReportMenuLeft,Keys.Left));
				fastKeys.Add(FastKeys.CashMenu1, new FastKey(FastKeys.CashMenu1,Keys.D1));
				fastKeys.Add(FastKeys.CashMenu2, new FastKey(FastKeys.CashMenu2,Keys.D2));
				fastKeys.Add(FastKeys.CashMenu3, new FastKey(FastKeys.CashMenu3,Keys.D3));
				fastKeys.Add(FastKeys.CashMenuLeft, new FastKey(FastKeys.CashMenuLeft,Keys.Left));
				fastKeys.Add(FastKeys.InformationMenu1, new FastKey(FastKeys.InformationMenu1,Keys.D1));
				// The PayWithTypes digit entries are added in the order 1, 3, 2, 4. Enumerating
				// the Hashtable does not follow insertion order in any case, so moving these lines
				// changes nothing.
				fastKeys.Add(FastKeys.PayWithTypes1, new FastKey(FastKeys.PayWithTypes1,Keys.D1));
				fastKeys.Add(FastKeys.PayWithTypes3, new FastKey(FastKeys.PayWithTypes3,Keys.D3));
				fastKeys.Add(FastKeys.PayWithTypes2, new FastKey(FastKeys.PayWithTypes2,Keys.D2));
				fastKeys.Add(FastKeys.PayWithTypes4, new FastKey(FastKeys.PayWithTypes4,Keys.D4));
				fastKeys.Add(FastKeys.PayWithTypesLeft, new FastKey(FastKeys.PayWithTypesLeft,Keys.Left));
				fastKeys.Add(FastKeys.PayWithTypesOemPlus, new FastKey(FastKeys.PayWithTypesOemPlus,Keys.Oemplus));
				fastKeys.Add(FastKeys.PayWithTypesOemMinus, new FastKey(FastKeys.PayWithTypesOemMinus,Keys.OemMinus));
				// Error gets F6 with no modifier. The Error-prefixed entries that follow use
				// Return, Escape and the arrow keys.
				fastKeys.Add(FastKeys.Error, new FastKey(FastKeys.Error,Keys.F6));
				fastKeys.Add(FastKeys.ErrorPlainF5, new FastKey(FastKeys.ErrorPlainF5,Keys.Return));
				fastKeys.Add(FastKeys.ErrorPlainEc, new FastKey(FastKeys.ErrorPlainEc,Keys.Escape));
				fastKeys.Add(FastKeys.ErrorWarningOk, new FastKey(FastKeys.ErrorWarningOk,Keys.Down));
				fastKeys.Add(FastKeys.ErrorWarningEscape, new FastKey(FastKeys.ErrorWarningEscape,Keys.Up));
				// Exit and its three variants cover Return, Escape, Down and Up.
				fastKeys.Add(FastKeys.Exit, new FastKey(FastKeys.Exit,Keys.Return));
				fastKeys.Add(FastKeys.ExitEscape, new FastKey(FastKeys.ExitEscape,Keys.Escape));
				fastKeys.Add(FastKeys.ExitDown, new FastKey(FastKeys.ExitDown,Keys.Down));
				fastKeys.Add(FastKeys.ExitUp, new FastKey(FastKeys.ExitUp,Keys.Up));
				fastKeys.Add(FastKeys.FinancesPlainF3, new FastKey(FastKeys.FinancesPlainF3,Keys.F3));
				fastKeys.Add(FastKeys.DiscountReturn, new FastKey(FastKeys.DiscountReturn,Keys.Return));
				fastKeys.Add(FastKeys.DiscountEscape, new FastKey(FastKeys.DiscountEscape,Keys.Escape));
				fastKeys.Add(FastKeys.DiscountMinus, new FastKey(FastKeys.DiscountMinus,Keys.OemMinus));
				fastKeys.Add(FastKeys.DiscountPlus, new FastKey(FastKeys.DiscountPlus,Keys.Oemplus));
				fastKeys.Add(FastKeys.DiscountSpace, new FastKey(FastKeys.DiscountSpace,Keys.Space));
				fastKeys.Add(FastKeys.DiscountDown, new FastKey(FastKeys.DiscountDown,Keys.Down));
				fastKeys.Add(FastKeys.DiscountUp, new FastKey(FastKeys.DiscountUp,Keys.Up));
				fastKeys.Add(FastKeys.DiscountCancel, new FastKey(FastKeys.DiscountCancel,Keys.Escape));
				// ReceiptCopy opens with F3. The next four ReceiptCopy entries take the usual
				// Return, Escape, Down and Up.
				fastKeys.Add(FastKeys.ReceiptCopy, new FastKey(FastKeys.ReceiptCopy,Keys.F3));
				fastKeys.Add(FastKeys.ReceiptCopyReturn, new FastKey(FastKeys.ReceiptCopyReturn,Keys.Return));
				fastKeys.Add(FastKeys.ReceiptCopyEscape, new FastKey(FastKeys.ReceiptCopyEscape,Keys.Escape));
				fastKeys.Add(FastKeys.ReceiptCopyDown, new FastKey(FastKeys.ReceiptCopyDown,Keys.Down));
				fastKeys.Add(FastKeys.ReceiptCopyUp, new FastKey(FastKeys.ReceiptCopyUp,Keys.Up));
				// EscapeCoz is the only entry in this group bound to F12. The Coz entries after it
				// use Return, Escape and the arrows.
				fastKeys.Add(FastKeys.EscapeCoz, new FastKey(FastKeys.EscapeCoz,Keys.F12));
				fastKeys.Add(FastKeys.CozReturn, new FastKey(FastKeys.CozReturn,Keys.Return));
				fastKeys.Add(FastKeys.CozEscape, new FastKey(FastKeys.CozEscape,Keys.Escape));
				fastKeys.Add(FastKeys.CozDown, new FastKey(FastKeys.CozDown,Keys.Down));
				fastKeys.Add(FastKeys.CozUp, new FastKey(FastKeys.CozUp,Keys.Up));
				// PayChange is bound to Escape and PayChangeF7 to F7. They are stored as two
				// independent actions.
				fastKeys.Add(FastKeys.PayChange, new FastKey(FastKeys.PayChange,Keys.Escape));
				fastKeys.Add(FastKeys.PayChangeF7, new FastKey(FastKeys.PayChangeF7,Keys.F7));
				fastKeys.Add(FastKeys.PayWithTypes, new FastKey(FastKeys.PayWithTypes,Keys.Return));
				fastKeys.Add(FastKeys.PayWithTypesEscape, new FastKey(FastKeys.PayWithTypesEscape,Keys.Escape));
				fastKeys.Add(FastKeys.PayWithTypesDown, new FastKey(FastKeys.PayWithTypesDown,Keys.Down));
				fastKeys.Add(FastKeys.PayWithTypesUp, new FastKey(FastKeys.PayWithTypesUp,Keys.Up));
				// Each numbered InterractiveMenuWith action is a separate table key. Several of
				// them carry the same Keys value, for example Up for both 107 and 109.
				fastKeys.Add(FastKeys.InterractiveMenuWith105, new FastKey(FastKeys.InterractiveMenuWith105,Keys.Return ));
				fastKeys.Add(FastKeys.InterractiveMenuWith106, new FastKey(FastKeys.InterractiveMenuWith106,Keys.Escape ));
				fastKeys.Add(FastKeys.InterractiveMenuWith107, new FastKey(FastKeys.InterractiveMenuWith107,Keys.Up ));
				fastKeys.Add(FastKeys.InterractiveMenuWith108, new FastKey(FastKeys.InterractiveMenuWith108,Keys.Down ));
				fastKeys.Add(FastKeys.InterractiveMenuWith109, new FastKey(FastKeys.InterractiveMenuWith109,Keys.Up ));
				fastKeys.Add(FastKeys.InterractiveMenuWith110, new FastKey(FastKeys.InterractiveMenuWith110,Keys.Down ));
				fastKeys.Add(FastKeys.InterractiveMenuWith111, new FastKey(FastKeys.InterractiveMenuWith111,Keys.Left ));
				fastKeys.Add(FastKeys.InterractiveMenuWith112, new FastKey(FastKeys.InterractiveMenuWith112,Keys.Right ));
				fastKeys.Add(FastKeys.InterractiveMenuWith44Chupa, new FastKey(FastKeys.InterractiveMenuWith44Chupa,Keys.Escape ));
				// Keys.C is the bare letter code with no Shift, Control or Alt flag. A KeyData
				// value compared with it is equal only when no modifier is held.
				fastKeys.Add(FastKeys.InterractiveMenuWith44C, new FastKey(FastKeys.InterractiveMenuWith44C,Keys.C ));
				fastKeys.Add(FastKeys.InterractiveMenuWith44F5, new FastKey(FastKeys.InterractiveMenuWith44F5,Keys.F5 ));
				fastKeys.Add(FastKeys.InterractiveMenuWith116, new FastKey(FastKeys.InterractiveMenuWith116,Keys.Up ));
				fastKeys.Add(FastKeys.InterractiveMenuWith117, new FastKey(FastKeys.InterractiveMenuWith117,Keys.Down ));
				fastKeys.Add(FastKeys.InterractiveMenuWith118, new FastKey(FastKeys.InterractiveMenuWith118,Keys.Return ));
				fastKeys.Add(FastKeys.InterractiveMenuWith119, new FastKey(FastKeys.InterractiveMenuWith119,Keys.Escape ));
				fastKeys.Add(FastKeys.SelectPriceReturn, new FastKey(FastKeys.SelectPriceReturn,Keys.Return));
				fastKeys.Add(FastKeys.SelectPriceEscape, new FastKey(FastKeys.SelectPriceEscape,Keys.Escape));
				fastKeys.Add(FastKeys.SelectPriceDown, new FastKey(FastKeys.SelectPriceDown,Keys.Down));
				fastKeys.Add(FastKeys.SelectPriceUp, new FastKey(FastKeys.SelectPriceUp,Keys.Up));
				fastKeys.Add(FastKeys.InputGridUp, new FastKey(FastKeys.InputGridUp,Keys.Up));
				fastKeys.Add(FastKeys.InputGridDown, new FastKey(FastKeys.InputGridDown,Keys.Down));
				fastKeys.Add(FastKeys.InputGridReturn, new FastKey(FastKeys.InputGridReturn,Keys.Return));
				fastKeys.Add(FastKeys.InputGridEscape, new FastKey(FastKeys.InputGridEscape,Keys.Escape));
				// Keys.Next and Keys.Prior are the Page Down and Page Up keys in Windows Forms
				// naming.
				fastKeys.Add(FastKeys.InputGridNext, new FastKey(FastKeys.InputGridNext,Keys.Next));
				fastKeys.Add(FastKeys.InputGridPrior, new FastKey(FastKeys.InputGridPrior,Keys.Prior));
				fastKeys.Add(FastKeys.InputPriceOKUp, new FastKey(FastKeys.InputPriceOKUp,Keys.Up));
				fastKeys.Add(FastKeys.InputPriceOKDown, new FastKey(FastKeys.InputPriceOKDown,Keys.Down));
				fastKeys.Add(FastKeys.InputPriceOKReturn, new FastKey(FastKeys.InputPriceOKReturn,Keys.Return));
				fastKeys.Add(FastKeys.InputPriceOKEscape, new FastKey(FastKeys.InputPriceOKEscape,Keys.Escape));
				// InputPriceOKF8 is bound to F8, while InputPriceOKF83 is bound to the main-row
				// digit 3 and not to any function key.
				fastKeys.Add(FastKeys.InputPriceOKF8, new FastKey(FastKeys.InputPriceOKF8,Keys.F8));
				fastKeys.Add(FastKeys.InputPriceOKF83, new FastKey(FastKeys.InputPriceOKF83,Keys.D3));
				// The _1 variants repeat Return and Escape, which were already given to
				// InputPriceOKReturn and InputPriceOKEscape. They still need distinct action keys,
				// or Add would throw.
				fastKeys.Add(FastKeys.InputPriceOKReturn_1, new FastKey(FastKeys.InputPriceOKReturn_1,Keys.Return));
				fastKeys.Add(FastKeys.InputPriceOKEscape_1, new FastKey(FastKeys.InputPriceOKEscape_1,Keys.Escape));
				fastKeys.Add(FastKeys.InputPriceOKRight, new FastKey(FastKeys.InputPriceOKRight,Keys.Right));
				fastKeys.Add(FastKeys.InputPriceOKLeft, new FastKey(FastKeys.InputPriceOKLeft,Keys.Left));
				fastKeys.Add(FastKeys.SelectReceiptReturn, new FastKey(FastKeys.SelectReceiptReturn,Keys.Return));
				fastKeys.Add(FastKeys.SelectReceiptEscape, new FastKey(FastKeys.SelectReceiptEscape,Keys.Escape));
				fastKeys.Add(FastKeys.SelectReceiptDown, new FastKey(FastKeys.SelectReceiptDown,Keys.Down));
				fastKeys.Add(FastKeys.SelectReceiptUp, new FastKey(FastKeys.SelectReceiptUp,Keys.Up));
				fastKeys.Add(FastKeys.SelectReceiptD2, new FastKey(FastKeys.SelectReceiptD2,Keys.D2));
				// In the Keys enum, modifiers are high-order flags (Control is 0x20000) and key
				// codes sit in the low bits. F1|Control stores one value holding both, so it
				// differs from the plain F1 given to AddQuantity.
				fastKeys.Add(FastKeys.InputReceiptF1, new FastKey(FastKeys.InputReceiptF1,Keys.F1|Keys.Control));
				fastKeys.Add(FastKeys.InputReceiptF2, new FastKey(FastKeys.InputReceiptF2,Keys.F2|Keys.Control));
				fastKeys.Add(FastKeys.InputReceiptF10, new FastKey(FastKeys.InputReceiptF10,Keys.F10|Keys.Control));
				fastKeys.Add(FastKeys.InputReceiptF11, new FastKey(FastKeys.InputReceiptF11,Keys.F11|Keys.Control));
				// The InputReceipt entries from here on are plain keys without modifiers, unlike
				// the four Control combinations just above.
				fastKeys.Add(FastKeys.InputReceiptReturn, new FastKey(FastKeys.InputReceiptReturn,Keys.Return));
				fastKeys.Add(FastKeys.InputReceiptLeft, new FastKey(FastKeys.InputReceiptLeft,Keys.Left));
				fastKeys.Add(FastKeys.InputReceiptUp, new FastKey(FastKeys.InputReceiptUp,Keys.Up));
				fastKeys.Add(FastKeys.InputReceiptDown, new FastKey(FastKeys.InputReceiptDown,Keys.Down));
				fastKeys.Add(FastKeys.InputReceiptD4, new FastKey(FastKeys.InputReceiptD4,Keys.D4));
				fastKeys.Add(FastKeys.InputReceiptEscape, new FastKey(FastKeys.InputReceiptEscape,Keys.Escape));
				fastKeys.Add(FastKeys.InputReceiptF7, new FastKey(FastKeys.InputReceiptF7,Keys.F7));
				fastKeys.Add(FastKeys.InputReceiptF8, new FastKey(FastKeys.InputReceiptF8,Keys.F8));
				fastKeys.Add(FastKeys.FinancesEscape, new FastKey(FastKeys.FinancesEscape,Keys.Escape));
				// The bitwise OR of the low flags gives a key code: RButton 0x02 | MButton 0x04 |
				// Space 0x20 = 0x26, which is Keys.Up. The stored value is therefore Control+Up.
				fastKeys.Add(FastKeys.FinancesPlainFunctions, new FastKey(FastKeys.FinancesPlainFunctions,Keys.RButton|Keys.MButton|Keys.Space|Keys.Control));
				// Back 0x08 | Space 0x20 = 0x28, which is Keys.Down, so FindBarCode is stored as
				// Control+Down.
				fastKeys.Add(FastKeys.FindBarCode, new FastKey(FastKeys.FindBarCode,Keys.Back|Keys.Space|Keys.Control));
				fastKeys.Add(FastKeys.FindBarCodeF8, new FastKey(FastKeys.FindBarCodeF8,Keys.F8));
				// FinishOZ and FinishReceipt are Control+R and Control+P. Each is one combined
				// value, not two separate keys.
				fastKeys.Add(FastKeys.FinishOZ, new FastKey(FastKeys.FinishOZ,Keys.R|Keys.Control));
				fastKeys.Add(FastKeys.FinishReceipt, new FastKey(FastKeys.FinishReceipt,Keys.P|Keys.Control));
				// FixIncomingWaybill is F10. Its St23 and Wr51 sub-actions use the digits D6 and
				// D5, and the Wr51 entries that follow use the arrows, Return, Escape and function
				// keys.
				fastKeys.Add(FastKeys.FixIncomingWaybill, new FastKey(FastKeys.FixIncomingWaybill,Keys.F10));
				fastKeys.Add(FastKeys.FixIncomingWaybillSt23, new FastKey(FastKeys.FixIncomingWaybillSt23,Keys.D6));
				fastKeys.Add(FastKeys.FixIncomingWaybillWr51, new FastKey(FastKeys.FixIncomingWaybillWr51,Keys.D5));
				fastKeys.Add(FastKeys.FixIncomingWaybillWr51Return, new FastKey(FastKeys.FixIncomingWaybillWr51Return,Keys.Return));
				fastKeys.Add(FastKeys.FixIncomingWaybillWr51Escape, new FastKey(FastKeys.FixIncomingWaybillWr51Escape,Keys.Escape));
				fastKeys.Add(FastKeys.FixIncomingWaybillWr51Down, new FastKey(FastKeys.FixIncomingWaybillWr51Down,Keys.Down));
				fastKeys.Add(FastKeys.FixIncomingWaybillWr51Up, new FastKey(FastKeys.FixIncomingWaybillWr51Up,Keys.Up));
				fastKeys.Add(FastKeys.FixIncomingWaybillWr51Accept, new FastKey(FastKeys.FixIncomingWaybillWr51Accept,Keys.Return));
				fastKeys.Add(FastKeys.FixIncomingWaybillWr51D7, new FastKey(FastKeys.FixIncomingWaybillWr51D7,Keys.D7));
				// Alt is the flag 0x40000, so this entry is stored as Alt+F11. A plain F11 does
				// not equal it.
				fastKeys.Add(FastKeys.FixIncomingWaybillWr51Warning, new FastKey(FastKeys.FixIncomingWaybillWr51Warning,Keys.F11|Keys.Alt));
				fastKeys.Add(FastKeys.FixIncomingWaybillWr51WarningEscape, new FastKey(FastKeys.FixIncomingWaybillWr51WarningEscape,Keys.Escape));
				fastKeys.Add(FastKeys.FixIncomingWaybillWr51Right, new FastKey(FastKeys.FixIncomingWaybillWr51Right,Keys.Right));
				fastKeys.Add(FastKeys.FixIncomingWaybillWr51Left, new FastKey(FastKeys.FixIncomingWaybillWr51Left,Keys.Left));
				fastKeys.Add(FastKeys.FixIncomingWaybillWr51F2, new FastKey(FastKeys.FixIncomingWaybillWr51F2,Keys.F2));
				fastKeys.Add(FastKeys.FixIncomingWaybillWr51F9, new FastKey(FastKeys.FixIncomingWaybillWr51F9,Keys.F9));
				fastKeys.Add(FastKeys.FixIncomingWaybillWr51F3, new FastKey(FastKeys.FixIncomingWaybillWr51F3,Keys.F3));
				fastKeys.Add(FastKeys.FixIncomingWaybillWr51F4, new FastKey(FastKeys.FixIncomingWaybillWr51F4,Keys.F4));
				// FixIncomingWaybillWr51F4_1 carries the same F4 as FixIncomingWaybillWr51F4 and
				// is kept as a separate action.
				fastKeys.Add(FastKeys.FixIncomingWaybillWr51F4_1, new FastKey(FastKeys.FixIncomingWaybillWr51F4_1,Keys.F4));
				fastKeys.Add(FastKeys.FixIncomingWaybillWr51F5, new FastKey(FastKeys.FixIncomingWaybillWr51F5,Keys.F5));
				fastKeys.Add(FastKeys.FixIncomingWaybillWr51F6, new FastKey(FastKeys.FixIncomingWaybillWr51F6,Keys.F6));
				// Q and W are bare letter codes with no modifier flags.
				fastKeys.Add(FastKeys.FixIncomingWaybillWr51Q, new FastKey(FastKeys.FixIncomingWaybillWr51Q,Keys.Q));
				fastKeys.Add(FastKeys.FixIncomingWaybillWr51W, new FastKey(FastKeys.FixIncomingWaybillWr51W,Keys.W));
				fastKeys.Add(FastKeys.FixIncomingWaybillWr51F10, new FastKey(FastKeys.FixIncomingWaybillWr51F10,Keys.F10));
				fastKeys.Add(FastKeys.FixIncomingWaybillWr51F7, new FastKey(FastKeys.FixIncomingWaybillWr51F7,Keys.F7));
				fastKeys.Add(FastKeys.FixIncomingWaybillWr51F8, new FastKey(FastKeys.FixIncomingWaybillWr51F8,Keys.F8));
				fastKeys.Add(FastKeys.GetInformationCardReturn, new FastKey(FastKeys.GetInformationCardReturn,Keys.Return));
				fastKeys.Add(FastKeys.GetInformationCardEscape, new FastKey(FastKeys.GetInformationCardEscape,Keys.Escape));
				fastKeys.Add(FastKeys.GetInformationCardF6, new FastKey(FastKeys.GetInformationCardF6,Keys.F6));
				fastKeys.Add(FastKeys.GetInformationCardF7, new FastKey(FastKeys.GetInformationCardF7,Keys.F7));
				fastKeys.Add(FastKeys.GetInformationCardRight, new FastKey(FastKeys.GetInformationCardRight,Keys.Right));
				// LButton 0x01 | RButton 0x02 | MButton 0x04 | Space 0x20 = 0x27, which is
				// Keys.Right. The stored value is Control+Right.
				fastKeys.Add(FastKeys.GetInformationCardLeft, new FastKey(FastKeys.GetInformationCardLeft,Keys.LButton|Keys.RButton|Keys.MButton|Keys.Space|Keys.Control));
				fastKeys.Add(FastKeys.GetInformationCardDown, new FastKey(FastKeys.GetInformationCardDown,Keys.Left));
				// LButton 0x01 | MButton 0x04 | Space 0x20 = 0x25, which is Keys.Left, giving
				// Control+Left.
				fastKeys.Add(FastKeys.GetInformationCardF6_1, new FastKey(FastKeys.GetInformationCardF6_1,Keys.LButton|Keys.MButton|Keys.Space|Keys.Control));
				fastKeys.Add(FastKeys.InformationCardSearch, new FastKey(FastKeys.InformationCardSearch,Keys.F6));
				fastKeys.Add(FastKeys.InformationCard_1, new FastKey(FastKeys.InformationCard_1,Keys.D1));
				fastKeys.Add(FastKeys.InformationCardReturn, new FastKey(FastKeys.InformationCardReturn,Keys.Return));
				fastKeys.Add(FastKeys.InformationCardListUp, new FastKey(FastKeys.InformationCardListUp,Keys.Up));
				fastKeys.Add(FastKeys.InformationCardListDown, new FastKey(FastKeys.InformationCardListDown,Keys.Down));
				fastKeys.Add(FastKeys.InformationCardListReturn, new FastKey(FastKeys.InformationCardListReturn,Keys.Return));
				fastKeys.Add(FastKeys.InformationCardEscape, new FastKey(FastKeys.InformationCardEscape,Keys.Escape));
				fastKeys.Add(FastKeys.InformationCardDown, new FastKey(FastKeys.InformationCardDown,Keys.Down));
				fastKeys.Add(FastKeys.InformationCardUp, new FastKey(FastKeys.InformationCardUp,Keys.Up));
				// Back | Space again adds up to 0x28 (Down), so this entry equals Control+Down.
				// That is the same value FindBarCode holds.
				fastKeys.Add(FastKeys.InformationCardControlBack, new FastKey(FastKeys.InformationCardControlBack,Keys.Back|Keys.Space|Keys.Control));
				// RButton | MButton | Space again adds up to 0x26 (Up), so this is Control+Up.
				// That is the same value FinancesPlainFunctions holds.
				fastKeys.Add(FastKeys.InformationCardControlR, new FastKey(FastKeys.InformationCardControlR,Keys.RButton|Keys.MButton|Keys.Space|Keys.Control));
				fastKeys.Add(FastKeys.InformationCardF6, new FastKey(FastKeys.InformationCardF6,Keys.F6));
				fastKeys.Add(FastKeys.InformationCardReturn_1, new FastKey(FastKeys.InformationCardReturn_1,Keys.Return));
				// InformationCardF2Alt is Alt+F2. It differs from the plain F2 used by
				// InformationF2 further down.
				fastKeys.Add(FastKeys.InformationCardF2Alt, new FastKey(FastKeys.InformationCardF2Alt,Keys.F2|Keys.Alt));
				fastKeys.Add(FastKeys.InformationCardS, new FastKey(FastKeys.InformationCardS,Keys.S));
				fastKeys.Add(FastKeys.InformationCardB, new FastKey(FastKeys.InformationCardB,Keys.B));
				fastKeys.Add(FastKeys.InformationCardP, new FastKey(FastKeys.InformationCardP,Keys.P));
				// The Information entries mix function keys F1 to F3 with the bare letters T and
				// P.
				fastKeys.Add(FastKeys.InformationF3, new FastKey(FastKeys.InformationF3,Keys.F3));
				fastKeys.Add(FastKeys.InformationF1, new FastKey(FastKeys.InformationF1,Keys.F1));
				fastKeys.Add(FastKeys.InformationF2, new FastKey(FastKeys.InformationF2,Keys.F2));
				fastKeys.Add(FastKeys.InformationEscape, new FastKey(FastKeys.InformationEscape,Keys.Escape));
				fastKeys.Add(FastKeys.InformationT, new FastKey(FastKeys.InformationT,Keys.T));
				fastKeys.Add(FastKeys.InformationP, new FastKey(FastKeys.InformationP,Keys.P));
				fastKeys.Add(FastKeys.InformationF3Control, new FastKey(FastKeys.InformationF3Control,Keys.F3|Keys.Control));
				// InputReceiptName takes Return, and its Escape, Down and Up variants follow. The
				// InputReceiptComment group repeats the same four keys under its own actions.
				fastKeys.Add(FastKeys.InputReceiptName, new FastKey(FastKeys.InputReceiptName,Keys.Return));
				fastKeys.Add(FastKeys.InputReceiptNameEscape, new FastKey(FastKeys.InputReceiptNameEscape,Keys.Escape));
				fastKeys.Add(FastKeys.InputReceiptNameDown, new FastKey(FastKeys.InputReceiptNameDown,Keys.Down));
				fastKeys.Add(FastKeys.InputReceiptNameUp, new FastKey(FastKeys.InputReceiptNameUp,Keys.Up));
				fastKeys.Add(FastKeys.InputReceiptCommentReturn, new FastKey(FastKeys.InputReceiptCommentReturn,Keys.Return));
				fastKeys.Add(FastKeys.InputReceiptCommentEscape, new FastKey(FastKeys.InputReceiptCommentEscape,Keys.Escape));
				fastKeys.Add(FastKeys.InputReceiptCommentDown, new FastKey(FastKeys.InputReceiptCommentDown,Keys.Down));
				fastKeys.Add(FastKeys.InputReceiptCommentUp, new FastKey(FastKeys.InputReceiptCommentUp,Keys.Up));
				// ConfirmReturn and ConfirmAccept both carry Keys.Return.
				fastKeys.Add(FastKeys.ConfirmReturn, new FastKey(FastKeys.ConfirmReturn,Keys.Return));
				fastKeys.Add(FastKeys.ConfirmAccept, new FastKey(FastKeys.ConfirmAccept,Keys.Return));
				fastKeys.Add(FastKeys.ConfirmEscape, new FastKey(FastKeys.ConfirmEscape,Keys.Escape));
				// WeightRequest and WeightRequestRepeat both use the bare W key.
				fastKeys.Add(FastKeys.WeightRequest, new FastKey(FastKeys.WeightRequest,Keys.W));
				fastKeys.Add(FastKeys.WeightRequestRepeat, new FastKey(FastKeys.WeightRequestRepeat,Keys.W));
				fastKeys.Add(FastKeys.InputReceiptNameF12, new FastKey(FastKeys.InputReceiptNameF12,Keys.F12));
				fastKeys.Add(FastKeys.MessageEscape, new FastKey(FastKeys.MessageEscape,Keys.Escape));
				fastKeys.Add(FastKeys.MessageUp, new FastKey(FastKeys.MessageUp,Keys.Up));
				fastKeys.Add(FastKeys.MessageDown, new FastKey(FastKeys.MessageDown,Keys.Down));
				fastKeys.Add(FastKeys.MessageRight, new FastKey(FastKeys.MessageRight,Keys.Right));
				fastKeys.Add(FastKeys.MessageLeft, new FastKey(FastKeys.MessageLeft,Keys.Left));
				// Divide and Multiply are numeric-keypad keys. The calculator minus and plus that
				// follow use the main-row Oem keys instead, so the keypad minus and plus keys are
				// not these values.
				fastKeys.Add(FastKeys.CalculatorDivide, new FastKey(FastKeys.CalculatorDivide,Keys.Divide));
				fastKeys.Add(FastKeys.CalculatorMultiply, new FastKey(FastKeys.CalculatorMultiply,Keys.Multiply));
				fastKeys.Add(FastKeys.CalculatorMinus, new FastKey(FastKeys.CalculatorMinus,Keys.OemMinus));
				fastKeys.Add(FastKeys.CalculatorPlus, new FastKey(FastKeys.CalculatorPlus,Keys.Oemplus));
				fastKeys.Add(FastKeys.CalculatorReturn, new FastKey(FastKeys.CalculatorReturn,Keys.Return));
				fastKeys.Add(FastKeys.CalculatorF9, new FastKey(FastKeys.CalculatorF9,Keys.F9));
				fastKeys.Add(FastKeys.CalculatorF6, new FastKey(FastKeys.CalculatorF6,Keys.F6));
				// The Debtors entries use the arrows, Return and Escape for the list. The two
				// DebtorsReceipt entries take F5 and F3.
				fastKeys.Add(FastKeys.DebtorsUp, new FastKey(FastKeys.DebtorsUp,Keys.Up));
				fastKeys.Add(FastKeys.DebtorsDown, new FastKey(FastKeys.DebtorsDown,Keys.Down));
				fastKeys.Add(FastKeys.DebtorsReturn, new FastKey(FastKeys.DebtorsReturn,Keys.Return));
				fastKeys.Add(FastKeys.DebtorsEscape, new FastKey(FastKeys.DebtorsEscape,Keys.Escape));
				fastKeys.Add(FastKeys.DebtorsReceiptF5, new FastKey(FastKeys.DebtorsReceiptF5,Keys.F5));
				fastKeys.Add(FastKeys.DebtorsReceiptF2, new FastKey(FastKeys.DebtorsReceiptF2,Keys.F3));
				// The JWExchange group takes the usual list keys plus F3.
				fastKeys.Add(FastKeys.JWExchangeUp, new FastKey(FastKeys.JWExchangeUp,Keys.Up));
				fastKeys.Add(FastKeys.JWExchangeDown, new FastKey(FastKeys.JWExchangeDown,Keys.Down));
				fastKeys.Add(FastKeys.JWExchangeReturn, new FastKey(FastKeys.JWExchangeReturn,Keys.Return));
				fastKeys.Add(FastKeys.JWExchangeEsc, new FastKey(FastKeys.JWExchangeEsc,Keys.Escape));
				fastKeys.Add(FastKeys.JWExchangeF3, new FastKey(FastKeys.JWExchangeF3,Keys.F3));
				// CardList uses the list keys plus F5.
				fastKeys.Add(FastKeys.CardListUp, new FastKey(FastKeys.CardListUp,Keys.Up));
				fastKeys.Add(FastKeys.CardListDown, new FastKey(FastKeys.CardListDown,Keys.Down));
				fastKeys.Add(FastKeys.CardListReturn, new FastKey(FastKeys.CardListReturn,Keys.Return));
				fastKeys.Add(FastKeys.CardListEscape, new FastKey(FastKeys.CardListEscape,Keys.Escape));
				fastKeys.Add(FastKeys.CardListF5, new FastKey(FastKeys.CardListF5,Keys.F5));
				fastKeys.Add(FastKeys.AdditionalMenuM, new FastKey(FastKeys.AdditionalMenuM,Keys.M));
				fastKeys.Add(FastKeys.AdditionalMenuO, new FastKey(FastKeys.AdditionalMenuO,Keys.O));
				fastKeys.Add(FastKeys.AdditionalMenuOther, new FastKey(FastKeys.AdditionalMenuOther,Keys.O));
				fastKeys.Add(FastKeys.AdditionalMenuR, new FastKey(FastKeys.AdditionalMenuR,Keys.R));
				fastKeys.Add(FastKeys.AdditionalMenuI, new FastKey(FastKeys.AdditionalMenuI,Keys.I));
				fastKeys.Add(FastKeys.AdditionalMenuUp, new FastKey(FastKeys.AdditionalMenuUp,Keys.Up));
				fastKeys.Add(FastKeys.AdditionalMenuDown, new FastKey(FastKeys.AdditionalMenuDown,Keys.Down));
				fastKeys.Add(FastKeys.AdditionalMenuReturn, new FastKey(FastKeys.AdditionalMenuReturn,Keys.Return));
				fastKeys.Add(FastKeys.AdditionalMenuP, new FastKey(FastKeys.AdditionalMenuP,Keys.P));
				// ReprintReceipt is Control+F7. ReprintReceiptD5 then takes the plain main-row
				// digit 5.
				fastKeys.Add(FastKeys.ReprintReceipt, new FastKey(FastKeys.ReprintReceipt,Keys.F7|Keys.Control));
				fastKeys.Add(FastKeys.ReprintReceiptD5, new FastKey(FastKeys.ReprintReceiptD5,Keys.D5));
				// The Prepayment group uses the bare P for its opening action and then the usual
				// list keys.
				fastKeys.Add(FastKeys.PrepaymentP, new FastKey(FastKeys.PrepaymentP,Keys.P));
				fastKeys.Add(FastKeys.PrepaymentReturn, new FastKey(FastKeys.PrepaymentReturn,Keys.Return));
				fastKeys.Add(FastKeys.PrepaymentDown, new FastKey(FastKeys.PrepaymentDown,Keys.Down));
				fastKeys.Add(FastKeys.PrepaymentUp, new FastKey(FastKeys.PrepaymentUp,Keys.Up));
				fastKeys.Add(FastKeys.PrepaymentEscape, new FastKey(FastKeys.PrepaymentEscape,Keys.Escape));
				// ShowHistory is Control+H and ShowCardBalance is Control+F4. Both are single
				// combined values with the Control flag set.
				fastKeys.Add(FastKeys.ShowHistory, new FastKey(FastKeys.ShowHistory,Keys.H|Keys.Control));
				fastKeys.Add(FastKeys.ShowCardBalance, new FastKey(FastKeys.ShowCardBalance,Keys.F4|Keys.Control));
				fastKeys.Add(FastKeys.HistoryReturn, new FastKey(FastKeys.HistoryReturn,Keys.Return));
				fastKeys.Add(FastKeys.HistoryEscape, new FastKey(FastKeys.HistoryEscape,Keys.Escape));
				fastKeys.Add(FastKeys.HistoryDown, new FastKey(FastKeys.HistoryDown,Keys.Down));
				fastKeys.Add(FastKeys.HistoryUp, new FastKey(FastKeys.HistoryUp,Keys.Up));
				// This is the last Add. After the constructor returns, fastKeys holds every
				// default binding listed above and currentFastKeys is still the empty ArrayList
				// created by its initializer.
				fastKeys.Add(FastKeys.HistoryD5, new FastKey(FastKeys.HistoryD5,Keys.D5));
			}
		
			#endregion

		}

	}
}
