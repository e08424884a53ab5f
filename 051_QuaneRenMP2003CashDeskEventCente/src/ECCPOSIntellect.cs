/*
 * Sends cash-desk events to an external listener as small XML datagrams over UDP. The constructor
 * reads the address, the port and the on/off switch from the cash profile and opens a UDP client.
 * isOpen becomes true only when that succeeds, and OnEvent drops every event while it is false.
 * For each accepted event, OnEvent clears the shared packetData list and appends fields in a fixed
 * order: common fields first, then fields chosen by event code, then optional text. It passes the
 * list to WriteData, which writes each entry as an element inside one TransactionBlock element and
 * sends the text as one datagram. Exceptions from building or sending are logged and not rethrown.
 */
using System;
using System.Collections;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.Devices.Printers;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Globals.CashDesk;
using static QuaneRen.MP2003.CashDesk.CashDeskSys.DeviceManager;
using System.Net.Sockets;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using Cashier = QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway.Cashier;
using ReportType = QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.ReportType;

namespace QuaneRen.MP2003.CashDesk.EventCenterClients.POSIntellect
{
    /// <summary>
    /// Реализация клиента получения и записи межпрограммных событий для всправки по ПОС-Интеллект
    /// </summary>
    public class ECCPOSIntellect : QuaneRen.MP2003.CashDesk.Globals.IEventCenterClient
    {
        /// <summary>
        /// Returns a fixed display name. It depends neither on the profile nor on whether the
        /// socket opened.
        /// </summary>
        public string ClientName
        {
            get { return "POS-Интеллект"; }
        }
        /// <summary>
        /// WriteData uses each member's ToString as an XML element name, so renaming a member
        /// changes the tag the receiver sees. Reordering members changes no tag, because values are
        /// written by name and never by number. A member can appear more than once in one packet,
        /// because packetData is a list and several branches in OnEvent can add the same member.
        /// </summary>
        private enum PacketParams
        {
            /// <summary>
            /// Количество
            /// </summary>
            Amount,
            /// <summary>
            /// Артикул, вводимый по штрих-коду
            /// </summary>
            ArtCodeInput,
            /// <summary>
            /// Filled from the selected receipt item, from the added article on AddArticle, or from
            /// the chosen refund item. One packet can therefore carry it twice.
            /// </summary>
            ArticleCode,
            /// <summary>
            /// Наименование товара
            /// </summary>
            ArticleName,
            /// <summary>
            /// Номер авансового чека
            /// </summary>
            AvansNumber,
            /// <summary>
            /// Название банка
            /// </summary>
            BankName,
            /// <summary>
            /// Номер карты клиента
            /// </summary>
            CardCode,
            /// <summary>
            /// Идентификатор кассового аппарата
            /// </summary>
            CashDeskId,
            /// <summary>
            /// Идентификатор кассира в системе
            /// </summary>
            CashierId,
            /// <summary>
            /// Ключ кассира в системе
            /// </summary>
            CashierKey,
            /// <summary>
            /// Taken from the Cashier entry of the event parameters when present, otherwise from
            /// the profile's current cashier.
            /// </summary>
            CashierName,
            /// <summary>
            /// Set only on AddDiscountCard, from the Client object's ClientName.
            /// </summary>
            ClientName,
            /// <summary>
            /// Fourteen digits built with dateMask, filled only by the printer-time and system-time
            /// event families.
            /// </summary>
            DateTimeForPrinter,
            /// <summary>
            /// Formatted the same way as DateTimeForPrinter, from the DateTimeInPrinter parameter.
            /// </summary>
            DateTimeInPrinter,
            /// <summary>
            /// Added whenever the event carries a CashDevice entry. The device's DeviceType is
            /// written with its own ToString.
            /// </summary>
            DeviceType,
            /// <summary>
            /// идентификатор скидки в БО
            /// </summary>
            DiscId,
            /// <summary>
            /// Added only for the CloseReceipt family, from the receipt passed under the Receipt
            /// key.
            /// </summary>
            FiscalNumber,
            /// <summary>
            /// Text from GetEventDesc. It is empty for codes that GetEventDesc does not map.
            /// </summary>
            FunctionName,
            /// <summary>
            /// Код вызываемого события. Соответствует CashDeskEvents
            /// </summary>
            FunctionNumber,
            /// <summary>
            /// Written with the value's own ToString. Unlike IsCashIn and IsRefund, it is not
            /// converted to 1 or 0.
            /// </summary>
            IsAvans,
            /// <summary>
            /// Sent as 1 for cash in and 0 otherwise. It is present only when the CashIO family
            /// passes IsCashIn.
            /// </summary>
            IsCashIn,
            /// <summary>
            /// Признак возврата
            /// </summary>
            IsRefund,
            /// <summary>
            /// Идентификатор индивидуальной упаковки товара
            /// </summary>
            PackId,
            /// <summary>
            /// Sent as the integer value of the PaymentQuestionAction enum, not its name.
            /// </summary>
            PaymentQuestionAction,
            /// <summary>
            /// The payment and payment-type-change branches add it uncast. The cancel-payment
            /// branch casts it to int, so those branches write it through different conversions.
            /// </summary>
            PaymentType,
            /// <summary>
            /// Текущая цена позиции на чеке
            /// </summary>
            Price,
            /// <summary>
            /// Comes from the selected item, or from the article's Pack on AddArticle.
            /// </summary>
            PriceLevelId,
            /// <summary>
            /// Target quantity for the quantity-change and refund-count events, taken from
            /// Quantity.Amount.
            /// </summary>
            QuantityTo,
            /// <summary>
            /// One more than Receipt.ReceiptSlot, so slot 0 is sent as 1 and slot 2 as 3.
            /// </summary>
            ReceiptSlot,
            /// <summary>
            /// Слот чека
            /// </summary>
            ReceiptSlot2,
            /// <summary>
            /// Integer value of the domain ReportType, filled only by the ReportPrint family.
            /// </summary>
            ReportType,
            /// <summary>
            /// Raw integer reason, sent by both the enter and the change refund-reason families.
            /// </summary>
            RefundReason,
            /// <summary>
            /// Profile value, added to every packet right after CashDeskId.
            /// </summary>
            SareaId,
            /// <summary>
            /// Сумма платежа
            /// </summary>
            Summa,
            /// <summary>
            /// Receipt.SystemNumber from the common receipt block, added whenever the event carries
            /// a Receipt.
            /// </summary>
            SystemNumber,
            /// <summary>
            /// Номер чека в системе
            /// </summary>
            SystemNumber2,
            /// <summary>
            /// Налоговые группы в принтере
            /// </summary>
            TaxesForPrinter,
            /// <summary>
            /// Комбинированные налоговые группы в принтере
            /// </summary>
            TaxesInPrinter,
            /// <summary>
            /// Optional free text. It is appended after all other fields, so it is always the last
            /// element when present.
            /// </summary>
            TextInfo,
            /// <summary>
            /// Formatted with moneyMask. It comes from the selected item, from the receipt's
            /// current item on AddArticle, or from the refund item.
            /// </summary>
            TotalCost,
            /// <summary>
            /// Сумма чека
            /// </summary>
            ReceiptSum,
            /// <summary>
            /// Сумма на сдачу
            /// </summary>
            ChangeSum,
            /// <summary>
            /// Номер нулевого чека
            /// </summary>
            NulabelNumber,
            /// <summary>
            /// Код причины нулевого чека
            /// </summary>
            NulabelReason,
            /// <summary>
            /// Сумма платежа с мелачами
            /// </summary>
            SummaDecimalCurrency,
            /// <summary>
            /// Id валюты платежа
            /// </summary>
            CurrencyId,
        };

        /// <summary>
        /// A list rather than a dictionary, so insertion order decides the element order in the XML
        /// and duplicate keys are kept. It is one instance field reused for every event: OnEvent
        /// clears it first and WriteData reads it last.
        /// </summary>
        private List<DictionaryEntry> packetData = new List<DictionaryEntry>();

        /// <summary>
        /// Set to true only at the end of a successful constructor run. EvenNeedLog returns it, so
        /// while it is false OnEvent returns before building anything.
        /// </summary>
        private bool isOpen = false;

        /// <summary>
        /// Created by the constructor with a default remote host, so WriteData can call Send
        /// without an endpoint. It stays null when the feature is off or creation failed, and
        /// WriteData checks for that.
        /// </summary>
        private UdpClient socket;

