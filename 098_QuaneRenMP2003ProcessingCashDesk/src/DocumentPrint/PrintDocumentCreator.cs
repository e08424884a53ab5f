/*
 * Builds DocumentForPrint objects for the local cash desk printer. It produces fiscal and
 * non-fiscal sale or refund receipts copied from a cash desk receipt, single-line receipts for a
 * bare sum or an account deposit, refund receipts rebuilt from a refund service data set, and a
 * plain text order document. Each receipt path starts in CreateNewDocument, which stamps numbers
 * and identifiers from the system numbers service and the cash desk profile. It then adds
 * ReceiptItem objects and ends with bottom comments and, in most paths, a barcode. Every
 * ReceiptItem this class constructs gets a system article code from the service before use,
 * because merging and subtracting lines match on that code.
 */
#region

using System;
using System.Collections.Generic;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Entities;
using QuaneRen.Devices.Printers;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Globals.OnlineServices;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using CashDeskSysDomain = QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using CashDeskSysReceipt = QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.Receipt;

#endregion

namespace QuaneRen.MP2003.ProcessingCashDesk.DocumentPrint
{
    public class PrintDocumentCreator
    {
        #region Fields

        /// <summary>
        /// Supplies receipt system numbers, session and cashier identifiers, the cashier name,
        /// service articles and system article codes; every document and constructed item here
        /// draws on it.
        /// </summary>
        private ISystemNumbersService systemNumbersService;
        /// <summary>
        /// Handed to each new DocumentForPrint, and used to ask the cashier whether to go on with a
        /// refund document whose sum does not match the expected total.
        /// </summary>
        private IShowPaymentMessage showPaymentMessage;
        /// <summary>
        /// Cash desk profile: gives the cash desk and area identifiers and the parameter flags that
        /// switch barcode, bonus and system-number printing.
        /// </summary>
        private PCashProfile profile;

        /// <summary>
        /// Checked before a placeholder line is added to a refund document whose itemised sum
        /// differs from the expected total.
        /// </summary>
        private IPermissionChecker permissionChecker;

        #endregion

        /// <summary>
        /// Stores the collaborators; the systemArtCodeService argument becomes the
        /// systemNumbersService field used throughout.
        /// </summary>
        public PrintDocumentCreator(IPermissionChecker permissionChecker, ISystemNumbersService systemArtCodeService,
            IShowPaymentMessage showPaymentMessage, PCashProfile profile)
        {
            this.systemNumbersService = systemArtCodeService;
            this.showPaymentMessage = showPaymentMessage;
            this.profile = profile;

            this.permissionChecker = permissionChecker;
        }

        #region Public methods

        /// <summary>
        /// Метод создает документ на основании заказа.
        /// </summary>
        /// <param name="documentForPrint">The document for print.</param>
        /// <param name="printerFeatures">The printer features.</param>
        /// <paramref name="client">Клиент</paramref>
        /// <paramref name="account">Счет клиента</paramref>
        /// <returns></returns>
        public DocumentForPrint CreateClientOrder(DocumentForPrint documentForPrint,
                                                  PrinterFeatures printerFeatures, Client client, Account account)
        {
            // The passed document is changed in place and returned; its existing ReceiptItems are
            // rendered as text lines sized to the printer's line length, with client and account
            // lines only when those arguments are not null.
            documentForPrint.Type = PrintDocType.TextDocument;
            documentForPrint.TextDocData = CreateInvoiceTextBody(documentForPrint, printerFeatures.TextDocLineLength, client, account);
            return documentForPrint;
        }


        /// <summary>
        /// Создание документа (пустой товарный чек).
        /// </summary>
        /// <param name="totalReceiptSum">Сумма товарного чека</param>
        public DocumentForPrint CreateReceipt(Money totalReceiptSum)
        {
            // A new system number is drawn for this document, which holds one placeholder line
            // priced at the whole sum under the article the service returns for missing sale data.
            DocumentForPrint documentForPrint = this.CreateNewDocument();
            documentForPrint.ReceiptItems.Add(this.GetDefaultNoSaleDataItem(totalReceiptSum));
            documentForPrint.BottomReceiptComment = this.CreateBottomComments(documentForPrint);

            // Adds a receipt barcode only when the profile enables barcode printing; the bottom
            // comments built just before do not read the barcode.
            this.CreateBarcode(documentForPrint);

            return documentForPrint;
        }

        /// <summary>
        /// Создание документа (товарный чек с одной позицией).
        /// </summary>
        /// <param name="receiptItem">Позиция товарного чека.</param>
        public DocumentForPrint CreateReceipt(ReceiptItem receiptItem)
        {
            // The caller's item is added as it is; unlike the items constructed in this class, its
            // system article code is not set here.
            DocumentForPrint documentForPrint = this.CreateNewDocument();
            documentForPrint.ReceiptItems.Add(receiptItem);
            documentForPrint.BottomReceiptComment = this.CreateBottomComments(documentForPrint);

            this.CreateBarcode(documentForPrint);

            return documentForPrint;

        }

