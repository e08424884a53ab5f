/*
 * Builds the printing view of a receipt: it splits goods, sums, discounts and payments between a
 * primary (fiscal) printout and a secondary one, fills template tags for extra printed lines, and
 * records which printouts are done. IsPrintSecondary decides whether goods and payments are split
 * at all, and ReceiptItemsForPrimary and PrinterPaymentForPrimary both read it, so the split
 * follows the profile flags and the payment types. The sums are recomputed on every property read
 * from the receipt's items and payments; nothing is cached. Payment data always starts from
 * TotalPrinterPayment, which builds a new PrinterPayment each time, and is then capped per payment
 * type to the goods sum of the chosen printout.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.Devices.Printers;
using TaxGrp = QuaneRen.Devices.Printers.TaxGrp;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
    /// <summary>
    /// Текущий чек
    /// </summary>
    public partial class Receipt : IReceiptPrint, IPayment
    {
        #region свойства

        /// <summary>
        /// Содержит подставленные дополнительные строки из указанной маски.
        /// </summary>
        private string[] CreateAdditionalPrintInfo(string mask)
        {
            try
            {
                // The mask is filled from GetTextMaskTags, and each output line is cut to the
                // comment line width reported by the primary printer.
                TextMaskParser parser = new TextMaskParser(mask);
                parser.StringLength = PrintManager.GetPrinterFeatures(PrinterType.Primary).FiscalCommentLineLength;
                return parser.GetStrings(GetTextMaskTags());
            }
            catch (Exception exc)
            {
                // Any failure in parsing the mask or reading the printer features becomes a
                // one-line result holding the exception message, so callers always receive an
                // array and the error text is printed in place of the extra lines.
                Log.Write(exc);
                return new string[] { exc.Message };
            }
        }

        /// <summary>
        /// Возвращает теги-шаблоны применительно к этому экземпляру чека.
        /// </summary>
        public Dictionary<string, string> GetTextMaskTags()
        {
            // Each tag maps to its text, or to null when the value is missing or not positive, so
            // the parser can tell an absent value from a real one. Entries are only added, never
            // overwritten; if a key in AdditionalPrintTags repeats one of the built-in names
            // below, Dictionary.Add throws ArgumentException.
            Dictionary<string, string> res = new Dictionary<string, string>();
            // The client fields are read only when the receipt discount carries a client;
            // otherwise every client tag is null.
            bool isClient = receiptDiscount != null && receiptDiscount.Client != null;            

            string cardPmtInfo = string.Empty;
            // Print lines from all card payments are joined into one value with line breaks only
            // between lines: two payments with lines "A" and "B","C" give "A", "B", "C" on three
            // lines.
            foreach (PaymentData pmt in this.payments)
            {
                if (pmt.CardPaymentParameters != null && pmt.CardPaymentParameters.DataForPrint != null)
                {
                    foreach (string line in pmt.CardPaymentParameters.DataForPrint)
                    {
                        if (cardPmtInfo.Length > 0)
                            cardPmtInfo += Environment.NewLine;
                        cardPmtInfo += line;
                    }
                }
            }
            res.Add("CardPaymentInfo", cardPmtInfo.Length > 0 ? cardPmtInfo : null);
            
            // Bonus amounts are published only when greater than zero, so a zero balance leaves
            // the tag null instead of printing "0".
            res.Add("BonusPaymentSum", BonusPaymentSum > new Money(0) ? BonusPaymentSum.ToString() : null);
            res.Add("TotalBonus", TotalBonus > new Money(0) ? TotalBonus.ToString() : null);
            // The update time is given only when the client has a positive bonus balance and a
            // stored time, formatted as day.month.two-digit year and 24-hour time.
            res.Add("ClntSummaUpdateTime", isClient && (receiptDiscount.Client.ClientBonusSumma > new Money(0)) && receiptDiscount.Client.ClntSummaUpdateTime != null ? receiptDiscount.Client.ClntSummaUpdateTime.Value.ToString("dd.MM.yy HH:mm") : null);

            res.Add("CltName", isClient && !string.IsNullOrEmpty(receiptDiscount.Client.ClientName) ? receiptDiscount.Client.ClientName : null);
            res.Add("CltSum", isClient && (receiptDiscount.Client.ClientSumma > new Money(0)) ? receiptDiscount.Client.ClientSumma.ToString() : null);
            res.Add("CardCode", isClient ? receiptDiscount.Client.CardCode : null);
            res.Add("DiscountName", receiptDiscount != null && !string.IsNullOrEmpty(receiptDiscount.DiscName) ? receiptDiscount.DiscName : null);
            res.Add("CardName", isClient && !string.IsNullOrEmpty(receiptDiscount.Client.CardName) ? receiptDiscount.Client.CardName : null);
            // Unlike the other tags, IsPaymentCard is added only when the card is a payment card;
            // otherwise the key is missing, not null.
            if (isClient && receiptDiscount.Client.DCardIsPayment)
                res.Add("IsPaymentCard", "1");
            res.Add("SRecNum", this.SystemNumber.ToString());
            res.Add("ReceiptCode", this.ReceiptBarcode);
            
            res.Add("LoyaltyClubName", CurrentCashProfile.LoyaltyClubName);
            res.Add("CltGroupName", isClient && !string.IsNullOrEmpty(receiptDiscount.Client.ClientGroupName) ? receiptDiscount.Client.ClientGroupName : null);
            res.Add("CltGroupId", isClient ? receiptDiscount.Client.ClientGroupId.ToString() : null);
            res.Add("CltPhone", isClient && !string.IsNullOrEmpty(receiptDiscount.Client.ClntPhone) ? receiptDiscount.Client.ClntPhone : null);
            res.Add("CltEmail", isClient && !string.IsNullOrEmpty(receiptDiscount.Client.ClntEmail) ? receiptDiscount.Client.ClntEmail : null);

            // Возможное начисление бонусов
            Money offerBonusSum = TotalBonus - ReceiptBonusSum;
            // OfferBonusSum is the bonus not yet credited: with TotalBonus 50 and ReceiptBonusSum
            // 30 the tag is "20"; if they are equal the tag is null.
            res.Add("OfferBonusSum", offerBonusSum > new Money(0) ? offerBonusSum.ToString() : null);
            // Бонусы начисленные
            res.Add("ReceiptBonusSum", ReceiptBonusSum > new Money(0) ? ReceiptBonusSum.ToString() : null);
            // Without a client the balance counts as zero, which also makes RestBonusPayment2
            // below zero and its tag null.
            Money clntBonusSumma = isClient ? ReceiptDiscount.Client.ClientBonusSumma : new Money(0);
            res.Add("ClntBonusSumma", clntBonusSumma > new Money(0) ? clntBonusSumma.ToString() : null);            
            res.Add("RestBonusPayment", RestBonusPayment > new Money(0) ? RestBonusPayment.ToString() : null);
            // RestBonusPayment2 is the smaller of the remaining bonus payment and the client's
            // balance: remaining 300 and balance 120 give "120".
            Money restBonusPayment2 = this.RestBonusPayment > clntBonusSumma ? clntBonusSumma : this.RestBonusPayment;
            res.Add("RestBonusPayment2", restBonusPayment2 > new Money(0) ? restBonusPayment2.ToString() : null);

            res.Add("CltExtMessage", isClient ? receiptDiscount.Client.GetStringProperty(SyncConst.StrProperty.PropertyKey.PropertyClientExtMessage) : null);

            // Extra tags supplied for this receipt are appended last, after all the built-in ones.
            foreach (string key in this.AdditionalPrintTags.Keys)
                res.Add(key, AdditionalPrintTags[key]);

            return res;
        }
        
        /// <summary>
        /// Комментарии к копии фискального чека.
        /// </summary>
        public string[] BottomReceiptCommentForSecondary
        {
            get
            {
                // The copy gets the same bottom comments as the primary receipt, returned as a new
                // array so callers cannot change the primary list through it.
                CashProfile profile = domainCommon.CurrentCashProfile;
                List<string> resultList = new List<string>();

                resultList.AddRange(BottomReceiptCommentForPrimary);

                return resultList.ToArray();
            }
        }

        /// <summary>
        /// Товары для печати в первичном чеке
        /// </summary>
        public ReceiptItem[] ReceiptItemsForPrimary
        {
            get
            {
                // Items with IsNoQuantity set are never printed on the primary receipt. When a
                // secondary receipt is printed, non-fiscal articles also go to it and are left off
                // the primary. Cancelled items are not filtered here.
                List<ReceiptItem> primary = new List<ReceiptItem>();
                CashProfile profile = domainCommon.CurrentCashProfile;
                if (IsPrintSecondary)
                {
                    foreach (ReceiptItem item in ReceiptItems)
                    {
                        if (!item.IsNoFiscalArticle && !item.IsNoQuantity)
                            primary.Add(item);
                    }
                }
                else
                {
                    foreach (ReceiptItem item in ReceiptItems)
                        if (!item.IsNoQuantity)
                            primary.Add(item);
                }
                return primary.ToArray();
            }
        }

        /// <summary>
        /// Товары для печати в вторичном чеке
        /// </summary>
        public ReceiptItem[] ReceiptItemsForSecondary
        {
            get
            {
                List<ReceiptItem> secondary = new List<ReceiptItem>();
                CashProfile profile = domainCommon.CurrentCashProfile;
                // All goods go to the secondary receipt when the profile does not print all
                // payments fiscally, or when any payment is of a non-fiscal type; otherwise only
                // non-fiscal articles go there.
                bool containNoFiscalPayment = !profile.Parameters[CashPvg.FiscalPrintAllPayments];
                foreach (PaymentData item in this.payments)
                    if (IsNoFiscalPaymentType(item.PaymentType))
                        containNoFiscalPayment = true;

                // Items without quantity and cancelled items are always left out of the secondary
                // list.
                foreach (ReceiptItem item in ReceiptItems)
                    if (!item.IsNoQuantity && !item.IsCancel)
                    {
                        if (containNoFiscalPayment || item.IsNoFiscalArticle)
                            secondary.Add(item);
                    }

                return secondary.ToArray();
            }
        }

        /// <summary>
        /// Товары для печати в первичном чеке
        /// </summary>
        public OfflineReceiptItem[] RefundReceiptItemsForPrimary
        {
            get
            {
                List<OfflineReceiptItem> primary = new List<OfflineReceiptItem>();
                foreach (OfflineReceiptItem item in this.RefundReceiptItems)
                {
                    // A refund line appears only if a non-zero count was selected for it and it is
                    // marked for the primary printout.
                    if (item.SelectedCount.Amount != 0 && item.IsPrintedPrimary)
                        primary.Add(item);
                }
                return primary.ToArray();
            }
        }

        /// <summary>
        /// Товары для печати в вторичном чеке
        /// </summary>
        public OfflineReceiptItem[] RefundReceiptItemsForSecondary
        {
            get
            {
                List<OfflineReceiptItem> secondary = new List<OfflineReceiptItem>();
                foreach (OfflineReceiptItem item in this.RefundReceiptItems)
                {
                    // Same selection as for the primary refund list, but by the secondary print
                    // mark; a line can be in both lists if both marks are set.
                    if (item.SelectedCount.Amount != 0 && item.IsPrintedSecondary)
                        secondary.Add(item);
                }

                return secondary.ToArray();
            }
        }

        /// <summary>
        /// Ограничивает сумму оплаты указанного типа оставшейся суммой чека.
        /// </summary>
        private Money SetPrinterPaymentForPrimarySum(PrinterPayment printerPayment, PaymentType paymentType, Money sum)
        {
            // Caps the printer sum of one payment type to the goods sum still uncovered and
            // returns what is left. With 100 left, Card1 of 60 stays as is and leaves 40; Credit
            // of 50 is then cut to 40 and leaves 0; every later type with a positive sum is cut to
            // 0.
            if (printerPayment.GetSum(paymentType) > sum)
            {
                // The capped sum is written with the same 0 and -1 trailing arguments that the
                // single-currency branch of TotalPrinterPayment uses.
                printerPayment.SetSum(sum, paymentType, 0, -1);
                sum = new Money(0);
            }
            else
                sum -= printerPayment.GetSum(paymentType);
            return sum;
        }

        /// <summary>
        /// Сбор данных принтера для первичного чека
        /// </summary>
        public PrinterPayment PrinterPaymentForPrimary
        {
            get
            {
                List<OfflineReceiptItem> refered = new List<OfflineReceiptItem>();
                CashProfile profile = domainCommon.CurrentCashProfile;
                
                // With a split receipt, the payments on the fiscal printout must not exceed the
                // cost of the goods on it, so they are capped against ReceiptSumForPrimary.
                if (IsPrintSecondary)
                {
                    // TotalPrinterPayment returns a new object on each read, so the caps below
                    // change only this copy.
                    PrinterPayment totalPrinterPayment = this.TotalPrinterPayment;
                    Money receiptSumPimary = this.ReceiptSumForPrimary;

                    // The order sets the priority: card payments are kept first, then credit,
                    // cheque, cash and the prepaid types, and the later types absorb any cut.
                    receiptSumPimary = SetPrinterPaymentForPrimarySum(totalPrinterPayment, PaymentType.Card1, receiptSumPimary);
                    receiptSumPimary = SetPrinterPaymentForPrimarySum(totalPrinterPayment, PaymentType.Credit, receiptSumPimary);
                    receiptSumPimary = SetPrinterPaymentForPrimarySum(totalPrinterPayment, PaymentType.Cheque, receiptSumPimary);
                    receiptSumPimary = SetPrinterPaymentForPrimarySum(totalPrinterPayment, PaymentType.Cash, receiptSumPimary);
                    receiptSumPimary = SetPrinterPaymentForPrimarySum(totalPrinterPayment, PaymentType.Prepaid1, receiptSumPimary);
                    receiptSumPimary = SetPrinterPaymentForPrimarySum(totalPrinterPayment, PaymentType.Prepaid2, receiptSumPimary);
                    receiptSumPimary = SetPrinterPaymentForPrimarySum(totalPrinterPayment, PaymentType.Prepaid3, receiptSumPimary);
                    return totalPrinterPayment;
                }
                // Without a secondary printout the full, uncapped payment goes on the primary
                // receipt.
                return TotalPrinterPayment;
            }
        }

        /// <summary>
        /// Сбор данных принтера для вторичного чека
        /// </summary>
        public PrinterPayment PrinterPaymentForSecondary
        {
            get
            {
                CashProfile profile = domainCommon.CurrentCashProfile;

                // Payments are capped only when both profile flags are on, the same case in which
                // ReceiptSumForSecondary sums just the secondary goods; otherwise that sum is the
                // whole receipt and no cap is applied.
                if (profile.Parameters[CashPvg.FiscalPrintAllPayments] && profile.Parameters[CashPvg.PrintItemsSum])
                {
                    PrinterPayment totalPrinterPayment = this.TotalPrinterPayment;
                    Money receiptSumSecondary = this.ReceiptSumForSecondary;
                    // Here cash is kept first and card payments last, the reverse of the primary
                    // order for those types.
                    receiptSumSecondary = SetPrinterPaymentForPrimarySum(totalPrinterPayment, PaymentType.Cash, receiptSumSecondary);
                    receiptSumSecondary = SetPrinterPaymentForPrimarySum(totalPrinterPayment, PaymentType.Cheque, receiptSumSecondary);
                    receiptSumSecondary = SetPrinterPaymentForPrimarySum(totalPrinterPayment, PaymentType.Credit, receiptSumSecondary);
                    receiptSumSecondary = SetPrinterPaymentForPrimarySum(totalPrinterPayment, PaymentType.Card1, receiptSumSecondary);
                    receiptSumSecondary = SetPrinterPaymentForPrimarySum(totalPrinterPayment, PaymentType.Prepaid1, receiptSumSecondary);
                    receiptSumSecondary = SetPrinterPaymentForPrimarySum(totalPrinterPayment, PaymentType.Prepaid2, receiptSumSecondary);
                    receiptSumSecondary = SetPrinterPaymentForPrimarySum(totalPrinterPayment, PaymentType.Prepaid3, receiptSumSecondary);
                    return totalPrinterPayment;
                }
                else
                    return TotalPrinterPayment;
            }
        }

        /// <summary>
        /// Сколько стоят проданные товары 
        /// </summary>
        public Money ReceiptSumForPrimary
        {
            get
            {
                Money receiptSum = new Money(0);
                // Sale receipts sum their primary goods, every other type sums the primary refund
                // lines, both by TotalCost.
                if (receiptType == ReceiptType.Sale)
                    foreach (ReceiptItem item in ReceiptItemsForPrimary)
                        receiptSum += item.TotalCost;                    
                else
                    foreach (OfflineReceiptItem item in this.RefundReceiptItemsForPrimary)                    
                        receiptSum += item.TotalCost;

                return receiptSum;
            }
        }

        /// <summary>
        /// Количество проданных товаров
        /// </summary>
        public Quantity ReceiptCountArtForPrimary
        {
            get
            {
                // Counts pieces: piece items add their quantity, any other unit adds one per line.
                // For a sale with 3 pieces and 0.5 kg the result is 4 pieces; cancelled sale items
                // are skipped.
                Quantity quantity = new Quantity(0, Quantity.QuantityTypes.Sht);
                if (receiptType == ReceiptType.Sale)
                {
                    foreach (ReceiptItem item in ReceiptItemsForPrimary)
                        if (!item.IsCancel)
                            if (item.Count.Type == Quantity.QuantityTypes.Sht)
                                quantity += item.Count;
                            else
                                quantity += new Quantity(1, Quantity.QuantityTypes.Sht);
                }
                else
                    foreach (OfflineReceiptItem item in this.RefundReceiptItemsForPrimary)
                        if(item.Count.Type == Quantity.QuantityTypes.Sht)
                            quantity += new Quantity(item.Count.Amount,Quantity.QuantityTypes.Sht, Quantity.PartialTypes.None);
                        else
                            quantity += new Quantity(1, Quantity.QuantityTypes.Sht);

                return quantity;
            }
        }

        /// <summary>
        /// Сколько стоят проданные во вторичном чеке товары 
        /// </summary>
        public Money ReceiptSumForSecondary
        {
            get
            {
                CashProfile profile = domainCommon.CurrentCashProfile;
                // Only when both profile flags are on is the secondary sum limited to secondary
                // goods; otherwise it is the whole receipt sum.
                if (profile.Parameters[CashPvg.FiscalPrintAllPayments] && profile.Parameters[CashPvg.PrintItemsSum])
                {
                    Money receiptSum = new Money(0);
                    if (receiptType == ReceiptType.Sale)
                        foreach (ReceiptItem item in ReceiptItemsForSecondary)
                            receiptSum += item.TotalCost;
                    else
                        foreach (OfflineReceiptItem item in this.RefundReceiptItemsForSecondary)
                            receiptSum += item.TotalCost;
                    return receiptSum;
                }
                else
                    return this.ReceiptSum;
            }
        }

        /// <summary>
        /// Информация платежа.
        /// </summary>
        private PrinterPayment TotalPrinterPayment
        {
            get
            {
                // Sums every payment by printer payment type; several cash-desk types share one
                // printer type, for example Card2 and CashCard1 both go to Card1.
                PrinterPayment res = new PrinterPayment();
                foreach (PaymentData item in this.Payments)
                {
                    PaymentType paymentType;
                    switch (item.PaymentType)
                    {
                        case CashDeskPaymentType.Card1:
                            paymentType = PaymentType.Cheque;
                            break;
                        case CashDeskPaymentType.Card2:
                            paymentType = PaymentType.Card1;
                            break;
                        case CashDeskPaymentType.CashCard1:
                            paymentType = PaymentType.Card1;
                            break;
                        case CashDeskPaymentType.Cash:
                            paymentType = PaymentType.Cash;
                            break;
                        case CashDeskPaymentType.Card:
                            paymentType = PaymentType.Card;
                            break;
                        case CashDeskPaymentType.Cheque:
                            paymentType = PaymentType.Cheque;
                            break;
                        case CashDeskPaymentType.Credit:
                            paymentType = PaymentType.Cash;
                            break;
                        case CashDeskPaymentType.Prepaid1:
                            paymentType = PaymentType.Prepaid1;
                            break;
                        case CashDeskPaymentType.Prepaid2:
                            paymentType = PaymentType.Prepaid2;
                            break;
                        // Bonus payments get a type here only to finish the switch; the check
                        // below keeps them out of the printer sums.
                        case CashDeskPaymentType.BonusPayment:
                            //бонусная оплата в чеках только учитывается в totalSum 
                            paymentType = PaymentType.Prepaid3;
                            break;
                        default:
                            // An unknown payment type stops the whole build with a cash-desk
                            // exception, so no partial payment data is returned.
                            throw new MPCashDeskException(CashDeskSysStrings.GetString(1037));
                    }

                    if (!IsBonusPaymentType(item.PaymentType))
                    {
                        // A multi-currency payment writes its sum once per currency entry and also
                        // records the change per currency, using the pair key and value as the
                        // last two arguments.
                        if (item.IsMultyCurrencyPayment)
                        {
                            Money sum = res.GetSum(paymentType);
                            foreach (KeyValuePair<int, decimal> pair in item.CurrencySumms)
                                res.SetSum(sum + item.Summa, paymentType, pair.Value, pair.Key);
                            foreach (KeyValuePair<int, decimal> pair in item.CurrencyChangeSumms)
                                res.SetCurrencyChangeSum(pair.Value, pair.Key);
                        }
                        else
                            res.SetSum(res.GetSum(paymentType) + item.Summa, paymentType, 0, -1);
                    }
                }
                return res;
            }
        }

        /// <summary>
        /// Нужно ли печатать чек на редакторе чеков?
        /// </summary>
        public bool IsPrintPrimary
        {
            get
            {
                // A sale with any non-fiscal payment is never printed on the primary printer;
                // otherwise it prints only if at least one goods line qualifies.
                if (Type == ReceiptType.Sale)
                {
                    foreach (PaymentData item in payments)
                        if (IsNoFiscalPaymentType(item.PaymentType))
                            return false;
                    return ReceiptItemsForPrimary.Length > 0;
                }
                else
                    return RefundReceiptItemsForPrimary.Length > 0;
            }
        }

        /// <summary>
        /// Нужно ли печатать чек на редакторе чеков?
        /// </summary>
        public bool IsPrintSecondary
        {
            get
            {
                // With the payment-check profile flag on, every sale has a secondary printout, no
                // matter its goods or payments.
                if (domainCommon.CurrentCashProfile.Parameters[CashPvg.CheckPaymentProfile] && Type == ReceiptType.Sale)
                    return true;
                if (Type == ReceiptType.Sale)
                {
                    foreach (PaymentData item in payments)
                        if (IsNoFiscalPaymentType(item.PaymentType))
                            return true;
                    // A sale also needs a secondary printout when it holds a live non-fiscal
                    // article, meaning one with quantity that is not cancelled.
                    foreach (ReceiptItem item in ReceiptItems)
                        if (!item.IsNoQuantity && !item.IsCancel && item.IsNoFiscalArticle)
                            return true;
                    return false;
                }
                else
                    return RefundReceiptItemsForSecondary.Length > 0;
            }
        }

        /// <summary>
        /// Сумма скидки на чек в первичном
        /// </summary>
        public Money ReceiptDiscountSumForPrimary
        {
            get
            {
                // Receipt-level discount on primary goods; refunds always give zero here.
                Money discountSum = new Money(0);
                if (receiptType == ReceiptType.Sale)
                    foreach (ReceiptItem item in ReceiptItemsForPrimary)
                        discountSum += item.ReceiptDiscountSum;
                return discountSum;
            }
        }

        /// <summary>
        /// Сумма скидок по позициям в первичном
        /// </summary>
        public Money ReceiptDiscountPositionSumForPrimary
        {
            get
            {
                Money discountSum = new Money(0);

                // When this profile flag is on, the receipt-level discount is also counted into
                // each position's discount.
                bool isPosDiscountPrinted = domainCommon.CurrentCashProfile.Parameters[CashPvg.ReceiptDiscountPosition];

                if (receiptType == ReceiptType.Sale)
                    foreach (ReceiptItem item in ReceiptItemsForPrimary)
                    {
                        // Offer discounts are always counted; for refunds the lines' total
                        // discount is used instead.
                        discountSum += item.OfferSum;
                        // Печатать скидку на чек в позиции и флаг в ЧЛ
                        if (isPosDiscountPrinted)
                            discountSum += item.ReceiptDiscountSum;
                    }
                else
                    foreach (OfflineReceiptItem item in this.RefundReceiptItemsForPrimary)
                        discountSum += item.TotalDiscountSum;

                return discountSum;
            }
        }

        /// <summary>
        /// Сумма скидки на чек для вторичного
        /// </summary>
        public Money ReceiptDiscountSumForSecondary
        {
            get
            {
                // For a sale this is the whole receipt discount, not just that of the secondary
                // goods; refunds give zero.
                Money discountSum = new Money(0);
                if (receiptType == ReceiptType.Sale)
                    discountSum = this.ReceiptDiscountSum;

                return discountSum;
            }
        }
        /// <summary>
        /// Информация для печати комментариев в нефискальном списке проданных позиций
        /// </summary>
        public NoFiscalPosition[] NoFiscalPosition
        {
            get
            {
                // Builds at most one summary position standing for all primary goods, for printing
                // in the non-fiscal list of sold positions.
                Money cost = new Money(0);
                Money offerDiscountSum = new Money(0);
                Money receiptDiscountSum = new Money(0);
                List<NoFiscalPosition> result = new List<NoFiscalPosition>();
                CashProfile profile = domainCommon.CurrentCashProfile;

                // Without the flag to print all payments fiscally the sums stay zero and the
                // result is empty.
                if (profile.Parameters[CashPvg.FiscalPrintAllPayments])
                {
                    if (receiptType == ReceiptType.Sale)
                    {
                        // A sale with any non-fiscal payment gives an empty list; refunds check
                        // their offline payments the same way.
                        foreach (PaymentData item in this.payments)
                            if (IsNoFiscalPaymentType(item.PaymentType))
                                return result.ToArray();
                        foreach (ReceiptItem item in ReceiptItemsForPrimary)
                        {
                            cost += item.Cost;
                            offerDiscountSum += item.OfferSum;
                            receiptDiscountSum += item.ReceiptDiscountSum;
                        }
                    }
                    else
                    {
                        foreach (PaymentData item in this.offlinePayments)
                            if (IsNoFiscalPaymentType(item.PaymentType))
                                return result.ToArray();
                        foreach (OfflineReceiptItem item in RefundReceiptItemsForPrimary)
                        {
                            cost += item.Cost;
                            offerDiscountSum += item.TotalDiscountSum;
                        }
                    }
                }
                // The summary is made only for a positive cost and only when item sums are not
                // printed; its price equals its cost with a count of one piece, so a 700 total
                // appears as one line of 700.
                if (cost > new Money(0) && !profile.Parameters[CashPvg.PrintItemsSum])
                {
                    result.Add(new NoFiscalPosition());
                    result[0].ArticleCode = 0;
                    result[0].Cost = cost;
                    result[0].Count = new Quantity(1, Quantity.QuantityTypes.Sht);
                    result[0].OfferDescription = string.Empty;
                    result[0].OfferSum = offerDiscountSum;
                    result[0].Price = cost;
                    result[0].ReceiptDiscountSum = receiptDiscountSum;
                    // The name is a localized text followed by the receipt's fiscal number, and
                    // the position carries no tax group.
                    result[0].ShortArticleName = CashDeskSysStrings.GetString(84) + fiscalNumber;
                    result[0].Tax = TaxGrp.None;
                    result[0].UnitName = string.Empty;
                    result[0].SystemArticleCode = GetSystemArticleCode(result[0].ArticleCode, result[0].ShortArticleName, result[0].Count.Type, result[0].Tax, result[0].Price);
                }
                return result.ToArray();
            }
        }

        private int GetSystemArticleCode(int artCode, string shortArticleName, Quantity.QuantityTypes quantityType, TaxGrp tax, Money price)
        {
            int artNum;
            // The lookup key joins code, name, numeric unit type, numeric tax group and the price
            // formatted with no decimal places, so prices that differ only in their fraction can
            // give the same key.
            string articleCode = artCode.ToString() + shortArticleName + ((int)quantityType).ToString() + ((int)tax).ToString() + price.DecimalAmount.ToString("0");
            rpArtDirGateway.LoadByArtKey(articleCode);
            // A known key returns its stored number; repeated calls with the same data return the
            // same number.
            if (dataSet.RPARTDIR.Count > 0)
                artNum = dataSet.RPARTDIR[0].ARTNUM;
            else
            {
                // A new key gets the largest stored number plus one; the table is cleared first so
                // it holds only the new row when it is saved.
                artNum = rpArtDirGateway.MaxArtNum + 1;
                dataSet.RPARTDIR.Clear();
                dataSet.RPARTDIR.AddRPARTDIRRow(articleCode, artNum);
                rpArtDirGateway.Save();
            }
            return artNum;
        }

        /// <summary>
        /// Выводился ли первичный чек напечатан?
        /// </summary>
        public bool PrimaryReceiptPrinted
        {
            get { return primaryReceiptPrinted; }
            set
            {
                // The flag is written while the status-change block is held. When this setter took
                // the block, it is released and OnStatusChanged is raised; the finally block
                // releases again when statusChanged is true, which also covers an exception in the
                // assignment or the event.
                bool statusChanged = BlockStatusChanged();
                try
                {
                    primaryReceiptPrinted = value;
                    if (statusChanged)
                    {
                        ReleaseStatusChanged();
                        OnStatusChanged();
                    }
                }
                finally
                {
                    if (statusChanged)
                        ReleaseStatusChanged();
                }
            }
        }
        /// <summary>
        /// Выводились ли данные по X/Z-отчету?
        /// </summary>
        public bool IsExitPrinted
        {
            get { return this.isExitPrinted; }
            set { this.isExitPrinted = value; }
        }

        /// <summary>
        /// Выводился ли вторичный чек?
        /// </summary>
        public bool SecondaryReceiptPrinted
        {
            // Same block, release and notify sequence as PrimaryReceiptPrinted, applied to the
            // secondary flag.
            get { return scondaryReceiptPrinted; }
            set
            {
                bool statusChanged = BlockStatusChanged();
                try
                {
                    scondaryReceiptPrinted = value;
                    if (statusChanged)
                    {
                        ReleaseStatusChanged();
                        OnStatusChanged();
                    }
                }
                finally
                {
                    if (statusChanged)
                        ReleaseStatusChanged();
                }
            }
        }

        /// <summary>
        /// Штрих-код в чеке.
        /// </summary>
        public string ReceiptBarcode
        {
            get
            {
                SessionInfo sessionInfo = domainCommon.SessionInfo;
                // Built again on every read from the session's area, system and session ids and
                // the receipt's system number.
                return CashDeskHelper.CreateReceiptBarcode(sessionInfo.SareaId, sessionInfo.SystemId, sessionInfo.SessId, SystemNumber);
            }
        }

        /// <summary>
        /// Выводились ли данные в чеки внесения/выемки?
        /// </summary>
        public bool CashIOPrinted
        {
            // Counts as printed also when the profile turns off cash in/out printing or when there
            // is no sum to print, so callers need no separate check.
            get { return cashIOPrinted || 
                !this.domainCommon.CurrentCashProfile.Parameters[CashPvg.PrintAvansCash] ||
                 CashIOSum == new Money(0); }
            set
            {
                // Same block, release and notify sequence as the other print flags.
                bool statusChanged = BlockStatusChanged();
                try
                {
                    cashIOPrinted = value;
                    if (statusChanged)
                    {
                        ReleaseStatusChanged();
                        OnStatusChanged();
                    }
                }
                finally
                {
                    if (statusChanged)
                        ReleaseStatusChanged();
                }
            }
        }

        /// <summary>
        /// Сумма внссения/выемки.
        /// </summary>
        public Money CashIOSum
        {
            // The part of the receipt sum not covered by primary goods: a receipt of 1000 with 700
            // on the primary gives 300.
            get { return ReceiptSum - ReceiptSumForPrimary; }
        }

        /// <summary>
        /// Добавление новых SalesExt
        /// </summary>
        protected void AddNewSalesExt(SalesExtKeys key, string value, ReceiptDataSet.SALESRow sales)
        {
            // The new row copies the key columns of its parent sales row, so it belongs to the
            // same sale, session, system and area.
            ReceiptDataSet.SALESEXTRow salesExtRow = this.dataSet.SALESEXT.NewSALESEXTRow();
            
            salesExtRow.SALESNUM = sales.SALESNUM;
            salesExtRow.SESSID = sales.SESSID;
            salesExtRow.SYSTEMID = sales.SYSTEMID;
            salesExtRow.SAREAID = sales.SAREAID;
            // The key is stored as its integer value; calling twice with the same key adds two
            // rows.
            salesExtRow.SALESEXTKEY = (int)key;
            salesExtRow.SALESEXTVALUE = value;
            salesExtRow.DELFLAG = 0;
            salesExtRow.UPDATENUM = 0;

            // The parent's extension count is raised before the row is added, so each call adds
            // one to both.
            sales.SALESEXTCOUNT = sales.SALESEXTCOUNT + 1;
            this.dataSet.SALESEXT.AddSALESEXTRow(salesExtRow);
        }
        #endregion
    }
}
