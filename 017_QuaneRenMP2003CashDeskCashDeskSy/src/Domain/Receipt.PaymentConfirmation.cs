/*
 * Handles the payment side of a receipt: it exposes session context read through domainCommon,
 * flags derived from the receipt's items, bank-terminal confirm and stop actions, and the main
 * Payment entry point. Payment only builds a PaymentData and hands it to the Payment(PaymentData,
 * bool) overload. For a refund it first returns the original receipt's bonus payments in order,
 * then a non-bonus payment. For a Nulabel receipt it reverses each offline payment not yet linked
 * as ParentPaymentData, or closes with a zero-sum ObtainingCurrency refund. The _isStartPayment
 * flag under _syncRootPayment keeps Payment from running twice at once, and finally resets it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Properties;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals.Units;
using QuaneRen.Globals.Units;
using System.Linq;
using System.Text;
using QuaneRen.Devices.BankTerminals;
using QuaneRen.Devices.Printers;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
    public partial class Receipt : IReceiptPrint, IPayment
    {
        #region Attributes

        /// <summary>
        /// Был ли произведен расчет скидок для DiscountApplyType = ApplyToDiscountCard (фоновый режим).
        /// </summary>
        public bool IsCalcDicountForDiscountCard
        {
            // Reads the backing field set by the setter below.
            get { return isCalcDicountForDiscountCard; }
            set
            {
                // The setter raises OnStatusChanged on every assignment, even when the value does
                // not change, because there is no equality check.
                isCalcDicountForDiscountCard = value;
                OnStatusChanged();
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Сторона печати.
        /// </summary>
        protected IPrintManager PrintManager
        {
            get
            {
                // The print manager is resolved on every access: the one in domainCommon wins, and
                // the DeviceManager singleton is used only while domainCommon has none, so a later
                // assignment there takes effect at once.
                if (domainCommon.PrintManager == null)
                    return DeviceManager.GetUniqueInstance().PrintManager;
                else
                    return domainCommon.PrintManager;
            }
        }

        /// <summary>
        /// ID текущей кассы
        /// </summary>
        public int CurrentCashDeskId
        {
            // This and the next two ids are read through domainCommon on each access and are not
            // cached on the receipt.
            get { return domainCommon.SessionInfo.SystemId; }
        }

        /// <summary>
        /// Идентификатор текущего кассира
        /// </summary>
        public int CurrentCashierId
        {
            get { return domainCommon.CurrentCashierId; }
        }

        /// <summary>
        /// ID текущего торгового зала
        /// </summary>
        public int CurrentSareaId
        {
            get { return domainCommon.SessionInfo.SareaId; }
        }

        /// <summary>
        /// Header.
        /// </summary>
        public IDomainCommon DomainCommon
        {
            get { return domainCommon; }
        }

        /// <summary>
        /// Флаг определяющий отложенный заказ.
        /// </summary>
        public bool IsTentativeOrder
        {
            get { return isTentativeOrder; }
            // Only this class and its subclasses may mark the receipt as a tentative order.
            protected set { isTentativeOrder = value; }
        }


        /// <summary>
        /// Внешний код заказа
        /// </summary>
        public string ExtDiscountId
        {
            get { return extDiscountId; }
            set { extDiscountId = value; }
        }


        /// <summary>
        /// Чек содержит позиции, требующие СИ/УКЗ.
        /// </summary>
        public bool IsMarkRefund
        {
            get
            {
                // Scans offlineReceiptItems rather than ReceiptItems and returns true at the first
                // item needing SI, UKZ or either; an empty list gives false.
                foreach (OfflineReceiptItem ri in offlineReceiptItems)
                {
                    if (ri.IsNeedSi || ri.IsNeedUkz || ri.IsNeedSiOrUkz)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Код транзакции
        /// </summary>
        public string ExtDiscountTransId
        {
            get { return extDiscountTransId; }
            set { extDiscountTransId = value; }
        }

        /// <summary>
        /// Бизнес-переменные чека.
        /// </summary>
        public Dictionary<Guid, object> ReceiptEnvironment
        {
            // Returns the live dictionary, not a copy; Payment assigns this same instance to every
            // PaymentData.ReceiptEnvironment it builds.
            get { return receiptEnvironment; }
        }

        /// <summary>
        /// Локальные переменные чека.
        /// </summary>
        public Dictionary<Guid, object> ReceiptTmpEnvironment
        {
            get { return receiptTmpEnvironment; }
        }

        /// <summary>
        /// Переменные у правил и подправил типа Actions.SetSalesExtData и SetSalesExtDataCommandText.
        /// </summary>
        public Dictionary<SalesExtKeys, string> SalesExtData
        {
            get { return salesExtData; }
        }

        /// <summary>
        /// Хэшь с дополнительными параметрами, которые нужно напечатать на чеке
        /// Пример, из колонки QuaneRen.dbo.CashDiscounts.AdditionalPrintTags.
        /// </summary>
        public Dictionary<string, string> AdditionalPrintTags
        {
            get { return additionalPrintTags; }
        }

        /// <summary>
        /// Чек содержит позиции с возрастным огрничением 
        /// </summary>
        /// <returns>true - содержит</returns>
        public bool HasAgeRestrictionItems
        {
            get
            {
                // ОПАС для чека возврата нужно анализировать не встоимости позиции, а по чекам ОПАС из которых был произведен возврат
                if (receiptType != ReceiptType.ReceiptEntry)
                {
                    // Any receipt type other than ReceiptEntry gives false whatever its items are.
                    return false;
                }

                foreach (ReceiptItem ri in ReceiptItems)
                {
                    if (ri.IsAgeRestriction)
                    {
                        return true;
                    }
                }

                return false;
            }
        }
        /// <summary>
        /// Чек содержит позиции с модулем ограничения выноса АПБТ
        /// </summary>
        /// <returns>true - содержит</returns>
        public bool HasAntiShopliftingDeviceItems
        {
            get
            {
                // As with the age check, only ReceiptEntry receipts are examined; every other type
                // gives false.
                if (receiptType != ReceiptType.ReceiptEntry)
                {
                    return false;
                }

                foreach (ReceiptItem ri in ReceiptItems)
                {
                    if (ri.IsAntiShopliftingDevice)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Был ли произведен расчет скидок (фоновый режим).
        /// </summary>
        public bool IsCalcDicount
        {
            get { return isCalcDicount; }
            set
            {
                // Like IsCalcDicountForDiscountCard, every assignment raises OnStatusChanged.
                isCalcDicount = value;

                OnStatusChanged();
            }
        }

        #endregion

        #region Methods

        #region PosDevices

        /// <summary>
        /// Подтверждение оплаты платежным терминалом
        /// </summary>
        public void ConfirmPayment(string confirmCode)
        {
            // The call does nothing when no payment is in process or there is no bank terminal
            // manager; no event is sent in that case.
            if (paymentInProcess == null || bankTerminalManager == null)
                return;

            // One argument table is shared by the Started, completion and Abort events, so an
            // Abort carries the Receipt and BankTerminal entries plus Message.
            Hashtable arguments = new Hashtable();
            try
            {
                arguments.Add(CashDeskEventInfo.Receipt, this);
                arguments.Add(CashDeskEventInfo.BankTerminal, BankTerminalManager.BankTerminal);
                EventCenter.SendEvent(CashDeskEvents.ConfirmPaymentStarted, arguments);

                // The permission is checked after ConfirmPaymentStarted is sent, so listeners see
                // Started followed by Abort when the cashier lacks the right, and the terminal is
                // never called.
                if (!domainCommon.CheckPermission(CashierPermissions.PRINTER_CONFIRM_ABORT_PAYMENT))
                {
                    arguments.Add(CashDeskEventInfo.Message, CashDeskSysStrings.GetString(17));
                    EventCenter.SendEvent(CashDeskEvents.ConfirmPaymentAbort, arguments);
                    return;
                }
                BankTerminalManager.ConfirmPayment(confirmCode);

                EventCenter.SendEvent(CashDeskEvents.ConfirmPayment, arguments);
            }
            catch (MPCashDeskException ex)
            {
                // Only MPCashDeskException is handled here; other exceptions leave the method
                // without an Abort event.
                Log.Write(ex, this);

                // On failure the Message entry holds MessageType.Error rather than a text. The
                // exception text reaches the cashier only through ShowBankTerminalError, after the
                // terminal manager has been cleared.
                arguments.Add(CashDeskEventInfo.Message, MessageType.Error);
                EventCenter.SendEvent(CashDeskEvents.ConfirmPaymentAbort, arguments);
                ClearBankTerminalManager();

                ShowBankTerminalError(ex.Message);
            }
        }

        /// <summary>
        /// Сброс платежа платежным терминалом.
        /// </summary>
        public void StopPayment()
        {
            // Same guard as ConfirmPayment: without a payment in process or a terminal manager,
            // nothing happens.
            if (paymentInProcess == null || bankTerminalManager == null)
                return;

            Hashtable arguments = new Hashtable();
            try
            {
                arguments.Add(CashDeskEventInfo.Receipt, this);
                arguments.Add(CashDeskEventInfo.BankTerminal, BankTerminalManager.BankTerminal);
                EventCenter.SendEvent(CashDeskEvents.StopPaymentStarted, arguments);

                // Stopping uses its own permission, PRINTER_STOP_PAYMENT, checked after
                // StopPaymentStarted has been sent.
                if (!domainCommon.CheckPermission(CashierPermissions.PRINTER_STOP_PAYMENT))
                {
                    arguments.Add(CashDeskEventInfo.Message, CashDeskSysStrings.GetString(17));
                    EventCenter.SendEvent(CashDeskEvents.StopPaymentAbort, arguments);
                    return;
                }
                BankTerminalManager.StopPayment();
                EventCenter.SendEvent(CashDeskEvents.StopPayment, arguments);
            }
            catch (MPCashDeskException ex)
            {
                // Failure handling mirrors ConfirmPayment: log, send StopPaymentAbort with
                // MessageType.Error, clear the terminal manager, then show the error text.
                Log.Write(ex, this);

                arguments.Add(CashDeskEventInfo.Message, MessageType.Error);
                EventCenter.SendEvent(CashDeskEvents.StopPaymentAbort, arguments);
                ClearBankTerminalManager();

                ShowBankTerminalError(ex.Message);
            }
        }

        /// <summary>
        /// Устанавливает тип текущей оплаты из возвратного чека
        /// </summary>
        public void SetPaymentTypeFromRefund()
        {

            // Acts only on refund receipts whose cash profile has PaymentBonusPrior set; in every
            // other case currentPaymentType is left unchanged.
            if (Type == ReceiptType.Refund && domainCommon.CurrentCashProfile.Parameters[CashPvg.PaymentBonusPrior])
            {
                PaymentData bonusPayment = null;
                // The budget is the bonus already refunded before plus the bonus already paid on
                // this receipt. Bonus payments of the original receipt are walked in order, and
                // each fully covered one is subtracted. The first one not covered is the one still
                // to refund. Example: bonus payments 300 and 200, nothing refunded before,
                // BonusPaymentSum 300: the budget 300 covers the first and drops to 0, so the 200
                // payment is selected.
                Money bonusLeftToPayDeducted = RefundedPaymentBonusForRefund + BonusPaymentSum;
                foreach (PaymentData payment in offlinePayments)
                {
                    if (IsBonusPaymentType(payment.PaymentType))
                    {
                        if (payment.Summa <= bonusLeftToPayDeducted)
                        {
                            bonusLeftToPayDeducted -= payment.Summa;
                        }
                        else
                        {
                            bonusPayment = payment;
                            break;
                        }
                    }
                }

                Money bonusLeftToPay = PaymentBonusSumForRefund - BonusPaymentSum;

                // While bonus remains to be refunded, the current type becomes the selected bonus
                // payment's type, and the method returns after raising OnStatusChanged.
                if (bonusLeftToPay > new Money(0))
                {
                    currentPaymentType = bonusPayment.PaymentType;
                    OnStatusChanged();
                    return;
                }

                // The flag turns true as soon as Payments holds any non-bonus payment. A type is
                // picked from the original receipt only while it stays false, that is, when there
                // are no payments or only bonus ones.
                bool allPaymentsBonus = false;
                foreach (PaymentData pd in Payments)
                {
                    if (IsBonusPaymentType(pd.PaymentType) == false)
                    {
                        allPaymentsBonus = true;
                        break;
                    }
                }

                if (allPaymentsBonus == false)
                {
                    foreach (PaymentData payment in offlinePayments)
                    {
                        // Picks the first non-bonus offline payment whose sum equals
                        // OriginalReceiptSum exactly; when none matches, the type is left as it
                        // was.
                        if ((IsBonusPaymentType(payment.PaymentType) == false) && payment.Summa == OriginalReceiptSum)
                        {
                            currentPaymentType = payment.PaymentType;
                            OnStatusChanged();
                            return;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Оплата чека
        /// </summary>
        public void Payment(Money sum, TxtBinInfo reason, Dictionary<int, decimal> currencySum, Dictionary<int, decimal> currencyDeliverySum)
        {
            // Records whether this call set _isStartPayment, so the finally block clears only a
            // flag this call owns. Returns taken before the lock leave another call's flag alone.
            bool isPaymentStarted = false;
            try
            {
                // These early returns happen before the flag is set, so the finally block does
                // nothing for them.
                if (OperationsBlocked || !IsOpen || blockPayment)
                {
                    return;
                }

                // Testing and setting the flag under one lock lets only one caller at a time go
                // on; any other call made while a payment runs returns at once.
                lock (_syncRootPayment)
                {
                    // Флаг проверят, происходит сейчас процесс платежа или нет. Если происходит, то прерываем.
                    if (_isStartPayment)
                        return;

                    // Выставляем флаг, что процесс платежа пошел
                    isPaymentStarted = true;
                    _isStartPayment = true;
                }

                // needPayment is cleared before the printer check, so it stays false even when the
                // printer check stops the payment.
                needPayment = false;

                // With no printer available, message 1035 is shown and no PaymentData is built.
                if (!PrintManager.CheckPrinterAvailability())
                {
                    domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString(1035));
                    return;
                }

                // A refund never uses the caller's sum blindly: bonus amounts still owed are
                // returned first, one original bonus payment per call.
                if (Type == ReceiptType.Refund)
                {
                    if (domainCommon.CurrentCashProfile.Parameters[CashPvg.PaymentBonusPrior])
                    {
                        PaymentData bonusPayment = null;
                        // Bonus is only a default; it is replaced by the type of the original
                        // bonus payment the walk selects.
                        CashDeskPaymentType bonusPaymentType = CashDeskPaymentType.Bonus;
                        // Same walk as in SetPaymentTypeFromRefund: a budget of bonus already
                        // refunded plus bonus paid here is used up by the original bonus payments
                        // in order, and the first payment it cannot cover is selected.
                        Money bonusLeftToPayDeducted = RefundedPaymentBonusForRefund + BonusPaymentSum;
                        foreach (PaymentData payment in offlinePayments)
                        {
                            if (IsBonusPaymentType(payment.PaymentType))
                            {
                                if (payment.Summa <= bonusLeftToPayDeducted)
                                {
                                    bonusLeftToPayDeducted -= payment.Summa;
                                }
                                else
                                {
                                    bonusPayment = payment;
                                    bonusPaymentType = payment.PaymentType;
                                    break;
                                }
                            }
                        }

                        Money bonusLeftToPay = PaymentBonusSumForRefund - BonusPaymentSum;
                        if (bonusLeftToPay > new Money(0))
                        {
                            // One refund step never exceeds the uncovered rest of the selected
                            // bonus payment. Example: original bonus payments 300 and 200,
                            // BonusPaymentSum 350, so 50 budget remains on the 200 payment,
                            // leaving 150. With PaymentBonusSumForRefund 600 the amount left is
                            // 250, which is cut to 150.
                            if (bonusLeftToPay > (bonusPayment.Summa - bonusLeftToPayDeducted))
                            {
                                bonusLeftToPay = bonusPayment.Summa - bonusLeftToPayDeducted;
                            }

                            // The bonus step ignores the caller's sum, reason and currency
                            // dictionaries.
                            PaymentData data = new PaymentData(bonusLeftToPay, bonusPaymentType, null, PaymentAction.Refund,
                                Type, null, null);

                            // Ставим операции, ассоциированные с платежом
                            data.CardPaymentParameters = bonusPayment?.CardPaymentParameters;
                            data.ReceiptEnvironment = ReceiptEnvironment;

                            // The second argument is false here. The Nulabel branch passes its
                            // permission-based skipAllErrors flag in this position instead.
                            Payment(data, false);
                            return;
                        }
                        else
                        {
                            // With no bonus left, the caller's sum, reason and currency amounts
                            // are refunded with the current payment type.
                            PaymentData data = new PaymentData(sum, CurrentPaymentType, reason, PaymentAction.Refund,
                                Type, currencySum, currencyDeliverySum);
                            // Ставим операции, ассоциированные с платежом
                            data.ReceiptEnvironment = ReceiptEnvironment;
                            if (IsBankTerminalPaymentType(CurrentPaymentType))
                            {
                                // A bank-terminal refund starts with default parameters: the
                                // caller's sum, empty strings and an OperationCancel transaction.
                                data.CardPaymentParameters = new PaymentParameters(sum, string.Empty, string.Empty, string.Empty, string.Empty, TransactionType.OperationCancel);
                                // The original card parameters are used only when exactly one
                                // offline payment of this non-bonus type exists, so the match is
                                // unambiguous.
                                if (!IsBonusPaymentType(CurrentPaymentType)
                                        && offlinePayments.FindAll(p => p.PaymentType == CurrentPaymentType).Count == 1)
                                {
                                    data.CardPaymentParameters = offlinePayments.FindAll(p => p.PaymentType == CurrentPaymentType)[0].CardPaymentParameters;

                                    // When Payments already holds a payment of this type for the
                                    // same sum, the parameters from the single original payment
                                    // are kept and the cancel check is skipped.
                                    bool paymentExists = false;
                                    foreach (PaymentData pd in Payments)
                                    {
                                        if ((pd.PaymentType == CurrentPaymentType) && pd.Summa == sum)
                                        {
                                            paymentExists = true;
                                            break;
                                        }
                                    }
                                    if (!paymentExists)
                                    {
                                        foreach (PaymentData payment in offlinePayments)
                                        {
                                            // The first offline payment of the current type is
                                            // used, which after the count check above is the only
                                            // one.
                                            if (payment.PaymentType == CurrentPaymentType)
                                            {
                                                data.CardPaymentParameters = payment.CardPaymentParameters;

                                                // The payment is marked as a cancel only when the
                                                // refunded sum equals the original payment and the
                                                // original receipt came from this sales area and
                                                // this system.
                                                if (payment.Summa == sum &&
                                                     DomainCommon.SessionInfo.SareaId == refundReceiptReason.SareaId &&
                                                     DomainCommon.SessionInfo.SystemId == refundReceiptReason.SystemId)
                                                {
                                                    SessionInfo sourceReceiptSessionInfo = DomainCommon.GetSeesionInfo(refundReceiptReason.SessId);
                                                    // The source session must have a known work day,
                                                    // since -1 never qualifies, and it must be the
                                                    // current one; otherwise IsCancelPayment is left as
                                                    // the original parameters hold it.
                                                    if (sourceReceiptSessionInfo.WorkDayId != -1 && 
                                                        DomainCommon.SessionInfo.WorkDayId == sourceReceiptSessionInfo.WorkDayId)
                                                    {
                                                        data.CardPaymentParameters.IsCancelPayment = true;
                                                    }
                                                }
                                                break;
                                            }
                                        }
                                    }
                                }
                            }

                            Payment(data, false);
                            return;
                        }
                    }
                    else
                    {
                        // Without bonus priority the same bonus walk runs first, and a single
                        // bank-terminal payment is also looked up.
                        PaymentData bonusPayment = null;
                        PaymentData bankTerminalPayment = null;
                        CashDeskPaymentType bonusPaymentType = CashDeskPaymentType.Bonus;
                        Money bonusLeftToPayDeducted = RefundedPaymentBonusForRefund + BonusPaymentSum;
                        foreach (PaymentData payment in offlinePayments)
                        {
                            if (IsBonusPaymentType(payment.PaymentType))
                            {
                                if (payment.Summa <= bonusLeftToPayDeducted)
                                {
                                    bonusLeftToPayDeducted -= payment.Summa;
                                }
                                else
                                {
                                    bonusPayment = payment;
                                    bonusPaymentType = payment.PaymentType;
                                    break;
                                }
                            }
                        }
                        // bankTerminalPayment ends up set only when the original receipt has
                        // exactly one non-bonus bank-terminal payment. Finding a second one resets
                        // it to null and stops the search.
                        foreach (PaymentData pd in offlinePayments)
                        {
                            if (IsBankTerminalPaymentType(pd.PaymentType) && !IsBonusPaymentType(pd.PaymentType))
                            {
                                if (bankTerminalPayment != null)
                                {
                                    bankTerminalPayment = null;
                                    break;
                                }
                                bankTerminalPayment = pd;
                            }
                        }

                        Money bonusLeftToPay = PaymentBonusSumForRefund - BonusPaymentSum;
                        // The bonus step, with its cap, is the same as in the bonus-priority
                        // branch.
                        if (bonusLeftToPay > new Money(0))
                        {
                            if (bonusLeftToPay > (bonusPayment.Summa - bonusLeftToPayDeducted))
                            {
                                bonusLeftToPay = bonusPayment.Summa - bonusLeftToPayDeducted;
                            }

                            PaymentData data = new PaymentData(bonusLeftToPay, bonusPaymentType, null, PaymentAction.Refund,
                                Type, null, null);

                            // Ставим операции, ассоциированные с платежом
                            data.CardPaymentParameters = bonusPayment?.CardPaymentParameters;
                            data.ReceiptEnvironment = ReceiptEnvironment;

                            Payment(data, false);
                            return;
                        }
                        else if (sum > new Money(0) || ReceiptSum == new Money(0) || Payments.Length != 0)
                        {
                            // The first non-bonus offline payment in order supplies the type and
                            // reason, and the caller's sum is refunded under them; only one
                            // PaymentData is sent per call.
                            foreach (PaymentData pd in offlinePayments.ToArray())
                            {
                                if (IsBonusPaymentType(pd.PaymentType) == false)
                                {
                                    PaymentData data = new PaymentData(sum, pd.PaymentType, pd.Reason, PaymentAction.Refund,
                                        Type, currencySum, currencyDeliverySum);

                                    if (IsBankTerminalPaymentType(pd.PaymentType))
                                    {
                                        // Ставим операции, ассоциированные с платежом
                                        data.CardPaymentParameters = bankTerminalPayment?.CardPaymentParameters;

                                        if (pd.Summa == sum &&
                                            DomainCommon.SessionInfo.SareaId == refundReceiptReason.SareaId &&
                                            DomainCommon.SessionInfo.SystemId == refundReceiptReason.SystemId)
                                        {
                                            SessionInfo sourceReceiptSessionInfo = DomainCommon.GetSeesionInfo(refundReceiptReason.SessId);
                                            // The cancel mark follows the same area, system and
                                            // work-day rules as in the bonus-priority branch. The
                                            // added null check covers the case where no unique
                                            // bank-terminal payment was found.
                                            if (sourceReceiptSessionInfo.WorkDayId != -1 &&
                                                DomainCommon.SessionInfo.WorkDayId == sourceReceiptSessionInfo.WorkDayId && data.CardPaymentParameters != null)
                                            {
                                                data.CardPaymentParameters.IsCancelPayment = true;
                                            }
                                        }
                                    }

                                    // Ставим операции, ассоциированные с платежом
                                    data.ReceiptEnvironment = ReceiptEnvironment;

                                    Payment(data, false);
                                    return;
                                }
                            }
                            // Reached only when the original receipt has no non-bonus payment at
                            // all; message 1159 is shown.
                            domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString(1159));
                            return;
                        }
                        return;
                    }
                }
                else if (Type == ReceiptType.Nulabel)
                {
                    // Cashiers holding this permission get skipAllErrors passed to every reversal
                    // made below.
                    bool skipAllErrors = domainCommon.CheckPermission(CashierPermissions.SI_NULABEL_NEGATIVE_ERRORS_ALLOWED);
                    // Equal counts mean every offline payment already has a counterpart, so the
                    // annulment is closed with a zero-sum ObtainingCurrency refund.
                    if (payments.Count == offlinePayments.Count)
                    {
                        // завершаем аннулирование сбросом наличных на 0 рублей
                        PaymentData data = new PaymentData(new Money(0), CashDeskPaymentType.ObtainingCurrency, null,
                            PaymentAction.Refund, Type, null, null);

                        data.ReceiptEnvironment = ReceiptEnvironment;

                        Payment(data, skipAllErrors);
                    }
                    else
                    // Создаётся копия массива, потому что в процессе Payment может изменится здесь offlinePayments
                    foreach (PaymentData offinePayment in offlinePayments.ToArray())
                    {
                        // An offline payment is skipped when some payment already has it as
                        // ParentPaymentData (compared with ==), so repeated calls do not reverse
                        // it twice.
                        if (!new List<PaymentData>(Payments).Exists(obj => obj.ParentPaymentData == offinePayment))
                        {
                            // A payment still running stops the loop; the remaining offline
                            // payments are left for a later call, which the ParentPaymentData
                            // check lets resume.
                            if (IsPaymenting)
                                return;

                            // CurrentPaymentType follows each reversed payment in turn and stays
                            // at the last one processed.
                            CurrentPaymentType = offinePayment.PaymentType;
                            Money paymentSum = offinePayment.Summa;

                            // взаиморасчёт можно отменить не всегда, поэтому адаптируем сумму возврата 
                            // под сумму оставшейся оплаты (которую не надо списывать уже с клиента)
                            if (offinePayment.PaymentType == CashDeskPaymentType.Cash && SumForPayment < paymentSum)
                            {
                                // Example: a cash payment of 1000 with only 400 left in
                                // SumForPayment is reversed as 400.
                                paymentSum = SumForPayment;
                            }

                            PaymentData data = new PaymentData(paymentSum, offinePayment.PaymentType,
                                offinePayment.Reason, PaymentAction.Refund, Type, offinePayment.CurrencySumms, offinePayment.CurrencyChangeSumms);

                            data.ReceiptEnvironment = ReceiptEnvironment;

                            // Поставили операции, ассоциированные с платежом
                            if (offinePayment.CardPaymentParameters != null)
                            {
                                data.CardPaymentParameters = offinePayment.CardPaymentParameters;
                                // Any reversed payment that carried card parameters is always sent
                                // as a cancel.
                                data.CardPaymentParameters.IsCancelPayment = true;
                            }
                            // This link is what the check above uses to recognise the payment as
                            // already reversed.
                            data.ParentPaymentData = offinePayment;

                            Payment(data, skipAllErrors);
                        }
                    }
                    // An annulment never falls through to the regular payment below.
                    return;
                }

                // Every other receipt type records a plain PaymentAction.Payment with exactly the
                // caller's sum, type, reason and currency amounts.
                PaymentData pdata = new PaymentData(sum, CurrentPaymentType, reason, PaymentAction.Payment,
                    Type, currencySum, currencyDeliverySum);

                pdata.ReceiptEnvironment = ReceiptEnvironment;

                Payment(pdata, false);
            }
            finally
            {
                // Only the call that set the flag clears it, under the same lock, so the next
                // payment can start even after an exception or an early return.
                if (isPaymentStarted)
                {
                    lock (_syncRootPayment)
                    {
                        // Сбрасываем флаг, что процесс завершился
                        _isStartPayment = false;
                    }
                }
            }
        }
        #endregion       
    }
}