        /// <summary>
        /// Rebuilds a refund receipt from the refund service data set. For each receipt header, the
        /// payments whose CardTransactionInfo matches one of documentGuids are summed. If they
        /// equal the receipt sum, the sale positions are merged in and the refund positions
        /// subtracted; otherwise one placeholder line for the matched amount stands in for that
        /// receipt. Empty lines are then dropped and the result is compared with totalReceiptSum.
        /// </summary>
        public DocumentForPrint CreateReceipt(MP2003.Globals.OnlineServices.RefundServiceDataSet dataSet, ICollection<Guid> documentGuids, Money totalReceiptSum, bool ignoreReceiptSum)
        {
            // The guids are turned into strings once so they can be compared with the
            // CardTransactionInfo column; List.Contains compares strings exactly, so the column
            // must hold the default lowercase hyphenated Guid.ToString form to match.
            List<string> gatewaysGuids = new List<string>(documentGuids.Count);
            DocumentForPrint documentForPrint = this.CreateNewDocument();

            foreach (Guid guid in documentGuids)
            {
                gatewaysGuids.Add(guid.ToString());
            }

            foreach (RefundServiceDataSet.ReceiptHeaderRow receiptHeaderRow in dataSet.ReceiptHeader)
            {
                // Example: a header with ReceiptSum 500 and payments of 300 (matching transaction)
                // and 200 (no match) gives paymentBySber 300, so the receipt becomes one 300 line;
                // a single matching 500 payment prints its positions in detail.
                Money paymentBySber = new Money(0);
                Money receiptSumm = new Money(receiptHeaderRow.ReceiptSum);
                foreach (RefundServiceDataSet.ReceiptPaymentRow paymentRow in receiptHeaderRow.GetReceiptPaymentRows())
                {
                    // The null test comes first because a typed data set column accessor throws
                    // when the value is DBNull.
                    if (!paymentRow.IsCardTransactionInfoNull() && gatewaysGuids.Contains(paymentRow.CardTransactionInfo))
                    {
                        paymentBySber += new Money(paymentRow.PaymentSum);
                    }
                }

                if (paymentBySber != receiptSumm)
                {
                    // When no payment matched, this adds a line priced at zero with a quantity of
                    // one; the empty-count pass below keeps it, since that pass tests Count, not
                    // price.
                    documentForPrint.ReceiptItems.Add(this.GetDefaultCustomPaymentItem(paymentBySber, receiptHeaderRow.SRecNum));
                }
                else
                {
                    // Sales go in before refunds, header by header: CreateRefundReceiptItems can
                    // only reduce a line already present, so a refund position whose article was
                    // not added by this or an earlier header is dropped.
                    this.CreateReceiptItems(documentForPrint.ReceiptItems, receiptHeaderRow.GetReceiptPositionRows());
                    this.CreateRefundReceiptItems(documentForPrint.ReceiptItems, receiptHeaderRow.GetReceiptRefundPositionRows());
                }
            }

            // Removes lines whose quantity is empty; --i steps back so the line that shifts into
            // slot i after Remove is checked too. Example: with A(empty), B(empty), C, A goes at
            // i=0, i returns to 0, B goes, then C is checked.
            for (int i = 0; i < documentForPrint.ReceiptItems.Count; i++)
            {
                if (documentForPrint.ReceiptItems[i].Count.IsEmpty)
                {
                    documentForPrint.ReceiptItems.Remove(documentForPrint.ReceiptItems[i]);
                    --i;
                }
            }

            // Nothing changes when the itemised sum equals totalReceiptSum. With ignoreReceiptSum
            // false, any difference asks the cashier; with it true, only a shortfall does, and an
            // excess is printed as it stands.
            if (documentForPrint.ReceiptSum != totalReceiptSum)
            {
                if (!ignoreReceiptSum || (documentForPrint.ReceiptSum < totalReceiptSum))
                {
                    // Declining the question throws, and accepting it still requires the temporary
                    // payment permission; without it the same exception is thrown.
                    if (this.showPaymentMessage.ShowWarningQuestion(CultureStrings.NoSaleDataForDocPrintQuestion))
                    {
                        if (!this.permissionChecker.Check(CashDeskPermissions.
                                                              GetPermission(CashierPermissions.AddPaymetTemporary)))
                        {
                            throw new MPException(CultureStrings.NoSaleDataForDocPrint);
                        }

                        // Example: totalReceiptSum 1000 and an itemised sum of 700 add a
                        // placeholder line of 300; an itemised sum of 1200 with ignoreReceiptSum
                        // false replaces all lines with one placeholder of 1000.
                        if (documentForPrint.ReceiptSum < totalReceiptSum)
                        {
                            documentForPrint.ReceiptItems.Add(
                                this.GetDefaultNoSaleDataItem(totalReceiptSum - documentForPrint.ReceiptSum));
                        }
                        else if (!ignoreReceiptSum)
                        {
                            documentForPrint.ReceiptItems.Clear();
                            documentForPrint.ReceiptItems.Add(
                                this.GetDefaultNoSaleDataItem(totalReceiptSum));
                        }
                    }
                    else
                        throw new MPException(CultureStrings.NoSaleDataForDocPrint);
                }
            }

            // Built only after the sum check, so a thrown exception leaves no comments or barcode;
            // CreateBottomComments reads the document's bonus sums, payments and system number.
            documentForPrint.BottomReceiptComment = this.CreateBottomComments(documentForPrint);
            this.CreateBarcode(documentForPrint);

            return documentForPrint;
        }

        /// <summary>
        /// Метод создает документ для печати на случай когда отсутствуют данные о продажах.
        /// </summary>
        /// <paramref name="dataSet">Результат запроса продаж</paramref>
        /// <paramref name="documentGuids">Список GUID-ов транзакций на возврат</paramref>
        /// <paramref name="totalReceiptSum">Сумма возвраты по документам,  которые попадут на печать</paramref> 
        public DocumentForPrint CreateReceipt(RefundServiceDataSet dataSet, ICollection<Guid> documentGuids, Money totalReceiptSum)
        {
            // Strict variant: any mismatch with totalReceiptSum, larger or smaller, goes through
            // the cashier question and permission check.
            return this.CreateReceipt(dataSet, documentGuids, totalReceiptSum, false);
        }

