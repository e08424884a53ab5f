/*
 * Holds one document bound for a printer: its receipt items, its payments and its header fields.
 * Totals such as the receipt, discount, paid, change and remaining sums are not stored; each read
 * walks the item or payment list again, so they follow any edit made to the lists returned by
 * ReceiptItems and Payments. PrinterPayment turns the payment list into sums per printer payment
 * type, unless SetPrinterPayment has supplied a ready set. The message callback is not serialized,
 * so a deserialized document needs InitAfterDeserialization before any of the three message
 * methods is called. Clone builds a new document and clones its nested arrays, lists and objects.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using QuaneRen.Devices.BankTerminals;
using QuaneRen.Devices.Printers;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint
{
    using Globals = QuaneRen.MP2003.Globals;
    /// <summary>
    /// Документ для печати.
    /// </summary>
    [Serializable]
    public class DocumentForPrint : IDocumentForPrint, IShowPaymentMessage, ICloneable
    {
        /// <summary>
        /// This field is skipped by serialization, so on a deserialized instance it stays null
        /// until InitAfterDeserialization sets it. ShowPaymentError, ShowWarningQuestion and
        /// ShowPaymentQuestion all forward to it.
        /// </summary>
        [NonSerialized]
        private IShowPaymentMessage showPaymentMessage;
        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="showPaymentMessage">Делегат вывода сообщений об ошибках.</param>
        public DocumentForPrint(IShowPaymentMessage showPaymentMessage)
        {
            this.showPaymentMessage = showPaymentMessage;
        }

        /// <summary>
        /// Инициализация после десериализации.
        /// </summary>
        /// <param name="showPaymentMessage">Делегат вывода сообщений об ошибках.</param>
        public void InitAfterDeserialization(IShowPaymentMessage showPaymentMessage)
        {
            // This restores the callback that serialization left out. Call it on a deserialized
            // document before using any of the three message methods.
            this.showPaymentMessage = showPaymentMessage;
        }
        private string comment = string.Empty;
        private string refundReasonReceipt = string.Empty;
        /// <summary>
        /// Both lists start empty and are handed out by reference, so callers add items and
        /// payments to them directly. The computed totals read these lists again on every access.
        /// </summary>
        private List<ReceiptItem> receiptItems = new List<ReceiptItem>();
        private List<PaymentInfo> payments = new List<PaymentInfo>();
        /// <summary>
        /// Позиции чека.
        /// </summary>
        public List<ReceiptItem> ReceiptItems
        {
            // This returns the live list, not a copy. The explicit IDocumentForPrint.ReceiptItems
            // returns an array snapshot instead.
            get { return receiptItems; }
        }
        private PrintDocType type;
        /// <summary>
        /// Тип документа для печати.
        /// </summary>
        public PrintDocType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Возвращает общую сумму чека.
        /// </summary>
        public Money ReceiptSum
        {
            get
            {
                // The sum starts at zero and adds each item's TotalCost, so an empty or null list
                // gives zero. For example, items of 100 and 50.50 give 150.50.
                Money receiptSum = new Money(0);
                if (receiptItems != null)
                {
                    foreach (ReceiptItem item in receiptItems)
                    {
                        receiptSum += item.TotalCost;
                    }
                }
                return receiptSum;
            }
        }

        /// <summary>
        /// Возвращает сумму чека по первичной печати.
        /// </summary>
        public Money ReceiptSumForPrimary
        {
            get
            {
                var receiptSum = new Money(0);
                if (receiptItems != null)
                {
                    foreach (var item in receiptItems)
                    {
                        // Only items flagged PrintedPrimary are counted. For example, an item of
                        // 100 that is flagged and one of 40 that is not give 100.
                        if (item.PrintedPrimary)
                        {
                            receiptSum += item.TotalCost;
                        }
                    }
                }
                return receiptSum;
            }
        }

        /// <summary>
        /// When set, this replaces the payment set that PrinterPayment would otherwise build from
        /// Payments. Clone copies it by cloning.
        /// </summary>
        private PrinterPayment externalPrinterPayment;
        /// <summary>
        /// Устанавливает внешнюю оплату.
        /// </summary>
        /// <param name="externalPrinterPayment">внешняя оплата</param>
        public void SetPrinterPayment(PrinterPayment externalPrinterPayment)
        {
            this.externalPrinterPayment = externalPrinterPayment;
        }

        /// <summary>
        /// Возвращает оплаты для печати.
        /// </summary>
        public PrinterPayment PrinterPayment
        {
            get
            {
                // A set supplied through SetPrinterPayment is returned as it is, and Payments is
                // not read at all.
                if (externalPrinterPayment != null)
                {
                    return externalPrinterPayment;
                }
                // A fresh set is built on every read, so changes made to the returned object are
                // not kept by the document.
                PrinterPayment printerPayment = new PrinterPayment();
                foreach (PaymentInfo item in Payments)
                {
                    QuaneRen.Devices.Printers.PaymentType printerPaymentType;
                    // The domain payment type is mapped to a printer type. Bonus and Credit both
                    // map to Credit, Card maps to Card, and Cash and NoFiscal both map to Cash.
                    // Any other value throws MPException, so one unknown payment stops the whole
                    // build.
                    switch (item.PaymentType)
                    {
                        case PaymentType.Bonus:
                            printerPaymentType = QuaneRen.Devices.Printers.PaymentType.Credit;
                            break;
                        case PaymentType.Card:
                            printerPaymentType = QuaneRen.Devices.Printers.PaymentType.Card;
                            break;
                        case PaymentType.Cash:
                            printerPaymentType = QuaneRen.Devices.Printers.PaymentType.Cash;
                            break;
                        case PaymentType.Credit:
                            printerPaymentType = QuaneRen.Devices.Printers.PaymentType.Credit;
                            break;
                        case PaymentType.NoFiscal:
                            printerPaymentType = QuaneRen.Devices.Printers.PaymentType.Cash;
                            break;
                        default:
                            throw new Globals.MPException(CultureStrings.UnknownPaymentType);
                    }
                    // Bonus payments pass the switch but are then skipped, so they never add to
                    // the printer sums. For example, a bonus payment of 30 beside 70 in cash gives
                    // Cash 70 only.
                    if (item.PaymentType == PaymentType.Bonus)
                    {
                        continue;
                    }
                    // The running sum for the type is read and written back with this payment
                    // added. For example, cash payments of 50 and 20 give Cash 70, and a credit
                    // payment of 10 gives Credit 10.
                    printerPayment.SetSum(printerPayment.GetSum(printerPaymentType) + item.Summa, printerPaymentType, decimal.Zero, -1);
                }
                return printerPayment;
            }
        }
        private bool printToControlType = false;
        /// <summary>
        /// Указывает, печатать ли документ в контрольном типе.
        /// </summary>
        public bool PrintToControlType
        {
            get { return printToControlType; }
            set { printToControlType = value; }
        }
        private string[] textDocData;
        /// <summary>
        /// Текстовая информация для печати.
        /// </summary>
        public string[] TextDocData
        {
            get { return textDocData; }
            set { textDocData = value; }
        }
        private bool isFiscal;
        /// <summary>
        /// Указывает, является ли документ фискальным.
        /// </summary>
        public bool IsFiscal
        {
            get { return isFiscal; }
            set { isFiscal = value; }
        }
        private int cashDeskId;
        /// <summary>
        /// Ид кассы.
        /// </summary>
        public int CashDeskId
        {
            get { return cashDeskId; }
            set { cashDeskId = value; }
        }
        private int systemNumber;
        /// <summary>
        /// Номер кассы.
        /// </summary>
        public int SystemNumber
        {
            get { return systemNumber; }
            set { systemNumber = value; }
        }
        /// <summary>
        /// Комментарий.
        /// </summary>
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }
        /// <summary>
        /// Причина возврата чека.
        /// </summary>
        public string RefundReasonReceipt
        {
            get { return refundReasonReceipt; }
            set { refundReasonReceipt = value; }
        }

        /// <summary>
        /// Сумма скидки чека.
        /// </summary>
        public Money ReceiptDiscountSum
        {
            get
            {
                // This adds each item's ReceiptDiscountSum, starting from zero. A null list gives
                // zero.
                Money receiptDiscountSum = new Money(0);
                if (receiptItems != null)
                {
                    foreach (ReceiptItem item in receiptItems)
                    {
                        receiptDiscountSum += item.ReceiptDiscountSum;
                    }
                }
                return receiptDiscountSum;
            }
        }

        /// <summary>
        /// Возвращает общую сумму без скидки.
        /// </summary>
        public Money ReceiptSumWithoutDiscount
        {
            get
            {
                // This sums each item's Cost, whereas ReceiptSum sums TotalCost.
                Money receiptSumWoutDiscount = new Money(0);
                if (receiptItems != null)
                {
                    foreach (ReceiptItem item in receiptItems)
                    {
                        receiptSumWoutDiscount += item.Cost;
                    }
                }
                return receiptSumWoutDiscount;
            }
        }

        /// <summary>
        /// Сумма скидки.
        /// </summary>
        public Money TotalDiscount
        {
            // The value is the Cost total minus the TotalCost total, taken from two full list
            // walks rather than from ReceiptDiscountSum. For example, 200 minus 180 gives 20.
            get { return ReceiptSumWithoutDiscount - ReceiptSum; }
        }

        private string[] bottomReceiptComment;
        /// <summary>
        /// Строки с комментариями для печати в нижней части чека.
        /// </summary>
        public string[] BottomReceiptComment
        {
            get { return bottomReceiptComment; }
            set { bottomReceiptComment = value; }
        }

        private string receiptBarcode;
        /// <summary>
        /// Штрих-код чека.
        /// </summary>
        public string ReceiptBarcode
        {
            get { return receiptBarcode; }
            set { receiptBarcode = value; }
        }
        /// <summary>
        /// Оплаты.
        /// </summary>
        public List<PaymentInfo> Payments
        {
            get { return payments; }
        }
        /// <summary>
        /// Итоговая сумма оплат.
        /// </summary>
        public Money PaymentedSum
        {
            get
            {
                Money paymentedSum = new Money(0);
                // Every payment's Summa is added, Bonus payments included, although PrinterPayment
                // skips them. An empty list gives zero.
                foreach (PaymentInfo paymentInfo in Payments)
                {
                    paymentedSum += paymentInfo.Summa;
                }
                return paymentedSum;
            }
        }

        /// <summary>
        /// Сдача.
        /// </summary>
        public Money ChangeSum
        {
            get
            {
                // Change is clamped at zero. For example, paying 200 on a 150 receipt gives 50,
                // and paying 100 gives 0. Both sums are recomputed from the lists at each use.
                if (PaymentedSum < ReceiptSum)
                {
                    return new Money(0);
                }
                else
                {
                    return PaymentedSum - ReceiptSum;
                }
            }
        }

        /// <summary>
        /// Остаток к оплате.
        /// </summary>
        public Money RestSum
        {
            get
            {
                // This mirrors ChangeSum. Paying 100 on a 150 receipt leaves 50 to pay, and any
                // overpayment gives 0. When the paid sum equals the receipt sum, both RestSum and
                // ChangeSum are zero.
                if (PaymentedSum > ReceiptSum)
                {
                    return new Money(0);
                }
                else
                {
                    return ReceiptSum - PaymentedSum;
                }
            }
        }
        private int sessId;
        /// <summary>
        /// Ид сессии.
        /// </summary>
        public int SessId
        {
            get { return sessId; }
            set { sessId = value; }
        }

        private bool isCancel;
        /// <summary>
        /// Указывает, отменяется ли продажа.
        /// <remarks>True - отмененная продажа, False - нормальная продажа</remarks>
        /// </summary>
        public bool IsCancel
        {
            get { return isCancel; }
            set { isCancel = value; }
        }
        /// <summary>
        /// Информация из фискального принтера.
        /// </summary>
        public FiscalPrintInfo FiscalPrintInfo
        {
            get { return fiscalPrintInfo; }
            set { fiscalPrintInfo = value; }
        }
        private FiscalPrintInfo fiscalPrintInfo;
        /// <summary>
        /// Ид системы
        /// </summary>
        public int SystemId
        {
            // This reads and writes the same cashDeskId field as CashDeskId, so setting either one
            // changes both.
            get { return cashDeskId; }
            set { cashDeskId = value; }
        }
        private Globals.SystemType systemType;
        /// <summary>
        /// Тип системы
        /// </summary>
        public Globals.SystemType SystemType
        {
            get { return systemType; }
            set { systemType = value; }
        }
        private int cashierId;
        /// <summary>
        /// Ид кассира.
        /// </summary>
        public int CashierId
        {
            get { return cashierId; }
            set { cashierId = value; }
        }
        private int sareaId;
        /// <summary>
        /// Ид торговой точки.
        /// </summary>
        public int SareaId
        {
            get { return sareaId; }
            set { sareaId = value; }
        }
        private int priceLevelId;
        /// <summary>
        /// Ид ценового уровня.
        /// </summary>
        public int PriceLevelId
        {
            get { return priceLevelId; }
            set { priceLevelId = value; }
        }
        private Money bonusPaymentSum;
        /// <summary>
        /// Сумма оплаты бонусными баллами.
        /// </summary>
        public Money BonusPaymentSum
        {
            get { return bonusPaymentSum; }
            set { bonusPaymentSum = value; }
        }
        private Money receiptBonusSum;
        /// <summary>
        /// Сумма зачисляемых бонусов.
        /// </summary>
        public Money ReceiptBonusSum
        {
            get { return receiptBonusSum; }
            set { receiptBonusSum = value; }
        }
        private int? clientId;
        /// <summary>
        /// Ид клиента.
        /// </summary>
        public int? ClientId
        {
            get { return clientId; }
            set { clientId = value; }
        }
        /// <summary>
        /// Ид карты.
        /// </summary>
        public int? CardId { get; set; }
        private int? discId;
        /// <summary>
        /// Ид дисконтной карты.
        /// </summary>
        public int? DiscId
        {
            get { return discId; }
            set { discId = value; }
        }
        private string cashDescExtId;
        /// <summary>
        /// Скидка на чек.
        /// </summary>
        public string CashDescExtId
        {
            get { return cashDescExtId; }
            set { cashDescExtId = value; }
        }

        private RefundReceiptReason refundReceiptReason;
        /// <summary>
        /// Информация о причине возврата чека.
        /// </summary>
        public RefundReceiptReason RefundReceiptReason
        {
            get { return refundReceiptReason; }
            set { refundReceiptReason = value; }
        }
        /// <summary>
        /// The interface view builds a new array on every read. Callers going through
        /// IDocumentForPrint get a snapshot and cannot change the document's list.
        /// </summary>
        PaymentInfo[] IDocumentForPrint.Payments
        {
            get { return payments.ToArray(); }
        }
        ReceiptItem[] IDocumentForPrint.ReceiptItems
        {
            get { return receiptItems.ToArray(); }
        }
        /// <summary>
        /// Показывает сообщение об ошибке.
        /// </summary>
        /// <param name="message">Сообщение.</param>
        public void ShowPaymentError(string message)
        {
            // This needs the callback given to the constructor or to InitAfterDeserialization. The
            // other two message methods have the same requirement.
            showPaymentMessage.ShowPaymentError(message);
        }

        /// <summary>
        /// Выводит запрос "Да/Нет".
        /// </summary>
        /// <param name="message">Сообщение.</param>
        /// <returns>True - "да", false - нет.</returns>
        public bool ShowWarningQuestion(string message)
        {
            return showPaymentMessage.ShowWarningQuestion(message);
        }

        /// <summary>
        /// Показывает вопрос с выбором из трех вариантов.
        /// </summary>
        /// <param name="message">Сообщение.</param>
        /// <returns>Действие при ошибке оплаты.</returns>
        public PaymentQuestionAction ShowPaymentQuestion(string message)
        {
            return showPaymentMessage.ShowPaymentQuestion(message);
        }

        /// <summary>
        /// Возвращает копию объекта.
        /// </summary>
        /// <returns>Копия.</returns>
        public object Clone()
        {
            // The copy shares the same message callback object. Value fields and string references
            // are assigned directly.
            DocumentForPrint documentForPrint = new DocumentForPrint(showPaymentMessage);
            documentForPrint.type = type;
            documentForPrint.printToControlType = printToControlType;
            documentForPrint.isFiscal = isFiscal;
            documentForPrint.cashDeskId = cashDeskId;
            documentForPrint.systemNumber = systemNumber;
            documentForPrint.comment = comment;
            documentForPrint.refundReasonReceipt = refundReasonReceipt;
            documentForPrint.receiptBarcode = receiptBarcode;
            documentForPrint.sessId = sessId;
            documentForPrint.isCancel = isCancel;
            documentForPrint.systemType = systemType;
            documentForPrint.sareaId = sareaId;
            documentForPrint.priceLevelId = priceLevelId;
            documentForPrint.bonusPaymentSum = bonusPaymentSum;
            documentForPrint.receiptBonusSum = receiptBonusSum;
            documentForPrint.clientId = clientId;
            documentForPrint.discId = discId;
            documentForPrint.cashDescExtId = cashDescExtId;
            documentForPrint.cashierId = cashierId;
            // CardId is an auto-property with no named field, so it is copied through the
            // property.
            documentForPrint.CardId = CardId;
            if (textDocData != null)
            {
                // Both arrays are cloned, so replacing lines in the copy leaves this document's
                // arrays unchanged.
                documentForPrint.textDocData = (string[])textDocData.Clone();
            }
            if (bottomReceiptComment != null)
            {
                documentForPrint.bottomReceiptComment = (string[])bottomReceiptComment.Clone();
            }
            if (refundReceiptReason != null)
            {
                // The refund reason and any external printer payment are cloned, not shared. When
                // either is null, the copy keeps null for it.
                documentForPrint.refundReceiptReason = (RefundReceiptReason)refundReceiptReason.Clone();
            }
            if (externalPrinterPayment != null)
            {
                documentForPrint.externalPrinterPayment = (PrinterPayment)externalPrinterPayment.Clone();
            }
            if (receiptItems != null)
            {
                // Items and payments are cloned one by one into new lists, so editing the copy's
                // lists or their elements leaves this document untouched. If a list here were
                // null, the copy would keep the empty list from its field initializer.
                documentForPrint.receiptItems = new List<ReceiptItem>();
                foreach (ReceiptItem item in receiptItems)
                {
                    documentForPrint.receiptItems.Add((ReceiptItem)item.Clone());
                }
            }
            if (payments != null)
            {
                documentForPrint.payments = new List<PaymentInfo>();
                foreach (PaymentInfo payment in payments)
                {
                    documentForPrint.payments.Add((PaymentInfo)payment.Clone());
                }
            }
            return documentForPrint;
        }
    }
}
