/*
 * This part of the receipt takes payments through bank terminals, spreads bonus (loyalty) payments
 * over receipt items, loads discount cards and coupons, recalculates discounts, and derives the
 * receipt's money and quantity totals. Payments are held in the shared payments list, and every
 * write to it here runs under _syncPayment; receiptDiscount, couponCodes and bankTerminalManager
 * are the other shared state. A discount card can only be loaded while no payment exists and none
 * is in progress. Card, coupon and manual discount changes all end in CalcDiscount, which always
 * finishes by recomputing each item's minimum bonus rest. Most totals count only for sale
 * receipts; refund and Nulabel receipts use their offline items instead.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.CashDesk.Globals;
using static QuaneRen.MP2003.CashDesk.Globals.Const;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.CashDesk.CashDeskSys.PerformanceCenter;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using static QuaneRen.MP2003.CashDesk.CashDeskSys.DeviceManager;
using QuaneRen.Devices.BankTerminals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
    public partial class Receipt : IReceiptPrint, IPayment
    {
        /// <summary>
        /// Chooses the terminal for a payment from those that support the transaction type: none
        /// raises an error, exactly one is taken and the payment starts at once, and several switch
        /// the receipt into choice mode so that the payment waits until the cashier picks one.
        /// </summary>
        private void SetBankTerminalManager(TransactionType transactionType)
        {
            var deviceManager = DeviceManager.GetUniqueInstance();
            var bankTerminals = deviceManager.BankTerminalHolder.GetBankTerminals(transactionType);
            if (bankTerminals.Length == 0)
                throw new MPCashDeskException(CashDeskSysStrings.GetString(CashDeskSysStrings.ERROR_BankTerminalNotConnected));
            else if (bankTerminals.Length == 1)
            {
                // The manager comes from the shared holder and stays with this receipt until
                // ClearBankTerminalManager hands it back.
                this.bankTerminalManager = deviceManager.BankTerminalHolder.GetBankTerminalManager(bankTerminals[0]);
                bankTerminalManager.StatusMessage += BankTerminalManager_StatusMessage;
                PaymentBankTerminal();
            }
            else
            {
                // Nothing is started on this path; the stored list is what the choice mode offers.
                bankTerminalsForChoice = bankTerminals;
                IsChoiceBankTerminalMode = true;
            }
        }
        /// <summary>
        /// Reverses the single-terminal path of SetBankTerminalManager; when no manager is held it
        /// does nothing, so calling it twice is harmless.
        /// </summary>
        private void ClearBankTerminalManager()
        {
            if (bankTerminalManager != null)
            {
                // Unsubscribing before freeing means that the manager, if handed out again, no
                // longer raises this receipt's handler.
                bankTerminalManager.StatusMessage -= BankTerminalManager_StatusMessage;
                DeviceManager.GetUniqueInstance().BankTerminalHolder.FreeBankTerminalManager(bankTerminalManager.BankTerminal);
                bankTerminalManager = null;
            }
        }
        /// <summary>
        /// Throws instead of returning null; callers that only need to test should read
        /// IsEmptyBankTerminalManager.
        /// </summary>
        public MPBankTerminalManager BankTerminalManager
        {
            get
            {
                if (bankTerminalManager == null)
                    throw new MPCashDeskException(CashDeskSysStrings.GetString(CashDeskSysStrings.ERROR_BankTerminalNotConnected));
                return bankTerminalManager;
            }
        }

        public bool IsEmptyBankTerminalManager
        {
            get
            {
                return bankTerminalManager == null;
            }
        }
        /// <summary>
        /// Routes by payment type: terminal types that are not bonus types go straight into the
        /// list, while bonus types go through AddBonusPayment, which also spreads the sum over
        /// items. Any other type is ignored here.
        /// </summary>
        private void AddBankTerminalPayment(PaymentData paymentData)
        {
            if (IsBankTerminalPaymentType(paymentData.PaymentType) && !IsBonusPaymentType(paymentData.PaymentType))
                AddCardPayment(paymentData);
            else if (IsBonusPaymentType(paymentData.PaymentType))
                AddBonusPayment(paymentData);
        }
        private void RemoveBankTerminalPayment(PaymentData paymentData)
        {
            if (IsBankTerminalPaymentType(paymentData.PaymentType) && !IsBonusPaymentType(paymentData.PaymentType))
                RemoveCardPayment(paymentData);
            else if (IsBonusPaymentType(paymentData.PaymentType))
                RemoveBonusPayment(paymentData);
        }
        /// <summary>
        /// The same lock guards every add and remove on payments in this file.
        /// </summary>
        private void AddCardPayment(PaymentData paymentData)
        {
			lock(_syncPayment)
            	payments.Add(paymentData);
        }
        private void RemoveCardPayment(PaymentData paymentData)
        {
			lock (_syncPayment)
	            payments.Remove(paymentData);
        }
        /// <summary>
        /// On sale receipts the bonus sum is first spread over the items, then the payment joins
        /// the list, the refund payment type is updated, and an order may be printed.
        /// </summary>
        private void AddBonusPayment(PaymentData paymentData)
        {
            if (Type == ReceiptType.Sale)
            {
                // When the payment carries per-item bonus sums keyed by item id, each matching
                // item gets exactly its mapped amount and items missing from the map get nothing.
                if (paymentData?.CardPaymentParameters?.BonusSumItems?.Count > 0)
                {
                    foreach (ReceiptItem item in ReceiptItems)
                    {
                        if (paymentData.CardPaymentParameters.BonusSumItems.ContainsKey(item.ItemId))
                        {
                            item.AddBonusPayment(paymentData, paymentData.CardPaymentParameters.BonusSumItems[item.ItemId]);
                        }
                    }
                }
                else
                {
                    // Otherwise the sum is spread in proportion: countDivRest is the share of the
                    // receipt's bonus-payable rest that this payment covers. Example: a payment of
                    // 30 against a RestBonusPayment of 120 gives 0.25, so an item whose rest is 40
                    // is given 10. RestBonusPayment is read before the payment is in the list.
                    Money restBonusPayment = paymentData.Summa;
                    Quantity countDivRest = paymentData.Summa / RestBonusPayment;

                    foreach (ReceiptItem item in ReceiptItems)
                    {
                        // Each share is capped by what is still unplaced, and the loop stops once
                        // everything is placed, so the items never receive more than the payment
                        // sum.
                        if (restBonusPayment == 0)
                            break;
                        // Cancelled items and items with no rest left are skipped, although their
                        // share is still computed.
                        Money restBonusPaymentItem = item.RestBonusPayment * countDivRest;
                        if (item.IsCancel == false && restBonusPaymentItem > 0)
                        {
                            if (restBonusPayment < restBonusPaymentItem)
                                restBonusPaymentItem = restBonusPayment;
                            item.AddBonusPayment(paymentData, restBonusPaymentItem);
                            restBonusPayment -= restBonusPaymentItem;
                        }
                    }
                    // The second pass places what rounding left over: each active item still
                    // reporting a rest takes up to that rest. Example: with 0.01 unplaced and an
                    // item rest of 5, an item that already held 10 ends with 10.01.
                    foreach (ReceiptItem item in ReceiptItems)
                    {
                        if (restBonusPayment == 0)
                            break;
                        Money restBonusPaymentItem = item.RestBonusPayment;
                        if (item.IsCancel == false && restBonusPaymentItem > 0)
                        {
                            if (restBonusPayment < restBonusPaymentItem)
                                restBonusPaymentItem = restBonusPayment;
                            restBonusPayment -= restBonusPaymentItem;
                            // The item's existing amount for this payment is removed and added
                            // back together with the extra, rather than a second amount being
                            // added for the same payment.
                            restBonusPaymentItem += item.BonusSumByPayment(paymentData);
                            item.RemoveBonusPayment(paymentData);
                            item.AddBonusPayment(paymentData, restBonusPaymentItem);
                        }
                    }
                }
            }

            // For a refund with partial refunds turned off, or for a Nulabel receipt, a bonus
            // payment that leaves the non-bonus paid sum below the receipt sum sets needPayment;
            // PaymentedSum leaves bonus payments out, so only other money counts.
            if ((Type == ReceiptType.Refund && !domainCommon.CurrentCashProfile.Parameters[CashPvg.ReceiptPartialRefund])
                || Type == ReceiptType.Nulabel)
            {
                if (IsBonusPaymentType(paymentData.PaymentType) && PaymentedSum < ReceiptSum)
                    needPayment = true;
            }
			// The payment joins the list only after the items hold their shares.
			lock (_syncPayment)
				payments.Add(paymentData);
            SetPaymentTypeFromRefund();
            try
            {
                // On a sale with RestPrintOrder on and RestPrintAllOrder off, the order is
                // reprinted after the change. A failure is logged and shown but does not undo the
                // payment, which is already in the list.
                if (Type == ReceiptType.Sale)
                    if (domainCommon.CurrentCashProfile.Parameters[CashPvg.RestPrintOrder])
                        if (!domainCommon.CurrentCashProfile.Parameters[CashPvg.RestPrintAllOrder])
                        {
                            PrintManager.PrintOrder(((RestaurantReceipt)this)?.GetInfo());
                        }
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                domainCommon.ShowDomainMessage(MessageType.Error, ex.Message);
            }
        }
        /// <summary>
        /// Reverses AddBonusPayment: item shares are cleared on sale receipts, the payment leaves
        /// the list, and the refund type update and order printing run the same way. needPayment is
        /// left as it is.
        /// </summary>
        private void RemoveBonusPayment(PaymentData paymentData)
        {
            if (Type == ReceiptType.Sale)
                foreach (ReceiptItem item in ReceiptItems)
                {
                    item.RemoveBonusPayment(paymentData);
                }
            lock (_syncPayment)
                payments.Remove(paymentData);
            SetPaymentTypeFromRefund();
            try
            {
                if (Type == ReceiptType.Sale)
                    if (domainCommon.CurrentCashProfile.Parameters[CashPvg.RestPrintOrder])
                        if (!domainCommon.CurrentCashProfile.Parameters[CashPvg.RestPrintAllOrder])
                        {
                            PrintManager.PrintOrder(((RestaurantReceipt)this)?.GetInfo());
                        }
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                domainCommon.ShowDomainMessage(MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// Both public overloads end in the private method, with the other key null; only the
        /// card-code path tries the discount calculator lookup and the coupon fallback.
        /// </summary>
        public bool LoadDiscountCard(int clientId, CashProfile.Device device, bool isIgnoreArticleFound = false)
        {
			return LoadDiscountCard(null, clientId, device, isIgnoreArticleFound);
        }

        public virtual bool LoadDiscountCard(string cardCode, CashProfile.Device device, bool isIgnoreArticleFound = false)
        {
            return LoadDiscountCard(cardCode, null, device, isIgnoreArticleFound);
        }

        private bool LoadDiscountCard(string cardCode, int? clientId, CashProfile.Device device, bool isIgnoreArticleFound)
        {
            // A card cannot be loaded once any payment exists, a payment is in progress, or
            // operations or payments are blocked, so the discount cannot change after paying has
            // begun.
            if (OperationsBlocked || payments.Count > 0 || paymentInProcess != null || blockPayment)
                return false;

            // A closed receipt is only opened by a card when receipt opening is not blocked.
            if (!IsOpen && DomainCommon.IsBlockReceiptOpening)
                return false;

            var performanceCenter = PerformanceCenter.PerformanceCenter.GetUniqueInstance();
            // Only when this call takes the block is it released here: on success before
            // OnStatusChanged, so that a single notification follows, and in finally on every
            // other exit.
            bool isBlockStatuschanged = BlockStatusChanged();

            try
            {
                // isSearchForAdd is true when the code came from one of the profile's input
                // devices, that is, when it was scanned and may also have been tried as an
                // article.
                bool isSearchForAdd = false;

                // Clearing the flag lets the card load even though an article was found for the
                // same code.
                if (isIgnoreArticleFound)
                    articleWasFound = false;

                CashProfile cashProfile = this.domainCommon.CurrentCashProfile;
                CashProfile.Device[] inputDevices = cashProfile.Subsystems.GetDevices(Subsystems.Input);
                foreach (var inputDevice in inputDevices)
                {
                    if (inputDevice == device)
                    {
                        isSearchForAdd = true;
                        break;
                    }
                }
                // A scanned code that already matched an article is not used as a card; the flag
                // is cleared so that the next scan starts fresh.
                if (articleWasFound && isSearchForAdd)
                {
                    articleWasFound = false;
                    return false;
                }

                // Timing starts only for codes not from input devices, while Stop in finally runs
                // on every exit.
                if (!isSearchForAdd)
                    performanceCenter.Start(PerformanceType.AddClient);

                Client client = null;

                // The same table is passed to the Pre, Fail and Post events, with Result added on
                // failure and Client on success.
                var args = new Hashtable();
                args.Add(CashDeskEventInfo.Receipt, this);
                args.Add(CashDeskEventInfo.String, clientId != null ? clientId.ToString() : cardCode);
                args.Add(CashDeskEventInfo.Device, device);
                EventCenter.SendEvent(CashDeskEvents.PreLoadClient, args);

                try
                {
                    // The discount calculator is asked first, and only for card codes, using the
                    // profile's mask settings. A null answer builds the client directly from the
                    // id or code; a client flagged for reload is rebuilt from its card code or has
                    // its group reloaded.
                    if (discountCalculator != null && clientId == null)
                        client = discountCalculator.GetClient(cardCode, CurrentCashProfile.Parameters.DiscountMask, CurrentCashProfile.Parameters.DiscountMaskPrefixCount);

                    if (client == null)
                        client = clientId != null ? new Client(clientId.Value, domainCommon) : new Client(cardCode, domainCommon);
                    else if (client.IsReloadClient && !string.IsNullOrEmpty(client.CardCode))
                        client = new Client(client.CardCode, domainCommon);
                    else if (client.IsReloadGroup)
                        client.LoadGrp(domainCommon);
                }
                catch (MPDomainException ex)
                {
                    // When the client cannot be built, a card code is retried as a coupon, and
                    // success there makes the whole call succeed.
                    args.Add(CashDeskEventInfo.Result, ex.Message);
                    EventCenter.SendEvent(CashDeskEvents.LoadClientFail, args);

                    if (clientId == null && LoadCoupon(cardCode, device))
                        return true;
                    else
                    {
                        // For a scanned code whose article lookup also failed, the article error
                        // is shown first, so the cashier sees both reasons.
                        if (!isSearchForAdd || articleError == null)
                            domainCommon.ShowDomainMessage(MessageType.Error, true,
                                string.Format("{0} {1} {2}", ex.Message, CashDeskSysStrings.GetString(CashDeskSysStrings.CASHDESKINTERFACE_CardNotFound), clientId != null ? clientId.ToString() : cardCode));
                        else
                            domainCommon.ShowDomainMessage(MessageType.Error, true,
                                string.Format("{0}{1}{2} {3} {4}",
                                    articleError.Message,
                                    Environment.NewLine,
                                    ex.Message,
                                    CashDeskSysStrings.GetString(CashDeskSysStrings.CASHDESKINTERFACE_CardNotFound),
                                    clientId != null ? clientId.ToString() : cardCode));

                        return false;
                    }
                }

                // Permission is checked after the lookup, so PreLoadClient and the client lookup
                // still happen for a cashier without it.
                if (!domainCommon.CheckPermission(CashierPermissions.LoadDiscountCard))
                {
                    args.Add(CashDeskEventInfo.Result, CashDeskSysStrings.GetString(CashDeskSysStrings.AccessDenied));
                    EventCenter.SendEvent(CashDeskEvents.LoadClientFail, args);
                    return false;
                }

                // The receipt opens on the first card; Open can fail without throwing, so IsOpen
                // is checked again.
                if (!IsOpen)
                    Open();
                if (!IsOpen) // если при открытие произошла ошибка
                    return false;

                // The client's discount replaces whatever discount the receipt had, including a
                // manual one.
                this.receiptDiscount = client.DiscountValue;
                this.ExtDiscountId = client.ExtDiscountId;

                this.isSaved = false;
                // isSaved is cleared to mark the receipt as changed, and the discount is
                // recalculated under the card-specific flag.
                this.CalcDiscount(IsCalcDicountForDiscountCard);

                this.ShowIndicatorInfo();

                if (isBlockStatuschanged)
                {
                    ReleaseStatusChanged();
                    OnStatusChanged();
                }
                args.Add(CashDeskEventInfo.Client, client);
                EventCenter.SendEvent(CashDeskEvents.PostLoadClient, args);
                return true;
            }
            finally
            {
                // Stop is also reached on the early returns, including those where Start was never
                // called.
                if (isBlockStatuschanged)
                    ReleaseStatusChanged();
                performanceCenter.Stop(PerformanceType.AddClient);
            }
        }
        /// <summary>
        /// Tries a code as an offer coupon: the offer is looked up by code, permission is checked,
        /// the receipt is opened if needed, and the code is stored before the discount is
        /// recalculated with the default flag.
        /// </summary>
        private bool LoadCoupon(string artCode, CashProfile.Device device)
        {
            bool needReleaseLock = BlockStatusChanged();
            try
            {
                var args = new Hashtable();
                args.Add(CashDeskEventInfo.Receipt, this);
                args.Add(CashDeskEventInfo.String, artCode);
                args.Add(CashDeskEventInfo.Device, device);


                EventCenter.SendEvent(CashDeskEvents.PreLoadCoupon, args);
                // PreLoadCoupon fires even for codes rejected for length, and no fail event
                // follows for them.
                if (artCode.Length > 49) return false;

                // The lookup fills dataSet.OFFER, and an empty table means no offer has this code.
                offerGateway.LoadByOfferCode(artCode);
                if (dataSet.OFFER.Count == 0)
                {
                    args.Add(CashDeskEventInfo.Result, CashDeskSysStrings.GetString(CashDeskSysStrings.COUPNOTFOUND));
                    EventCenter.SendEvent(CashDeskEvents.LoadCouponFail, args);
                    return false;
                }

                if (!domainCommon.CheckPermission(CashierPermissions.LoyaltyPartnerCoupon))
                {
                    args.Add(CashDeskEventInfo.Result, CashDeskSysStrings.GetString(CashDeskSysStrings.AccessDenied));
                    EventCenter.SendEvent(CashDeskEvents.LoadCouponFail, args);
                    return false;
                }

                if (!IsOpen)
                    Open();
                if (!IsOpen) // если при открытие произошла ошибка
                    return false;

                // ContainsCoupon reads this collection.
                couponCodes.Add(artCode);

                this.CalcDiscount();
                this.ShowIndicatorInfo();
                if (needReleaseLock)
                {
                    ReleaseStatusChanged();
                    OnStatusChanged();
                }
                EventCenter.SendEvent(CashDeskEvents.PostLoadCoupon, args);
                return true;
            }
            finally
            {
                if (needReleaseLock)
                    ReleaseStatusChanged();
            }
        }

        public void CalcDiscount()
        {
            CalcDiscount(IsCalcDicount);
        }

        /// <summary>
        /// The calculator runs only when it exists and the flag is set, while
        /// RecalculateRestBonusPayment always runs, so the minimum bonus rests are refreshed after
        /// every recalculation.
        /// </summary>
        protected virtual void CalcDiscount(bool calcDiscount)
        {
            if (discountCalculator != null & calcDiscount)
            {
                discountCalculator.CalcDiscount(this, IsPaymentMode);
                var args = new Hashtable();
                args.Add(CashDeskEventInfo.Receipt, this);
                EventCenter.SendEvent(CashDeskEvents.AfterCalculateDiscount, args);
            }
            RecalculateRestBonusPayment();
        }

		///	<summary>
		///	Пересчитывает остаток суммы для списания бонусов
		///	</summary>
		void RecalculateRestBonusPayment()
		{
			// Works only for sale receipts with RestBonusPaymentAll on; otherwise each item keeps
			// its current MinRestBonusPayment.
			if(Type == ReceiptType.Sale)
			{
				// если параметр не отмечен то ничего не делать
				if(CurrentCashProfile.Parameters[CashPvg.RestBonusPaymentAll])
				{
                    // The receipt total of item minimums decides whether anything more is spread:
                    // if it already reaches RestBonusPaymentSumForReceipt the method stops, and it
                    // also stops when the receipt sum is zero or no larger than the difference to
                    // spread.
                    Money totalReceiptMinRestBonusPayment = 0;
					foreach(ReceiptItem receiptItem in ReceiptItems)
					{
						if(!receiptItem.IsCancel)
						{
							// Cancelled items are not recomputed and keep their previous minimum.
							Money minRestBonusPayment = receiptItem.BonusMinPrice * receiptItem.Count;
							// When price times count rounds to zero for a positive price and a
							// non-empty count, the minimum becomes Money(1), so such an item still
							// keeps a rest.
							if(minRestBonusPayment == 0 && receiptItem.BonusMinPrice > 0 && receiptItem.Count.IsEmpty == false)
								minRestBonusPayment = new Money(1);
							receiptItem.MinRestBonusPayment = minRestBonusPayment;
							totalReceiptMinRestBonusPayment += minRestBonusPayment;
						}
					}
					// если сумма минимального остатка по позициям в чеке больше или равна указанной сумме благодарностей, выходим
					if(totalReceiptMinRestBonusPayment >= CurrentCashProfile.Parameters.RestBonusPaymentSumForReceipt)
						return;

					// вычисляем сумму которая будет разделена между этими позициями
					Money summForRergistrationForReceipt = CurrentCashProfile.Parameters.RestBonusPaymentSumForReceipt - totalReceiptMinRestBonusPayment;

					// Если сумма нулевая или сумма благодарностей равна или больше чем сумма чека, выйти
					if(ReceiptSum == 0 || ReceiptSum <= summForRergistrationForReceipt)
						return;

					// Получаем коэфициэнт который будет (сумма для увеличения мин. остатка) / (сумма всего чека)
					Quantity coef = summForRergistrationForReceipt / ReceiptSum;

					// первый проход по всем позициям чека, увеличим что они по максимуму были заполнены
					foreach(ReceiptItem receiptItem in ReceiptItems)
					{
						// если сумму распределять уже некуда то сброс.
						if(summForRergistrationForReceipt == 0)
							break;

						// Each item is offered its share of the difference in proportion to its
						// cost. Example: a target of 100 with item minimums totalling 20 leaves
						// 80; with ReceiptSum 400 the coefficient is 0.2, so an item costing 150
						// is offered 30.
						Money resSumOfItem = receiptItem.TotalCost * coef;
						// Если позиция чека была удалена, пропускать итерацию
						if(receiptItem.IsCancel == true)
							continue;

						// посчитать результаты суммы
						if(resSumOfItem > summForRergistrationForReceipt)
							resSumOfItem = summForRergistrationForReceipt;

						// The share is capped so that the minimum never goes past the item's
						// TotalCost; an item costing 150 with minimum 130 takes only 20 of an
						// offered 30.
						if(resSumOfItem > (receiptItem.TotalCost - receiptItem.MinRestBonusPayment))
							resSumOfItem = (receiptItem.TotalCost - receiptItem.MinRestBonusPayment);

						// The minimum from the first step is raised by the share, and the amount
						// still to spread shrinks by the same value.
						receiptItem.MinRestBonusPayment += resSumOfItem;
						summForRergistrationForReceipt -= resSumOfItem;
					}

					// второй проход по всем позициям чека, заполним всё что осталось
					foreach(ReceiptItem receiptItem in ReceiptItems)
					{
						// если сумму распределять уже некуда то сброс.
						if(summForRergistrationForReceipt == 0)
							break;

						// получить сколько еще можно добавить если максимальный остаток по позиции, посчитать результаты суммы
						Money resSum = receiptItem.TotalCost - receiptItem.MinRestBonusPayment;
						// Если позиция чека была удалена или нет от куда брать сумму, пропускать итерацию
						if(receiptItem.IsCancel == true || resSum <= 0)
							continue;
	
						// если можно добавить больше чем получилось, установить лимит по возможно доступной сумме	
						if(resSum > summForRergistrationForReceipt)
							resSum = summForRergistrationForReceipt;

						// The second pass hands out what the first left over, filling each active
						// item up to its TotalCost in list order until nothing remains.
						receiptItem.MinRestBonusPayment += resSum;
						summForRergistrationForReceipt -= resSum;
					}
				}
			}
		}

        protected void CalcBonus()
        {
            if (discountCalculator != null)
            {
                discountCalculator.CalcBonus(this);
                var args = new Hashtable();
                args.Add(CashDeskEventInfo.Receipt, this);
                EventCenter.SendEvent(CashDeskEvents.AfterCalcBonus, args);
            }
        }

		///	<summary>
		///	Можно ли создать позицию
		///	</summary>
		public CanSaleResult IsCanAdd(ReceiptItem receiptItem)
		{
			CanSaleResult result = new CanSaleResult(true);
			// With a discount calculator the decision is its own; without one every item may be
			// added.
			if(discountCalculator != null)
				return discountCalculator.IsCanSale(this, receiptItem);
			return result;
		}

        /// <summary>
        /// With a client, the name is the first non-empty of client name, group name and card name,
        /// joined to a non-empty discount name as "name - discount"; without a client it is the
        /// discount name, else the offer name, else empty.
        /// </summary>
        public string DiscountName
        {
            get
            {
                if (receiptDiscount != null)
                {
                    if (receiptDiscount.Client != null)
                    {
                        string clientName = "";
                        if (receiptDiscount.Client.ClientName != "")
                            clientName = receiptDiscount.Client.ClientName;
                        else if (receiptDiscount.Client.ClientGroupName != "")
                            clientName = receiptDiscount.Client.ClientGroupName;
                        else if (receiptDiscount.Client.CardName != "")
                            clientName = receiptDiscount.Client.CardName;

                        if (clientName != "")
                        {
                            if (receiptDiscount.DiscName != "")
                                return string.Format("{0} - {1}", clientName, receiptDiscount.DiscName);
                            return clientName;
                        }
                        // When the client has none of the three names, only the discount name is
                        // returned, which may be empty.
                        return receiptDiscount.DiscName;
                    }
                    else
                    {
                        if (receiptDiscount.DiscName != "")
                            return receiptDiscount.DiscName;
                        else if (receiptDiscount.OfferName != "")
                            return receiptDiscount.OfferName;
                    }
                }
                return "";
            }
        }

        public string ClientEmail
        {
            get
            {
                // Null when there is no discount or the discount has no client.
                return this.receiptDiscount?.Client?.ClntEmail;
            }
        }

		///	<summary>
		/// Установка ручной скидки
		///	</summary>
		internal void SetManualDiscount(DiscValues discValues)
		{
            // Unlike card loading, this does not check for payments or open the receipt; it
            // replaces receiptDiscount, including a client-card discount, and recalculates with
            // the default flag.
            bool needReleaseLock = BlockStatusChanged();
            try
			{
                var args = new Hashtable();
                args.Add(CashDeskEventInfo.Receipt, this);
                args.Add(CashDeskEventInfo.DiscValues, discValues);
                EventCenter.SendEvent(CashDeskEvents.PreSetManualDiscount, args);

                // Permission is checked after PreSetManualDiscount; when it is refused, the fail
                // event is sent and the existing discount stays.
                if (!domainCommon.CheckPermission(CashierPermissions.ManualDiscount))
                {
                    args.Add(CashDeskEventInfo.Result, CashDeskSysStrings.GetString(CashDeskSysStrings.AccessDenied));
                    EventCenter.SendEvent(CashDeskEvents.SetManualDiscountFail, args);
                    return;
                }

                receiptDiscount = discValues;
				this.CalcDiscount();
                if (needReleaseLock)
                {
                    ReleaseStatusChanged();
                    OnStatusChanged();
                }
                EventCenter.SendEvent(CashDeskEvents.PostSetManualDiscount, args);
			}
            finally
            {
                if (needReleaseLock)
                    ReleaseStatusChanged();
            }
		}

		///	<summary>
		///	Был ли введён данный купон
		///	</summary>
		public bool ContainsCoupon(string couponCode)
		{
			return couponCodes.Contains(couponCode);
		}
		
		///	<summary>
		///	Возвращает сумму по позиции
		///	</summary>
		public Money GetReceiptItemsCost(ReceiptItem item)
		{
			// Sums Cost over the entries that equal item and are not cancelled; for any receipt
			// other than a sale the result is 0.
			Money cost = new Money(0);
			if(receiptType == ReceiptType.Sale)
			{
				foreach (ReceiptItem it in receiptItems)
					if(it == item && it.IsCancel == false)
						cost += it.Cost;
			}

			return cost;
		}
		
		///	<summary>
		///	Возвращает кол-во по позиции
		///	</summary>
		public Quantity GetReceiptItemsCount(ReceiptItem item)
		{
			// Starts from the empty form of the item's own quantity, so the sum keeps that
			// quantity's type.
			Quantity count = item.Count.EmptyQuantity;
			if(receiptType == ReceiptType.Sale)
			{
				foreach (ReceiptItem it in receiptItems)
					if(it == item && it.IsCancel == false)
						count += it.Count;
			}

			return count;
		}

        /// <summary>
        /// Counts the matching entries themselves rather than their quantities.
        /// </summary>
        public int GetReceiptItemsQty(ReceiptItem item)
        {
            int count = 0;
            if (receiptType == ReceiptType.Sale)
            {
                foreach (ReceiptItem it in receiptItems)
                    if (it == item && it.IsCancel == false)
                        count++;
            }

            return count;
        }

        /// <summary>
        /// Calls the matching per-item reset on every entry, cancelled ones included.
        /// </summary>
        public void ResetArticleSetCount()
        {
            foreach (ReceiptItem it in ReceiptItems)
                it.ResetArticleSetCount();
        }

        public void ResetBonusArticleSetCount()
        {
            foreach (ReceiptItem it in ReceiptItems)
                it.ResetBonusArticleSetCount();
        }

        /// <summary>
        /// Same sum as GetReceiptItemsCount, but over ArticleSetCount;
        /// GetReceiptItemsBonusArticleSetCount does the same over BonusArticleSetCount.
        /// </summary>
        public Quantity GetReceiptItemsArticleSetCount(ReceiptItem item)
        {
            Quantity count = item.ArticleSetCount.EmptyQuantity;
            if (receiptType == ReceiptType.Sale)
            {
                foreach (ReceiptItem it in receiptItems)
                    if (it == item && it.IsCancel == false)
                        count += it.ArticleSetCount;
            }

            return count;
        }

        public Quantity GetReceiptItemsBonusArticleSetCount(ReceiptItem item)
        {
            Quantity count = item.BonusArticleSetCount.EmptyQuantity;
            if (receiptType == ReceiptType.Sale)
            {
                foreach (ReceiptItem it in receiptItems)
                    if (it == item && it.IsCancel == false)
                        count += it.BonusArticleSetCount;
            }

            return count;
        }

        public Quantity GetReceiptItemsArtCodeCount(int artCode)
        {
            // The sum starts empty and takes the first match's count as it is, so the result has
            // that item's quantity type, and it stays empty when nothing matches.
            Quantity count = new Quantity();
            if (receiptType == ReceiptType.Sale)
            {
                foreach (ReceiptItem ri in receiptItems)
                    if (ri.ArticleCode == artCode && ri.IsCancel == false)
                    {
                        if (count.IsEmpty == true)
                            count = ri.Count;
                        else
                            count += ri.Count;
                    }
            }
            return count;
        }

        public Quantity GetReceiptItemsLoyExtValueCount(List<string> values)
        {
            // An item matches only when every trimmed value is in its ExtValuesOfLoyalty; an empty
            // list matches nothing.
            Quantity count = new Quantity();
            if (receiptType == ReceiptType.Sale)
            {
                foreach (ReceiptItem ri in receiptItems)
                {
                    int matchCount = 0;
                    foreach (var str in values)
                    {
                        if(ri.ExtValuesOfLoyalty.Contains(str.Trim()))
                        {
                            matchCount++;
                        }
                    }

                    if (values.Count != 0 && matchCount == values.Count && ri.IsCancel == false)
                    {
                        Quantity ct = ri.Count;
                        // Counts are converted to whole units before summing, so weighed and whole
                        // items add up in one type.
                        if(ct.Type != Quantity.QuantityTypes.Whole)
                            ct.ConvertType(Quantity.QuantityTypes.Whole);

                        if (count.IsEmpty == true)
                            count = ct;
                        else
                            count += ct;
                    }
                }
            }
            return count;
        }

		///	<summary>
		///	Возвращает кол-во по всем позициям чека, относящимся к заданной группе артикулов
		/// (только все позиции, относящиеся к данной группе)
		///	</summary>
		public Quantity GetReceiptItemsArtGrpCodeCount(int artGroupId)
		{
			// Counts every active item whose article belongs to the group, converting to whole
			// units as in the loyalty-value count; the result is empty when nothing matches.
			Quantity count = new Quantity();
			if(receiptType == ReceiptType.Sale)
			{
				foreach(ReceiptItem ri in receiptItems)
					if(ri.GetArticle().ContainsGroup(artGroupId) && ri.IsCancel == false)
					{
						Quantity ct = ri.Count;
						if(ct.Type != Quantity.QuantityTypes.Whole)
							ct.ConvertType(Quantity.QuantityTypes.Whole);

						if (count.IsEmpty == true)
							count = ct;
						else
							count += ct;
					}
			}
			return count;
		}
		
		///	<summary>
		///	Сумма скидок по чеку (реализаци/возврат)
		///	</summary>
		public Money ReceiptDiscountSum
		{
			get
			{
				// Sums the per-item discounts on sale receipts only; ReceiptBonusSum below does
				// the same with bonus sums.
				Money sum = new Money(0);
				if(receiptType == ReceiptType.Sale)
				{
					foreach (ReceiptItem ri in receiptItems)
						sum += ri.ReceiptDiscountSum;
				}
				return sum;
			}
		}
        public Money ReceiptBonusSum
        {
            get
            {
                Money sum = new Money(0);
                if (receiptType == ReceiptType.Sale)
                {
                    foreach (ReceiptItem ri in receiptItems)
                        sum += ri.ReceiptBonusSum;
                }
                return sum;
            }
        }
        /// <summary>
        /// Сумма документа
        /// </summary>
        public Money ReceiptSum
        {
            get
            {
                // Sale receipts use the live items, and every other type uses the offline items;
                // in both cases each line adds its cost minus its total discount.
                Money sum = new Money(0);
                if (receiptType == ReceiptType.Sale)
                {
                    foreach (ReceiptItem ri in receiptItems)
                        sum = sum + ri.Cost - ri.TotalDiscountSum;
                }
                else
                {
                    foreach (OfflineReceiptItem off in offlineReceiptItems)
                    {
                        sum = sum + off.Cost - off.TotalDiscountSum;
                    }
                }
                return sum;
            }
        }

        public Money OriginalReceiptSum
        {
            get
            {
                // Only refund and Nulabel receipts give a non-zero value, built from the offline
                // items' original total costs.
                Money sum = new Money(0);

                if (receiptType == ReceiptType.Refund || Type == ReceiptType.Nulabel)
                    foreach (OfflineReceiptItem off in offlineReceiptItems)
                        sum += off.OriginalTotalCost;

                return sum;
            }
        }

		///	<summary>
		///	Сумма сдачи
		///	</summary>
		public Money ChangeSum
		{
			get
			{
				// Change and RestSum are both never negative, and at most one of them is non-zero.
				// Example: receipt 100 paid 120 gives change 20 and rest 0, while paid 70 gives
				// change 0 and rest 30.
				if(PaymentedSum < ReceiptSum)
					return new Money(0);
				return PaymentedSum - ReceiptSum;
			}
		}
		
		///	<summary>
		///	Сумма остатка
		///	</summary>
		public Money RestSum
		{
			get
			{
				if(PaymentedSum > ReceiptSum)
					return new Money(0);
				return ReceiptSum - PaymentedSum;
			}
		}
		
		///	<summary>
		///	Сумма остатка, от которого могут быть посчитаны благодарности
		///	</summary>
		public Money RestBonusPayment
		{
			get
			{
                // A value set from outside overrides the calculation, and setting null brings the
                // calculation back.
                if (_restBonusPaymentExtSystem != null)
                    return _restBonusPaymentExtSystem.Value;

				// The item rests are summed and capped by RestSum, so no more can be paid with
				// bonuses than is still owed. Example: item rests of 70 with a RestSum of 50 give
				// 50.
				Money restBonusPayment = new Money(0);
				if(receiptType == ReceiptType.Sale)
				{
					foreach (ReceiptItem ri in receiptItems)
                        restBonusPayment += ri.RestBonusPayment;
				}

                // зависимость от суммы для списания, сумма благодарностей должна быть меньше или равна чем сумма списания
                if (restBonusPayment > RestSum)
                    restBonusPayment = RestSum;

				return restBonusPayment;
			}
            set
            {
                _restBonusPaymentExtSystem = value;
            }
		}
		
		///	<summary>
		///	Сумма оплаты
		///	</summary>
		public Money PaymentedSum
		{
			get
			{
				// Only non-bonus payments count, which is why RestSum and ChangeSum ignore bonus
				// payments.
				Money sum = new Money(0);
				foreach (PaymentData payment in Payments)
					if (IsBonusPaymentType(payment.PaymentType) == false)
						sum += payment.Summa;
				return sum;
			}
		}
		
		///	<summary>
		///	Сумма благодарственных списаний
		///	</summary>
		public Money BonusPaymentSum
		{
			get
			{
				// The complement of PaymentedSum: only bonus payments count.
				Money sum = new Money(0);
				foreach (PaymentData payment in Payments)
					if (IsBonusPaymentType(payment.PaymentType) == true)
						sum += payment.Summa;
				return sum;
			}
		}

		
		///	<summary>
		///	Сумма текущей оплаты
		///	</summary>
		public Money SumPaymentInProcess
		{
			get
			{
				// Reads the payment in progress, so it is only meaningful while one exists.
				return paymentInProcess.Summa;
			}
		}
    }
}