        /// <summary>
        /// Создание документа для кассового чека внесения средств на счет
        /// </summary>
        /// <paramref name="sum">Сумма внесения на счет</paramref> 
        public DocumentForPrint CreateChargeAccountDocument(Money sum)
        {
            // Deposit document with a fresh system number and one line for the sum under the
            // service's charge-account article.
            DocumentForPrint documentForPrint = this.CreateNewDocument();
            documentForPrint.ReceiptItems.Add(this.GetDepositPaymentItem(sum));
            documentForPrint.BottomReceiptComment = this.CreateBottomComments(documentForPrint);

            this.CreateBarcode(documentForPrint);

            return documentForPrint;
        }

        /// <summary>
        /// Создание документа для возвратного кассового чека внесения средств на счет
        /// </summary>
        /// <paramref name="sum">Сумма внесения на счет</paramref> 
        public DocumentForPrint CreateRefundChargeAccountDocument(Money sum)
        {
            // Same items, sum, system number and barcode as the deposit document; only Type is
            // switched to Refund afterwards.
            var document = this.CreateChargeAccountDocument(sum);
            document.Type = PrintDocType.Refund;
            return document;
        }
        
        /// <summary>
        /// Создание дополнительного локального кассового чека
        /// </summary>
        /// <paramref name="receipt">Кассовый чек</paramref>
        public DocumentForPrint CreateSecondaryReceipt(CashDeskSysDomain.IReceiptPrint receipt)
        {
            // Returns null when the receipt is not marked for secondary printing or its secondary
            // copy was already printed, so callers must handle a null result.
            if (!receipt.IsPrintSecondary || receipt.SecondaryReceiptPrinted)
            {
                return null;
            }

            // Only the Sale and Refund receipt types map to a print type; any other type throws
            // before a document is created.
            PrintDocType receiptType;

            if (receipt.Type == CashDeskSysReceipt.ReceiptType.Sale)
            {
                receiptType = PrintDocType.Sale;
            }
            else if (receipt.Type == CashDeskSysReceipt.ReceiptType.Refund)
            {
                receiptType = PrintDocType.Refund;
            }
            else
            {
                throw new MPException(CultureStrings.IncorrectReceiptType);
            }

            // Reuses the receipt's own system number instead of drawing a new one, so the printed
            // copy carries the cash desk receipt's number.
            DocumentForPrint documentForPrint = this.CreateNewDocument(receipt.SystemNumber);
            this.SetHeader(documentForPrint, receipt);

            documentForPrint.Type = receiptType;
            // Secondary copies are non-fiscal, while CreatePrimaryReceipt marks its document
            // fiscal.
            documentForPrint.IsFiscal = false;
            documentForPrint.BottomReceiptComment = receipt.BottomReceiptCommentForSecondary;

            // Sale receipts take their lines from ReceiptItemsForSecondary and refund receipts
            // from RefundReceiptItemsForSecondary, each converted by the matching GetReceiptItem
            // overload.
            if (receiptType == PrintDocType.Sale)
            {
                foreach (CashDeskSysReceipt.ReceiptItem salesItem in receipt.ReceiptItemsForSecondary)
                {
                    documentForPrint.ReceiptItems.Add(GetReceiptItem(salesItem));
                }
            }
            else
            {
                foreach (CashDeskSysReceipt.OfflineReceiptItem refundItem in receipt.RefundReceiptItemsForSecondary)
                {
                    documentForPrint.ReceiptItems.Add(GetReceiptItem(refundItem));
                }
            }

            // The payment is set before CreateBottomComments runs, because that method reads the
            // document's payments.
            documentForPrint.SetPrinterPayment(receipt.PrinterPaymentForSecondary);
            documentForPrint.BottomReceiptComment = CreateBottomComments(documentForPrint);

            return documentForPrint;
        }

        /// <summary>
        /// Создание основного кассового чека
        /// </summary>
        /// <paramref name="receipt">Кассовый чек</paramref>
        public DocumentForPrint CreatePrimaryReceipt(CashDeskSysDomain.IReceiptPrint receipt)
        {
            // Returns null when the receipt is not marked for primary printing or its primary copy
            // was already printed; otherwise it follows the same steps as the secondary copy with
            // the primary items, payment and comment.
            if (!receipt.IsPrintPrimary || receipt.PrimaryReceiptPrinted)
            {
                return null;
            }

            PrintDocType receiptType;

            if (receipt.Type == CashDeskSysReceipt.ReceiptType.Sale)
            {
                receiptType = PrintDocType.Sale;
            }
            else if (receipt.Type == CashDeskSysReceipt.ReceiptType.Refund)
            {
                receiptType = PrintDocType.Refund;
            }
            else
            {
                throw new MPException(CultureStrings.IncorrectReceiptType);
            }

            DocumentForPrint documentForPrint = this.CreateNewDocument(receipt.SystemNumber);
            this.SetHeader(documentForPrint, receipt);

            documentForPrint.Type = receiptType;
            documentForPrint.IsFiscal = true;
            documentForPrint.BottomReceiptComment = receipt.BottomReceiptCommentForPrimary;

            if (receiptType == PrintDocType.Sale)
            {
                foreach (CashDeskSysReceipt.ReceiptItem salesItem in receipt.ReceiptItemsForPrimary)
                {
                    documentForPrint.ReceiptItems.Add(GetReceiptItem(salesItem));
                }
            }
            else
            {
                foreach (CashDeskSysReceipt.OfflineReceiptItem refundItem in receipt.RefundReceiptItemsForPrimary)
                {
                    documentForPrint.ReceiptItems.Add(GetReceiptItem(refundItem));
                }
            }

            documentForPrint.SetPrinterPayment(receipt.PrinterPaymentForPrimary);
            documentForPrint.BottomReceiptComment = CreateBottomComments(documentForPrint);

            return documentForPrint;
        }