        /// <summary>
        /// Builds one packet per event and sends it. Parameter values are cast to the types each
        /// event family is expected to carry. Events whose code has no branch in the switch still
        /// get the common fields.
        /// </summary>
        public void OnEvent(CashDeskEvents eventCode,Hashtable parameters)
        {
            // Every cast and property read below runs inside this try. A parameter of the wrong
            // type throws InvalidCastException, which is logged, and because WriteData runs last
            // nothing is sent for that event.
            try
            {
                // The profile singleton is fetched again on each call, so a change to its
                // IgnoreSarea flag takes effect on the next event without recreating this client.
                CashProfile profile = CashProfile.GetUniqueInstance();
                // When IgnoreSarea is set, the event is dropped before any field is collected,
                // even with an open socket.
                if (profile.IgnoreSarea)
                    return;

                // EvenNeedLog returns only isOpen. A client whose constructor failed or was
                // switched off therefore skips every event here.
                if (!EvenNeedLog(eventCode))
                    return;

                // Clearing here keeps entries of the previous event out of this packet. The list
                // is only read, by WriteData, after being refilled.
                packetData.Clear();
                // FunctionNumber is the numeric value of the event code. The receiver can match on
                // it even when FunctionName is empty.
                packetData.Add(new DictionaryEntry(PacketParams.FunctionNumber, (int)eventCode));
                packetData.Add(new DictionaryEntry(PacketParams.FunctionName, GetEventDesc(eventCode)));
                // CashDeskId is the same profile value the constructor adds to the base port. The
                // receiver can use it to confirm which desk sent the datagram.
                packetData.Add(new DictionaryEntry(PacketParams.CashDeskId, profile.CashDeskId));            
                packetData.Add(new DictionaryEntry(PacketParams.SareaId, profile.SareaId));

                // The receipt block runs for any event that carries a Receipt, before the
                // event-specific switch. The open-receipt branch later adds the same number and
                // slot a second time under the tags with suffix 2.
                if (parameters.Contains(CashDeskEventInfo.Receipt))
                {
                    Receipt receipt = (Receipt)parameters[CashDeskEventInfo.Receipt];
                    packetData.Add(new DictionaryEntry(PacketParams.SystemNumber, receipt.SystemNumber));
                    // The stored slot is shifted by one before sending. With ReceiptSlot equal to
                    // 1 the element holds 2.
                    packetData.Add(new DictionaryEntry(PacketParams.ReceiptSlot, receipt.ReceiptSlot+1));
                }
                // Fields of the item the cashier has selected are added for any event that passes
                // one. Price and TotalCost go through moneyMask, while Amount is written later by
                // WriteData's plain ToString.
                if (parameters.Contains(CashDeskEventInfo.SelectedReceiptItem))
                {
                    Receipt.ReceiptItem item = (Receipt.ReceiptItem)parameters[CashDeskEventInfo.SelectedReceiptItem];
                    packetData.Add(new DictionaryEntry(PacketParams.ArticleCode, item.ArticleCode));
                    packetData.Add(new DictionaryEntry(PacketParams.ArticleName, item.ArticleName));
                    packetData.Add(new DictionaryEntry(PacketParams.PriceLevelId, item.PriceLevelId));
                    packetData.Add(new DictionaryEntry(PacketParams.PackId, item.PackId));
                    packetData.Add(new DictionaryEntry(PacketParams.Price, item.Price.ToString(moneyMask)));
                    packetData.Add(new DictionaryEntry(PacketParams.Amount, item.Count.Amount));
                    packetData.Add(new DictionaryEntry(PacketParams.TotalCost, item.TotalCost.ToString(moneyMask)));
                }
                // The CashDevice entry is cast to the profile's Device type. Only its DeviceType
                // goes into the packet.
                if (parameters.Contains(CashDeskEventInfo.CashDevice))
                {
                    CashProfile.Device device = (CashProfile.Device)parameters[CashDeskEventInfo.CashDevice];
                    packetData.Add(new DictionaryEntry(PacketParams.DeviceType, device.DeviceType));
                }
                // A Barcode entry is sent under the CashierKey tag, for any event that carries
                // one.
                if (parameters.Contains(CashDeskEventInfo.Barcode))
                {
                    packetData.Add(new DictionaryEntry(PacketParams.CashierKey, (string)parameters[CashDeskEventInfo.Barcode]));
                }
                // With a Cashier entry both id and name are sent. Without one, the else branch
                // sends only the profile cashier's name and no CashierId element.
                if (parameters.Contains(CashDeskEventInfo.Cashier))
                {
                    Cashier cashier = (Cashier)parameters[CashDeskEventInfo.Cashier];
                    packetData.Add(new DictionaryEntry(PacketParams.CashierId, cashier.CashierId));
                    packetData.Add(new DictionaryEntry(PacketParams.CashierName, cashier.CashierName));                    
                }
                else
                {
                    packetData.Add(new DictionaryEntry(PacketParams.CashierName, profile.Cashier.CashierName));
                }

                // Event codes come in Try, done and Denied triples, and most triples share one
                // branch, so all three carry the same extra fields. Codes not listed fall to
                // default and add nothing beyond the common fields.
                switch (eventCode)
                {
                    // On the attempt, the raw typed or scanned code goes under ArtCodeInput,
                    // before any article is resolved.
                    case CashDeskEvents.AddArticleTry:
                        if (parameters.Contains(CashDeskEventInfo.ArticleCode))
                        {
                            packetData.Add(new DictionaryEntry(PacketParams.ArtCodeInput, (string)parameters[CashDeskEventInfo.ArticleCode]));
                        }
                        break;
                    // The resolved article's fields are added even when the selected-item block
                    // above already added ArticleCode, ArticleName, PriceLevelId, PackId, Price
                    // and Amount. In that case each such tag appears twice, item values first.
                    case CashDeskEvents.AddArticle:
                        if (parameters.Contains(CashDeskEventInfo.Article))
                        {
                            // PriceLevelId and PackId come from the article's Pack, so a null Pack
                            // throws and the event is logged instead of sent.
                            Article article = (Article)parameters[CashDeskEventInfo.Article];
                            packetData.Add(new DictionaryEntry(PacketParams.ArticleCode, article.ArticleCode));
                            packetData.Add(new DictionaryEntry(PacketParams.ArticleName, article.ArticleName));
                            packetData.Add(new DictionaryEntry(PacketParams.PriceLevelId, article.Pack.PriceLevelId));
                            packetData.Add(new DictionaryEntry(PacketParams.PackId, article.Pack.PackId));
                            packetData.Add(new DictionaryEntry(PacketParams.Price, article.Price.ToString(moneyMask)));
                            packetData.Add(new DictionaryEntry(PacketParams.Amount, article.Count.Amount));
                        }
                        // TotalCost for the new line is read from the receipt's current item
                        // rather than from the article.
                        if (parameters.Contains(CashDeskEventInfo.Receipt))
                        {
                            Receipt receipt = (Receipt)parameters[CashDeskEventInfo.Receipt];
                            // Without a current item, TotalCost is omitted and the rest of the
                            // packet is sent unchanged.
                            if (receipt.CurrentReceiptItem != null)
                            {
                                packetData.Add(new DictionaryEntry(PacketParams.TotalCost, receipt.CurrentReceiptItem.TotalCost.ToString(moneyMask)));
                            }
                        }
                        break;
                    // A denied add carries only the input code, like the attempt, since no article
                    // was resolved.
                    case CashDeskEvents.AddArticleDenied:
                        if (parameters.Contains(CashDeskEventInfo.ArticleCode))
                        {
                            packetData.Add(new DictionaryEntry(PacketParams.ArtCodeInput, (string)parameters[CashDeskEventInfo.ArticleCode]));
                        }
                        break;
                    // The three open-receipt events repeat the receipt's number and slot under
                    // SystemNumber2 and ReceiptSlot2. The slot gets the same plus-one shift as in
                    // the common block.
                    case CashDeskEvents.OpenReceiptTry:
                    case CashDeskEvents.OpenReceipt:
                    case CashDeskEvents.OpenReceiptDenied:
                        if (parameters.Contains(CashDeskEventInfo.Receipt))
                        {
                            Receipt receipt = (Receipt)parameters[CashDeskEventInfo.Receipt];
                            packetData.Add(new DictionaryEntry(PacketParams.SystemNumber2, receipt.SystemNumber));
                            packetData.Add(new DictionaryEntry(PacketParams.ReceiptSlot2, receipt.ReceiptSlot + 1));
                        }
                        break;
                    // Payment details come from the ECD_Payment entry. IsRefund is 1 only when
                    // PaymentAction equals PaymentAction.Refund, and 0 for any other action.
                    case CashDeskEvents.PaymentReceiptTry:
                    case CashDeskEvents.PaymentReceipt:
                    case CashDeskEvents.PaymentReceiptDenied:
                        if (parameters.Contains(CashDeskEventInfo.ECD_Payment))
                        {
                            PaymentData pd = (PaymentData)parameters[CashDeskEventInfo.ECD_Payment];
                            packetData.Add(new DictionaryEntry(PacketParams.PaymentType, pd.PaymentType));
                            packetData.Add(new DictionaryEntry(PacketParams.Summa, pd.Summa.ToString(moneyMask)));
                            packetData.Add(new DictionaryEntry(PacketParams.IsRefund, pd.PaymentAction == PaymentAction.Refund ? 1 : 0));
                        }
                        // The ECD_ReceiptId key holds a whole Receipt object here, not an id. Its
                        // sum and change are formatted with moneyMask.
                        if (parameters.Contains(CashDeskEventInfo.ECD_ReceiptId))
                        {
                            Receipt receipt = (Receipt)parameters[CashDeskEventInfo.ECD_ReceiptId];
                            packetData.Add(new DictionaryEntry(PacketParams.ReceiptSum, receipt.ReceiptSum.ToString(moneyMask)));
                            packetData.Add(new DictionaryEntry(PacketParams.ChangeSum, receipt.ChangeSum.ToString(moneyMask)));
                        }
                        break;
                    // The new payment type is added uncast, so WriteData writes it with its own
                    // ToString.
                    case CashDeskEvents.PaymentTypeChangeTry:
                    case CashDeskEvents.PaymentTypeChange:
                    case CashDeskEvents.PaymentTypeChangeDenied:
                        if (parameters.Contains(CashDeskEventInfo.PaymentType))
                        {
                            CashDeskPaymentType pt = (CashDeskPaymentType)parameters[CashDeskEventInfo.PaymentType];
                            packetData.Add(new DictionaryEntry(PacketParams.PaymentType, pt));
                        }
                        break;
                    // Only the chosen answer is sent, as an integer.
                    case CashDeskEvents.PaymentQuestionTry:
                    case CashDeskEvents.PaymentQuestion:
                    case CashDeskEvents.PaymentQuestionDenied:
                        if (parameters.Contains(CashDeskEventInfo.PaymentQuestionAction))
                        {
                            PaymentQuestionAction pqa = (PaymentQuestionAction)parameters[CashDeskEventInfo.PaymentQuestionAction];
                            packetData.Add(new DictionaryEntry(PacketParams.PaymentQuestionAction, (int)pqa));
                        }
                        break;
                    // Cancel-payment events read the PaymentData key, not ECD_Payment. They cast
                    // the payment type to int, so the element holds a number.
                    case CashDeskEvents.CancelPaymentReceiptTry:
                    case CashDeskEvents.CancelPaymentReceipt:
                    case CashDeskEvents.CancelPaymentReceiptDenied:
                        if (parameters.Contains(CashDeskEventInfo.PaymentData))
                        {
                            PaymentData pd = (PaymentData)parameters[CashDeskEventInfo.PaymentData];
                            packetData.Add(new DictionaryEntry(PacketParams.PaymentType, (int)pd.PaymentType));
                            packetData.Add(new DictionaryEntry(PacketParams.Summa, pd.Summa.ToString(moneyMask)));
                            packetData.Add(new DictionaryEntry(PacketParams.IsRefund, pd.PaymentAction == PaymentAction.Refund ? 1 : 0));
                        }
                        break;
                    // Only the target quantity is sent. The item it applies to comes from the
                    // selected-item block when the event passes one.
                    case CashDeskEvents.DecreaseQuantityTry:
                    case CashDeskEvents.DecreaseQuantity:
                    case CashDeskEvents.DecreaseQuantityDenied:
                        if (parameters.Contains(CashDeskEventInfo.Quantity))
                        {
                            Quantity quantity = (Quantity)parameters[CashDeskEventInfo.Quantity];
                            packetData.Add(new DictionaryEntry(PacketParams.QuantityTo, quantity.Amount));
                        }
                        break;
                    // Same shape as the decrease branch, so the receiver tells them apart only by
                    // FunctionNumber or FunctionName.
                    case CashDeskEvents.IncreaseQuantityTry:
                    case CashDeskEvents.IncreaseQuantity:
                    case CashDeskEvents.IncreaseQuantityDenied:
                        if (parameters.Contains(CashDeskEventInfo.Quantity))
                        {
                            Quantity quantity = (Quantity)parameters[CashDeskEventInfo.Quantity];
                            packetData.Add(new DictionaryEntry(PacketParams.QuantityTo, quantity.Amount));
                        }
                        break;
                    // Each cash-in/out field is optional and checked on its own, so a packet may
                    // carry any subset of IsCashIn, Summa, SummaDecimalCurrency and CurrencyId.
                    case CashDeskEvents.CashIOTry:
                    case CashDeskEvents.CashIO:
                    case CashDeskEvents.CashIODenied:
                        if (parameters.Contains(CashDeskEventInfo.IsCashIn))
                        {
                            bool cashin = (bool)parameters[CashDeskEventInfo.IsCashIn];
                            packetData.Add(new DictionaryEntry(PacketParams.IsCashIn, cashin ? 1 : 0));
                        }
                        if (parameters.Contains(CashDeskEventInfo.CashSumm))
                        {
                            Money summ = (Money)parameters[CashDeskEventInfo.CashSumm];
                            packetData.Add(new DictionaryEntry(PacketParams.Summa, summ.ToString(moneyMask)));
                        }
                        // The decimal amount is added raw, so WriteData's ToString formats it with
                        // the current culture: 12.5 becomes 12.5 under a culture using a dot and
                        // 12,5 under one using a comma. Summa goes through moneyMask instead.
                        if (parameters.Contains(CashDeskEventInfo.CashSummaDec))
                        {
                            decimal summaDec = (decimal)parameters[CashDeskEventInfo.CashSummaDec];
                            packetData.Add(new DictionaryEntry(PacketParams.SummaDecimalCurrency, summaDec));
                        }
                        // The currency id must be a boxed int. Any other numeric type fails the
                        // unboxing cast.
                        if (parameters.Contains(CashDeskEventInfo.CurrencyId))
                        {
                            int currencyId = (int)parameters[CashDeskEventInfo.CurrencyId];
                            packetData.Add(new DictionaryEntry(PacketParams.CurrencyId, currencyId));
                        }
                        break;
                    // The value under the I17 key is cast to the domain ReportType named in the
                    // alias at the top of the file and sent as its integer value.
                    case CashDeskEvents.ReportPrintTry:
                    case CashDeskEvents.ReportPrint:
                    case CashDeskEvents.ReportPrintDenied:
                        if (parameters.Contains(CashDeskEventInfo.I17))
                        {
                            ReportType rt = (ReportType)parameters[CashDeskEventInfo.I17];
                            packetData.Add(new DictionaryEntry(PacketParams.ReportType, (int)rt));
                        }

                        break;
                    // A refund-count change sends the chosen original item's fields, using its
                    // SelectedCount rather than a receipt item's Count, plus the new target
                    // quantity when given.
                    case CashDeskEvents.RefundReceiptSetCountTry:
                    case CashDeskEvents.RefundReceiptSetCount:
                    case CashDeskEvents.RefundReceiptSetCountDenied:
                        if (parameters.Contains(CashDeskEventInfo.RefundSelectedResultItem))
                        {
                            Receipt.OfflineReceiptItem item = (Receipt.OfflineReceiptItem)parameters[CashDeskEventInfo.RefundSelectedResultItem];
                            packetData.Add(new DictionaryEntry(PacketParams.ArticleCode, item.ArticleCode));
                            packetData.Add(new DictionaryEntry(PacketParams.ArticleName, item.ArticleName));
                            packetData.Add(new DictionaryEntry(PacketParams.PackId, item.PackId));
                            packetData.Add(new DictionaryEntry(PacketParams.Price, item.Price.ToString(moneyMask)));
                            packetData.Add(new DictionaryEntry(PacketParams.Amount, item.SelectedCount.Amount));
                            packetData.Add(new DictionaryEntry(PacketParams.TotalCost, item.TotalCost.ToString(moneyMask)));
                        }
                        if (parameters.Contains(CashDeskEventInfo.Quantity))
                        {
                            Quantity quantity = (Quantity)parameters[CashDeskEventInfo.Quantity];
                            packetData.Add(new DictionaryEntry(PacketParams.QuantityTo, quantity.Amount));                            
                        }
                        break;
                    // Setting or clearing all refund counts adds nothing beyond the common fields.
                    case CashDeskEvents.RefundReceiptSetAllCountTry:
                    case CashDeskEvents.RefundReceiptSetAllCount:
                    case CashDeskEvents.RefundReceiptSetAllCountDenied:
                        break;
                    case CashDeskEvents.RefundReceiptClearAllCountTry:
                    case CashDeskEvents.RefundReceiptClearAllCount:
                    case CashDeskEvents.RefundReceiptClearAllCountDenied:
                        break;
                    // The reason must be a boxed int. It is sent as a plain number.
                    case CashDeskEvents.RefundReasonEnterTry:
                    case CashDeskEvents.RefundReasonEnter:
                    case CashDeskEvents.RefundReasonEnterDenied:
                        if (parameters.Contains(CashDeskEventInfo.RefundReason))
                        {
                            int refundReason = (int)parameters[CashDeskEventInfo.RefundReason];
                            packetData.Add(new DictionaryEntry(PacketParams.RefundReason, refundReason));
                        }
                        break;
                    // The value is sent under NulabelReason, whatever the local variable is named.
                    case CashDeskEvents.NulabelReasonEnterTry:
                    case CashDeskEvents.NulabelReasonEnter:
                    case CashDeskEvents.NulabelReasonEnterDenied:
                        if (parameters.Contains(CashDeskEventInfo.NulabelReason))
                        {
                            int refundReason = (int)parameters[CashDeskEventInfo.NulabelReason];
                            packetData.Add(new DictionaryEntry(PacketParams.NulabelReason, refundReason));
                        }
                        break;
                    // A reason change sends the same tag as the reason entry, so the two are told
                    // apart only by the function fields.
                    case CashDeskEvents.RefundReasonChangeTry:
                    case CashDeskEvents.RefundReasonChange:
                    case CashDeskEvents.RefundReasonChangeDenied:
                        if (parameters.Contains(CashDeskEventInfo.RefundReason))
                        {
                            int refundReason = (int)parameters[CashDeskEventInfo.RefundReason];
                            packetData.Add(new DictionaryEntry(PacketParams.RefundReason, refundReason));
                        }
                        break;
                    // Mirrors the nulabel-reason enter branch, with the same parameter key and
                    // tag.
                    case CashDeskEvents.NulabelReasonChangeTry:
                    case CashDeskEvents.NulabelReasonChange:
                    case CashDeskEvents.NulabelReasonChangeDenied:
                        if (parameters.Contains(CashDeskEventInfo.NulabelReason))
                        {
                            int refundReason = (int)parameters[CashDeskEventInfo.NulabelReason];
                            packetData.Add(new DictionaryEntry(PacketParams.NulabelReason, refundReason));
                        }
                        break;
                    // These dialog entries add no fields of their own.
                    case CashDeskEvents.RefundBodyEnterTry:
                    case CashDeskEvents.RefundBodyEnter:
                    case CashDeskEvents.RefundBodyEnterDenied:
                        break;
                    case CashDeskEvents.ChooseRefundEnterTry:
                    case CashDeskEvents.ChooseRefundEnter:
                    case CashDeskEvents.ChooseRefundEnterDenied:
                        break;
                    case CashDeskEvents.CancelReceiptItemEnterTry:
                    case CashDeskEvents.CancelReceiptItemEnter:
                    case CashDeskEvents.CancelReceiptItemEnterDenied:
                        break;
                    // A scanned card code shares the ArtCodeInput tag with typed article codes.
                    case CashDeskEvents.AddDiscountCardTry:
                        if (parameters.Contains(CashDeskEventInfo.BarcodeCouponOrCard))
                        {
                            packetData.Add(new DictionaryEntry(PacketParams.ArtCodeInput, (string)parameters[CashDeskEventInfo.BarcodeCouponOrCard]));
                        }
                        break;
                    // On success the identified client's card code and name are added after the
                    // scanned input.
                    case CashDeskEvents.AddDiscountCard:
                        if (parameters.Contains(CashDeskEventInfo.BarcodeCouponOrCard))
                        {
                            packetData.Add(new DictionaryEntry(PacketParams.ArtCodeInput, (string)parameters[CashDeskEventInfo.BarcodeCouponOrCard]));
                        }
                        if (parameters.Contains(CashDeskEventInfo.Client))
                        {
                            Client client = (Client)parameters[CashDeskEventInfo.Client];
                            packetData.Add(new DictionaryEntry(PacketParams.CardCode, client.CardCode));
                            packetData.Add(new DictionaryEntry(PacketParams.ClientName, client.ClientName));
                        }
                        break;
                    case CashDeskEvents.AddDiscountCardDenied:
                        if (parameters.Contains(CashDeskEventInfo.BarcodeCouponOrCard))
                        {
                            packetData.Add(new DictionaryEntry(PacketParams.ArtCodeInput, (string)parameters[CashDeskEventInfo.BarcodeCouponOrCard]));
                        }
                        break;
                    // These discount-cancel and search events add no fields of their own.
                    case CashDeskEvents.CancelReceiptDiscountTry:
                    case CashDeskEvents.CancelReceiptDiscount:
                    case CashDeskEvents.CancelReceiptDiscountDenied:
                        break;
                    case CashDeskEvents.FindArticleEnterTry:
                    case CashDeskEvents.FindArticleEnter:
                    case CashDeskEvents.FindArticleEnterDenied:
                        break;
                    case CashDeskEvents.ExitRefundReceiptBodyTry:
                    case CashDeskEvents.ExitRefundReceiptBody:
                    case CashDeskEvents.ExitRefundReceiptBodyDenied:
                        break;
                    // Both tax tables arrive as Hashtables keyed by TaxGrp, each holding a
                    // PrinterTaxGrp. Each table is flattened into one comma-separated string of
                    // group=rate pairs.
                    case CashDeskEvents.SynchronizationPrinterTaxTry:
                    case CashDeskEvents.SynchronizationPrinterTax:
                    case CashDeskEvents.SynchronizationPrinterTaxDenied:
                        if (parameters.Contains(CashDeskEventInfo.SynchTaxesInPrinter))
                        {
                            // With groups whose integer values are 1 and 2 and rates 20 and 10,
                            // the string becomes 1=20,2=10. The pair order follows Hashtable
                            // enumeration, which is not insertion order.
                            String taxesInPrinter= "";
                            Hashtable groups = (Hashtable)parameters[CashDeskEventInfo.SynchTaxesInPrinter];
                            foreach (TaxGrp taxGrp in groups.Keys)
                            {
                                PrinterTaxGrp prnTaxGrp = (PrinterTaxGrp)groups[taxGrp];
                                // The comma is added only before the second and later pairs, so an
                                // empty table produces an empty element and a single group has no
                                // comma.
                                if (taxesInPrinter.Length != 0)
                                {
                                    taxesInPrinter += ",";
                                }
                                taxesInPrinter += string.Format("{0}={1}", (int)taxGrp, prnTaxGrp.Rate.Amount);
                            }
                            packetData.Add(new DictionaryEntry(PacketParams.TaxesInPrinter, taxesInPrinter));
                        }
                        // The target table uses the same format as the printer's current table, so
                        // the receiver can compare the two strings pair by pair.
                        if (parameters.Contains(CashDeskEventInfo.SynchTaxesForPrinter))
                        {
                            String taxesForPrinter = "";
                            Hashtable groups = (Hashtable)parameters[CashDeskEventInfo.SynchTaxesForPrinter];
                            foreach (TaxGrp taxGrp in groups.Keys)
                            {
                                PrinterTaxGrp prnTaxGrp = (PrinterTaxGrp)groups[taxGrp];
                                if (taxesForPrinter.Length != 0)
                                {
                                    taxesForPrinter += ",";
                                }
                                taxesForPrinter += string.Format("{0}={1}", (int)taxGrp, prnTaxGrp.Rate.Amount);
                            }
                            packetData.Add(new DictionaryEntry(PacketParams.TaxesForPrinter, taxesForPrinter));
                        }
                        break;
                    // Printer-time and system-time events share a branch. Each time present is
                    // written with dateMask as fourteen zero-padded digits: four for the year,
                    // then two each for month, day, hour on a 24-hour clock, minute and second.
                    case CashDeskEvents.SynchronizationPrinterTimeTry:
                    case CashDeskEvents.SynchronizationPrinterTime:
                    case CashDeskEvents.SynchronizationPrinterTimeDenied:
                    case CashDeskEvents.ConfirmSystemTimeTry:
                    case CashDeskEvents.ConfirmSystemTime:
                    case CashDeskEvents.ConfirmSystemTimeDenied:
                        if (parameters.Contains(CashDeskEventInfo.DateTimeInPrinter))
                        {
                            DateTime dateTimeInPrinter = (DateTime)parameters[CashDeskEventInfo.DateTimeInPrinter];
                            packetData.Add(new DictionaryEntry(PacketParams.DateTimeInPrinter, dateTimeInPrinter.ToString(dateMask)));
                        }
                        if (parameters.Contains(CashDeskEventInfo.DateTimeForPrinter))
                        {
                            DateTime dateTimeForPrinter = (DateTime)parameters[CashDeskEventInfo.DateTimeForPrinter];
                            packetData.Add(new DictionaryEntry(PacketParams.DateTimeForPrinter, dateTimeForPrinter.ToString(dateMask)));
                        }
                        break;
                    // Every manual-discount family below sends only the discount's DiscId. The
                    // discount amount itself is not part of the packet.
                    case CashDeskEvents.ReceiptManualDiscountTry:
                    case CashDeskEvents.ReceiptManualDiscount:
                    case CashDeskEvents.ReceiptManualDiscountDenied:
                        if (parameters.Contains(CashDeskEventInfo.DiscValues))
                        {
                            DiscValues discValues = (DiscValues)parameters[CashDeskEventInfo.DiscValues];
                            packetData.Add(new DictionaryEntry(PacketParams.DiscId, discValues.DiscId));
                        }
                        break;
                    case CashDeskEvents.ReceiptItemManualDiscountTry:
                    case CashDeskEvents.ReceiptItemManualDiscount:
                    case CashDeskEvents.ReceiptItemManualDiscountDenied:
                        if (parameters.Contains(CashDeskEventInfo.DiscValues))
                        {
                            DiscValues discValues = (DiscValues)parameters[CashDeskEventInfo.DiscValues];
                            packetData.Add(new DictionaryEntry(PacketParams.DiscId, discValues.DiscId));
                        }
                        break;
                    case CashDeskEvents.ReceiptManualDiscountEnterTry:
                    case CashDeskEvents.ReceiptManualDiscountEnter:
                    case CashDeskEvents.ReceiptManualDiscountEnterDenied:
                        if (parameters.Contains(CashDeskEventInfo.DiscValues))
                        {
                            DiscValues discValues = (DiscValues)parameters[CashDeskEventInfo.DiscValues];
                            packetData.Add(new DictionaryEntry(PacketParams.DiscId, discValues.DiscId));                            
                        }
                        break;
                    case CashDeskEvents.ReceiptItemManualDiscountEnterTry:
                    case CashDeskEvents.ReceiptItemManualDiscountEnter:
                    case CashDeskEvents.ReceiptItemManualDiscountEnterDenied:
                        if (parameters.Contains(CashDeskEventInfo.DiscValues))
                        {
                            DiscValues discValues = (DiscValues)parameters[CashDeskEventInfo.DiscValues];
                            packetData.Add(new DictionaryEntry(PacketParams.DiscId, discValues.DiscId));
                        }
                        break;
                    case CashDeskEvents.ReceiptManualDiscountInputEnterTry:
                    case CashDeskEvents.ReceiptManualDiscountInputEnter:
                    case CashDeskEvents.ReceiptManualDiscountInputEnterDenied:
                        if (parameters.Contains(CashDeskEventInfo.DiscValues))
                        {
                            DiscValues discValues = (DiscValues)parameters[CashDeskEventInfo.DiscValues];
                            packetData.Add(new DictionaryEntry(PacketParams.DiscId, discValues.DiscId));
                        }
                        break;
                    case CashDeskEvents.ReceiptItemManualDiscountInputEnterTry:
                    case CashDeskEvents.ReceiptItemManualDiscountInputEnter:
                    case CashDeskEvents.ReceiptItemManualDiscountInputEnterDenied:
                        if (parameters.Contains(CashDeskEventInfo.DiscValues))
                        {
                            DiscValues discValues = (DiscValues)parameters[CashDeskEventInfo.DiscValues];
                            packetData.Add(new DictionaryEntry(PacketParams.DiscId, discValues.DiscId));                            
                        }
                        break;
                    case CashDeskEvents.CancelReceiptItemManualDiscountTry:
                    case CashDeskEvents.CancelReceiptItemManualDiscount:
                    case CashDeskEvents.CancelReceiptItemManualDiscountDenied:
                        if (parameters.Contains(CashDeskEventInfo.DiscValues))
                        {
                            DiscValues discValues = (DiscValues)parameters[CashDeskEventInfo.DiscValues];
                            packetData.Add(new DictionaryEntry(PacketParams.DiscId, discValues.DiscId));
                        }
                        break;
                   // Opening the terminal choice adds nothing. Only the choice itself, below,
                   // carries the bank name.
                   case CashDeskEvents.ChoiceBankTerminalEnterTry:
                   case CashDeskEvents.ChoiceBankTerminalEnter:
                   case CashDeskEvents.ChoiceBankTerminalEnterDenied:
                        break;
                   case CashDeskEvents.ChoiceBankTerminalTry:
                   case CashDeskEvents.ChoiceBankTerminal:
                   case CashDeskEvents.ChoiceBankTerminalDenied:
                        if (parameters.Contains(CashDeskEventInfo.BankTerminal))
                        {
                            BankTerminal bankTerminal = (BankTerminal)parameters[CashDeskEventInfo.BankTerminal];
                            packetData.Add(new DictionaryEntry(PacketParams.BankName, bankTerminal.BankName));
                        }
                        break;
                   // Breaking a terminal payment and saving or loading a postponed receipt add no
                   // fields of their own.
                   case CashDeskEvents.BreakBankTerminalPaymentTry:
                   case CashDeskEvents.BreakBankTerminalPayment:
                   case CashDeskEvents.BreakBankTerminalPaymentDenied:
                        break;
                   case CashDeskEvents.SavePostponedReceiptTry:
                   case CashDeskEvents.SavePostponedReceipt:
                   case CashDeskEvents.SavePostponedReceiptDenied:
                        break;
                   case CashDeskEvents.LoadPostponedReceiptTry:
                   case CashDeskEvents.LoadPostponedReceipt:
                   case CashDeskEvents.LoadPostponedReceiptDenied:
                        break;
                   case CashDeskEvents.ChoicePostponedReceiptЕnterTry:
                   case CashDeskEvents.ChoicePostponedReceiptЕnter:
                   case CashDeskEvents.ChoicePostponedReceiptЕnterDenied:
                    // The summary or system number must be a string. Any other type fails the cast
                    // and the event is logged, not sent.
                    if (parameters.Contains(CashDeskEventInfo.SummaryOrSystemNumber))
                    {
                        // The summary or system number is sent under the NulabelNumber tag.
                        string nulabelNumber = (string)parameters[CashDeskEventInfo.SummaryOrSystemNumber];
                        packetData.Add(new DictionaryEntry(PacketParams.NulabelNumber, nulabelNumber));
                    }
                        break;
                   // The receipt's advance flag is added directly, and for these events the common
                   // block has already added the same receipt's number and slot.
                   case CashDeskEvents.ChangeAvansModeTry:
                   case CashDeskEvents.ChangeAvansMode:
                   case CashDeskEvents.ChangeAvansModeDenied:
                    if (parameters.Contains(CashDeskEventInfo.Receipt))
                    {
                        Receipt receipt = (Receipt)parameters[CashDeskEventInfo.Receipt];
                        packetData.Add(new DictionaryEntry(PacketParams.IsAvans, receipt.IsAvans));
                    }
                        break;
                   case CashDeskEvents.AvansReceiptEnterTry:
                   case CashDeskEvents.AvansReceiptEnter:
                   case CashDeskEvents.AvansReceiptEnterDenied:
                        break;
                   // The advance receipt number searched for is sent as a string.
                   case CashDeskEvents.FindAvansReceiptOkTry:
                   case CashDeskEvents.FindAvansReceiptOk:
                   case CashDeskEvents.FindAvansReceiptOkDenied:
                       if (parameters.Contains(CashDeskEventInfo.AvansNumber))
                       {
                           string avansNumber = (string)parameters[CashDeskEventInfo.AvansNumber];
                           packetData.Add(new DictionaryEntry(PacketParams.AvansNumber, avansNumber));
                       }
                        break;
                   // The confirmed advance receipt body sends the same AvansNumber tag as the
                   // search step.
                   case CashDeskEvents.AvansReceiptBodyOkTry:
                   case CashDeskEvents.AvansReceiptBodyOk:
                   case CashDeskEvents.AvansReceiptBodyOkDenied:
                       if (parameters.Contains(CashDeskEventInfo.AvansNumber))
                       {
                           string avansNumber = (string)parameters[CashDeskEventInfo.AvansNumber];
                           packetData.Add(new DictionaryEntry(PacketParams.AvansNumber, avansNumber));
                       }
                        break;
                   // The fiscal number is added beside the SystemNumber already sent by the common
                   // receipt block.
                   case CashDeskEvents.CloseReceiptTry:
                   case CashDeskEvents.CloseReceipt:
                   case CashDeskEvents.CloseReceiptDenied:
                       if (parameters.Contains(CashDeskEventInfo.Receipt))
                       {
                           Receipt receipt = (Receipt)parameters[CashDeskEventInfo.Receipt];
                           packetData.Add(new DictionaryEntry(PacketParams.FiscalNumber, receipt.FiscalNumber));
                       }
                        break;
                   // Coupon codes share the ArtCodeInput tag with article and card input, on the
                   // attempt, the success and the denial alike.
                   case CashDeskEvents.AddCouponTry:
                        if (parameters.Contains(CashDeskEventInfo.BarcodeCouponOrCard))
                        {
                            packetData.Add(new DictionaryEntry(PacketParams.ArtCodeInput, (string)parameters[CashDeskEventInfo.BarcodeCouponOrCard]));
                        }
                       break;
                   case CashDeskEvents.AddCoupon:
                        if (parameters.Contains(CashDeskEventInfo.BarcodeCouponOrCard))
                        {
                            packetData.Add(new DictionaryEntry(PacketParams.ArtCodeInput, (string)parameters[CashDeskEventInfo.BarcodeCouponOrCard]));
                        }
                       break;
                   case CashDeskEvents.AddCouponDenied:
                        if (parameters.Contains(CashDeskEventInfo.BarcodeCouponOrCard))
                        {
                            packetData.Add(new DictionaryEntry(PacketParams.ArtCodeInput, (string)parameters[CashDeskEventInfo.BarcodeCouponOrCard]));
                        }
                       break;
                   // Confirming a terminal payment sends the bank name, like choosing a terminal.
                   case CashDeskEvents.ConfirmBankTerminalPaymentTry:
                   case CashDeskEvents.ConfirmBankTerminalPayment:
                   case CashDeskEvents.ConfirmBankTerminalPaymentDenied:
                        if (parameters.Contains(CashDeskEventInfo.BankTerminal))
                        {
                            BankTerminal bankTerminal = (BankTerminal)parameters[CashDeskEventInfo.BankTerminal];
                            packetData.Add(new DictionaryEntry(PacketParams.BankName, bankTerminal.BankName));
                        }
                        break;
                    // Session, settings, test-print, cash-box and menu events add no fields beyond
                    // the common ones.
                    case CashDeskEvents.OpenSessionTry:
                    case CashDeskEvents.OpenSession:
                    case CashDeskEvents.OpenSessionDenied:
                        break;
                    case CashDeskEvents.CloseWorkDayTry:
                    case CashDeskEvents.CloseWorkDay:
                    case CashDeskEvents.CloseWorkDayDenied:
                        break;
                    case CashDeskEvents.SetSettingsTry:
                    case CashDeskEvents.SetSettings:
                    case CashDeskEvents.SetSettingsDenied:
                        break;
                    case CashDeskEvents.PrintTestReceiptTry:
                    case CashDeskEvents.PrintTestReceipt:
                    case CashDeskEvents.PrintTestReceiptDenied:
                        break;
                    case CashDeskEvents.OpenCashBoxTry:
                    case CashDeskEvents.OpenCashBox:
                    case CashDeskEvents.OpenCashBoxDenied:
                        break;
                    case CashDeskEvents.EnterExtendedMenuTry:
                    case CashDeskEvents.EnterExtendedMenu:
                    case CashDeskEvents.EnterExtendedMenuDenied:
                        break;
                    case CashDeskEvents.EnterPrinterMenuTry:
                    case CashDeskEvents.EnterPrinterMenu:
                    case CashDeskEvents.EnterPrinterMenuDenied:
                        break;
                    case CashDeskEvents.EnterAdminMenuTry:
                    case CashDeskEvents.EnterAdminMenu:
                    case CashDeskEvents.EnterAdminMenuDenied:
                        break;
                    case CashDeskEvents.EnterCashierMenuTry:
                    case CashDeskEvents.EnterCashierMenu:
                    case CashDeskEvents.EnterCashierMenuDenied:
                        break;
                    case CashDeskEvents.EnterReportMenuTry:
                    case CashDeskEvents.EnterReportMenu:
                    case CashDeskEvents.EnterReportMenuDenied:
                        break;
                    case CashDeskEvents.PrintCopyLastReceiptTry:
                    case CashDeskEvents.PrintCopyLastReceipt:
                    case CashDeskEvents.PrintCopyLastReceiptDenied:
                        break;
                    // Refund search, frame-closed and click events add no fields of their own.
                    case CashDeskEvents.FindRefundEnterTry:
                    case CashDeskEvents.FindRefundEnter:
                    case CashDeskEvents.FindRefundEnterDenied:
                        break;
                    // These frame-closed and click codes have branches here but no case in
                    // GetEventDesc, so their FunctionName element is empty.
                    case CashDeskEvents.RefundReceiptClearAllCount_FrameClosed:
                        break;
                    case CashDeskEvents.RefundReceiptSetAllCount_FrameClosed:
                        break;
                    case CashDeskEvents.RefundReceiptSetCount_FrameClosed:
                        break;
                    case CashDeskEvents.ChangeRefundReceiptCount_FrameClosed:
                        break;
                    case CashDeskEvents.RefundBodyEnterItemClicked:
                        break;
                    case CashDeskEvents.ChooseRefundEnterItemClicked:
                        break;
                    case CashDeskEvents.CancelReceiptItemEnterItemClicked:
                        break;
                    case CashDeskEvents.CancelReceiptDiscountEnterItemClicked:
                        break;
                    case CashDeskEvents.FindArticleEnterArticleFromTextClicked:
                        break;
                    case CashDeskEvents.FindArticleEnterArticleFromGroupClicked:
                        break;
                    case CashDeskEvents.FindArticleEnterArticleFromPostProcClicked:
                        break;
                    case CashDeskEvents.FindArticleEnterInputClicked:
                        break;
                    case CashDeskEvents.PrintLastReceiptForPaymentClicked:
                        break;
                    // The case order here puts the success code first. Order inside a shared
                    // branch makes no difference.
                    case CashDeskEvents.FindNulabelReceiptOk:
                    case CashDeskEvents.FindNulabelReceiptOkTry:
                    case CashDeskEvents.FindNulabelReceiptOkDenied:
                        if (parameters.Contains(CashDeskEventInfo.NulabelNumber))
                        {
                            string nulabelNumber = (string)parameters[CashDeskEventInfo.NulabelNumber];
                            packetData.Add(new DictionaryEntry(PacketParams.NulabelNumber, nulabelNumber));
                        }
                        break;
                    case CashDeskEvents.NulabelReceiptEnterTry:
                    case CashDeskEvents.NulabelReceiptEnter:
                    case CashDeskEvents.NulabelReceiptEnterDenied:
                        break;
                    // Any code without a case, such as Start or CashierLogon, still gets the
                    // common fields added before the switch.
                    default:
                        break;
                }
               
                // TextInfo is checked for every event after the switch, so it follows all
                // event-specific fields.
                if (parameters.Contains(CashDeskEventInfo.TextInfo))
                {
                    packetData.Add(new DictionaryEntry(PacketParams.TextInfo, (string)parameters[CashDeskEventInfo.TextInfo]));
                }
                
                // Nothing is sent before this point. An exception in any step above means no
                // datagram for this event.
                WriteData(packetData);
            }
            catch (Exception e)
            {
                // The exception is logged with this client as the source and not rethrown, so the
                // caller raising the event continues normally.
                QuaneRen.Globals.Log.Write(e, this);
            }
            
        }
        
