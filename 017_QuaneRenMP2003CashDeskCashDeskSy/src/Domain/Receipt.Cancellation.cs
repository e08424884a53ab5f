/*
 * Computes the amounts a receipt still needs paid and cancels receipts, discounts and individual
 * payments. SumForPayment picks the amount to ask for: it caps bonus payments by the client's
 * balance, profile limits and rounding rules, and handles refunds against earlier bonus payments.
 * CancelReceipt runs a chain of checks (open state, online items, printed state, permissions),
 * then calls CancelPayment and only closes the receipt once every payment is gone. CancelPayment
 * sends each payment through per-type handlers that each ignore the types they don't own. Each
 * step raises checking, error and done events on EventCenter, and the multi-step methods bracket
 * their work with BlockStatusChanged and ReleaseStatusChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using QuaneRen.Devices.BankTerminals;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.Devices.ExtReceiptSystem;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
    public partial class Receipt : IReceiptPrint, IPayment
    {
        /// <summary>
        /// Amount to request for the current payment type. Refund receipts under the old
        /// bonus-refund parameter use a separate path. Bonus payments on sale receipts are capped
        /// by the client's balance and profile limits. Every other case returns RestSum.
        /// </summary>
        public Money SumForPayment
        {
            get
            {
                // This branch only applies when the receipt is a refund and the profile enables
                // UseOldExceptionRefundingBonus. It reads the field currentPaymentType, while the
                // sale path below reads the property CurrentPaymentType.
                if ((Type == ReceiptType.Refund) && domainCommon.CurrentCashProfile.Parameters[CashPvg.UseOldExceptionRefundingBonus])
                {
                    if (IsBonusPaymentType(currentPaymentType))
                    {
                        PaymentData bonusOfflinePayment = null;
                        CashDeskPaymentType bonusPaymentType = CashDeskPaymentType.Bonus;
                        // Running total of bonus already refunded plus bonus paid on this receipt.
                        // The loop uses it up against each earlier bonus payment in order.
                        Money refundedPaymentBonusForRefund = RefundedPaymentBonusForRefund + this.BonusPaymentSum;
                        // Finds the first bonus payment that the refunded total does not fully
                        // cover. Example: bonus payments of 300 and 500 with 400 refunded; the 300
                        // is used up and 100 is left, so the 500 payment becomes the target with
                        // 400 still refundable.
                        foreach (PaymentData offlinePayment in offlinePayments)
                        {
                            if (IsBonusPaymentType(offlinePayment.PaymentType))
                            {
                                if (offlinePayment.Summa <= refundedPaymentBonusForRefund)
                                    refundedPaymentBonusForRefund -= offlinePayment.Summa;
                                else
                                {
                                    bonusOfflinePayment = offlinePayment;
                                    bonusPaymentType = offlinePayment.PaymentType;
                                    break;
                                }
                            }
                        }
                        // Bonus still owed back: all bonus paid on the original items minus what
                        // this receipt already pays back in bonus.
                        Money sum = PaymentBonusSumForRefund - this.BonusPaymentSum;
                        if (sum > new Money(0) && bonusOfflinePayment != null)
                        {
                            // Caps the refund at what remains on the target payment. In the
                            // example above, an owed sum of 600 is cut to 400.
                            if (sum > bonusOfflinePayment.Summa - refundedPaymentBonusForRefund)
                                sum = bonusOfflinePayment.Summa - refundedPaymentBonusForRefund;

                            return sum;
                        }

                        // Nothing owed, or no partly refunded bonus payment found: nothing can be
                        // refunded in bonus.
                        return new Money(0);
                    }

                    return this.RestSum;
                }

                // On sale receipts, bonus types get special limits only when
                // WithdrawnManyAccrualPoints is on and a client is attached to the receipt
                // discount. Otherwise the plain RestBonusPayment is used.
                if (IsBonusPaymentType(CurrentPaymentType))
                {
                    if (CurrentCashProfile.Parameters[CashPvg.WithdrawnManyAccrualPoints] && ReceiptDiscount != null
                        && ReceiptDiscount.Client != null)
                    {
                        // Starting cap is the smaller of the client's bonus balance and
                        // RestBonusPayment.
                        Money maxPaymentForClient = ReceiptDiscount.Client.ClientBonusSumma > RestBonusPayment ? RestBonusPayment : ReceiptDiscount.Client.ClientBonusSumma;
                        // When bonus cannot cover the whole rest, the cap is adjusted so that
                        // RestSum minus the cap becomes a whole multiple of 100. Example: RestSum
                        // 1250 (remainder 50) and cap 730 (700 plus 30); 30 is less than 50, so
                        // the cap becomes 700 - 100 + 50 = 650, leaving 600. With cap 780 instead,
                        // 80 is at least 50, so the cap becomes 750, leaving 500.
                        if (CurrentCashProfile.Parameters[CashPvg.ApplyRoundingEotherCoin] && maxPaymentForClient < RestSum)
                        {
                            Money restCopecks = new Money(RestSum.DecimalAmount - decimal.Truncate(RestSum.DecimalAmount / 100) * 100);
                            Money clientBonusCopecks = new Money(decimal.Truncate(maxPaymentForClient.DecimalAmount / 100) * 100);
                            Money clientRestBonuses = maxPaymentForClient - clientBonusCopecks;
                            if (maxPaymentForClient > restCopecks)
                            {
                                if (clientRestBonuses >= restCopecks)
                                    maxPaymentForClient = clientBonusCopecks + restCopecks;
                                else
                                    maxPaymentForClient = clientBonusCopecks - new Money(100) + restCopecks;
                            }
                        }
                        // A positive MaxBonusSumForPayment in the profile adds a further limit;
                        // zero or less turns it off.
                        Money maxBonusSumForPayment = CurrentCashProfile.Parameters.MaxBonusSumForPayment;
                        if (maxBonusSumForPayment > new Money(0))
                        {
                            Money maxPaymentForClientCopecks = new Money(decimal.Truncate(maxPaymentForClient.DecimalAmount / 100) * 100);
                            // The limit is lowered by 100 before comparing, so that the fractional
                            // part kept in the cap can't push the total past the limit.
                            maxBonusSumForPayment -= new Money(100);//<-- для округления может появиться копейка
                            // Only the whole-hundreds part of the cap is checked against the
                            // limit, and only the excess is subtracted. Example: cap 750 and limit
                            // 500 give a lowered limit of 400; 700 is more than 400, so the cap
                            // becomes 750 - 300 = 450.
                            if (maxPaymentForClientCopecks > maxBonusSumForPayment)
                            {
                                maxPaymentForClient -= maxPaymentForClientCopecks - maxBonusSumForPayment;
                            }
                        }
                        
                        return maxPaymentForClient;
                    }
                    else
                    {
                        return this.RestBonusPayment;
                    }
                }

                return RestSum;
            }
        }

        /// <summary>
        /// Sum of item costs before discounts. A receiptType of 0 reads the live items; any other
        /// type reads the offline items loaded for the receipt.
        /// </summary>
        public Money ReceiptSumWithoutDiscount
        {
            get
            {
                Money sum = new Money(0);
                if (this.receiptType == 0)
                {
                    foreach (ReceiptItem item in this.receiptItems)
                    {
                        sum += item.Cost;
                    }
                }
                else
                {
                    foreach (OfflineReceiptItem item2 in this.offlineReceiptItems)
                    {
                        sum += item2.Cost;
                    }
                }
                return sum;
            }
        }

        /// <summary>
        /// Discount is the undiscounted total minus ReceiptSum, so it follows whichever item list
        /// ReceiptSumWithoutDiscount used.
        /// </summary>
        public Money TotalDiscount
        {
            get
            {
                return ReceiptSumWithoutDiscount - ReceiptSum;
            }
        }

        /// <summary>
        /// Bonus total, picking live or offline items by the same receiptType test as
        /// ReceiptSumWithoutDiscount.
        /// </summary>
        public Money TotalBonus
        {
            get
            {
                Money sum = new Money(0);
                if (this.receiptType == 0)
                {
                    foreach (ReceiptItem item in this.receiptItems)
                    {
                        sum += item.TotalBonusSum;
                    }
                }
                else
                {
                    foreach (OfflineReceiptItem item2 in this.offlineReceiptItems)
                    {
                        sum += item2.TotalBonusSum;
                    }
                }
                return sum;
            }
        }

        /// <summary>
        /// Totals only the non-addition live items. The CorrectlyCalcAdditionByLoyaltySys parameter
        /// chooses between the item Cost and TotalCost plus the bonus paid on the item.
        /// </summary>
        Money ReceiptSumWithoutAddition
        {
            get
            {
                Money sum = new Money(0);
                foreach (ReceiptItem item in this.receiptItems)
                {
                    if (!item.IsAddition)
                    {
                        if (CurrentCashProfile.Parameters[CashPvg.CorrectlyCalcAdditionByLoyaltySys])
                            sum += item.Cost;
                        else
                            sum += (item.TotalCost + item.BonusPaymentSum);
                    }
                }
                return sum;
            }
        }

        /// <summary>
        /// Bonus paid on all offline items of the original receipt. SumForPayment uses it as the
        /// total bonus that can be refunded.
        /// </summary>
        Money PaymentBonusSumForRefund
        {
            get
            {
                Money sum = new Money(0);
                foreach (OfflineReceiptItem item in this.offlineReceiptItems)
                {
                    sum += item.BonusPaymentSum;
                }
                return sum;
            }
        }

        /// <summary>
        /// Bonus already refunded from the offline items. SumForPayment starts its walk over
        /// earlier bonus payments from this total.
        /// </summary>
        Money RefundedPaymentBonusForRefund
        {
            get
            {
                Money sum = new Money(0);
                foreach (OfflineReceiptItem item in this.offlineReceiptItems)
                {
                    sum += item.RefundedPaymentBonus;
                }
                return sum;
            }
        }

        /// <summary>
        /// Cancels the whole receipt when no item is left uncancelled. A receipt with no items at
        /// all also counts as fully cancelled and is cancelled.
        /// </summary>
        protected virtual void CheckCancel()
        {
            bool canCancel = false;
            foreach (ReceiptItem i in receiptItems)
            {
                if (!i.IsCancel)
                {
                    canCancel = true;
                    break;
                }
            }
            if (!canCancel)
            {
                CancelReceipt();
            }
        }

        /// <summary>
        /// Early rejections return true. Only a false result from AfterCancel makes the method
        /// return false, so a true result does not mean the receipt was closed.
        /// </summary>
        public bool CancelReceipt()
        {
            CashDeskDomainService deskDomainService = CashDeskDomainService.GetUniqueInstance();
            if (deskDomainService != null)
            {
                if (deskDomainService.BottomLineMessageSubsystem != null)
                {
                    // Messages from an earlier operation are cleared before anything else, even
                    // when the cancel is then rejected.
                    deskDomainService.BottomLineMessageSubsystem.ClearCurrentMessages();
                }
            }

            bool ok = true;
            // needLock reports whether this call took the status-change block. Only that owner
            // releases it and raises OnStatusChanged, so nested calls do not fire it twice.
            bool needLock = BlockStatusChanged();
            try
            {
                // Closed receipts and receipts with blocked operations are left as they are. Web
                // restaurant receipts also show an error message.
                if (!IsOpen || OperationsBlocked)
                {
                    if (IsWebRestaurant)
                        domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString(1180));
                    return true;
                }

                // Items loaded from the online service must be cancelled there first. A failed
                // online cancel stops the whole receipt cancel.
                if (!OnlineCancel())
                {
                    if (IsWebRestaurant)
                        domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString(1180));
                    return true;
                }

                CashProfile cashProfile = domainCommon.CurrentCashProfile;
                Hashtable eventInfo = new Hashtable();
                eventInfo.Add(CashDeskEventInfo.Receipt, this);
                EventCenter.SendEvent(CashDeskEvents.Cash_CancelReceipt_Checking, eventInfo);
                // A receipt already printed on the primary printer can't be cancelled. The check
                // runs after the Checking event, so listeners see the attempt before it is
                // rejected.
                if (PrimaryReceiptPrinted)
                {
                    eventInfo.Add(CashDeskEventInfo.MessageForOperator, CashDeskSysStrings.GetString(1141));
                    EventCenter.SendEvent(CashDeskEvents.Cash_ErrorCancelReceipt, eventInfo);
                    domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString(1141));
                    return true;
                }

                bool hasPermission = true;
                // Only receipts of type 0 check permissions. A receipt whose
                // GetReceiptItems(false) is empty needs ConductRemoving, a tentative order needs
                // CancelTentativeOrder, and any other needs CancelCheque. Other types keep
                // hasPermission true.
                if (this.Type == 0)
                {
                    if (this.GetReceiptItems(false).Length == 0)
                    {
                        hasPermission = domainCommon.CheckPermission(CashierPermissions.ConductRemoving);
                    }
                    else if (IsTentativeOrder)
                    {
                        hasPermission = domainCommon.CheckPermission(CashierPermissions.CancelTentativeOrder);
                    }
                    else
                    {
                        hasPermission = domainCommon.CheckPermission(CashierPermissions.CancelCheque);
                    }
                }
                // The cashier is recorded as the canceller before the permission result is
                // checked, so it is set even when the cancel is refused.
                cancelCashierId = CurrentCashierId;
                if (!hasPermission)
                {
                    eventInfo.Add(CashDeskEventInfo.MessageForOperator, CashDeskSysStrings.GetString(17));
                    EventCenter.SendEvent(CashDeskEvents.Cash_ErrorCancelReceipt, eventInfo);
                    if (IsWebRestaurant)
                        domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString(17));
                    return true;
                }

                // Payments are cancelled first. If any remain afterwards (refused permission, bank
                // terminal still working, printed receipt), the receipt stays open with an error.
                if (payments.Count > 0)
                    CancelPayment();

                if (payments.Count > 0)
                {
                    eventInfo.Add(CashDeskEventInfo.MessageForOperator, CashDeskSysStrings.GetString(1038));
                    EventCenter.SendEvent(CashDeskEvents.Cash_ErrorCancelReceipt, eventInfo);
                    if (IsWebRestaurant)
                        domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString(1038));
                    return true;
                }

                // From here the receipt is committed to cancellation. The discount calculator and
                // each external system with an entry in ReceiptEnvironment are told before the
                // state flags are reset.
                isCancel = true;
                if (discountCalculator != null)
                    discountCalculator.ReceiptCanceled(this);

                List<IExtReceiptSystem> extSystems = CashDeskDomainService.GetUniqueInstance()?.ExtReceiptSystems;
                if (extSystems != null)
                    foreach (IExtReceiptSystem exSys in extSystems)
                    {
                        if (ReceiptEnvironment.ContainsKey(exSys.SystemGuid))
                            exSys.CancelReceipt((ExtReceiptInfo)ReceiptEnvironment[exSys.SystemGuid]);
                    }

                // With SaveStd on, cancelled sale receipts (type 0) are saved while their data is
                // still present, before the slot and payments are cleared below.
                if (cashProfile.Parameters[CashPvg.SaveStd] && Type == 0)
                {
                    Save();
                }

                // The QR-link print flag is refreshed from the profile only when QR printing is
                // enabled; otherwise it keeps its value.
                if (CurrentCashProfile.Parameters[CashPvg.IsPrintToQrCode])
                {
                    isPrintToQrLink = CurrentCashProfile.Parameters[CashPvg.PrintToQrCheckLink];
                }

                // Resets every mode flag, so IsOpen is false from here on and later cancel calls
                // exit at the open check.
                isOpen = false;
                isPaymentMode = false;
                isPrinting = false;
                isReceiptItemInfoMode = false;
                isReceiptItemManualPriceMode = false;

                ageLimit = null;

                if (!AfterCancel())
                    ok = false;

                // Payment state and the saved receipt slot are cleared after AfterCancel, so
                // overrides still see them.
                ClearPayment();
                ClearSavedReceiptSlot();

                if (needLock)
                {
                    ReleaseStatusChanged();
                    OnStatusChanged();
                }

                // The final event reuses eventInfo, which holds only the receipt on this path
                // because the error branches returned before adding a message.
                EventCenter.SendEvent(CashDeskEvents.Cash_CancelReceipt, eventInfo);
                // показать сообщение на индикаторе покупателя
                ShowIndicatorInfo();
            }
            finally
            {
                if (needLock)
                {
                    ReleaseStatusChanged();
                }
            }

            return ok;
        }

        /// <summary>
        /// Hook for derived receipts, run after the receipt is marked cancelled and closed.
        /// Returning false makes CancelReceipt report false without undoing the cancel.
        /// </summary>
        protected virtual bool AfterCancel()
        {
            return true;
        }

        /// <summary>
        /// Отмена всех платежей, если они не напечатаны
        /// </summary>
        public void CancelPayment()
        {
            // Nested calls, such as from CancelReceipt, get needLock false and leave the block and
            // the status notification to the outer caller.
            bool needLock = BlockStatusChanged();
            try
            {
                // While a payment is in process or payments are blocked, nothing is cancelled.
                if (IsCancelPaymenting)
                    return;

                if (PrimaryReceiptPrinted)
                {
                    domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString(1141));
                    return;
                }

                // The loop runs from the last payment down, so a payment removed at index i does
                // not shift the lower indices still to be visited. currentCount detects whether a
                // handler removed the payment.
                int currentCount = payments.Count;
                for (int i = payments.Count - 1; i >= 0; i--)
                {
                    // Each payment type maps to the permission its cancel needs. Types not listed
                    // keep CancelPaymentCash. Bonus maps to PaidByCertificate.
                    CashierPermissions permission = CashierPermissions.CancelPaymentCash;
                    switch (((PaymentData)payments[i]).PaymentType)
                    {
                        case CashDeskPaymentType.Bonus:
                            permission = CashierPermissions.PaidByCertificate;
                            break;
                        case CashDeskPaymentType.BankCard:
                            permission = CashierPermissions.CancelPaymentCard;
                            break;
                        case CashDeskPaymentType.Card:
                            permission = CashierPermissions.CancelPaymentCard;
                            break;
                        case CashDeskPaymentType.Credit:
                            permission = CashierPermissions.CancelPaymentCredit;
                            break;
                        case CashDeskPaymentType.Cash:
                            permission = CashierPermissions.CancelPaymentCash;
                            break;
                        case CashDeskPaymentType.NoFiscal:
                            permission = CashierPermissions.CancelPayment;
                            break;
                        case CashDeskPaymentType.HoumiCard:
                            permission = CashierPermissions.CancelPaymentHoumiCard;
                            break;
                        case CashDeskPaymentType.HoumiCredit:
                            permission = CashierPermissions.CancelPaymentHoumiCredit;
                            break;
                        case CashDeskPaymentType.RusStandardOnline:
                            permission = CashierPermissions.CancelPaymentRusStandard;
                            break;
                    }
                    // Each handler returns at once for types it does not own. A change in the
                    // count means the payment was removed, and the remaining handlers are skipped
                    // because payments[i] would now point to another element or past the end.
                    CancelCardPayment((PaymentData)payments[i], permission);
                    // A handler that starts a bank terminal operation may leave a payment in
                    // process. The loop stops then, and the remaining payments stay for a later
                    // call.
                    if (IsCancelPaymenting) return;
                    if (currentCount != payments.Count)
                    {
                        currentCount = payments.Count;
                        continue;
                    }
                    CancelBonusPayment((PaymentData)payments[i], permission);
                    if (IsCancelPaymenting) return;
                    if (currentCount != payments.Count)
                    {
                        currentCount = payments.Count;
                        continue;
                    }
                    CancelCreditPayment((PaymentData)payments[i], permission);
                    if (IsCancelPaymenting) return;
                    if (currentCount != payments.Count)
                    {
                        currentCount = payments.Count;
                        continue;
                    }
                    CancelCashPayment((PaymentData)payments[i], permission);
                    if (IsCancelPaymenting) return;
                    if (currentCount != payments.Count)
                    {
                        currentCount = payments.Count;
                        continue;
                    }
                    CancelNofiscalPayment((PaymentData)payments[i], permission);
                    if (IsCancelPaymenting) return;
                    if (currentCount != payments.Count)
                    {
                        currentCount = payments.Count;
                        continue;
                    }
                    CancelExtPayment((PaymentData)payments[i], permission);
                    if (IsCancelPaymenting) return;
                    if (currentCount != payments.Count)
                    {
                        currentCount = payments.Count;
                        continue;
                    }

                }

                // Once every payment is gone the receipt leaves payment mode. The current type
                // falls back to the first entry in usesPaymentTypes, or Undefined if that list is
                // empty.
                if (payments.Count == 0)
                {
                    IsPaymentMode = false;
                    if (usesPaymentTypes.Count > 0)
                        currentPaymentType = (CashDeskPaymentType)usesPaymentTypes[0];
                    else
                        currentPaymentType = CashDeskPaymentType.Undefined;
                }

                // Print time and fiscal identifiers are reset even when some payments remain.
                this.timePrint = DateTime.Now;
                this.fiscalNumber = "";
                this.fiscalUid = "";
                if (this.IsPrintPrimary)
                {
                    try
                    {
                        // The next Z-report number is read from the primary printer. Any exception
                        // is swallowed, so a failing printer keeps the old value.
                        this.zReportNumber = this.PrintManager.PrimaryPrinter.NextZRepNum;
                    }
                    catch (Exception)
                    { }
                }

                if (needLock)
                {
                    ReleaseStatusChanged();
                    OnStatusChanged();
                }
            }
            finally
            {
                if (needLock)
                {
                    ReleaseStatusChanged();
                }
            }
        }


        /// <summary>
        /// True while a payment is in process (IsPaymenting) or blockPayment is set. CancelPayment
        /// uses it both to refuse to start and to stop its loop.
        /// </summary>
        public bool IsCancelPaymenting
        {
            get
            {
                if (this.IsPaymenting || this.blockPayment)
                    return true;

                return false;
            }
        }


        /// <summary>
        /// Отмена скидки
        /// </summary>
        public virtual void CancelDiscount()
        {
            // Permission and printed-receipt checks come after the Checking event, so listeners
            // see each attempt. Unlike the payment checks, a refused permission shows no message
            // on screen.
            bool needLock = BlockStatusChanged();
            try
            {
                Hashtable eventInfo = new Hashtable();
                eventInfo.Add(CashDeskEventInfo.Receipt, this);
                EventCenter.SendEvent(CashDeskEvents.Cash_CancelDiscount_Checking, eventInfo);
                if (PrimaryReceiptPrinted)
                {
                    eventInfo.Add(CashDeskEventInfo.MessageForOperator, CashDeskSysStrings.GetString(1141));
                    EventCenter.SendEvent(CashDeskEvents.Cash_ErrorCancelDiscount, eventInfo);
                    domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString(1141));
                    return;
                }
                if (!domainCommon.CheckPermission(CashierPermissions.CancelDiscount))
                {
                    eventInfo.Add(CashDeskEventInfo.MessageForOperator, CashDeskSysStrings.GetString(17));
                    EventCenter.SendEvent(CashDeskEvents.Cash_ErrorCancelDiscount, eventInfo);
                    return;
                }
                // Removes the manual receipt discount and all entered coupons, then recalculates
                // every discount from the remaining items.
                this.receiptDiscount = null;
                this.couponCodes.Clear();

                // И пересчитать все скидки
                CalcDiscount();
                ShowIndicatorInfo();
                EventCenter.SendEvent(CashDeskEvents.Cash_CancelDiscount, eventInfo);
                // Т.к. вызов отмены скидки даже при пересчете всех скидок изменяет хотябы одну скидку,
                // которая является временной, то проверяем останется ли скидка после пересчета всех скидок  

                CheckCancel();

                // The block is released and OnStatusChanged raised only by the outermost caller,
                // after CheckCancel may already have cancelled the whole receipt.
                if (needLock)
                {
                    ReleaseStatusChanged();
                    OnStatusChanged();
                }
            }
            finally
            {
                if (needLock)
                {
                    ReleaseStatusChanged();
                }
            }
        }

        /// <summary>
        /// Handles cash payments only. After the permission check the payment is removed under
        /// _syncPayment, so CancelPayment sees the count drop.
        /// </summary>
        public void CancelCashPayment(PaymentData paymentData, CashierPermissions permissions)
        {
            if (paymentData.PaymentType != CashDeskPaymentType.Cash)
                return;

            Hashtable eventInfo = new Hashtable();

            eventInfo.Add(CashDeskEventInfo.Receipt, this);
            eventInfo.Add(CashDeskEventInfo.PaymentData, paymentData);
            EventCenter.SendEvent(CashDeskEvents.Cash_CancelPayment_Checking, eventInfo);
            if (!domainCommon.CheckPermission(permissions))
            {
                eventInfo.Add(CashDeskEventInfo.MessageForOperator, CashDeskSysStrings.GetString(17));
                EventCenter.SendEvent(CashDeskEvents.Cash_ErrorCancelPayment, eventInfo);
                return;
            }

            lock (_syncPayment)
            {
                payments.Remove(paymentData);
            }

            EventCenter.SendEvent(CashDeskEvents.Cash_CancelPayment, eventInfo);
        }

        /// <summary>
        /// Handles bonus types only. Bonus types that go through the bank terminal are cancelled by
        /// a terminal operation; any other bonus type is removed through RemoveBonusPayment.
        /// </summary>
        public void CancelBonusPayment(PaymentData paymentData, CashierPermissions permissions)
        {
            if (!IsBonusPaymentType(paymentData.PaymentType))
                return;

            Hashtable eventInfo = new Hashtable();

            eventInfo.Add(CashDeskEventInfo.Receipt, this);
            eventInfo.Add(CashDeskEventInfo.PaymentData, paymentData);
            EventCenter.SendEvent(CashDeskEvents.Cash_CancelPayment_Checking, eventInfo);
            if (IsBankTerminalPaymentType(paymentData.PaymentType))
            {
                if (!domainCommon.CheckPermission(permissions))
                {
                    eventInfo.Add(CashDeskEventInfo.MessageForOperator, CashDeskSysStrings.GetString(17));
                    EventCenter.SendEvent(CashDeskEvents.Cash_ErrorCancelPayment, eventInfo);
                    return;
                }

                // The terminal path does not remove the payment here: it marks it for cancel and
                // hands it to the terminal flow, so any removal depends on PaymentBankTerminal.
                paymentData.PaymentAction = PaymentAction.Cancel;
                SetPaymentProcess(paymentData);
                PaymentBankTerminal();
            }
            else
            {
                if (!domainCommon.CheckPermission(permissions))
                {
                    eventInfo.Add(CashDeskEventInfo.MessageForOperator, CashDeskSysStrings.GetString(17));
                    EventCenter.SendEvent(CashDeskEvents.Cash_ErrorCancelPayment, eventInfo);
                    return;
                }

                RemoveBonusPayment(paymentData);
            }
        }

        /// <summary>
        /// Handles credit payments only: check permission, remove under _syncPayment, then raise
        /// the done event.
        /// </summary>
        public void CancelCreditPayment(PaymentData paymentData, CashierPermissions permissions)
        {
            if (paymentData.PaymentType != CashDeskPaymentType.Credit)
                return;

            Hashtable eventInfo = new Hashtable();

            eventInfo.Add(CashDeskEventInfo.Receipt, this);
            eventInfo.Add(CashDeskEventInfo.PaymentData, paymentData);
            EventCenter.SendEvent(CashDeskEvents.Cash_CancelPayment_Checking, eventInfo);
            if (!domainCommon.CheckPermission(permissions))
            {
                eventInfo.Add(CashDeskEventInfo.MessageForOperator, CashDeskSysStrings.GetString(17));
                EventCenter.SendEvent(CashDeskEvents.Cash_ErrorCancelPayment, eventInfo);
                return;
            }

            lock (_syncPayment)
            {
                payments.Remove(paymentData);
            }

            EventCenter.SendEvent(CashDeskEvents.Cash_CancelPayment, eventInfo);
        }

        /// <summary>
        /// Handles bank terminal types that are not bonus types, since bonus terminal payments
        /// belong to CancelBonusPayment.
        /// </summary>
        public void CancelCardPayment(PaymentData paymentData, CashierPermissions permissions)
        {
            if (!IsBankTerminalPaymentType(paymentData.PaymentType))
                return;

            if (IsBonusPaymentType(paymentData.PaymentType))
                return;

            // A zero-amount terminal payment is removed at once, with no terminal call, no events
            // and no permission check.
            if (paymentData.Summa.Amount == 0)
            {
                lock (_syncPayment)
                {
                    payments.Remove(paymentData);
                }
                return;
            }

            Hashtable eventInfo = new Hashtable();

            eventInfo.Add(CashDeskEventInfo.Receipt, this);
            eventInfo.Add(CashDeskEventInfo.PaymentData, paymentData);
            EventCenter.SendEvent(CashDeskEvents.Cash_CancelPayment_Checking, eventInfo);
            // A bank card payment on a refund receipt can't be cancelled here; the operator gets
            // message 1092 and the payment stays.
            if (this.Type == ReceiptType.Refund && paymentData.PaymentType == CashDeskPaymentType.BankCard)
            {
                eventInfo.Add(CashDeskEventInfo.MessageForOperator, CashDeskSysStrings.GetString(1092));
                EventCenter.SendEvent(CashDeskEvents.Cash_ErrorCancelPayment, eventInfo);
                domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString(1092));
                return;
            }
            if (!domainCommon.CheckPermission(permissions))
            {
                eventInfo.Add(CashDeskEventInfo.MessageForOperator, CashDeskSysStrings.GetString(17));
                EventCenter.SendEvent(CashDeskEvents.Cash_ErrorCancelPayment, eventInfo);
                return;
            }

            // Same terminal hand-off as in CancelBonusPayment. The payment stays in the list until
            // the terminal flow deals with it.
            paymentData.PaymentAction = PaymentAction.Cancel;
            SetPaymentProcess(paymentData);
            PaymentBankTerminal();

        }

        /// <summary>
        /// Handles no-fiscal types only, removing the payment after the permission check.
        /// </summary>
        private void CancelNofiscalPayment(PaymentData paymentData, CashierPermissions permissions)
        {
            if (!IsNoFiscalPaymentType(paymentData.PaymentType))
                return;

            Hashtable eventInfo = new Hashtable();

            eventInfo.Add(CashDeskEventInfo.Receipt, this);
            eventInfo.Add(CashDeskEventInfo.PaymentData, paymentData);
            EventCenter.SendEvent(CashDeskEvents.Cash_CancelPayment_Checking, eventInfo);
            if (!domainCommon.CheckPermission(permissions))
            {
                eventInfo.Add(CashDeskEventInfo.MessageForOperator, CashDeskSysStrings.GetString(17));
                EventCenter.SendEvent(CashDeskEvents.Cash_ErrorCancelPayment, eventInfo);
                return;
            }

            lock (_syncPayment)
            {
                payments.Remove(paymentData);
            }

            EventCenter.SendEvent(CashDeskEvents.Cash_CancelPayment, eventInfo);
        }

        /// <summary>
        /// Runs last in CancelPayment and catches only the three external types, after ruling out
        /// no-fiscal, bonus and bank terminal types. Any other type is left in the list.
        /// </summary>
        private void CancelExtPayment(PaymentData paymentData, CashierPermissions permissions)
        {
            if (IsNoFiscalPaymentType(paymentData.PaymentType))
                return;

            if (IsBonusPaymentType(paymentData.PaymentType))
                return;

            if (IsBankTerminalPaymentType(paymentData.PaymentType))
                return;

            if (paymentData.PaymentType != CashDeskPaymentType.HoumiCard &&
                    paymentData.PaymentType != CashDeskPaymentType.HoumiCredit &&
                    paymentData.PaymentType != CashDeskPaymentType.RusStandardOnline)
                return;

            Hashtable eventInfo = new Hashtable();

            eventInfo.Add(CashDeskEventInfo.Receipt, this);
            eventInfo.Add(CashDeskEventInfo.PaymentData, paymentData);
            EventCenter.SendEvent(CashDeskEvents.Cash_CancelPayment_Checking, eventInfo);
            if (!domainCommon.CheckPermission(permissions))
            {
                eventInfo.Add(CashDeskEventInfo.MessageForOperator, CashDeskSysStrings.GetString(17));
                EventCenter.SendEvent(CashDeskEvents.Cash_ErrorCancelPayment, eventInfo);
                return;
            }

            lock (_syncPayment)
            {
                payments.Remove(paymentData);
            }

            EventCenter.SendEvent(CashDeskEvents.Cash_CancelPayment, eventInfo);
        }

        /// <summary>
        /// Cancels every modifier of parentItem with the parent's cancel reason. ModificatorBlocked
        /// is cleared so each modifier can be cancelled, and BlockCreateCanceledItemForRestaurant
        /// is set for the cancel; both flags are put back afterwards.
        /// </summary>
        private void CancelModificators(ReceiptItem parentItem)
        {
            ReceiptItem[] items = GetModificators(parentItem);
            foreach (ReceiptItem item in items)
            {
                bool modificatorBlocked = item.ModificatorBlocked;
                bool oldBlockCreateCanceledItemForRestaurant = item.BlockCreateCanceledItemForRestaurant;

                item.ModificatorBlocked = false;
                item.BlockCreateCanceledItemForRestaurant = true;
                item.CancelReason = parentItem.CancelReason;
                item.Cancel();

                item.ModificatorBlocked = modificatorBlocked;
                item.BlockCreateCanceledItemForRestaurant = oldBlockCreateCanceledItemForRestaurant;
            }
        }

        /// <summary>
        /// Returns false to stop CancelReceipt. Each uncancelled item loaded online that supports
        /// it is cancelled online, and the first failure aborts. Items that don't support it
        /// require the OnlineOperation permission once for the whole receipt.
        /// </summary>
        private bool OnlineCancel()
        {
            bool needWaitCancelConfirm = false;

            foreach (Receipt.ReceiptItem item in this.receiptItems)
            {
                if (item.OnlineInfoWasLoaded && !item.IsCancel)
                {
                    if (item.IsOnlineArticleSupportCancel)
                    {
                        if (item.OnlineCancel() == false)
                            return false;
                    }
                    else
                        needWaitCancelConfirm = true;
                }
            }

            // With no such items, no events are raised and the cancel goes on.
            if (needWaitCancelConfirm == false)
                return true;
            
            Hashtable eventInfo = new Hashtable();
            eventInfo.Add(CashDeskEventInfo.Receipt, this);
            EventCenter.SendEvent(CashDeskEvents.Cash_WaitingCancelOnlineReceiptFromGC, eventInfo);

            // Without the permission, the error event is raised and the waiting event is never
            // closed by its end event.
            if (this.domainCommon.CheckPermission(CashierPermissions.OnlineOperation) == false)
            {
                eventInfo.Add(CashDeskEventInfo.MessageForOperator, CashDeskSysStrings.GetString(17));
                EventCenter.SendEvent(CashDeskEvents.Cash_ErrorCancelOnlineReceiptFromGC, eventInfo);
                return false;
            }

            EventCenter.SendEvent(CashDeskEvents.Cash_EndWaitingCancelOnlineReceiptFromGC, eventInfo);

            return true;
        }
        #region IPayment Members


        /// <summary>
        /// Transaction type of the payment in process for the bank terminal, or the enum default
        /// when no payment is in process.
        /// </summary>
        public TransactionType PaymentTransactionType
        {
            get
            {
                if (paymentInProcess != null)
                    return paymentInProcess.TransactionTypeForBankTerminal;
                else
                    return default(TransactionType);
            }
        }

        /// <summary>
        /// A payment counts as in process while paymentInProcess is set. IsCancelPaymenting builds
        /// on this.
        /// </summary>
        public bool IsPaymenting
        {
            get
            {
                return paymentInProcess != null;
            }
        }

        #endregion

        /// <summary>
        /// Происходит ли в данный момент печать чека
        /// </summary>
        public bool IsPrinting
        {
            // Reads the isPrinting field, which CancelReceipt resets to false.
            get
            {
                return this.isPrinting;
            }
        }

        /// <summary>
        /// Открыт или закрыт чек
        /// </summary>
        public bool IsOpen
        {
            // Reads the isOpen field. CancelReceipt checks it first and sets it to false once the
            // cancel goes through.
            get
            {
                return this.isOpen;
            }
        }
    }
}