        #endregion

        /// <summary>
        /// One unit of the given article priced at pawningSum, with no offer or receipt discount;
        /// it is returned to the caller and not added to any document here.
        /// </summary>
        public ReceiptItem CreatePawningReceiptItem(Article art, Money pawningSum)
        {
            ReceiptItem receiptItem = new ReceiptItem(
                art, pawningSum, new Quantity(1, Quantity.QuantityTypes.Units), string.Empty, new Money(0), new Money(0), false);
            RPArtDirInfo systemArtCode = this.systemNumbersService.GetSystemArtCode(receiptItem.SystemArticleCodeKey);
            receiptItem.SetSystemArticleCode(systemArtCode.ArtNum, systemArtCode.ArtKey);
            return receiptItem;
        }

        private DocumentForPrint CreateNewDocument()
        {
            // Requests a new receipt system number from the service on each call and passes it to
            // the overload below.
            return this.CreateNewDocument(this.systemNumbersService.GetReceiptSystemNumber());
        }

        private DocumentForPrint CreateNewDocument(int systemNumber)
        {
            // The payment message service is handed to the document itself; session, cashier, cash
            // desk and area identifiers come from the service and the profile.
            DocumentForPrint documentForPrint = new DocumentForPrint(showPaymentMessage);
            documentForPrint.SystemNumber = systemNumber;
            documentForPrint.SessId = systemNumbersService.GetSessId();
            documentForPrint.CashierId = systemNumbersService.GetCashierId();

            documentForPrint.CashDeskId = this.profile.CashDeskId;
            // CashDescExtId is nullable; a missing value becomes an empty string.
            documentForPrint.CashDescExtId = this.profile.CurrentLocalProfile.CashDescExtId.HasValue
                                           ? this.profile.CurrentLocalProfile.CashDescExtId.ToString()
                                           : string.Empty;
            documentForPrint.SareaId = this.profile.SareaId;
            documentForPrint.IsCancel = false;
            documentForPrint.SystemType = SystemType.CashDeskLocal;
            documentForPrint.PriceLevelId = 0;
            // Both bonus sums start at zero, so CreateBottomComments adds no bonus lines unless
            // these sums are changed before it runs.
            documentForPrint.BonusPaymentSum = new Money(0);
            documentForPrint.ReceiptBonusSum = new Money(0);

            documentForPrint.ClientId = 0;
            documentForPrint.CardId = 0;
            documentForPrint.DiscId = 0;

            documentForPrint.RefundReceiptReason = null;
            return documentForPrint;
        }

        #region CreateReceiptItems

        /// <summary>
        /// Turns sale position rows into items and merges them into documentItems by system article
        /// code, so rows of the same article across headers end up as one line.
        /// </summary>
        private void CreateReceiptItems(List<ReceiptItem> documentItems, RefundServiceDataSet.ReceiptPositionRow[] receiptPositionRow)
        {
            foreach (RefundServiceDataSet.ReceiptPositionRow receiptPosItemRow in receiptPositionRow)
            {
                int artCode = receiptPosItemRow.ArtCode;
                string shortArticleName = receiptPosItemRow.ArtName;
                Money price = new Money(receiptPosItemRow.Price);
                string unitName = receiptPosItemRow.UnitName;
                Money offerSum = new Money(receiptPosItemRow.Discount);
                bool isCancel = false;
                Money receiptDiscountSum = new Money(0);
                string description = string.Empty;
                // Tax, quantity type and partial mask are cast straight from the row's integer
                // columns to their enums.
                TaxGrp tax = (TaxGrp)receiptPosItemRow.TaxId;
                Quantity.QuantityTypes qtype = (Quantity.QuantityTypes)receiptPosItemRow.QuantityType;
                Quantity.PartialTypes qtmask = (Quantity.PartialTypes)receiptPosItemRow.QuantMask;
                Quantity count = new Quantity(receiptPosItemRow.Quantity, qtype, qtmask);
                Money totalSum = new Money(receiptPosItemRow.Cost);

                // Rebuilds a missing quantity from cost and price. Example: Cost 150 and Price 50
                // give a count of 3, which is then converted to the row's quantity type and mask
                // unless that type is Undefined.
                if (count.IsEmpty && totalSum != new Money(0))
                {
                    count = totalSum / price;
                    if (qtype != Quantity.QuantityTypes.Undefined)
                    {
                        count.ConvertType(qtype, qtmask);
                    }
                }

                var receiptItem = new ReceiptItem(
                    artCode,
                    shortArticleName,
                    price,
                    count,
                    unitName,
                    description,
                    offerSum,
                    receiptDiscountSum,
                    tax,
                    isCancel);

                // The barcode column is optional; testing for null first avoids the typed data set
                // throwing on DBNull.
                if (!receiptPosItemRow.IsBarcodeNull())
                    receiptItem.BarCode = receiptPosItemRow.Barcode;

                receiptItem.PackQuant = 0;
                receiptItem.ReceiptBonusSum = new Money(0);
                receiptItem.BonusSum = new Money(0);
                receiptItem.OfferId = 0;
                receiptItem.PackId = receiptPosItemRow.PackId;
                receiptItem.PrintedPrimary = receiptPosItemRow.PrintedPrimary;
                receiptItem.PrintedSecondary = receiptPosItemRow.PrintedSecondary;

                // The system article code must be set before AddReceiptItem, which matches lines
                // on it.
                RPArtDirInfo systemArtCode = this.systemNumbersService.GetSystemArtCode(receiptItem.SystemArticleCodeKey);
                receiptItem.SetSystemArticleCode(systemArtCode.ArtNum, systemArtCode.ArtKey);

                AddReceiptItem(documentItems, receiptItem);
            }
        }