        /// <summary>
        /// The on/off switch is read only here, so turning the feature on or off takes effect only
        /// for a new instance. With the feature off, socket stays null and isOpen stays false.
        /// </summary>
        public ECCPOSIntellect()
        {
            if (!UsePOSIntellect)
                return;

            try
            {
                // The remote port is the configured base port plus the cash desk id: base 5000 on
                // desk 3 gives 5003. This constructor overload sets that host and port as the
                // default destination for Send.
                socket = new UdpClient(IPAddress, Port + CashDeskNumber);
            }
            catch (Exception ex)
            {
                // A bad port string, from the Port getter, and a host that cannot be resolved both
                // end here. The error is logged and the constructor returns before isOpen is set.
                QuaneRen.Globals.Log.Write(ex, this);
                return;
            }
            // Reached only after the socket exists, which keeps isOpen true exactly when OnEvent
            // may build packets.
            isOpen = true;
        }
        /// <summary>
        /// Read from the profile parameters on each access, as the host name or address string
        /// passed to UdpClient.
        /// </summary>
        string IPAddress
        {
            get { return CashProfile.GetUniqueInstance().Parameters.GetStringParameter(CashSPvg.POSIntellectIPAddress); }
        }
        /// <summary>
        /// The port is stored as a string parameter and parsed on each read.
        /// </summary>
        int Port
        {
            get
            {
                int port;
                // int.TryParse accepts a string such as 5000, with optional surrounding spaces.
                // Text that is not a whole number raises MPCashDeskException with the localized
                // port message, which the constructor logs.
                if(! int.TryParse(CashProfile.GetUniqueInstance().Parameters.GetStringParameter(CashSPvg.POSIntellectPort),out port))
                    throw new QuaneRen.MP2003.CashDesk.Globals.Exceptions.MPCashDeskException(CultureStrings.PortNotCorrect);
                return port;
            }
        }
        /// <summary>
        /// The same CashDeskId that OnEvent sends in each packet is added to the base port.
        /// </summary>
        int CashDeskNumber
        {
            get { return CashProfile.GetUniqueInstance().CashDeskId; }
        }
        /// <summary>
        /// The switch value is read from the profile parameters. Only the constructor consults it.
        /// </summary>
        bool UsePOSIntellect
        {
            get { return CashProfile.GetUniqueInstance().Parameters[CashPvg.UsePOSIntellect]; }
        }
        /// <summary>
        /// Only isOpen is returned, and the event code does not affect the result. Every event
        /// passes once the socket is open.
        /// </summary>
        bool EvenNeedLog(CashDeskEvents eventCode)
        {
            return isOpen;
        }
        /// <summary>
        /// Turns the collected entries into XML and sends them. It returns without sending when the
        /// constructor left socket null.
        /// </summary>
        void WriteData(IEnumerable packData)
        {
            if (socket == null)
                return;

            StringBuilder sbXml = new StringBuilder();

            // Indentation puts each field on its own line. Omitting the declaration makes the
            // payload start directly with the TransactionBlock element.
            XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
            xmlWriterSettings.Indent = true;
            xmlWriterSettings.OmitXmlDeclaration = true;

            // The writer buffers into sbXml. The text is read only after Flush, below.
            XmlWriter xmlWriter = XmlWriter.Create(sbXml, xmlWriterSettings);
            try
            {
                // One root element wraps all fields of the event.
                xmlWriter.WriteStartElement(TransBlockTag);
                foreach (DictionaryEntry de in packData)
                {
                    // The element name is the PacketParams member name and the value is its
                    // ToString, so an entry with CashDeskId and 3 becomes
                    // <CashDeskId>3</CashDeskId>. The writer escapes special characters in values,
                    // and a null value throws, which OnEvent logs.
                    xmlWriter.WriteElementString(de.Key.ToString(), de.Value.ToString());
                }
                xmlWriter.WriteEndElement();
                // Without this Flush, part of the XML can still sit in the writer's buffer when
                // sbXml is read, and the datagram would be cut short.
                xmlWriter.Flush();

                // The bytes use the platform's default text encoding, so the byte form of
                // non-ASCII text, such as localized descriptions, depends on that encoding.
                byte[] byteData = Encoding.Default.GetBytes(sbXml.ToString());
                // Each event goes out as exactly one datagram to the default remote host set in
                // the constructor. The returned byte count is not checked.
                socket.Send(byteData, byteData.Length);
            }
            finally
            {
                // Closing in finally releases the writer whether or not building or sending threw.
                // The exception itself still reaches OnEvent's catch.
                if (xmlWriter != null)
                {
                    xmlWriter.Close();
                }
            }
        }
        /// <summary>
        /// Name of the root element of every packet.
        /// </summary>
        const string TransBlockTag = "TransactionBlock";
        /// <summary>
        /// Mask passed to the money values' ToString for prices, sums and costs.
        /// </summary>
        const string moneyMask = "N";
        /// <summary>
        /// Fourteen-digit timestamp layout with no separators, used for both printer time fields.
        /// </summary>
        const string dateMask = "yyyyMMddHHmmss";
        const int NoReceiptNumber = 0;

