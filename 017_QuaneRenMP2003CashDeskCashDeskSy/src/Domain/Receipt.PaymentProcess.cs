/*
 * Validates and records payments on a receipt, and drives bank terminal payments from start to
 * completion. Payment checks the receipt state, the per-type stop rules in the cash profile,
 * cashier permissions, fiscal/non-fiscal mixing and sum limits. It then either stores the payment,
 * adds it as a bonus payment, or passes it to a bank terminal. A terminal payment is kept in
 * paymentInProcess, started by PaymentBankTerminal and finished in PaymentSuccess or
 * ShowBankTerminalError. blockPayment is set while a terminal manager is running, and Payment
 * rejects new payments until one of those two methods clears it. State-changing members take the
 * status-change block and raise OnStatusChanged once when they took it, while ClearPayment resets
 * all payment-related state of the receipt.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Collections.Generic;

using QuaneRen.Globals.Units;
using Log = QuaneRen.Globals.Log;

using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;

using TS = System.TimeSpan;
using DT = System.DateTime;

using QuaneRen.MP2003.Globals.CashDesk.MessageService;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
    /// <summary>
    /// Класс, описывающий состояние и основные объекты чека.
    /// </summary>
    public partial class Receipt : IReceiptPrint, IPayment
    {
        /// <summary>
        /// Оплата.
        /// </summary>
        /// <param name="newPayment">Новый платеж.</param>
        /// <param name="permissionNulabel">Индикатор наличия дополнительных прав на оплату.</param>
        /// <returns>Результат выполнения.</returns>
        private bool Payment(PaymentData newPayment, bool permissionNulabel = false)
        {
            // inEvent is true only when this call took the status-change block; only then does the
            // method release it and raise OnStatusChanged, and the finally block releases it again
            // on every exit path, including early returns.
            bool inEvent = BlockStatusChanged();
            // The profile is captured once for the stop and limit checks; a few checks below read
            // CurrentCashProfile or domainCommon.CurrentCashProfile directly instead.
            CashProfile cashProfile = domainCommon.CurrentCashProfile;

            try
            {
                // Rejects without a failure event or message while operations are blocked, when
                // the receipt is not open, or while a bank terminal payment is pending
                // (blockPayment is true).
                if (OperationsBlocked || !IsOpen || blockPayment)
                {
                    return false;
                }

                // One table carries the receipt and the payment to every event of this call. Each
                // failure branch adds ECD_Message exactly once before sending
                // ECD_AfterReceiptPaymentFailure and returning, so Hashtable.Add never meets a
                // duplicate key; on success the same table goes with ECD_AfterReceiptPayment.
                Hashtable htEvent = new Hashtable();
                htEvent.Add(CashDeskEventInfo.ECD_ReceiptId, this);
                htEvent.Add(CashDeskEventInfo.ECD_Payment, newPayment);
                // The before-event is sent ahead of all checks, so listeners also see attempts
                // that are rejected afterwards.
                EventCenter.SendEvent(CashDeskEvents.ECD_BeforeReceiptPayment, htEvent);

                // A second payment is refused while another one is still being processed, and the
                // cashier is told why.
                if (IsPaymenting)
                {
                    htEvent.Add(CashDeskEventInfo.ECD_Message, CashDeskSysStrings.GetString("SIsPaymenting"));
                    EventCenter.SendEvent(CashDeskEvents.ECD_AfterReceiptPaymentFailure, htEvent);
                    domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString("SIsPaymenting"));
                    return false;
                }

                //проверяем на возможность использования вида оплаты бонусной картой
                if (CurrentCashProfile.Parameters[CashPvg.ReceiptPaymentReadDiscountCardBeforePayment])
                {
                    // With the profile flag on, bonus-type and non-cash payments are refused when
                    // the receipt discount's client card is not marked DCardIsPayment; with no
                    // discount or no client the check passes.
                    if (IsBonusPaymentType(newPayment.PaymentType) ||
                        newPayment.PaymentType == CashDeskPaymentType.NonCashPayment)
                    {
                        if (ReceiptDiscount != null && ReceiptDiscount.Client != null &&
                            !ReceiptDiscount.Client.DCardIsPayment)
                        {
                            htEvent.Add(CashDeskEventInfo.ECD_Message, CashDeskSysStrings.GetString("SDiscountPaymentFail4Discount"));
                            EventCenter.SendEvent(CashDeskEvents.ECD_AfterReceiptPaymentFailure, htEvent);
                            domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString("SDiscountPaymentFail4Discount"));
                            return false;
                        }
                    }
                }

                //проверяем на возможность применения запрета на вид оплаты в том же чеке
                if (Type == ReceiptType.Payment)
                {
                    // Each payment already on a sale receipt is compared with the new one, and the
                    // first conflict rejects it. New types without a case here, such as
                    // ChequePayment, BartPayment or CreditPayment, are not checked in this loop.
                    foreach (PaymentData curPayment in payments)
                    {
                        switch (newPayment.PaymentType)
                        {
                            case CashDeskPaymentType.CashPayment:
                                {
                                    // Cash after a fiscal bank terminal payment is refused when
                                    // StopBankTerminalPayment is set.
                                    if (IsBankTerminalPaymentType(curPayment.PaymentType) && !IsNoFiscalPaymentType(curPayment.PaymentType) && cashProfile.Parameters[CashPvg.StopBankTerminalPayment])
                                    {
                                        htEvent.Add(CashDeskEventInfo.ECD_Message, CashDeskSysStrings.GetString("SPaytypeStop")); ;
                                        EventCenter.SendEvent(CashDeskEvents.ECD_AfterReceiptPaymentFailure, htEvent);
                                        domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString("SPaytypeStop"));
                                        return false;
                                    }

                                    // A second cash payment is refused under
                                    // ItemReceiptPayCashStop; the text comes from the
                                    // SPaymentTypeStopM format filled with the profile string
                                    // ItemReceiptPayCashStopM.
                                    if (curPayment.PaymentType == CashDeskPaymentType.CashPayment && cashProfile.Parameters[CashPvg.ItemReceiptPayCashStop])
                                    {
                                        string strMes = string.Format(CashDeskSysStrings.GetString("SPaymentTypeStopM"), cashProfile.Parameters.GetStringParameter(CashSPvg.ItemReceiptPayCashStopM)); ;
                                        htEvent.Add(CashDeskEventInfo.ECD_Message, strMes);
                                        EventCenter.SendEvent(CashDeskEvents.ECD_AfterReceiptPaymentFailure, htEvent);
                                        domainCommon.ShowDomainMessage(MessageType.Error, strMes);
                                        return false;
                                    }

                                    break;
                                }
                            case CashDeskPaymentType.BonusPayment:
                                {
                                    // A bonus payment is refused when any bonus-type payment is
                                    // already present and BonusPaymentStop is set.
                                    if (IsBonusPaymentType(curPayment.PaymentType) && cashProfile.Parameters[CashPvg.BonusPaymentStop])
                                    {
                                        htEvent.Add(CashDeskEventInfo.ECD_Message, CashDeskSysStrings.GetString("SBonusPaytypeStop")); ;
                                        EventCenter.SendEvent(CashDeskEvents.ECD_AfterReceiptPaymentFailure, htEvent);
                                        domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString("SBonusPaytypeStop"));
                                        return false;
                                    }

                                    break;
                                }
                            case CashDeskPaymentType.NonCashPayment:
                                {
                                    // A non-cash payment is refused only when an earlier payment
                                    // is non-cash, of a non-fiscal type and NoNalStop is set.
                                    if (curPayment.PaymentType == CashDeskPaymentType.NonCashPayment && IsNoFiscalPaymentType(curPayment.PaymentType) && cashProfile.Parameters[CashPvg.NoNalStop])
                                    {
                                        htEvent.Add(CashDeskEventInfo.ECD_Message, CashDeskSysStrings.GetString("SNoNalPaymentTypeStop")); ;
                                        EventCenter.SendEvent(CashDeskEvents.ECD_AfterReceiptPaymentFailure, htEvent);
                                        domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString("SNoNalPaymentTypeStop"));
                                        return false;
                                    }

                                    break;
                                }

                            // The OtherPayment types can themselves count as bonus or bank
                            // terminal types through IsBonusPaymentType and
                            // IsBankTerminalPaymentType, so every check below is applied in turn.
                            case CashDeskPaymentType.OtherPayment1:
                            case CashDeskPaymentType.OtherPayment2:
                            case CashDeskPaymentType.OtherPayment3:
                                {
                                    if (IsBonusPaymentType(newPayment.PaymentType) && IsBonusPaymentType(curPayment.PaymentType) &&
                                     cashProfile.Parameters[CashPvg.BonusPaymentStop])
                                    {
                                        htEvent.Add(CashDeskEventInfo.ECD_Message, CashDeskSysStrings.GetString("SBonusPaytypeStop")); ;
                                        EventCenter.SendEvent(CashDeskEvents.ECD_AfterReceiptPaymentFailure, htEvent);
                                        domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString("SBonusPaytypeStop"));
                                        return false;
                                    }

                                    // A repeated OtherPayment type is refused only if its own stop
                                    // flag is set. When the flag is off, message stays empty and
                                    // nothing is rejected. For example, OtherPayment2 already paid
                                    // with OtherPayment2Stop on builds the text from PayOtherMess2
                                    // and returns false.
                                    if (curPayment.PaymentType == newPayment.PaymentType)
                                    {
                                        string message = string.Empty;
                                        if (newPayment.PaymentType == CashDeskPaymentType.OtherPayment1 && cashProfile.Parameters[CashPvg.OtherPayment1Stop])
                                        {
                                            message = string.Format(CashDeskSysStrings.GetString("SPaymentTypeStopM"), cashProfile.Parameters.GetStringParameter(CashSPvg.PayOtherMess1));
                                        }
                                        else if (newPayment.PaymentType == CashDeskPaymentType.OtherPayment2 && cashProfile.Parameters[CashPvg.OtherPayment2Stop])
                                        {
                                            message = string.Format(CashDeskSysStrings.GetString("SPaymentTypeStopM"), cashProfile.Parameters.GetStringParameter(CashSPvg.PayOtherMess2));
                                        }
                                        else if (newPayment.PaymentType == CashDeskPaymentType.OtherPayment3 && cashProfile.Parameters[CashPvg.OtherPayment3Stop])
                                        {
                                            message = string.Format(CashDeskSysStrings.GetString("SPaymentTypeStopM"), cashProfile.Parameters.GetStringParameter(CashSPvg.PayOtherMess3));
                                        }

                                        if (!string.IsNullOrEmpty(message))
                                        {
                                            htEvent.Add(CashDeskEventInfo.ECD_Message, message); ;
                                            EventCenter.SendEvent(CashDeskEvents.ECD_AfterReceiptPaymentFailure, htEvent);
                                            domainCommon.ShowDomainMessage(MessageType.Error, message);
                                            return false;
                                        }
                                    }

                                    // Two fiscal bank terminal payments on one receipt are refused
                                    // under StopBankTerminalPayment.
                                    if (IsBankTerminalPaymentType(newPayment.PaymentType) && !IsNoFiscalPaymentType(newPayment.PaymentType) && 
                                        IsBankTerminalPaymentType(curPayment.PaymentType) && !IsNoFiscalPaymentType(curPayment.PaymentType) && 
                                        cashProfile.Parameters[CashPvg.StopBankTerminalPayment])
                                    {
                                        htEvent.Add(CashDeskEventInfo.ECD_Message, CashDeskSysStrings.GetString("SPaytypeStop")); ;
                                        EventCenter.SendEvent(CashDeskEvents.ECD_AfterReceiptPaymentFailure, htEvent);
                                        domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString("SPaytypeStop"));
                                        return false;
                                    }

                                    // Two non-fiscal bank terminal payments are refused under
                                    // NoNalStop.
                                    if (IsBankTerminalPaymentType(newPayment.PaymentType) && IsNoFiscalPaymentType(newPayment.PaymentType) &&
                                        IsBankTerminalPaymentType(curPayment.PaymentType) && IsNoFiscalPaymentType(curPayment.PaymentType) &&
                                        cashProfile.Parameters[CashPvg.NoNalStop])
                                    {
                                        htEvent.Add(CashDeskEventInfo.ECD_Message, CashDeskSysStrings.GetString("SNoNalPaymentTypeStop")); ;
                                        EventCenter.SendEvent(CashDeskEvents.ECD_AfterReceiptPaymentFailure, htEvent);
                                        domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString("SNoNalPaymentTypeStop"));
                                        return false;
                                    }

                                    break;
                                }
                        }
                    }
                }

                // hasPermission starts as false, so a receipt type other than Payment, Refund or
                // Nulabel is always rejected at the permission check below.
                bool hasPermission = false;
                if (Type == ReceiptType.Payment)
                {
                    // Sale receipts check the sale permission for the payment type. Undefined is
                    // rejected with its own message, and types without a case get no permission.
                    switch (newPayment.PaymentType)
                    {
                        case CashDeskPaymentType.BonusPayment:
                            hasPermission = domainCommon.CheckPermission(CashierPermissions.FulfillBonusCheque);
                            break;

                        case CashDeskPaymentType.CashPayment:
                            hasPermission = domainCommon.CheckPermission(CashierPermissions.FulfillCashCheque);
                            break;

                        case CashDeskPaymentType.NonCashPayment:
                            hasPermission = domainCommon.CheckPermission(CashierPermissions.NoNalPaymentType);
                            break;

                        case CashDeskPaymentType.ChequePayment:
                            hasPermission = domainCommon.CheckPermission(CashierPermissions.ChequePayment);
                            break;

                        case CashDeskPaymentType.BartPayment:
                            hasPermission = domainCommon.CheckPermission(CashierPermissions.FulfillCardCheque);
                            break;
                        case CashDeskPaymentType.CreditPayment:
                            hasPermission = domainCommon.CheckPermission(CashierPermissions.CreditPayment);
                            break;
                        case CashDeskPaymentType.OtherPayment1:
                            hasPermission = domainCommon.CheckPermission(CashierPermissions.OtherPayment1Permission);
                            break;
                        case CashDeskPaymentType.OtherPayment2:
                            hasPermission = domainCommon.CheckPermission(CashierPermissions.OtherPayment2Permission);
                            break;
                        case CashDeskPaymentType.OtherPayment3:
                            hasPermission = domainCommon.CheckPermission(CashierPermissions.OtherPayment3Permission);
                            break;
                        case CashDeskPaymentType.Undefined:
                            htEvent.Add(CashDeskEventInfo.ECD_Message, CashDeskSysStrings.GetString("SPaymentTypeNotSupported"));
                            EventCenter.SendEvent(CashDeskEvents.ECD_AfterReceiptPaymentFailure, htEvent);
                            domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString("SPaymentTypeNotSupported"));
                            return false;
                        default:
                            hasPermission = false;
                            break;
                    }
                }
                else if (Type == ReceiptType.Refund)
                {
                    // Refund receipts use the refund variant of each permission, with the same
                    // handling of Undefined and unlisted types.
                    switch (newPayment.PaymentType)
                    {
                        case CashDeskPaymentType.BonusPayment:
                            hasPermission = domainCommon.CheckPermission(CashierPermissions.FulfillBonusRefundCheque);
                            break;
                        case CashDeskPaymentType.CashPayment:
                            hasPermission = domainCommon.CheckPermission(CashierPermissions.FulfillCashRefundCheque);
                            break;
                        case CashDeskPaymentType.NonCashPayment:
                            hasPermission = domainCommon.CheckPermission(CashierPermissions.NoNalRefundPaymentType);
                            break;
                        case CashDeskPaymentType.ChequePayment:
                            hasPermission = domainCommon.CheckPermission(CashierPermissions.ChequeRefundPayment);
                            break;
                        case CashDeskPaymentType.BartPayment:
                            hasPermission = domainCommon.CheckPermission(CashierPermissions.FulfillCardRefundCheque);
                            break;
                        case CashDeskPaymentType.CreditPayment:
                            hasPermission = domainCommon.CheckPermission(CashierPermissions.CreditRefundPayment);
                            break;
                        case CashDeskPaymentType.OtherPayment1:
                            hasPermission = domainCommon.CheckPermission(CashierPermissions.OtherPayment1RefundPermission);
                            break;
                        case CashDeskPaymentType.OtherPayment2:
                            hasPermission = domainCommon.CheckPermission(CashierPermissions.OtherPayment2RefundPermission);
                            break;
                        case CashDeskPaymentType.OtherPayment3:
                            hasPermission = domainCommon.CheckPermission(CashierPermissions.OtherPayment3RefundPermission);
                            break;
                        case CashDeskPaymentType.Undefined:
                            htEvent.Add(CashDeskEventInfo.ECD_Message, CashDeskSysStrings.GetString("SPaymentTypeNotSupported"));
                            EventCenter.SendEvent(CashDeskEvents.ECD_AfterReceiptPaymentFailure, htEvent);
                            domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString("SPaymentTypeNotSupported"));
                            return false;
                        default:
                            hasPermission = false;
                            break;
                    }
                }
                else if (Type == ReceiptType.Nulabel)
                {
                    // For Nulabel receipts the caller decides through permissionNulabel; no
                    // cashier permission is checked.
                    hasPermission = permissionNulabel;
                }

                // A missing permission sends the failure event but shows no domain message.
                if (!hasPermission)
                {
                    htEvent.Add(CashDeskEventInfo.ECD_Message, CashDeskSysStrings.GetString("NoPermissionForOperation"));
                    EventCenter.SendEvent(CashDeskEvents.ECD_AfterReceiptPaymentFailure, htEvent);
                    return false;
                }

                // The cashier id is written into the caller's PaymentData before the remaining
                // checks, so it stays set even if the payment is rejected below.
                newPayment.CashierId = domainCommon.CurrentCashierId;

                if (!IsOpen)
                {
                    htEvent.Add(CashDeskEventInfo.ECD_Message, CashDeskSysStrings.GetString("ReceiptClosed"));
                    EventCenter.SendEvent(CashDeskEvents.ECD_AfterReceiptPaymentFailure, htEvent);
                    domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString("ReceiptClosed"));
                    return false;
                }

                // A bonus payment on a sale may not exceed RestBonusPayment; the message appends
                // the remaining allowance formatted as currency in the current culture.
                if (Type == ReceiptType.Payment && IsBonusPaymentType(newPayment.PaymentType)
                    && newPayment.Summa > RestBonusPayment)
                {
                    string msg = CashDeskSysStrings.GetString("SBonusPayError1") + RestBonusPayment.ToString("C");
                    htEvent.Add(CashDeskEventInfo.ECD_Message, msg);
                    EventCenter.SendEvent(CashDeskEvents.ECD_AfterReceiptPaymentFailure, htEvent);
                    domainCommon.ShowDomainMessage(MessageType.Error, msg);
                    return false;
                }

                // Fiscal and non-fiscal payments are never mixed on one receipt. For example, cash
                // already paid plus a new payment of a non-fiscal type gives PaySystemsError; with
                // no payments yet the loop passes.
                foreach (PaymentData p in payments)
                {
                    if ((IsNoFiscalPaymentType(newPayment.PaymentType) && !IsNoFiscalPaymentType(p.PaymentType))
                        || !IsNoFiscalPaymentType(newPayment.PaymentType) && IsNoFiscalPaymentType(p.PaymentType))
                    {
                        htEvent.Add(CashDeskEventInfo.ECD_Message, CashDeskSysStrings.GetString("PaySystemsError"));
                        EventCenter.SendEvent(CashDeskEvents.ECD_AfterReceiptPaymentFailure, htEvent);
                        domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString("PaySystemsError"));
                        return false;
                    }
                }

                // The underpayment rule applies when the profile does not allow partial payment,
                // when a refund does not allow several refund payments, or when the new payment is
                // non-fiscal. By operator precedence this reads A || ((B && C) || D).
                if (!cashProfile.Parameters[CashPvg.ChequeCanBeGreaterOrEqualToPayment] ||
                    (Type == ReceiptType.Refund && !domainCommon.CurrentCashProfile.Parameters[CashPvg.AllowMultipleRefundPayment]
                    || IsNoFiscalPaymentType(newPayment.PaymentType)))
                {
                    //Сумма платежа не может быть меньше суммы чека
                    if ((newPayment.Summa < RestSum) &&
                        !IsBonusPaymentType(newPayment.PaymentType))
                    {
                        htEvent.Add(CashDeskEventInfo.ECD_Message, CashDeskSysStrings.GetString("SPaySumError"));
                        EventCenter.SendEvent(CashDeskEvents.ECD_AfterReceiptPaymentFailure, htEvent);
                        domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString("SPaySumError"));
                        return false;
                    }
                }

                // An overpayment (Summa > RestSum) is refused when several payments are allowed or
                // the type is a bank terminal, unless it is a bonus payment on a refund or Nulabel
                // receipt. It is also refused for a non-bonus refund that allows several refund
                // payments. A payment that is not a bank terminal type, with AllowMultiplePayment
                // off, on a sale may exceed RestSum.
                if (((cashProfile.Parameters[CashPvg.AllowMultiplePayment]
                    || IsBankTerminalPaymentType(newPayment.PaymentType))
                    && ((!IsBonusPaymentType(newPayment.PaymentType)
                    || (Type != ReceiptType.Refund && Type != ReceiptType.Nulabel)) && (newPayment.Summa > RestSum)))
                || (newPayment.Summa > RestSum && Type == ReceiptType.Refund && cashProfile.Parameters[CashPvg.AllowMultipleRefundPayment] &&
                !IsBonusPaymentType(newPayment.PaymentType)))
                {
                    htEvent.Add(CashDeskEventInfo.ECD_Message, CashDeskSysStrings.GetString("SPaySumError1"));
                    EventCenter.SendEvent(CashDeskEvents.ECD_AfterReceiptPaymentFailure, htEvent);
                    domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString("SPaySumError1"));
                    return false;
                }

                // A zero-sum payment is not stored, but it still runs the notification and print
                // steps below, which lets a zero-sum receipt be closed.
                if (newPayment.Summa != new Money(0))
                {
                    // Bank terminal payments return true as soon as the terminal has been started.
                    // Recording, ECD_AfterReceiptPayment and printing happen later in
                    // PaymentSuccess, and blockPayment keeps further payments out meanwhile.
                    if (IsBankTerminalPaymentType(newPayment.PaymentType))
                    {
                        SetPaymentProcess(newPayment);
                        PaymentBankTerminal();
                        ShowPaymentInfoOnPrinter();

                        if (inEvent)
                        {
                            ReleaseStatusChanged();
                            OnStatusChanged();
                        }

                        return true;
                    }
                    else if (IsBonusPaymentType(newPayment.PaymentType))
                    {
                        // Bonus payments go through AddBonusPayment instead of the payments list.
                        // The current type then returns to the first configured payment type, or
                        // Undefined if none is configured.
                        AddBonusPayment(newPayment);
                        if (usesPaymentTypes.Count > 0)
                        {
                            currentPaymentType =
                                (CashDeskPaymentType)usesPaymentTypes[0];
                        }
                        else
                        {
                            currentPaymentType = CashDeskPaymentType.Undefined;
                        }
                    }
                    else
                    {
                        // Writes to payments are done under _syncPayment, the same lock used by
                        // PaymentSuccess and ClearPayment.
                        lock (_syncPayment)
                        {
                            payments.Add(newPayment);
                        }

                        if (usesPaymentTypes.Count > 0)
                        {
                            currentPaymentType =
                                (CashDeskPaymentType)usesPaymentTypes[0];
                        }
                        else
                        {
                            currentPaymentType = CashDeskPaymentType.Undefined;
                        }
                    }
                }

                // The stored or zero payment is shown on the printer display, and status listeners
                // are told once before printing starts.
                ShowPaymentInfoOnPrinter();
                if (inEvent)
                {
                    ReleaseStatusChanged();
                    OnStatusChanged();
                }

                // On a zero-sum receipt a zero payment of the current type is added if none
                // exists, so the printed receipt has a payment record. Otherwise the receipt
                // prints once PaymentedSum reaches ReceiptSum; for example, with ReceiptSum 1000,
                // payments of 600 and then 400 print on the second call.
                if (ReceiptSum == new Money(0))
                {
                    if (payments.Count == 0)
                    {
                        PaymentData pd = new PaymentData(new Money(0), CurrentPaymentType,
                            newPayment.Reason, PaymentAction.Payment, Type, null, null);
                        pd.ReceiptEnvironment = ReceiptEnvironment;
                        lock (_syncPayment)
                        {
                            payments.Add(pd);
                        }
                    }

                    timePrint = DateTime.Now;
                    PrintReceipt();
                }
                else if (PaymentedSum >= ReceiptSum)
                {
                    PrintReceipt();
                }

                // The after-event is sent for every accepted payment, even if the receipt is not
                // yet fully paid.
                EventCenter.SendEvent(CashDeskEvents.ECD_AfterReceiptPayment, htEvent);
                return true;
            }
            finally
            {
                if (inEvent)
                {
                    ReleaseStatusChanged();
                }
            }
        }

        /// <summary>
        /// Stores the pending terminal payment and clears the error and status left by an earlier
        /// terminal operation.
        /// </summary>
        private void SetPaymentProcess(PaymentData payment)
        {
            paymentInProcess = payment;
            bankTerminalErrorMessage = "";
            bankTerminalStatusMessage = "";
            bankTerminalStatusImage = null;
            bankTerminalStatusCode = "";
        }

        /// <summary>
        /// Starts the pending terminal payment. It either completes it at once through
        /// domainCommon, or gives it to the bank terminal manager, which calls this receipt back.
        /// </summary>
        private void PaymentBankTerminal()
        {
            // With nothing pending, there is nothing to send to the terminal.
            if (paymentInProcess == null)
            {
                return;
            }

            bankTerminalStatusMessage = "";
            bankTerminalStatusImage = null;
            bankTerminalStatusCode = "";

            try
            {
                // Through domainCommon the terminal call finishes before PaymentSuccess, which
                // then records the payment at once.
                if (useIDomainCommonBankTerminal)
                {
                    domainCommon.BankTerminalPayment(paymentInProcess);
                    PaymentSuccess(paymentInProcess);
                }
                else
                {
                    // Without a manager, one is only being chosen, and the payment is not sent
                    // yet. The BankTerminal setter calls this method again once a manager is set.
                    if (bankTerminalManager == null)
                    {
                        SetBankTerminalManager(paymentInProcess.TransactionTypeForBankTerminal);
                    }
                    else
                    {
                        // This receipt is passed to the manager. blockPayment stays true until
                        // PaymentSuccess or ShowBankTerminalError clears it.
                        blockPayment = true;
                        BankTerminalManager.Payment(paymentInProcess, this);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure drops the pending payment and the manager; ShowBankTerminalError
                // then stores the message and clears blockPayment.
                Log.Write(ex, this);
                paymentInProcess = null;

                ClearBankTerminalManager();
                ShowBankTerminalError(ex.Message);
            }
        }

        /// <summary>
        /// Completes the pending terminal payment: a Cancel action removes it and cancels, any
        /// other action records it and prints the receipt once it is fully paid.
        /// </summary>
        public void PaymentSuccess(PaymentData paymentData)
        {
            bool inEvent = BlockStatusChanged();
            try
            {
                // paymentInProcess is cleared just below, so a second call for the same payment
                // does nothing.
                if (paymentInProcess == null)
                {
                    return;
                }

                Hashtable htEvent = new Hashtable();
                htEvent.Add(CashDeskEventInfo.ECD_ReceiptId, this);
                htEvent.Add(CashDeskEventInfo.ECD_Payment, paymentData);
                paymentInProcess = null;
                ClearBankTerminalManager();

                // A cancelled terminal payment is removed and announced, listeners are notified,
                // and CancelPayment runs; the receipt is not printed.
                if (paymentData.PaymentAction == PaymentAction.Cancel)
                {
                    RemoveBankTerminalPayment(paymentData);
                    EventCenter.SendEvent(CashDeskEvents.ECD_AfterReceiptBankTerminalPaymentCancel,
                        htEvent);

                    if (inEvent)
                    {
                        ReleaseStatusChanged();
                        OnStatusChanged();
                    }

                    CancelPayment();
                    return;
                }

                // The confirmed payment is added through AddBankTerminalPayment and announced with
                // ECD_AfterReceiptPayment, the event that Payment skips for terminal payments.
                AddBankTerminalPayment(paymentData);
                EventCenter.SendEvent(CashDeskEvents.ECD_AfterReceiptPayment,
                    htEvent);

                // On refunds the current payment type stays as it was; other receipts return to
                // the first configured type or Undefined.
                if (Type != ReceiptType.Refund)
                {
                    if (usesPaymentTypes.Count > 0)
                    {
                        currentPaymentType =
                            (CashDeskPaymentType)usesPaymentTypes[0];
                    }
                    else
                    {
                        currentPaymentType = CashDeskPaymentType.Undefined;
                    }
                }

                ShowPaymentInfoOnPrinter();

                if (inEvent)
                {
                    ReleaseStatusChanged();
                    OnStatusChanged();
                }

                // On refund and Nulabel receipts printing waits while part of the bonus refund is
                // still open. For example, 200 to refund in bonuses with 50 done leaves 150 > 0,
                // so the method returns.
                if (Type == ReceiptType.Refund || Type == ReceiptType.Nulabel)
                {
                    if (PaymentBonusSumForRefund - BonusPaymentSum > new Money())
                    {
                        return;
                    }
                }

                // On a zero-sum receipt the terminal payment becomes the only payment if the list
                // is empty, and then the receipt is printed at once.
                if (ReceiptSum == new Money(0))
                {
                    lock (_syncPayment)
                    {
                        if (payments.Count == 0)
                        {
                            payments.Add(paymentData);
                        }
                    }

                    timePrint = DateTime.Now;
                    PrintReceipt();
                }
                else if (PaymentedSum >= ReceiptSum)
                {
                    PrintReceipt();
                }
            }
            finally
            {
                // blockPayment is cleared on every exit, including the early return when nothing
                // was pending.
                blockPayment = false;

                if (inEvent)
                {
                    ReleaseStatusChanged();
                }
            }
        }

        /// <summary>
        /// Команда очистить платежи.
        /// </summary>
        protected virtual void ClearPayment()
        {
            // Empties the payments under the same lock used for adding them, then resets the
            // discounts, modes, print flags, items, slips, environments and the current payment
            // type. isClear is set last.
            lock (_syncPayment)
            {
                payments.Clear();
            }
            couponCodes.Clear();
            discountDateTime = null;
            receiptDiscountActive = false;
            receiptBonusActive = false;
            receiptItemId = 0;
            needPayment = false;
            isPaymentMode = false;
            isPrinting = false;
            isReceiptItemInfoMode = false;
            isReceiptItemManualPriceMode = false;
            primaryReceiptPrinted = false;
            isExitPrinted = false;
            scondaryReceiptPrinted = false;
            cashIOPrinted = false;
            isAvans = false;
            avansSaved = false;
            receiptDiscount = null;
            paymentInProcess = null;
            refundReceiptReason = null;
            paymentWindowMessages2.Clear();
            bottomPrintMessages2.Clear();
            secondaryPrintMessages2.Clear();
            ExtDiscountId = null;
            ExtDiscountTransId = null;
            ReceiptEnvironment.Clear();
            ReceiptTmpEnvironment.Clear();
            SalesExtData.Clear();
            AdditionalPrintTags.Clear();
            // The current payment type goes back to the first configured type, or Undefined when
            // none is configured, as after each payment.
            if (usesPaymentTypes.Count > 0)
            {
                currentPaymentType =
                    (CashDeskPaymentType)usesPaymentTypes[0];
            }
            else
            {
                currentPaymentType = CashDeskPaymentType.Undefined;
            }
            currentReceiptItem = null;
            receiptItems.Clear();
            offlinePayments.Clear();
            postponedBarcode = null;
            bankTerminalSlips.Clear();
            bankTerminalClientSlips.Clear();
            isClear = true;
        }

        /// <summary>
        /// Stores the terminal error for BankTerminalErrorMessage, drops the manager and reopens
        /// payments by clearing blockPayment in the finally block.
        /// </summary>
        public void ShowBankTerminalError(string msg)
        {
            bool inEvent = BlockStatusChanged();
            try
            {
                bankTerminalErrorMessage = msg;
                ClearBankTerminalManager();
                if (inEvent)
                {
                    ReleaseStatusChanged();
                    OnStatusChanged();
                }
            }
            finally
            {
                blockPayment = false;

                if (inEvent)
                {
                    ReleaseStatusChanged();
                }
            }
        }

        /// <summary>
        /// Reading a non-empty message consumes it: the message and the pending payment are cleared
        /// and status listeners are told. A second read returns an empty string.
        /// </summary>
        public string BankTerminalErrorMessage
        {
            get
            {
                bool inEvent = BlockStatusChanged();
                try
                {
                    string returnValue = bankTerminalErrorMessage;
                    if (bankTerminalErrorMessage != "")
                    {
                        paymentInProcess = null;
                        bankTerminalErrorMessage = "";

                        if (inEvent)
                        {
                            ReleaseStatusChanged();
                            OnStatusChanged();
                        }
                    }

                    return returnValue;
                }
                finally
                {
                    if (inEvent)
                    {
                        ReleaseStatusChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Set by the manager's StatusMessage handler and cleared at the start of each terminal
        /// payment, as are the image and code below.
        /// </summary>
        public string BankTerminalStatusMessage
        {
            get
            {
                return bankTerminalStatusMessage;
            }
        }

        public Image BankTerminalStatusIamge
        {
            get
            {
                return bankTerminalStatusImage;
            }
        }

        public string BankTerminalStatusCode
        {
            get
            {
                return bankTerminalStatusCode;
            }
        }

        /// <summary>
        /// Client slips are only stored and saved when PrintBankTerminalSlipForBuyer is on, and
        /// other slips print at once on the primary printer. If either branch throws, the slip is
        /// queued in bankTerminalSlips and saved, even if it was meant for the client.
        /// </summary>
        public void PrintBankTerminalSlip(string slip, bool isForClient)
        {
            try
            {
                if (isForClient && CurrentCashProfile.Parameters[CashPvg.PrintBankTerminalSlipForBuyer])
                {
                    bankTerminalClientSlips.Add(new MessageInfo(slip, GetTextMaskTags()));

                    SaveReceiptSlot();
                }
                else
                {
                    PrintManager.PrintTextDoc(CreateAdditionalPrintInfo(slip), PrinterType.Primary);
                }
            }
            catch (Exception e1)
            {
                Log.Write(e1, null);
                bankTerminalSlips.Add(new MessageInfo(slip, GetTextMaskTags()));

                SaveReceiptSlot();
            }
        }
        /// <summary>
        /// Copies the message, image and code from the terminal manager's event and tells status
        /// listeners once.
        /// </summary>
        private void BankTerminalManager_StatusMessage(object sender, MessageEventArgs e)
        {
            bool inEvent = BlockStatusChanged();
            try
            {
                bankTerminalStatusMessage = e.Message;
                bankTerminalStatusImage = e.Image;
                bankTerminalStatusCode = e.Code;
                if (inEvent)
                {
                    ReleaseStatusChanged();
                    OnStatusChanged();
                }
            }
            finally
            {
                if (inEvent)
                {
                    ReleaseStatusChanged();
                }
            }
        }

        /// <summary>
        /// Selecting a terminal creates its manager, subscribes to its status messages, leaves
        /// choice mode and resumes the pending payment through PaymentBankTerminal.
        /// </summary>
        public DeviceManager.BankTerminal BankTerminal
        {
            set
            {
                Hashtable htEvent = new Hashtable();
                try
                {
                    htEvent.Add(CashDeskEventInfo.ECD_ReceiptId, this);
                    htEvent.Add(CashDeskEventInfo.ECD_BankTerminal, value);
                    EventCenter.SendEvent(CashDeskEvents.ECD_BeforeSelectBankTerminal, htEvent);

                    // Without the BankTerminal permission the pending payment is dropped and only
                    // a failure event is sent; no message is shown.
                    if (!domainCommon.CheckPermission(CashierPermissions.BankTerminal))
                    {
                        htEvent.Add(CashDeskEventInfo.ECD_Message, CashDeskSysStrings.GetString("NoPermissionForOperation"));
                        EventCenter.SendEvent(CashDeskEvents.ECD_AfterSelectBankTerminalFailure, htEvent);
                        paymentInProcess = null;
                        return;
                    }

                    
                        // The manager is taken from the DeviceManager holder for the chosen
                        // terminal, and its status events are wired before the payment is sent.
                        bankTerminalManager = DeviceManager.GetUniqueInstance().BankTerminalHolder.GetBankTerminalManager(value);
                        bankTerminalManager.StatusMessage += new BankTerminalStatusMessageEventHandler(BankTerminalManager_StatusMessage);
                        isChoiceBankTerminalMode = false;
                        PaymentBankTerminal();
                        EventCenter.SendEvent(CashDeskEvents.ECD_AfterSelectBankTerminal, htEvent);
                    
                }
                catch (MPCashDeskException ex)
                {
                    Log.Write(ex, this);
                    htEvent.Add(CashDeskEventInfo.ECD_Message, ex.Message);
                    EventCenter.SendEvent(CashDeskEvents.ECD_AfterSelectBankTerminalFailure, htEvent);
                    domainCommon.ShowDomainMessage(MessageType.Error, ex.Message);
                }
            }
        }
    }
}