        /// <summary>
        /// Turns refund position rows into items and subtracts each from the matching line in
        /// documentItems; refund rows never become lines themselves, and a row with no matching
        /// line has no effect.
        /// </summary>
        private void CreateRefundReceiptItems(List<ReceiptItem> documentItems, RefundServiceDataSet.ReceiptRefundPositionRow[] receiptRefundPositionRow)
        {
            foreach (var receiptRefundPosItemRow in receiptRefundPositionRow)
            {
                int artCode = receiptRefundPosItemRow.ArtCode;
                string shortArticleName = receiptRefundPosItemRow.ArtName;
                Money price = new Money(receiptRefundPosItemRow.Price);
                // Unlike sale rows, a refund row's quantity is used as given and is not rebuilt
                // from cost when empty.
                Quantity quant = new Quantity(receiptRefundPosItemRow.Quantity, (Quantity.QuantityTypes)receiptRefundPosItemRow.QuantityType, (Quantity.PartialTypes)receiptRefundPosItemRow.QuantMask);
                string unitName = receiptRefundPosItemRow.UnitName;
                Money offerSum = new Money(receiptRefundPosItemRow.Discount);
                bool isCancel = false;
                Money receiptDiscountSum = new Money(0);
                string description = string.Empty;
                TaxGrp tax = (TaxGrp)receiptRefundPosItemRow.TaxId;

                ReceiptItem receiptItem = new ReceiptItem(
                    artCode,
                    shortArticleName,
                    price,
                    quant,
                    unitName,
                    description,
                    offerSum,
                    receiptDiscountSum,
                    tax,
                    isCancel);

                // Set before RemoveReceiptItem, which finds the line to reduce by system article
                // code.
                RPArtDirInfo systemArtCode = this.systemNumbersService.GetSystemArtCode(receiptItem.SystemArticleCodeKey);
                receiptItem.SetSystemArticleCode(systemArtCode.ArtNum, systemArtCode.ArtKey);

                this.RemoveReceiptItem(documentItems, receiptItem);
            }
        }

        #endregion

        #region NoSaleData

        /// <summary>
        /// Метод создает объект позиции чека со стандартными значениями - при печати документа когда отсутствуют данные о продажах.
        /// </summary>
        /// <param name="paymentSum">Сумма расчета, которая попадет на печать</param>
        private ReceiptItem GetDefaultNoSaleDataItem(Money paymentSum)
        {
            // Placeholder line: one unit priced at the whole paymentSum, with no offer or receipt
            // discount, under the article the service returns for missing sale data.
            Money price = paymentSum;
            Quantity count = new Quantity(1, Quantity.QuantityTypes.Units);
            Money offerSum = new Money(0);
            bool isCancel = false;
            Money receiptDiscountSum = new Money(0);
            string description = string.Empty;

            QuaneRen.MP2003.Entities.Article art = this.systemNumbersService.GetNotFoundArt();
            ReceiptItem receiptItem = new ReceiptItem(art, price, count, description, offerSum, receiptDiscountSum, isCancel);
            RPArtDirInfo systemArtCode = this.systemNumbersService.GetSystemArtCode(receiptItem.SystemArticleCodeKey);
            receiptItem.SetSystemArticleCode(systemArtCode.ArtNum, systemArtCode.ArtKey);
            return receiptItem;
        }

        /// <summary>
        /// Метод создает объект позиции чека со стандартными значениями - при печати пользовательского платежа
        /// </summary>
        /// <param name="paymentSum">Сумма расчета, которая попадет на печать</param>
        private ReceiptItem GetDefaultCustomPaymentItem(Money paymentSum, int receiptNumber)
        {
            // Same placeholder shape as GetDefaultNoSaleDataItem: one unit at paymentSum under the
            // not-found article.
            Money price = paymentSum;
            Quantity count = new Quantity(1, Quantity.QuantityTypes.Units);
            Money offerSum = new Money(0);
            bool isCancel = false;
            Money receiptDiscountSum = new Money(0);
            string description = string.Empty;

            QuaneRen.MP2003.Entities.Article art = this.systemNumbersService.GetNotFoundArt();
            ReceiptItem receiptItem = new ReceiptItem(art, price, count, description, offerSum, receiptDiscountSum, isCancel);
            RPArtDirInfo systemArtCode = this.systemNumbersService.GetSystemArtCode(receiptItem.SystemArticleCodeKey);
            receiptItem.SetSystemArticleCode(systemArtCode.ArtNum, systemArtCode.ArtKey);
            return receiptItem;
        }

        #endregion

        #region DepositPayment