        /// <summary>
        /// Maps an event code to its localized description from CultureStrings. Codes without a
        /// case, or whose case sets nothing, return the empty string, and OnEvent still sends them
        /// with an empty FunctionName.
        /// </summary>
        string GetEventDesc(QuaneRen.MP2003.Globals.CashDesk.CashDeskEvents eventCode)
        {
            string eventDesc = "";
            switch (eventCode)
            {
                // The start and finish codes have descriptions but no branch in OnEvent's switch,
                // so their packets carry only the common fields.
                case CashDeskEvents.Start:
                    eventDesc = CultureStrings.Start;
                    break;
                case CashDeskEvents.Finish:
                    eventDesc = CultureStrings.Finish;
                    break;
                case CashDeskEvents.Started:
                    eventDesc = CultureStrings.Started;
                    break;
                case CashDeskEvents.Finished:
                    eventDesc = CultureStrings.Finished;
                    break;
                // Logon codes have no branch in OnEvent either. The cashier's id and name reach
                // the packet only through the common Cashier block when the event passes a
                // Cashier.
                case CashDeskEvents.CashierTryLogon:
                    eventDesc = CultureStrings.CashierTryLogon;
                    break;
                case CashDeskEvents.CashierLogon:
                    eventDesc = CultureStrings.CashierLogon;
                    break;
                case CashDeskEvents.CashierLogonDenied:
                    eventDesc = CultureStrings.CashierLogonDenied;
                    break;
                case CashDeskEvents.CashierTryRisePermissions:
                    eventDesc = CultureStrings.CashierTryRisePermissions;
                    break;
                case CashDeskEvents.CashierRisePermissions:
                    eventDesc = CultureStrings.CashierRisePermissions;
                    break;
                case CashDeskEvents.CashierRisePermissionsDenied:
                    eventDesc = CultureStrings.CashierRisePermissionsDenied;
                    break;
                case CashDeskEvents.AddArticleTry:
                    eventDesc = CultureStrings.AddArticleTry;
                    break;
                case CashDeskEvents.AddArticle:
                    eventDesc = CultureStrings.AddArticle;
                    break;
                case CashDeskEvents.AddArticleDenied:
                    eventDesc = CultureStrings.AddArticleDenied;
                    break;
                case CashDeskEvents.OpenReceiptTry:
                    eventDesc = CultureStrings.OpenReceiptTry;
                    break;
                case CashDeskEvents.OpenReceipt:
                    eventDesc = CultureStrings.OpenReceipt;
                    break;
                case CashDeskEvents.OpenReceiptDenied:
                    eventDesc = CultureStrings.OpenReceiptDenied;
                    break;
                // Slot moves, receipt-body entry and item cancellation are described here but take
                // the default path in OnEvent.
                case CashDeskEvents.MoveSlotTry:
                    eventDesc = CultureStrings.MoveSlotTry;
                    break;
                case CashDeskEvents.MoveSlot:
                    eventDesc = CultureStrings.MoveSlot;
                    break;
                case CashDeskEvents.MoveSlotDenied:
                    eventDesc = CultureStrings.MoveSlotDenied;
                    break;
                case CashDeskEvents.EnterReceiptBodyTry:
                    eventDesc = CultureStrings.EnterReceiptBodyTry;
                    break;
                case CashDeskEvents.EnterReceiptBody:
                    eventDesc = CultureStrings.EnterReceiptBody;
                    break;
                case CashDeskEvents.EnterReceiptBodyDenied:
                    eventDesc = CultureStrings.EnterReceiptBodyDenied;
                    break;
                case CashDeskEvents.CancelReceiptItemTry:
                    eventDesc = CultureStrings.CancelReceiptItemTry;
                    break;
                case CashDeskEvents.CancelReceiptItem:
                    eventDesc = CultureStrings.CancelReceiptItem;
                    break;
                case CashDeskEvents.CancelReceiptItemDenied:
                    eventDesc = CultureStrings.CancelReceiptItemDenied;
                    break;
                case CashDeskEvents.EnterReceiptPaymentModeTry:
                    eventDesc = CultureStrings.EnterReceiptPaymentModeTry;
                    break;
                case CashDeskEvents.EnterReceiptPaymentMode:
                    eventDesc = CultureStrings.EnterReceiptPaymentMode;
                    break;
                case CashDeskEvents.EnterReceiptPaymentModeDenied:
                    eventDesc = CultureStrings.EnterReceiptPaymentModeDenied;
                    break;
                case CashDeskEvents.ExitReceiptPaymentModeTry:
                    eventDesc = CultureStrings.ExitReceiptPaymentModeTry;
                    break;
                case CashDeskEvents.ExitReceiptPaymentMode:
                    eventDesc = CultureStrings.ExitReceiptPaymentMode;
                    break;
                case CashDeskEvents.ExitReceiptPaymentModeDenied:
                    eventDesc = CultureStrings.ExitReceiptPaymentModeDenied;
                    break;
                case CashDeskEvents.PaymentReceiptTry:
                    eventDesc = CultureStrings.PaymentReceiptTry;
                    break;
                case CashDeskEvents.PaymentReceipt:
                    eventDesc = CultureStrings.PaymentReceipt;
                    break;
                case CashDeskEvents.PaymentReceiptDenied:
                    eventDesc = CultureStrings.PaymentReceiptDenied;
                    break;
                case CashDeskEvents.PaymentTypeChangeTry:
                    eventDesc = CultureStrings.PaymentTypeChangeTry;
                    break;
                case CashDeskEvents.PaymentTypeChange:
                    eventDesc = CultureStrings.PaymentTypeChange;
                    break;
                case CashDeskEvents.PaymentTypeChangeDenied:
                    eventDesc = CultureStrings.PaymentTypeChangeDenied;
                    break;
                case CashDeskEvents.PaymentQuestionTry:
                    eventDesc = CultureStrings.PaymentQuestionTry;
                    break;
                case CashDeskEvents.PaymentQuestion:
                    eventDesc = CultureStrings.PaymentQuestion;
                    break;
                case CashDeskEvents.PaymentQuestionDenied:
                    eventDesc = CultureStrings.PaymentQuestionDenied;
                    break;
                case CashDeskEvents.ExitReceiptBodyTry:
                    eventDesc = CultureStrings.ExitReceiptBodyTry;
                    break;
                case CashDeskEvents.ExitReceiptBody:
                    eventDesc = CultureStrings.ExitReceiptBody;
                    break;
                case CashDeskEvents.ExitReceiptBodyDenied:
                    eventDesc = CultureStrings.ExitReceiptBodyDenied;
                    break;
                case CashDeskEvents.CancelPaymentReceiptTry:
                    eventDesc = CultureStrings.CancelPaymentReceiptTry;
                    break;
                case CashDeskEvents.CancelPaymentReceipt:
                    eventDesc = CultureStrings.CancelPaymentReceipt;
                    break;
                case CashDeskEvents.CancelPaymentReceiptDenied:
                    eventDesc = CultureStrings.CancelPaymentReceiptDenied;
                    break;
                // Receipt cancellation and session closing also have no branch in OnEvent. They
                // are sent with common fields only.
                case CashDeskEvents.CancelReceiptTry:
                    eventDesc = CultureStrings.CancelReceiptTry;
                    break;
                case CashDeskEvents.CancelReceipt:
                    eventDesc = CultureStrings.CancelReceipt;
                    break;
                case CashDeskEvents.CancelReceiptDenied:
                    eventDesc = CultureStrings.CancelReceiptDenied;
                    break;
                case CashDeskEvents.DecreaseQuantityTry:
                    eventDesc = CultureStrings.DecreaseQuantityTry;
                    break;
                case CashDeskEvents.DecreaseQuantity:
                    eventDesc = CultureStrings.DecreaseQuantity;
                    break;
                case CashDeskEvents.DecreaseQuantityDenied:
                    eventDesc = CultureStrings.DecreaseQuantityDenied;
                    break;
                case CashDeskEvents.IncreaseQuantityTry:
                    eventDesc = CultureStrings.IncreaseQuantityTry;
                    break;
                case CashDeskEvents.IncreaseQuantity:
                    eventDesc = CultureStrings.IncreaseQuantity;
                    break;
                case CashDeskEvents.IncreaseQuantityDenied:
                    eventDesc = CultureStrings.IncreaseQuantityDenied;
                    break;
                case CashDeskEvents.OpenSessionTry:
                    eventDesc = CultureStrings.OpenSessionTry;
                    break;
                case CashDeskEvents.OpenSession:
                    eventDesc = CultureStrings.OpenSession;
                    break;
                case CashDeskEvents.OpenSessionDenied:
                    eventDesc = CultureStrings.OpenSessionDenied;
                    break;
                case CashDeskEvents.CloseSessionTry:
                    eventDesc = CultureStrings.CloseSessionTry;
                    break;
                case CashDeskEvents.CloseSession:
                    eventDesc = CultureStrings.CloseSession;
                    break;
                case CashDeskEvents.CloseSessionDenied:
                    eventDesc = CultureStrings.CloseSessionDenied;
                    break;
                case CashDeskEvents.CloseWorkDayTry:
                    eventDesc = CultureStrings.CloseWorkDayTry;
                    break;
                case CashDeskEvents.CloseWorkDay:
                    eventDesc = CultureStrings.CloseWorkDay;
                    break;
                case CashDeskEvents.CloseWorkDayDenied:
                    eventDesc = CultureStrings.CloseWorkDayDenied;
                    break;
                case CashDeskEvents.SetSettingsTry:
                    eventDesc = CultureStrings.SetSettingsTry;
                    break;
                case CashDeskEvents.SetSettings:
                    eventDesc = CultureStrings.SetSettings;
                    break;
                case CashDeskEvents.SetSettingsDenied:
                    eventDesc = CultureStrings.SetSettingsDenied;
                    break;
                case CashDeskEvents.PrintTestReceiptTry:
                    eventDesc = CultureStrings.PrintTestReceiptTry;
                    break;
                case CashDeskEvents.PrintTestReceipt:
                    eventDesc = CultureStrings.PrintTestReceipt;
                    break;
                case CashDeskEvents.PrintTestReceiptDenied:
                    eventDesc = CultureStrings.PrintTestReceiptDenied;
                    break;
                // The cash in/out descriptions pair with the OnEvent branch that adds IsCashIn,
                // the sums and the currency id.
                case CashDeskEvents.CashIOTry:
                    eventDesc = CultureStrings.CashIOTry;
                    break;
                case CashDeskEvents.CashIO:
                    eventDesc = CultureStrings.CashIO;
                    break;
                case CashDeskEvents.CashIODenied:
                    eventDesc = CultureStrings.CashIODenied;
                    break;
                case CashDeskEvents.OpenCashBoxTry:
                    eventDesc = CultureStrings.OpenCashBoxTry;
                    break;
                case CashDeskEvents.OpenCashBox:
                    eventDesc = CultureStrings.OpenCashBox;
                    break;
                case CashDeskEvents.OpenCashBoxDenied:
                    eventDesc = CultureStrings.OpenCashBoxDenied;
                    break;
                case CashDeskEvents.EnterExtendedMenuTry:
                    eventDesc = CultureStrings.EnterExtendedMenuTry;
                    break;
                case CashDeskEvents.EnterExtendedMenu:
                    eventDesc = CultureStrings.EnterExtendedMenu;
                    break;
                case CashDeskEvents.EnterExtendedMenuDenied:
                    eventDesc = CultureStrings.EnterExtendedMenuDenied;
                    break;
                case CashDeskEvents.EnterPrinterMenuTry:
                    eventDesc = CultureStrings.EnterPrinterMenuTry;
                    break;
                case CashDeskEvents.EnterPrinterMenu:
                    eventDesc = CultureStrings.EnterPrinterMenu;
                    break;
                case CashDeskEvents.EnterPrinterMenuDenied:
                    eventDesc = CultureStrings.EnterPrinterMenuDenied;
                    break;
                case CashDeskEvents.EnterAdminMenuTry:
                    eventDesc = CultureStrings.EnterAdminMenuTry;
                    break;
                case CashDeskEvents.EnterAdminMenu:
                    eventDesc = CultureStrings.EnterAdminMenu;
                    break;
                case CashDeskEvents.EnterAdminMenuDenied:
                    eventDesc = CultureStrings.EnterAdminMenuDenied;
                    break;
                case CashDeskEvents.EnterCashierMenuTry:
                    eventDesc = CultureStrings.EnterCashierMenuTry;
                    break;
                case CashDeskEvents.EnterCashierMenu:
                    eventDesc = CultureStrings.EnterCashierMenu;
                    break;
                case CashDeskEvents.EnterCashierMenuDenied:
                    eventDesc = CultureStrings.EnterCashierMenuDenied;
                    break;
                case CashDeskEvents.EnterReportMenuTry:
                    eventDesc = CultureStrings.EnterReportMenuTry;
                    break;
                case CashDeskEvents.EnterReportMenu:
                    eventDesc = CultureStrings.EnterReportMenu;
                    break;
                case CashDeskEvents.EnterReportMenuDenied:
                    eventDesc = CultureStrings.EnterReportMenuDenied;
                    break;
                case CashDeskEvents.ReportPrintTry:
                    eventDesc = CultureStrings.ReportPrintTry;
                    break;
                case CashDeskEvents.ReportPrint:
                    eventDesc = CultureStrings.ReportPrint;
                    break;
                case CashDeskEvents.ReportPrintDenied:
                    eventDesc = CultureStrings.ReportPrintDenied;
                    break;
                case CashDeskEvents.PrintCopyLastReceiptTry:
                    eventDesc = CultureStrings.PrintCopyLastReceiptTry;
                    break;
                case CashDeskEvents.PrintCopyLastReceipt:
                    eventDesc = CultureStrings.PrintCopyLastReceipt;
                    break;
                case CashDeskEvents.PrintCopyLastReceiptDenied:
                    eventDesc = CultureStrings.PrintCopyLastReceiptDenied;
                    break;
                case CashDeskEvents.FindRefundEnterTry:
                    eventDesc = CultureStrings.FindRefundEnterTry;
                    break;
                case CashDeskEvents.FindRefundEnter:
                    eventDesc = CultureStrings.FindRefundEnter;
                    break;
                case CashDeskEvents.FindRefundEnterDenied:
                    eventDesc = CultureStrings.FindRefundEnterDenied;
                    break;
                case CashDeskEvents.RefundReceiptSetCountTry:
                    eventDesc = CultureStrings.RefundReceiptSetCountTry;
                    break;
                case CashDeskEvents.RefundReceiptSetCount:
                    eventDesc = CultureStrings.RefundReceiptSetCount;
                    break;
                case CashDeskEvents.RefundReceiptSetCountDenied:
                    eventDesc = CultureStrings.RefundReceiptSetCountDenied;
                    break;
                case CashDeskEvents.RefundReceiptSetAllCountTry:
                    eventDesc = CultureStrings.RefundReceiptSetAllCountTry;
                    break;
                case CashDeskEvents.RefundReceiptSetAllCount:
                    eventDesc = CultureStrings.RefundReceiptSetAllCount;
                    break;
                case CashDeskEvents.RefundReceiptSetAllCountDenied:
                    eventDesc = CultureStrings.RefundReceiptSetAllCountDenied;
                    break;
                case CashDeskEvents.RefundReceiptClearAllCountTry:
                    eventDesc = CultureStrings.RefundReceiptClearAllCountTry;
                    break;
                case CashDeskEvents.RefundReceiptClearAllCount:
                    eventDesc = CultureStrings.RefundReceiptClearAllCount;
                    break;
                case CashDeskEvents.RefundReceiptClearAllCountDenied:
                    eventDesc = CultureStrings.RefundReceiptClearAllCountDenied;
                    break;
                case CashDeskEvents.RefundReasonEnterTry:
                    eventDesc = CultureStrings.RefundReasonEnterTry;
                    break;
                case CashDeskEvents.RefundReasonEnter:
                    eventDesc = CultureStrings.RefundReasonEnter;
                    break;
                case CashDeskEvents.RefundReasonEnterDenied:
                    eventDesc = CultureStrings.RefundReasonEnterDenied;
                    break;
                case CashDeskEvents.NulabelReasonEnterTry:
                    eventDesc = CultureStrings.NulabelReasonEnterTry;
                    break;
                case CashDeskEvents.NulabelReasonEnter:
                    eventDesc = CultureStrings.NulabelReasonEnter;
                    break;
                case CashDeskEvents.NulabelReasonEnterDenied:
                    eventDesc = CultureStrings.NulabelReasonEnterDenied;
                    break;
                case CashDeskEvents.RefundReasonChangeTry:
                    eventDesc = CultureStrings.RefundReasonChangeTry;
                    break;
                case CashDeskEvents.RefundReasonChange:
                    eventDesc = CultureStrings.RefundReasonChange;
                    break;
                case CashDeskEvents.RefundReasonChangeDenied:
                    eventDesc = CultureStrings.RefundReasonChangeDenied;
                    break;
                case CashDeskEvents.NulabelReasonChangeTry:
                    eventDesc = CultureStrings.NulabelReasonChangeTry;
                    break;
                case CashDeskEvents.NulabelReasonChange:
                    eventDesc = CultureStrings.NulabelReasonChange;
                    break;
                case CashDeskEvents.NulabelReasonChangeDenied:
                    eventDesc = CultureStrings.NulabelReasonChangeDenied;
                    break;
                case CashDeskEvents.RefundBodyEnterTry:
                    eventDesc = CultureStrings.RefundBodyEnterTry;
                    break;
                case CashDeskEvents.RefundBodyEnter:
                    eventDesc = CultureStrings.RefundBodyEnter;
                    break;
                case CashDeskEvents.RefundBodyEnterDenied:
                    eventDesc = CultureStrings.RefundBodyEnterDenied;
                    break;
                case CashDeskEvents.ChooseRefundEnterTry:
                    eventDesc = CultureStrings.ChooseRefundEnterTry;
                    break;
                case CashDeskEvents.ChooseRefundEnter:
                    eventDesc = CultureStrings.ChooseRefundEnter;
                    break;
                case CashDeskEvents.ChooseRefundEnterDenied:
                    eventDesc = CultureStrings.ChooseRefundEnterDenied;
                    break;
                case CashDeskEvents.CancelReceiptItemEnterTry:
                    eventDesc = CultureStrings.CancelReceiptItemEnterTry;
                    break;
                case CashDeskEvents.CancelReceiptItemEnter:
                    eventDesc = CultureStrings.CancelReceiptItemEnter;
                    break;
                case CashDeskEvents.CancelReceiptItemEnterDenied:
                    eventDesc = CultureStrings.CancelReceiptItemEnterDenied;
                    break;
                case CashDeskEvents.AddDiscountCardTry:
                    eventDesc = CultureStrings.AddDiscountCardTry;
                    break;
                case CashDeskEvents.AddDiscountCard:
                    eventDesc = CultureStrings.AddDiscountCard;
                    break;
                case CashDeskEvents.AddDiscountCardDenied:
                    eventDesc = CultureStrings.AddDiscountCardDenied;
                    break;
                case CashDeskEvents.CancelReceiptDiscountTry:
                    eventDesc = CultureStrings.CancelReceiptDiscountTry;
                    break;
                case CashDeskEvents.CancelReceiptDiscount:
                    eventDesc = CultureStrings.CancelReceiptDiscount;
                    break;
                case CashDeskEvents.CancelReceiptDiscountDenied:
                    eventDesc = CultureStrings.CancelReceiptDiscountDenied;
                    break;
                case CashDeskEvents.FindArticleEnterTry:
                    eventDesc = CultureStrings.FindArticleEnterTry;
                    break;
                case CashDeskEvents.FindArticleEnter:
                    eventDesc = CultureStrings.FindArticleEnter;
                    break;
                case CashDeskEvents.FindArticleEnterDenied:
                    eventDesc = CultureStrings.FindArticleEnterDenied;
                    break;
                case CashDeskEvents.ExitRefundReceiptBodyTry:
                    eventDesc = CultureStrings.ExitRefundReceiptBodyTry;
                    break;
                case CashDeskEvents.ExitRefundReceiptBody:
                    eventDesc = CultureStrings.ExitRefundReceiptBody;
                    break;
                case CashDeskEvents.ExitRefundReceiptBodyDenied:
                    eventDesc = CultureStrings.ExitRefundReceiptBodyDenied;
                    break;
                // The tax synchronization descriptions pair with the OnEvent branch that builds
                // the group=rate strings.
                case CashDeskEvents.SynchronizationPrinterTaxTry:
                    eventDesc = CultureStrings.SynchronizationPrinterTaxTry;
                    break;
                case CashDeskEvents.SynchronizationPrinterTax:
                    eventDesc = CultureStrings.SynchronizationPrinterTax;
                    break;
                case CashDeskEvents.SynchronizationPrinterTaxDenied:
                    eventDesc = CultureStrings.SynchronizationPrinterTaxDenied;
                    break;
                case CashDeskEvents.SynchronizationPrinterTimeTry:
                    eventDesc = CultureStrings.SynchronizationPrinterTimeTry;
                    break;
                case CashDeskEvents.SynchronizationPrinterTime:
                    eventDesc = CultureStrings.SynchronizationPrinterTime;
                    break;
                case CashDeskEvents.SynchronizationPrinterTimeDenied:
                    eventDesc = CultureStrings.SynchronizationPrinterTimeDenied;
                    break;
                case CashDeskEvents.ConfirmSystemTimeTry:
                    eventDesc = CultureStrings.ConfirmSystemTimeTry;
                    break;
                case CashDeskEvents.ConfirmSystemTime:
                    eventDesc = CultureStrings.ConfirmSystemTime;
                    break;
                case CashDeskEvents.ConfirmSystemTimeDenied:
                    eventDesc = CultureStrings.ConfirmSystemTimeDenied;
                    break;
                case CashDeskEvents.ReceiptManualDiscountTry:
                    eventDesc = CultureStrings.ReceiptManualDiscountTry;
                    break;
                case CashDeskEvents.ReceiptManualDiscount:
                    eventDesc = CultureStrings.ReceiptManualDiscount;
                    break;
                case CashDeskEvents.ReceiptManualDiscountDenied:
                    eventDesc = CultureStrings.ReceiptManualDiscountDenied;
                    break;
                case CashDeskEvents.ReceiptItemManualDiscountTry:
                    eventDesc = CultureStrings.ReceiptItemManualDiscountTry;
                    break;
                case CashDeskEvents.ReceiptItemManualDiscount:
                    eventDesc = CultureStrings.ReceiptItemManualDiscount;
                    break;
                case CashDeskEvents.ReceiptItemManualDiscountDenied:
                    eventDesc = CultureStrings.ReceiptItemManualDiscountDenied;
                    break;
                case CashDeskEvents.ReceiptManualDiscountEnterTry:
                    eventDesc = CultureStrings.ReceiptManualDiscountEnterTry;
                    break;
                case CashDeskEvents.ReceiptManualDiscountEnter:
                    eventDesc = CultureStrings.ReceiptManualDiscountEnter;
                    break;
                case CashDeskEvents.ReceiptManualDiscountEnterDenied:
                    eventDesc = CultureStrings.ReceiptManualDiscountEnterDenied;
                    break;
                case CashDeskEvents.ReceiptItemManualDiscountEnterTry:
                    eventDesc = CultureStrings.ReceiptItemManualDiscountEnterTry;
                    break;
                case CashDeskEvents.ReceiptItemManualDiscountEnter:
                    eventDesc = CultureStrings.ReceiptItemManualDiscountEnter;
                    break;
                case CashDeskEvents.ReceiptItemManualDiscountEnterDenied:
                    eventDesc = CultureStrings.ReceiptItemManualDiscountEnterDenied;
                    break;
                case CashDeskEvents.ReceiptManualDiscountInputEnterTry:
                    eventDesc = CultureStrings.ReceiptManualDiscountInputEnterTry;
                    break;
                case CashDeskEvents.ReceiptManualDiscountInputEnter:
                    eventDesc = CultureStrings.ReceiptManualDiscountInputEnter;
                    break;
                case CashDeskEvents.ReceiptManualDiscountInputEnterDenied:
                    eventDesc = CultureStrings.ReceiptManualDiscountInputEnterDenied;
                    break;
                case CashDeskEvents.ReceiptItemManualDiscountInputEnterTry:
                    eventDesc = CultureStrings.ReceiptItemManualDiscountInputEnterTry;
                    break;
                case CashDeskEvents.ReceiptItemManualDiscountInputEnter:
                    eventDesc = CultureStrings.ReceiptItemManualDiscountInputEnter;
                    break;
                case CashDeskEvents.ReceiptItemManualDiscountInputEnterDenied:
                    eventDesc = CultureStrings.ReceiptItemManualDiscountInputEnterDenied;
                    break;
                case CashDeskEvents.CancelReceiptItemManualDiscountTry:
                    eventDesc = CultureStrings.CancelReceiptItemManualDiscountTry;
                    break;
                case CashDeskEvents.CancelReceiptItemManualDiscount:
                    eventDesc = CultureStrings.CancelReceiptItemManualDiscount;
                    break;
                case CashDeskEvents.CancelReceiptItemManualDiscountDenied:
                    eventDesc = CultureStrings.CancelReceiptItemManualDiscountDenied;
                    break;
                case CashDeskEvents.ChoiceBankTerminalEnterTry:
                    eventDesc = CultureStrings.ChoiceBankTerminalEnterTry;
                    break;
                case CashDeskEvents.ChoiceBankTerminalEnter:
                    eventDesc = CultureStrings.ChoiceBankTerminalEnter;
                    break;
                case CashDeskEvents.ChoiceBankTerminalEnterDenied:
                    eventDesc = CultureStrings.ChoiceBankTerminalEnterDenied;
                    break;
                case CashDeskEvents.ChoiceBankTerminalTry:
                    eventDesc = CultureStrings.ChoiceBankTerminalTry;
                    break;
                case CashDeskEvents.ChoiceBankTerminal:
                    eventDesc = CultureStrings.ChoiceBankTerminal;
                    break;
                case CashDeskEvents.ChoiceBankTerminalDenied:
                    eventDesc = CultureStrings.ChoiceBankTerminalDenied;
                    break;
                case CashDeskEvents.BreakBankTerminalPaymentTry:
                    eventDesc = CultureStrings.BreakBankTerminalPaymentTry;
                    break;
                case CashDeskEvents.BreakBankTerminalPayment:
                    eventDesc = CultureStrings.BreakBankTerminalPayment;
                    break;
                case CashDeskEvents.BreakBankTerminalPaymentDenied:
                    eventDesc = CultureStrings.BreakBankTerminalPaymentDenied;
                    break;
                case CashDeskEvents.SavePostponedReceiptTry:
                    eventDesc = CultureStrings.SavePostponedReceiptTry;
                    break;
                case CashDeskEvents.SavePostponedReceipt:
                    eventDesc = CultureStrings.SavePostponedReceipt;
                    break;
                case CashDeskEvents.SavePostponedReceiptDenied:
                    eventDesc = CultureStrings.SavePostponedReceiptDenied;
                    break;
                case CashDeskEvents.LoadPostponedReceiptTry:
                    eventDesc = CultureStrings.LoadPostponedReceiptTry;
                    break;
                case CashDeskEvents.LoadPostponedReceipt:
                    eventDesc = CultureStrings.LoadPostponedReceipt;
                    break;
                case CashDeskEvents.LoadPostponedReceiptDenied:
                    eventDesc = CultureStrings.LoadPostponedReceiptDenied;
                    break;
                case CashDeskEvents.ChoicePostponedReceiptЕnterTry:
                    eventDesc = CultureStrings.ChoicePostponedReceiptЕnterTry;
                    break;
                case CashDeskEvents.ChoicePostponedReceiptЕnter:
                    eventDesc = CultureStrings.ChoicePostponedReceiptЕnter;
                    break;
                case CashDeskEvents.ChoicePostponedReceiptЕnterDenied:
                    eventDesc = CultureStrings.ChoicePostponedReceiptЕnterDenied;
                    break;
                // The nulabel cases here are listed with the denial first. Case order in a switch
                // does not change the mapping.
                case CashDeskEvents.NulabelReceiptEnterDenied:
                    eventDesc = CultureStrings.NulabelReceiptEnterDenied;
                    break;
                case CashDeskEvents.NulabelReceiptEnterTry:
                    eventDesc = CultureStrings.NulabelReceiptEnterTry;
                    break;
                case CashDeskEvents.NulabelReceiptEnter:
                    eventDesc = CultureStrings.NulabelReceiptEnter;
                    break;
                case CashDeskEvents.FindNulabelReceiptOkDenied:
                    eventDesc = CultureStrings.FindNulabelReceiptOkDenied;
                    break;
                case CashDeskEvents.FindNulabelReceiptOkTry:
                    eventDesc = CultureStrings.FindNulabelReceiptOkTry;
                    break;
                case CashDeskEvents.FindNulabelReceiptOk:
                    eventDesc = CultureStrings.FindNulabelReceiptOk;
                    break;
                case CashDeskEvents.ChangeAvansModeTry:
                    eventDesc = CultureStrings.ChangeAvansModeTry;
                    break;
                case CashDeskEvents.ChangeAvansMode:
                    eventDesc = CultureStrings.ChangeAvansMode;
                    break;
                case CashDeskEvents.ChangeAvansModeDenied:
                    eventDesc = CultureStrings.ChangeAvansModeDenied;
                    break;
                case CashDeskEvents.AvansReceiptEnterTry:
                    eventDesc = CultureStrings.AvansReceiptEnterTry;
                    break;
                case CashDeskEvents.AvansReceiptEnter:
                    eventDesc = CultureStrings.AvansReceiptEnter;
                    break;
                case CashDeskEvents.AvansReceiptEnterDenied:
                    eventDesc = CultureStrings.AvansReceiptEnterDenied;
                    break;
                case CashDeskEvents.FindAvansReceiptOkTry:
                    eventDesc = CultureStrings.FindAvansReceiptOkTry;
                    break;
                case CashDeskEvents.FindAvansReceiptOk:
                    eventDesc = CultureStrings.FindAvansReceiptOk;
                    break;
                case CashDeskEvents.FindAvansReceiptOkDenied:
                    eventDesc = CultureStrings.FindAvansReceiptOkDenied;
                    break;
                case CashDeskEvents.AvansReceiptBodyOkTry:
                    eventDesc = CultureStrings.AvansReceiptBodyOkTry;
                    break;
                case CashDeskEvents.AvansReceiptBodyOk:
                    eventDesc = CultureStrings.AvansReceiptBodyOk;
                    break;
                case CashDeskEvents.AvansReceiptBodyOkDenied:
                    eventDesc = CultureStrings.AvansReceiptBodyOkDenied;
                    break;
                case CashDeskEvents.CloseReceiptTry:
                    eventDesc = CultureStrings.CloseReceiptTry;
                    break;
                case CashDeskEvents.CloseReceipt:
                    eventDesc = CultureStrings.CloseReceipt;
                    break;
                case CashDeskEvents.CloseReceiptDenied:
                    eventDesc = CultureStrings.CloseReceiptDenied;
                    break;
                case CashDeskEvents.AddCouponTry:
                    eventDesc = CultureStrings.AddCouponTry;
                    break;
                case CashDeskEvents.AddCoupon:
                    eventDesc = CultureStrings.AddCoupon;
                    break;
                case CashDeskEvents.AddCouponDenied:
                    eventDesc = CultureStrings.AddCouponDenied;
                    break;
                case CashDeskEvents.ConfirmBankTerminalPaymentTry:
                    eventDesc = CultureStrings.ConfirmBankTerminalPaymentTry;
                    break;
                case CashDeskEvents.ConfirmBankTerminalPayment:
                    eventDesc = CultureStrings.ConfirmBankTerminalPayment;
                    break;
                case CashDeskEvents.ConfirmBankTerminalPaymentDenied:
                    eventDesc = CultureStrings.ConfirmBankTerminalPaymentDenied;
                    break;
                // These refund codes match a case but set no text, so they return the empty string
                // like unmapped codes.
                case CashDeskEvents.FindRefundEnterOk:
                    break;
                case CashDeskEvents.FindRefundEnterOkTry:
                    break;
                case CashDeskEvents.FindRefundEnterOkDenied:
                    break;
                case CashDeskEvents.RefundReceiptSetToStore:
                    break;
                case CashDeskEvents.RefundReceiptSetToStoreTry:
                    break;
                case CashDeskEvents.RefundReceiptSetToStoreDenied:
                    break;
                case CashDeskEvents.RefundReceiptEnter:
                    break;
                case CashDeskEvents.RefundReceiptEnterTry:
                    break;
                case CashDeskEvents.RefundReceiptEnterDenied:
                    break;
            }
            
            // The initial empty string is returned whenever no case assigned a description.
            return eventDesc;
        }
    }
}