        /// <summary>
        /// Метод создает объект позиции чека со стандартными значениями - при печати документа внесения средств на счет
        /// </summary>
        /// <param name="sum">Сумма внесения, которая попадет на печать</param>
        private ReceiptItem GetDepositPaymentItem(Money sum)
        {
            // One unit priced at the deposit sum under the service's charge-account article, with
            // no discounts.
            Money price = sum;
            Quantity count = new Quantity(1, Quantity.QuantityTypes.Units);
            Money offerSum = new Money(0);
            bool isCancel = false;
            Money receiptDiscountSum = new Money(0);
            string description = string.Empty;

            var art = this.systemNumbersService.GetChargeAccountArt();
            ReceiptItem receiptItem = new ReceiptItem(art, price, count, description, offerSum, receiptDiscountSum, isCancel);
            RPArtDirInfo systemArtCode = this.systemNumbersService.GetSystemArtCode(receiptItem.SystemArticleCodeKey);
            receiptItem.SetSystemArticleCode(systemArtCode.ArtNum, systemArtCode.ArtKey);
            return receiptItem;
        }

        #endregion

        #region Refund

        private ReceiptItem GetRefundItem(ReceiptItem salesItem, Quantity count)
        {
            Money totalDiscountSum = new Money(0);


            if (!count.IsEmpty && salesItem.TotalDiscountSum > new Money(0))
            {
                if (count == salesItem.Count)
                {
                    totalDiscountSum = salesItem.TotalDiscountSum;
                }
                else
                {
                    totalDiscountSum = salesItem.TotalDiscountSum * count / salesItem.Count;
                }

                if (totalDiscountSum > salesItem.TotalDiscountSum)
                {
                    totalDiscountSum = salesItem.TotalDiscountSum;
                }
            }

            Money totalBonusSum = new Money(0);
            if (!count.IsEmpty && salesItem.TotalBonusSum > new Money(0))
            {
                if (count == salesItem.Count)
                {
                    totalBonusSum = salesItem.TotalBonusSum;
                }
                else
                {
                    totalBonusSum = salesItem.TotalBonusSum * count / salesItem.Count;
                }

                if (totalBonusSum > salesItem.TotalBonusSum)
                {
                    totalBonusSum = salesItem.TotalBonusSum;
                }
            }

            ReceiptItem refundItem = new ReceiptItem(salesItem, count, totalDiscountSum, new Money(0), false);
            refundItem.BonusSum = totalBonusSum;
            RPArtDirInfo systemArtCode = this.systemNumbersService.GetSystemArtCode(refundItem.SystemArticleCodeKey);
            refundItem.SetSystemArticleCode(systemArtCode.ArtNum, systemArtCode.ArtKey);
            return refundItem;
        }

        #endregion

        #region ReceiptItemConversion

        /// <summary>
        /// Copies a cash desk sale item field by field, keeping its offer description, receipt
        /// discount, cancel flag, bonus sums, offer and pack identifiers, then assigns the system
        /// article code.
        /// </summary>
        private ReceiptItem GetReceiptItem(CashDeskSysReceipt.ReceiptItem item)
        {
            int artCode = item.ArticleCode;
            string shortArticleName = item.ShortArticleName;
            Money price = item.Price;
            Quantity quant = item.Count;
            string unitName = item.UnitName;
            Money offerSum = item.OfferSum;
            bool isCancel = item.IsCancel;
            Money receiptDiscountSum = item.ReceiptDiscountSum;
            string description = item.OfferDescription;
            TaxGrp tax = item.Tax;

            var receiptItem = new ReceiptItem(
                artCode,
                shortArticleName,
                price,
                quant,
                unitName,
                description,
                offerSum,
                receiptDiscountSum,
                tax,
                isCancel);

            receiptItem.BarCode = item.BarCode;
            receiptItem.IsNoQuantity = item.IsNoQuantity;
            receiptItem.PackQuant = item.PackQuant;
            receiptItem.ReceiptBonusSum = item.ReceiptBonusSum;
            receiptItem.BonusSum = item.BonusSum;
            receiptItem.OfferId = item.OfferId;
            receiptItem.PackId = item.PackId;

            RPArtDirInfo systemArtCode = this.systemNumbersService.GetSystemArtCode(receiptItem.SystemArticleCodeKey);
            receiptItem.SetSystemArticleCode(systemArtCode.ArtNum, systemArtCode.ArtKey);

            return receiptItem;
        }

        /// <summary>
        /// Copies an offline refund item: the selected count becomes the quantity and the total
        /// discount becomes the offer sum, while receipt discount, receipt bonus and offer id are
        /// zero and the cancel flag is false.
        /// </summary>
        private ReceiptItem GetReceiptItem(CashDeskSysReceipt.OfflineReceiptItem item)
        {
            int artCode = item.ArticleCode;
            string shortArticleName = item.ShortArticleName;
            Money price = item.Price;
            Quantity quant = item.SelectedCount;
            string unitName = item.UnitName;
            Money offerSum = item.TotalDiscountSum;
            bool isCancel = false;
            Money receiptDiscountSum = new Money(0);
            string description = string.Empty;
            TaxGrp tax = item.Tax;

            var receiptItem = new ReceiptItem(
                artCode,
                shortArticleName,
                price,
                quant,
                unitName,
                description,
                offerSum,
                receiptDiscountSum,
                tax,
                isCancel);

            receiptItem.BarCode = item.BarCode;
            receiptItem.IsNoQuantity = item.IsNoQuantity;
            receiptItem.PackQuant = item.PackQuant;
            receiptItem.ReceiptBonusSum = new Money(0);
            receiptItem.BonusSum = item.TotalBonusSum;
            receiptItem.OfferId = 0;

            int packId;
            // PackId is a string on the offline item; when it does not parse as an integer, the
            // item's PackId keeps the value the ReceiptItem constructor gave it.
            if (int.TryParse(item.PackId, out packId))
            {
                receiptItem.PackId = packId;
            }

            RPArtDirInfo systemArtCode = this.systemNumbersService.GetSystemArtCode(receiptItem.SystemArticleCodeKey);
            receiptItem.SetSystemArticleCode(systemArtCode.ArtNum, systemArtCode.ArtKey);

            return receiptItem;
        }

        #endregion

        #region SetDoumentField

        /// <summary>
        /// Copies the comment and refund reason; the receipt's barcode is copied only when the
        /// profile enables barcode printing, so primary and secondary receipts reuse it instead of
        /// calling CreateBarcode.
        /// </summary>
        private void SetHeader(DocumentForPrint documentForPrint, CashDeskSysDomain.IReceiptPrint receipt)
        {
            documentForPrint.Comment = receipt.Comment;
            documentForPrint.RefundReasonReceipt = receipt.RefundReasonReceipt;

            if (this.profile.Parameters[CashPvg.PrintReceiptBarcode])
            {
                documentForPrint.ReceiptBarcode = receipt.ReceiptBarcode;
            }
        }

        #endregion

        #region Common

        /// <summary>
        /// Merges into the first line with the same system article code via PlusReceiptItem and
        /// stops; the item is appended only when nothing matches, so lines added solely through
        /// here hold one line per code.
        /// </summary>
        private void AddReceiptItem(List<ReceiptItem> source, ReceiptItem item)
        {
            foreach (var documentItem in source)
            {
                if (documentItem.SystemArticleCode == item.SystemArticleCode)
                {
                    documentItem.PlusReceiptItem(item);
                    return;
                }
            }

            source.Add(item);
        }

        /// <summary>
        /// Reduces the first line with the same system article code via MinusReceiptItem; the list
        /// never grows here, and an item with no match is ignored.
        /// </summary>
        private void RemoveReceiptItem(List<ReceiptItem> source, ReceiptItem item)
        {
            foreach (var documentItem in source)
            {
                if (documentItem.SystemArticleCode == item.SystemArticleCode)
                {
                    documentItem.MinusReceiptItem(item);
                    return;
                }
            }
        }

        #endregion

        #region CreateBottomComments

        /// <summary>
        /// Builds the lines printed under the receipt in a fixed order: the bonus payment label and
        /// amount, the accrued bonus label and amount, each payment's print data lines, then the
        /// system number line.
        /// </summary>
        private string[] CreateBottomComments(DocumentForPrint doc)
        {
            var bottomComments = new List<string>();

            // Сообщение о списании бонусов.
            if (doc.BonusPaymentSum > new Money(0))
            {
                bottomComments.Add(CultureStrings.BonusPaymentSum);
                bottomComments.Add(doc.BonusPaymentSum.ToString());
            }

            // Сообщение о начислении бонусов.
            if (this.profile.Parameters[CashPvg.BonusPrint] && (doc.ReceiptBonusSum != new Money(0)))
            {
                bottomComments.Add(CultureStrings.Bonuses);
                bottomComments.Add(doc.ReceiptBonusSum.ToString());
            }

            foreach (PaymentInfo paymentInfo in doc.Payments)
            {
                // Payments with no parameters or no print data add nothing.
                if (paymentInfo.PaymentParameters != null && paymentInfo.PaymentParameters.DataForPrint != null)
                {
                    bottomComments.AddRange(paymentInfo.PaymentParameters.DataForPrint);
                }
            }

            if (this.profile.Parameters[CashPvg.PrintSRecNum])
            {
                // Example: with system number 1234, the line is the PrintSRecNum label, a space,
                // then 1234.
                bottomComments.Add(string.Format("{0} {1}", CultureStrings.PrintSRecNum, doc.SystemNumber));
            }

            return bottomComments.ToArray();
        }

        #endregion

        #region CreateInvoiceTextBody

        /// <summary>
        /// Создание текстового содержимого заказа
        /// </summary>
        /// <paramref name="documentForPrint">Текущий документ на печать</paramref>
        /// <paramref name="lineLength">Длина печатной строки</paramref>
        /// <paramref name="client">Клиент</paramref>
        private string[] CreateInvoiceTextBody(DocumentForPrint documentForPrint, int lineLength, Client client, Account account)
        {
            // Lays out the order text: a blank line, date and time, a blank line, cashier name and
            // cash desk number, client and account lines when present, a blank line, then two
            // lines per item. A dashed divider and the sum follow, plus discount and amount to pay
            // when there is a discount, then another divider and a final blank line.
            List<string> lines = new List<string>();

            // Наименование фирмы/кассира
            string companyCompleteDescription = string.Empty;

            lines.Add(string.Empty);

            companyCompleteDescription = string.Format(CultureStrings.InvoiceDateTime, DateTime.Now);
            lines.Add(SetCorrectLength(companyCompleteDescription, lineLength));

            lines.Add(string.Empty);

            companyCompleteDescription = string.Format(CultureStrings.CashierName, this.systemNumbersService.GetCashierName());
            lines.Add(SetCorrectLength(companyCompleteDescription, lineLength));

            // The cash desk number line is filled with the cashier id returned by the service.
            companyCompleteDescription = string.Format(CultureStrings.CashDeskNumber, this.systemNumbersService.GetCashierId());
            lines.Add(SetCorrectLength(companyCompleteDescription, lineLength));

            if (client != null)
            {
                companyCompleteDescription = string.Format(CultureStrings.ClientName, client.ClientName);
                lines.Add(SetCorrectLength(companyCompleteDescription, lineLength));
            }

            if (account != null)
            {
                // Credit accounts show the debt label and others the balance label, with the sum
                // right-aligned by OrderMessage.
                string shopDescription = account.AccountType.IsTypeCredit ? CultureStrings.Dept : CultureStrings.AccountBalance;
                companyCompleteDescription = this.OrderMessage(shopDescription, account.AccountSum.ToString("F"), lineLength);
                lines.Add(companyCompleteDescription);
            }

            lines.Add(string.Empty);

            foreach (ReceiptItem item in documentForPrint.ReceiptItems)
            {
                // The first item line shows count times price; the second puts the article name on
                // the left and the item cost on the right.
                companyCompleteDescription = item.Count.ToString("F") + " x " + item.Price.ToString("F");
                lines.Add(SetCorrectLength(companyCompleteDescription, lineLength));
                companyCompleteDescription = this.OrderMessage(item.ShortArticleName, item.Cost.ToString("F"), lineLength);
                lines.Add(companyCompleteDescription);
            }

            // The divider is exactly lineLength dashes, so SetCorrectLength returns it unchanged.
            companyCompleteDescription = "".PadRight(lineLength, '-');
            lines.Add(SetCorrectLength(companyCompleteDescription, lineLength));

            companyCompleteDescription = this.OrderMessage(
                CultureStrings.Sum, documentForPrint.ReceiptSumWithoutDiscount.ToString("F"), lineLength);
            lines.Add(companyCompleteDescription);


            // The discount and amount-to-pay lines appear only when the total discount is
            // positive; otherwise the sum line stands alone.
            if (documentForPrint.TotalDiscount > new Money(0))
            {
                companyCompleteDescription = this.OrderMessage(
                CultureStrings.DiscSum, documentForPrint.TotalDiscount.ToString("F"), lineLength);
                lines.Add(companyCompleteDescription);

                companyCompleteDescription = this.OrderMessage(
                CultureStrings.PaySum, documentForPrint.ReceiptSum.ToString("F"), lineLength);
                lines.Add(companyCompleteDescription);
            }

            companyCompleteDescription = "".PadRight(lineLength, '-');
            lines.Add(SetCorrectLength(companyCompleteDescription, lineLength));

            lines.Add(string.Empty);

            return lines.ToArray();
        }

        /// <summary>
        /// Создание корректной длины строки
        /// </summary>
        /// <paramref name="stringLine">Входная строка для корректировки длины</paramref>
        /// <paramref name="maxLength">Максимальная длина</paramref>
        private string SetCorrectLength(string stringLine, int maxLength)
        {
            // Если входная строка отсутствует, то возвращается пустая строка
            if (stringLine == null)
            {
                return string.Empty;
            }

            // Защита от входных данных максимальной длины меньше 1
            if (maxLength < 1)
            {
                return string.Empty;
            }

            // В случае если максимальная длина строки меньше длины входной строки,
            // строка будет укорачиваться
            if (stringLine.Length > maxLength)
            {
                // An over-long line is cut to maxLength - 1 characters. Example: a 25-character
                // line with maxLength 20 becomes its first 19 characters, while a 20-character
                // line is returned whole.
                return stringLine.Substring(0, maxLength - 1);
            }

            // В остальных случаях возвращается входная строка
            return stringLine;
        }

        /// <summary>
        ///  Метод слева-направо размещает отдельные части строки,
        /// Между ними вставляет пробелы, формирует строку в длиной length
        /// </summary>
        /// <paramref name="leftMessage">Часть строки до ее выравнявания по правому краю</paramref>
        /// <paramref name="rigthMessage">Часть строки для ее выравнявания по правому краю</paramref>
        /// <paramref name="length">Необходимая длина</paramref>
        public string OrderMessage(string leftMessage, string rigthMessage, int length)
        {
            // partResult is the room for the left part, keeping at least one space before the
            // right part. Example: length 20 and right part "150.00" give partResult 13, and left
            // "Sum" gets 11 spaces, making 3 + 11 + 6 = 20 characters; a left part longer than 13
            // is cut to 13.
            int partResult = length - rigthMessage.Length - 1;
            if (leftMessage.Length > partResult)
            {
                leftMessage = leftMessage.Substring(0, partResult);
            }

            string result = leftMessage + new string(' ', partResult - leftMessage.Length + 1) + rigthMessage;
            // The padded result is exactly length characters long, so this final SetCorrectLength
            // returns it unchanged.
            return SetCorrectLength(result, length);
        }

        #endregion

        /// <summary>
        /// Builds the barcode from the document's area, system, session and system number only when
        /// the profile enables barcode printing; otherwise ReceiptBarcode is left as it was.
        /// </summary>
        private void CreateBarcode(DocumentForPrint documentForPrint)
        {
            if (this.profile.Parameters[CashPvg.PrintReceiptBarcode])
            {
                documentForPrint.ReceiptBarcode = CashDeskHelper.CreateReceiptBarcode(
                    documentForPrint.SareaId,
                    documentForPrint.SystemId,
                    documentForPrint.SessId,
                    documentForPrint.SystemNumber);
            }
        }
    }
}
