/*
 * Drives a fiscal printer through MariaM301T7Protocol and exposes it through IFiscalPrinter and
 * IDevice. Settings arrive via Parameters and take effect in Open, which connects and then copies
 * the printer's tax table into printerTaxes. Init then applies the header, footer and option
 * flags. A receipt runs BeginReceipt, then PrintReceiptItem and comment calls, then EndReceipt,
 * with checkOpened and checkType carrying the open document between these calls. The printer
 * totals Sale and Refund receipts itself, while copy and non-fiscal receipts are laid out here as
 * 43-column text, with per-tax sums gathered in receiptSums and discountSums and printed by
 * EndNoFiscalReceipt.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using QuaneRen.Devices;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;

namespace QuaneRen.Devices.Printers.Mibenia.M301T7
{
	public class MariaM301T7 : IFiscalPrinter, IDevice
	{
        /// <summary>
        /// The numeric values of these members are the keys of the Parameter objects built and read
        /// in Parameters, starting at 1. Renumbering them changes which stored setting maps to
        /// which field.
        /// </summary>
        private enum SettingsParameter
        {
            Baudrate = 1,
            Indicator,
            IsRegisterNewByBuchCode,
            PrintShortZReport,
            CompositeTax,
            CompositeTax1,
            CompositeTax2
        };

        /// <summary>
        /// Read only by Open, so a new value from the Parameters setter takes effect on the next
        /// connection.
        /// </summary>
        private uint baudrate = 115200;                                                    // скорость оборудования по умолчанию
        /// <summary>
        /// Every printer call in this class goes through this property, so a subclass can swap the
        /// protocol object. The one exception is the composite-tax settings in Parameters, which
        /// use the printer field directly.
        /// </summary>
        protected virtual MariaM301T7Protocol Printer
        {
            get
            {
                return printer;
            }
        }
        private MariaM301T7Protocol printer = new MariaM301T7Protocol();                 // cвязь с принтером
        private string cashierName = "";                                                 // имя кассира

        private PrinterFeatures features = new PrinterFeatures();                        // возможности принтера
        /// <summary>
        /// Stored by Init, which also decodes the bool flags below from it; the printing code reads
        /// those flags, not this field.
        /// </summary>
        private PrinterOptions options;
        private bool printDiscountEachPosition;                                             // печать скидки для каждой позиции
        private bool printArtCode;                                                       // печать кода артикула перед названием_артикула
        private bool checkOpened;                                                        // открыт ли чек?
        private ReceiptType checkType;                                                    // тип открытого чека (валидно, только если checkOpened == true)
        private bool printOneCount;                                                      // true - печатать 1 шт в чеке, false - не печатать
        /// <summary>
        /// Set only from the Indicator parameter. The display methods read it on every call, but
        /// the constructor computes feature sizes before any parameter is set.
        /// </summary>
        private bool isTwoStringIndicator;                                               // двухстрочный индикатор

        public PrinterFeatures Features { get { return features; } }                      // возможности устройства

        private Dictionary<TaxGrp, PrinterTaxGrp> printerTaxes = new Dictionary<TaxGrp, PrinterTaxGrp>();      // налоги экземпляра чека (вызывается для каждого чека с новыми значениями)
                                                                                           // TaxGrp.None хранит PrinterTaxGrp(0%)
        private bool showDisplayPrinterInfo = true;                                        // показывать информацию(о процессе пробития чека) на дисплее принтера
        /// <summary>
        /// Per-tax totals of item costs and of discounts for the open receipt. They are cleared in
        /// BeginReceipt and filled only by AddNoFiscalPosition, so they stay empty for Sale and
        /// Refund receipts.
        /// </summary>
        private MariaSums receiptSums = new MariaSums();
        private MariaSums discountSums = new MariaSums();
        private string recNumberForNoFiscalReceipt;                                      // номер нефискального чека
        private string recNumberForNoFiscalRefundReceipt;                                // номер нефискального чека возврата
        private bool printShortZReport = true;                                           // печатать краткий или полный отчет о закрытии смены

        /// <summary>
        /// Item and receipt-level discounts share one discount bucket per group; EndNoFiscalReceipt
        /// subtracts that bucket from the cost bucket to get the net sum per group.
        /// </summary>
        private void AddSums(TaxGrp taxGrp, Money cost, Money discount, Money recDiscount)
        {
            discountSums.AddSum(taxGrp, discount + recDiscount);
            receiptSums.AddSum(taxGrp, cost);
        }

        #region Нефискальные чеки
        /// <summary>
        /// Prints one item of a copy or non-fiscal receipt as text lines and records its sums for
        /// the closing block.
        /// </summary>
        private void AddNoFiscalPosition(int artCode, string artName, Money unitPrice, Quantity count, string unitName, Money cost, string offerName, Money discount,
                                     Money recDiscount, TaxGrp taxGrp, int artNum)
        {
            AddSums(taxGrp, cost, discount, recDiscount);
            // The quantity-times-price line is skipped only when printOneCount is off and the
            // quantity is exactly one piece. So one piece prints just the name line, while two
            // pieces or any non-piece quantity print the quantity line first.
            if (printOneCount || count.Type != Quantity.QuantityTypes.Pieces || count.Amount != 1)
            {
                Printer.PrintText(ConcatStrings(count.ToString("F") + " X", unitPrice.ToString("F") + "  ", 43), true);
            }
            // Names are cut to 12 characters before ConcatStrings pads the line to 43, keeping the
            // cost and tax letter right-aligned.
            if (artName.Length > 12) artName = artName.Substring(0, 12);
            Printer.PrintText(ConcatStrings(artName, string.Format("{0}-{1}", cost.ToString("F"), Printer.ConvertTaxGrpToTaxLetter(taxGrp)), 43), true);
            // With per-position discounts off, the item's discount shows up only in the combined
            // discount line of EndNoFiscalReceipt.
            if (printDiscountEachPosition && discount != new Money(0))
            {
                Printer.PrintText(ConcatStrings(offerName, string.Format("{0}  ", discount.ToString("F")), 43), true);
            }
        }

        /// <summary>
        /// Closes a copy or non-fiscal receipt by printing a totals block built from the sums
        /// gathered since BeginReceipt, then ends the text document.
        /// </summary>
        private void EndNoFiscalReceipt(Money receiptSum, PrinterPayment payment)
        {
            Printer.PrintText(new string('-', 43), true);

            // When discounts were already printed per item, this combined line is suppressed so
            // the same discount is not shown twice.
            if (!printDiscountEachPosition && discountSums.Total != new Money(0))
                Printer.PrintText(ConcatStrings(CultureStrings.Discount, string.Format("{0}  ", discountSums.Total.ToString("F")), 43), true);

            // The total is gross cost minus all discounts; e.g. items of 10.00 and 5.00 with a
            // 1.50 discount print 13.50.
            Printer.PrintText(ConcatStrings(CultureStrings.Total, (receiptSums.Total - discountSums.Total).ToString("F") + "  ", 43), true);

            // Rates come from the printer through the Taxes getter on each call, not from
            // printerTaxes. A group missing from that table is shown at 0%.
            Hashtable taxes = Taxes;

            Percent percent;

            Money rSum;

            // Each group with a nonzero gross sum gets one tax line, showing the amount GetInTax
            // gives for the group's net sum at the group's rate.
            if (receiptSums.TaxA != new Money(0))
            {
                if (taxes.Contains(TaxGrp.A))
                {
                    PrinterTaxGrp ptg = (PrinterTaxGrp)taxes[TaxGrp.A];
                    percent = ptg.Rate;
                }
                else percent = new Percent(0);
                // e.g. group A with a gross of 10.00 and 1.00 of discounts gives a net of 9.00,
                // and the tax contained in 9.00 is what gets printed.
                rSum = receiptSums.TaxA - discountSums.TaxA;
                Printer.PrintText(ConcatStrings(string.Format("{0} {1}={2}%", CultureStrings.NDS, Printer.ConvertTaxGrpToTaxLetter(TaxGrp.A),
                    percent.ToString()), rSum.GetInTax(percent).ToString("F") + "  ", 43), true);
            }

            if (receiptSums.TaxB != new Money(0))
            {
                if (taxes.Contains(TaxGrp.B))
                {
                    PrinterTaxGrp ptg = (PrinterTaxGrp)taxes[TaxGrp.B];
                    percent = ptg.Rate;
                }
                else percent = new Percent(0);
                rSum = receiptSums.TaxB - discountSums.TaxB;
                Printer.PrintText(ConcatStrings(string.Format("{0} {1}={2}%", CultureStrings.NDS, Printer.ConvertTaxGrpToTaxLetter(TaxGrp.B),
                    percent.ToString()), rSum.GetInTax(percent).ToString("F") + "  ", 43), true);
            }

            if (receiptSums.TaxC != new Money(0))
            {
                if (taxes.Contains(TaxGrp.C))
                {
                    PrinterTaxGrp ptg = (PrinterTaxGrp)taxes[TaxGrp.C];
                    percent = ptg.Rate;
                }
                else percent = new Percent(0);
                rSum = receiptSums.TaxC - discountSums.TaxC;
                Printer.PrintText(ConcatStrings(string.Format("{0} {1}={2}%", CultureStrings.NDS, Printer.ConvertTaxGrpToTaxLetter(TaxGrp.C),
                    percent.ToString()), rSum.GetInTax(percent).ToString("F") + "  ", 43), true);
            }

            if (receiptSums.TaxD != new Money(0))
            {
                if (taxes.Contains(TaxGrp.D))
                {
                    PrinterTaxGrp ptg = (PrinterTaxGrp)taxes[TaxGrp.D];
                    percent = ptg.Rate;
                }
                else percent = new Percent(0);
                rSum = receiptSums.TaxD - discountSums.TaxD;
                Printer.PrintText(ConcatStrings(string.Format("{0} {1}={2}%", CultureStrings.NDS, Printer.ConvertTaxGrpToTaxLetter(TaxGrp.D),
                    percent.ToString()), rSum.GetInTax(percent).ToString("F") + "  ", 43), true);
            }

            if (receiptSums.TaxE != new Money(0))
            {
                if (taxes.Contains(TaxGrp.E))
                {
                    PrinterTaxGrp ptg = (PrinterTaxGrp)taxes[TaxGrp.E];
                    percent = ptg.Rate;
                }
                else percent = new Percent(0);
                rSum = receiptSums.TaxE - discountSums.TaxE;
                Printer.PrintText(ConcatStrings(string.Format("{0} {1}={2}%", CultureStrings.NDS, Printer.ConvertTaxGrpToTaxLetter(TaxGrp.E),
                    percent.ToString()), rSum.GetInTax(percent).ToString("F") + "  ", 43), true);
            }

            // Tax-free items are kept under TaxGrp.None and printed with that group's letter and
            // with whatever rate the printer table holds for it, or 0% when it is absent.
            if (receiptSums.TaxFree != new Money(0))
            {
                if (taxes.Contains(TaxGrp.None))
                {
                    PrinterTaxGrp ptg = (PrinterTaxGrp)taxes[TaxGrp.None];
                    percent = ptg.Rate;
                }
                else percent = new Percent(0);
                rSum = receiptSums.TaxFree - discountSums.TaxFree;
                Printer.PrintText(ConcatStrings(string.Format("{0} {1}={2}%", CultureStrings.NDS, Printer.ConvertTaxGrpToTaxLetter(TaxGrp.None),
                    percent.ToString()), rSum.GetInTax(percent).ToString("F") + "  ", 43), true);
            }
            Printer.PrintText(new string('-', 43), true);

            // Only nonzero payment kinds are printed, in the fixed order card, cheque, credit,
            // cash.
            if (payment.GetSum(PaymentType.Card) != new Money(0))
                Printer.PrintText(ConcatStrings(CultureStrings.Card, payment.GetSum(PaymentType.Card).ToString("F") + "  ", 43), true);
            if (payment.GetSum(PaymentType.Cheque) != new Money(0))
                Printer.PrintText(ConcatStrings(CultureStrings.Check, payment.GetSum(PaymentType.Cheque).ToString("F") + "  ", 43), true);
            if (payment.GetSum(PaymentType.Credit) != new Money(0))
                Printer.PrintText(ConcatStrings(CultureStrings.Credit, payment.GetSum(PaymentType.Credit).ToString("F") + "  ", 43), true);
            if (payment.GetSum(PaymentType.Cash) != new Money(0))
                Printer.PrintText(ConcatStrings(CultureStrings.Cash, payment.GetSum(PaymentType.Cash).ToString("F") + "  ", 43), true);
            // Change is printed only on overpayment; e.g. 20.00 paid against a net 13.50 prints
            // 6.50.
            if (payment.TotalSum > receiptSums.Total - discountSums.Total)
                Printer.PrintText(ConcatStrings(CultureStrings.Rest, (payment.TotalSum - (receiptSums.Total - discountSums.Total)).ToString("F") + "  ", 43), true);
            Printer.EndTextDoc();
        }
        #endregion

        #region Обновление списка printerTaxes
        /// <summary>
        /// Rebuilds the working tax table passed to AddFiscalPosition and always adds a 0%
        /// included-tax entry for TaxGrp.None. The input must not already hold TaxGrp.None, since
        /// Dictionary.Add throws on a duplicate key.
        /// </summary>
        void SetPrinterTaxes(Hashtable taxes)
        {
            printerTaxes.Clear();
            foreach (TaxGrp taxGrp in taxes.Keys)
            {
                printerTaxes.Add(taxGrp, (PrinterTaxGrp)taxes[taxGrp]);
            }
            printerTaxes.Add(TaxGrp.None, new PrinterTaxGrp(PrinterTaxGrp.TaxType.Include, new Percent(0), new Percent[] { }));
        }

        #endregion

        #region Разное
        private string CashierString
        {
            get
            {
                // The empty middle argument leaves CultureStrings.Cashier followed directly by two
                // spaces and the name.
                return string.Format("{0}{1}  {2}", CultureStrings.Cashier, "", cashierName);
            }
        }

        #endregion

        #region Запись настроек
        /// <summary>
        /// Passed to Connect in Open, so like baudrate it applies from the next connection.
        /// </summary>
        private bool isRegisterNewByBuchCode;                                               // регистрировать новых пользв-й по их bookingcode
        #endregion

        #region Привентивные функции, для совместимости с уже написанным кодом
        /// <summary>
		/// Расширяет до заданной длины первую строку (добавляет пробелы между строками так, чтобы в итоге получилась строка заданной длины
		/// </summary>
		/// <param name="str1">Первая строка</param>
		/// <param name="str2">Вторая строка</param>
		/// <param name="maxLen">Длина итоговой строки</param>
		/// <returns>Полученная строка</returns>
		private string ConcatStrings(string str1, string str2, int maxLen)
		{
            // With maxLen 43 and str2 '13.50-A' (7 chars), strLen is 35 and str1 is cut to at most
            // 35 chars, so 'Milk' gets 32 spaces and 4 + 32 + 7 = 43. At least one space always
            // separates the parts. str2 must be shorter than maxLen, else strLen goes negative and
            // Substring throws.
            int strLen = maxLen - str2.Length - 1;                 // длина строк без промежутка между ними
            if (str1.Length > strLen) str1 = str1.Substring(0, strLen);
            return str1 +
                new string(' ', strLen - str1.Length + 1) +
                str2;
        }

        /// <summary>
        /// Splits every comment into pieces of at most commentLength characters, keeping order;
        /// e.g. a 100-char string with length 43 gives portionCount 2 + 1 = 3 and pieces of 43, 43
        /// and 14. Empty strings yield no pieces, and commentLength of zero makes the division
        /// throw.
        /// </summary>
        private string[] TrimComment(string[] comments, int commentLength)
        {
            List<string> strList = new List<string>();
            foreach (string str in comments)
            {
                int portionCount = str.Length / commentLength + (((str.Length % commentLength) > 0) ? 1 : 0);
                for (int i = 0; i < portionCount; i++)
                {
                    int startIndex = commentLength * i;
                    int length = commentLength;
                    if ((startIndex + length) > str.Length) length = str.Length - startIndex;
                    strList.Add(str.Substring(startIndex, length));
                }
            }
            return strList.ToArray();
        }
        #endregion

		/// <summary>
		/// Feature values are fixed here. isTwoStringIndicator is still false at construction, so
		/// DisplayLen starts at 10 whatever the Indicator parameter is later set to.
		/// </summary>
		public MariaM301T7()
        {
            features.OnlineMode = false;
            features.MaxRecItemCount = 720;
            features.TextDocLineLength = (UInt16)(isTwoStringIndicator ? 43 : 43);
            features.PrintNonFiscalDoc = true;
            features.RefundCashless = true;
            features.PrintCommentsInCheck = true;
            features.PrintCheckCopy = true;
            features.CashBoxControl = true;
            features.ArtRegistration = true;
            features.SeparateRecCounters = true;
            features.PaymentSumControl = true;
            features.SetTaxes = true;
            features.DisplayLen = (isTwoStringIndicator ? (byte)16 : (byte)10);
        }

        #region IFiscalPrinter Members

        public void Open(Port port, string deviceVersion)
        {
            Open(port);
        }


        public DateTime PrinterTime
        {
            get
            {
                return Printer.PrinterTime;
            }
            set
            {
                Printer.PrinterTime = value;
            }
        }


        /// <summary>
        /// Only the first header line is sent, and only when it is non-empty; the footer array is
        /// sent whole when it has any lines. The option bit flags are decoded into the bool fields
        /// that the printing methods read.
        /// </summary>
        public void Init(string[] header, string[] footer, string[] firstHeader, string[] endFooter, string recNumberForNoFiscalReceipt, string recNumberForNoFiscalRefundReceipt, PrinterOptions options)
        {
            this.options = options;
            this.recNumberForNoFiscalReceipt = recNumberForNoFiscalReceipt;
            this.recNumberForNoFiscalRefundReceipt = recNumberForNoFiscalRefundReceipt;
            string h = header.Length > 0 ? header[0] : "";
            if (footer.Length > 0) Printer.SetFooter(footer);
            if (!string.IsNullOrEmpty(h)) Printer.SetHeader(h);
            printArtCode = ((options & PrinterOptions.PrintArtCode) != 0);
            printOneCount = ((options & PrinterOptions.PrintShtInCheck) != 0);
            showDisplayPrinterInfo = true;
            printDiscountEachPosition = ((options & PrinterOptions.PrintDiscFoEachPos) != 0);
        }

        public string SerialNum
        {
            get
            {
                return Printer.PrinterConfig.SerialNum;
            }
        }

        public string CashierName
        {
            get
            {
                return cashierName;
            }
            set
            {
                // The printer gets the new name at once, while CashierString reads this local copy
                // for non-fiscal headings.
                cashierName = value;
                Printer.SetCashier(value);
            }
        }

        public bool FiscalMode
        {
            get
            {
                // Counts as fiscal whenever the printer's fiscal number is anything other than
                // exactly ten spaces.
                return Printer.PrinterConfig.FiscalNum != new string(' ', 10);
            }
        }

        public bool SessionOpened
        {
            get
            {
                return Printer.PrinterConfig.SessionOpened;
            }
        }

        public string LastZRepNum
        {
            get
            {
                return Printer.PrinterConfig.LastZRepNum;
            }
        }

        public string NextZRepNum
        {
            get
            {
                return Printer.PrinterConfig.NextZRepNum;
            }
        }

        /// <summary>
        /// Sale and refund receipts share the single LastReceiptNumber counter, so both next
        /// numbers are equal, and so are both last numbers.
        /// </summary>
        public string NextRecNum
        {
            get
            {
                return (Printer.PrinterConfig.LastReceiptNumber + 1).ToString();
            }
        }

        public string NextRefRecNum
        {
            get
            {
                return (Printer.PrinterConfig.LastReceiptNumber + 1).ToString();
            }
        }

        public string LastRefRecNum
        {
            get
            {
                return Printer.PrinterConfig.LastReceiptNumber.ToString();
            }
        }

        public string LastRecNum
        {
            get
            {
                return Printer.PrinterConfig.LastReceiptNumber.ToString();
            }
        }

        public Money CashSum
        {
            get
            {
                return Printer.MoneyMoveInfo.EndRest;
            }
        }

        public Money SalesSum
        {
            get
            {
                return Printer.RegistersInfo.TolalSales;
            }
        }

        public Money RefundSum
        {
            get
            {
                return Printer.RegistersInfo.TolalRefund;
            }
        }

        public string RefundSumByTax
        {
            get
            {
                RegistersInfo ri = Printer.RegistersInfo;
                // Six comma-separated values in the order tax-free, A, B, C, D, E, each formatted
                // by its own ToString.
                return string.Format("{0},{1},{2},{3},{4},{5}", ri.RefundFree, ri.RefundA, ri.RefundB, ri.RefundC, ri.RefundD, ri.RefundE);
            }
        }

        public string SalesSumByTax
        {
            get
            {
                RegistersInfo ri = Printer.RegistersInfo;
                // Same order as RefundSumByTax, taken from the sales registers.
                return string.Format("{0},{1},{2},{3},{4},{5}", ri.SalesFree, ri.SalesA, ri.SalesB, ri.SalesC, ri.SalesD, ri.SalesE);
            }
        }

        public void OpenDrawer()
        {
            Printer.OpenDrawer();
        }

        public void Feed()
        {
            Printer.Feed();
        }

        public bool IsOpened
        {
            get
            {
                return Printer.IsOpen;
            }
        }

        public bool DemoMode
        {
            get
            {
                return false;
            }
        }

        public void ShowPaymentInfo(Money recSum, string recSumHint, Money changeSum, string changeSumHint)
        {
            // A two-line indicator gets two lines, each padded to 16 columns by ConcatStrings. A
            // single-line indicator gets only the receipt sum, and the change sum is not shown.
            if (!showDisplayPrinterInfo) return;
            if (isTwoStringIndicator)
            {
                Printer.DisplayTwoString(1, ConcatStrings(recSumHint, recSum.ToString("F"), 16));
                Printer.DisplayTwoString(2, ConcatStrings(changeSumHint, changeSum.ToString("F"), 16));
            }
            else
            {
                Printer.DisplayOneString(OneStringDisplayInfo.Cost, recSum.ToString("S"));
            }
        }

        public void ShowItemInfo(string itemName, Quantity itemCount, Money itemCost, Money recSum)
        {
            if (!showDisplayPrinterInfo) return;
            if (isTwoStringIndicator)
            {
                Printer.DisplayTwoString(1, ConcatStrings(itemName.ToString(), itemCount.ToString(), 16));
                Printer.DisplayTwoString(2, ConcatStrings(itemCost.ToString("F"), recSum.ToString("F"), 16));
            }
            else
            {
                // A single-line indicator shows only the item cost in its price mode.
                Printer.DisplayOneString(OneStringDisplayInfo.Price, itemCost.ToString("S"));
            }
        }

        public void ShowDisplayLine(string line, DisplayLineType displayLineType)
        {
            if (!showDisplayPrinterInfo) return;
            if (isTwoStringIndicator)
            {
                // Lines are cut to 16 characters; with a single-line indicator this method shows
                // nothing.
                if (line.Length > 16) line = line.Substring(0, 16);
                switch (displayLineType)
                {
                    case (DisplayLineType.Top):
                        Printer.DisplayTwoString(1, line);
                        break;
                    case (DisplayLineType.Bottom):
                        Printer.DisplayTwoString(2, line);
                        break;
                }
            }
        }

        public void ClearDisplay()
        {
            // Blanks both lines or the single-line display, depending on the indicator type.
            if (!showDisplayPrinterInfo) return;
            if (isTwoStringIndicator)
            {
                Printer.DisplayTwoString(1, "");
                Printer.DisplayTwoString(2, "");
            }
            else
            {
                Printer.DisplayOneString(OneStringDisplayInfo.Clear, "");
            }
        }

        public void CashIn(Money sum, decimal currencySum = 0, int currencyId = -1)
        {
            // Deposit and withdrawal use the same printer call, told apart by the direction flag.
            Printer.CashIO(sum, true);
        }

        public void CashOut(Money sum, decimal currencySum = 0, int currencyId = -1)
        {
            Printer.CashIO(sum, false);
        }

        public void PrintReport(ReportType reportType)
        {
            switch (reportType)
            {
                case (ReportType.GoodSold):
                    Printer.PrintXArtReport();
                    break;
                case (ReportType.X):
                    Printer.PrintXReport();
                    break;
                case (ReportType.Z):
                    // A Z report needs an open session, so one is opened first when the printer
                    // reports none.
                    if (!SessionOpened) Printer.OpenNewSession();
                    Printer.PrintZReport();
                    break;
            }
        }

        public void PrintReport(ReportType reportType, int beginNum, int endNum)
        {
            // Range reports exist only for Z, and other types do nothing; printShortZReport
            // chooses the short or full form.
            if (reportType == ReportType.Z)
            {
                Printer.PrintZReport(beginNum, endNum, printShortZReport);
            }
        }

        public void PrintReport(ReportType reportType, DateTime beginDate, DateTime endDate)
        {
            if (reportType == ReportType.Z)
            {
                Printer.PrintZReport(beginDate, endDate, printShortZReport);
            }
        }
        public Hashtable Taxes
        {
            get
            {
                return Printer.GetTaxes();
            }

            // Writes only groups the printer already has, other than TaxGrp.None. A group missing
            // from value is reset to a 0% included tax, and SetTax is called only when new and old
            // compare unequal. printerTaxes is then rebuilt from value, so value must not contain
            // TaxGrp.None.
            set
            {
                Hashtable taxList = Printer.GetTaxes();
                foreach (TaxGrp taxGrp in taxList.Keys)
                {
                    if (taxGrp != TaxGrp.None)
                    {
                        PrinterTaxGrp ptgOld = (PrinterTaxGrp)taxList[taxGrp];
                        PrinterTaxGrp ptgNew;
                        if (value.ContainsKey(taxGrp))
                        {
                            ptgNew = (PrinterTaxGrp)value[taxGrp];
                        }
                        else
                        {
                            ptgNew = new PrinterTaxGrp(PrinterTaxGrp.TaxType.Include, new Percent(0), new Percent[] { });
                        }
                        if (ptgNew != ptgOld) Printer.SetTax(taxGrp, ptgNew);
                    }
                }
                SetPrinterTaxes(value);
            }
        }

        public void CancelReceipt()
        {
            // The fiscal receipt and any text document are both cancelled, because the open type
            // is not checked, and the open flag is cleared.
            Printer.CancelReceipt();
            Printer.CancelText();
            checkOpened = false;
        }

        public void Reset(bool reconnect)
        {
            CancelReceipt();
        }

        public void PrintRecCopy(int? number)
        {
            Printer.PrintReceiptCopy();
        }

        public void PrintBarcode(string barcode)
        {
        }

        /// <summary>
        /// Throws if a document is already open. Sale and Refund open a fiscal document, Copy and
        /// the non-fiscal types open a text document with their heading lines, and TextDoc opens a
        /// blank text document.
        /// </summary>
        public void BeginReceipt(ReceiptType type, int cashNum, int systemRecNum, string comment, string recNum)
        {
            if (checkOpened) throw new FiscalPrinterException(CultureStrings.DocumentAlreadyOpen);
            string cassa = CultureStrings.CashNo + cashNum.ToString(); ;
            switch (type)
            {
                case ReceiptType.Sale:
                    Printer.BeginFiscalDoc();
                    Printer.PrintText(cassa, true);
                    Printer.PrintText(comment, true);
                    break;
                case ReceiptType.Refund:
                    Printer.BeginFiscalDoc();
                    Printer.PrintText(cassa, true);
                    Printer.PrintText(CultureStrings.RefundByReceipt + recNum, true);
                    Printer.PrintText(comment, true);
                    break;
                case ReceiptType.Copy:
                    Printer.BeginTextDoc();
                    Printer.PrintText(cassa, true);
                    Printer.PrintText(CultureStrings.CopyNo + recNum, true);
                    Printer.PrintText(comment, true);
                    break;
                case ReceiptType.NoFiscalSale:
                    Printer.BeginTextDoc();
                    Printer.PrintText(CashierString, true);
                    Printer.PrintText(cassa, true);
                    Printer.PrintText(recNumberForNoFiscalReceipt + " " +
                                                        systemRecNum.ToString(), true);
                    Printer.PrintText(comment, true);
                    break;
                case ReceiptType.NoFiscalRefund:
                    Printer.BeginTextDoc();
                    Printer.PrintText(CashierString, true);
                    Printer.PrintText(cassa, true);
                    Printer.PrintText(recNumberForNoFiscalRefundReceipt + " " + recNum, true);
                    Printer.PrintText(comment, true);
                    break;
                case (ReceiptType.TextDoc):
                    Printer.BeginTextDoc();
                    break;
                default:
                    break;
            }
            // Sums are reset so the non-fiscal totals cover only this receipt.
            discountSums.Clear();
            receiptSums.Clear();
            checkOpened = true;
            // checkType selects the branch taken later in PrintReceiptItem and EndReceipt.
            checkType = type;
        }

        public void BeginTextDoc()
        {
            BeginReceipt(ReceiptType.TextDoc, 0, 0, "", "");
        }

        public void PrintTextLine(string line)
        {
            // Allowed for any open document type, fiscal or text.
            if (!checkOpened)
                throw new FiscalPrinterException(CultureStrings.DocumentNotOpen);
            Printer.PrintText(line, true);
        }

        public void EndReceipt(bool printToControlType)
        {
            if (!checkOpened)
                throw new FiscalPrinterException(CultureStrings.DocumentNotOpen);
            Printer.EndTextDoc();
            checkOpened = false;
        }

        public void EndReceipt()
        {
            EndReceipt(true);
        }

        /// <summary>
        /// Extended payments are rejected before anything is sent to the printer.
        /// </summary>
        public void EndReceipt(Money receiptSum, PrinterPayment payment)
        {
            if (!checkOpened)
                throw new FiscalPrinterException(CultureStrings.DocumentNotOpen);
            if (payment.ContainsExtPayment)
                throw new FiscalPrinterException(CultureStrings.FunctionNotSupportExtPayments);
            // For Sale the receipt sum goes in the sales slot and for Refund in the refund slot,
            // each alongside the card, cheque, credit and cash sums.
            switch (checkType)
            {
                case (ReceiptType.Sale):
                    Printer.EndFicalDoc(receiptSum, new Money(0), payment.GetSum(PaymentType.Card), payment.GetSum(PaymentType.Cheque), payment.GetSum(PaymentType.Credit), payment.GetSum(PaymentType.Cash));
                    break;
                case (ReceiptType.Refund):
                    Printer.EndFicalDoc(new Money(0), receiptSum, payment.GetSum(PaymentType.Card), payment.GetSum(PaymentType.Cheque), payment.GetSum(PaymentType.Credit), payment.GetSum(PaymentType.Cash));
                    break;
                case (ReceiptType.Copy):
                case (ReceiptType.NoFiscalSale):
                case (ReceiptType.NoFiscalRefund):
                    // Copy and non-fiscal receipts print their own totals block here instead of
                    // being totalled by the printer.
                    EndNoFiscalReceipt(receiptSum, payment);
                    break;
                case (ReceiptType.TextDoc):
                    EndReceipt();
                    break;
                default:
                    break;
            }
            // The flag is cleared only after the switch, because the TextDoc branch calls
            // EndReceipt(), which throws unless the flag is still set.
            checkOpened = false;
        }

        /// <summary>
        /// Sizes the template to the text line width and prints only its string items inside one
        /// text document. It throws if another document is already open, since BeginTextDoc refuses
        /// one.
        /// </summary>
        public void PrintTemplate(Globals.TemplatePrintInfo.ITemplatePrintInfo template)
        {
            try
            {
                template.IsTape = true;
                template.PrinterType = Globals.TemplatePrintInfo.PrinterType.Dot;
                template.PageSize = new System.Drawing.Size((int)Features.TextDocLineLength, 0);
                BeginTextDoc();
                template.CreatePages();
                foreach (Globals.TemplatePrintInfo.ITemplatePrintInfoPage page in template.Pages)
                {
                    foreach (Globals.TemplatePrintInfo.ITemplatePrintInfoPageItem pageItem in page.PageItems)
                    {
                        if (pageItem.PageItemType == Globals.TemplatePrintInfo.PageItemType.String)
                        {
                            PrintTextLine(pageItem.StringItem);
                        }
                    }
                }
                EndReceipt();
            }
            catch (Globals.TemplateException ex)
            {
                Globals.Log.Write(ex, this);
                throw new DeviceException(ex.Message, ex);
            }
        }

        public void PrintBottomComment(string[] comments)
        {
            if (!checkOpened)
                throw new FiscalPrinterException(CultureStrings.DocumentNotOpen);
            // Comments are wrapped to 43 columns, the text line width, before printing.
            string[] pcs = TrimComment(comments, 43);
            foreach (string pc in pcs) Printer.PrintText(pc, false);
        }

        public void PrintClientInfo(string clientName)
        {
            if (!checkOpened)
                throw new FiscalPrinterException(CultureStrings.DocumentNotOpen);
            Printer.PrintText(CultureStrings.Customer + clientName, false);
        }

        public void PrintRecDiscount(Money sum, string discountName)
        {
            if (!checkOpened)
                throw new FiscalPrinterException(CultureStrings.DocumentNotOpen);
            // Only the name is sent, and only on fiscal receipts; the amount reaches the printer
            // per item, added to each item's discount in PrintReceiptItem.
            if (checkType == ReceiptType.Sale || checkType == ReceiptType.Refund)
            {
                Printer.SetReceiptDiscountName(discountName);
            }
        }

        public void PrintReceiptItem(int artCode, string artName, Money unitPrice, Quantity count, string unitName, Money cost,
                                     string offerName, Money discount, Money recDiscount, TaxGrp taxGrp, int artNum, bool cancelled,
                                     string barCode, string packName, bool isService = false)
        {
            if (!checkOpened)
                throw new FiscalPrinterException(CultureStrings.DocumentNotOpen);
            // Cancelled items are dropped silently, with no line and no sums.
            if (cancelled) return;
            if (printArtCode) artName = string.Format("{0}-{1}", artCode, artName);
            // The receipt-level discount is folded into the item discount, e.g. 1.00 plus 0.50
            // gives 1.50. recDiscount is then zeroed so AddSums in the non-fiscal path does not
            // count it twice.
            discount += recDiscount; recDiscount = new Money(0);
            switch (checkType)
            {
                case (ReceiptType.Sale):
                    // printerTaxes must already be filled by Open or the Taxes setter before any
                    // fiscal item is added.
                    Printer.AddFiscalPosition(false, artName, cost, unitPrice, count, taxGrp, printerTaxes, artNum, discount, offerName, printOneCount);
                    break;
                case (ReceiptType.Refund):
                    Printer.AddFiscalPosition(true, artName, cost, unitPrice, count, taxGrp, printerTaxes, artNum, discount, offerName, printOneCount);
                    break;
                case (ReceiptType.NoFiscalSale):
                case (ReceiptType.NoFiscalRefund):
                case (ReceiptType.Copy):
                    AddNoFiscalPosition(artCode, artName, unitPrice, count, unitName, cost, offerName, discount, recDiscount, taxGrp, artNum);
                    break;
                default:
                    break;
            }
        }

        public void PrintNullRec()
        {
            Printer.PrintNullReceipt();
        }

        public void SetLogo(System.Drawing.Bitmap bmp)
        {
        }

        public void PrintExtReport(int reportId, object parameters)
        {
        }

        public void SetPaymentTypes(Dictionary<PaymentType, string> paymentTypes)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Only stored and returned by the Currencies, MinMoney and DecimalPlaceMoney properties.
        /// </summary>
        private List<PrinterCurrency> currencies = new List<PrinterCurrency>();
        private Money minMoney = new Money(1);
        private byte decimalPlaceMoney = 2;

        public void OpenWorkDay()
        {
        }

        public void PrintReceiptItem(PrinterReceiptItem item)
        {
            PrintReceiptItem(item.ArtCode, item.ArtName, item.UnitPrice, item.Count, item.UnitName, item.Cost, item.OfferName,
                item.Discount, item.RecDiscount, item.TaxGrp, item.ArtNum, item.Cancelled, item.BarCode, item.PackName,
                item.ItemType == ReceiptItemType.Service);
        }

        // Копию чека принтер только печатает (PrintRecCopy), прочитать её нельзя.
        public string ReadRecCopy(int? number)
        {
            throw new FiscalPrinterException(CultureStrings.FunctionNotSupport);
        }

        public decimal GetCashSum(int currencyId)
        {
            // сумма в ящике в рублях (Money хранит копейки)
            return CashSum.DecimalAmount / 100;
        }

        public void SetAdditionalPayment(Dictionary<PaymentType, bool> paymentsAdditional)
        {
        }

        public List<PrinterCurrency> Currencies
        {
            get { return currencies; }
            set { currencies = value; }
        }

        public Money MinMoney
        {
            get { return minMoney; }
            set { minMoney = value; }
        }

        public byte DecimalPlaceMoney
        {
            get { return decimalPlaceMoney; }
            set { decimalPlaceMoney = value; }
        }

        public bool IsSknoConnectServer
        {
            get { return false; }
        }

        public void SetOrder(PrinterOrderInfo orderInfo)
        {
            throw new FiscalPrinterException(CultureStrings.FunctionNotSupport);
        }

        public void BillOrder(int orderNum)
        {
            throw new FiscalPrinterException(CultureStrings.FunctionNotSupport);
        }

        public void CreateClientWithdraw(Money sum)
        {
            throw new FiscalPrinterException(CultureStrings.FunctionNotSupport);
        }

        // Принтер не ищет чеки: чек по штрихкоду не подтверждается, номер пустой.
        public string FindReceipt(ReceiptType type, string receiptBarcode, out string fiscalNumber)
        {
            fiscalNumber = string.Empty;
            return string.Empty;
        }

        public void BeginReceipt(ReceiptType type, int cashNum, int systemRecNum, string comment, string recNum, string unc)
        {
            BeginReceipt(type, cashNum, systemRecNum, comment, recNum);
        }

        // Фискального идентификатора чека у принтера нет: возвращается пустой, номер - последний номер чека.
        public string EndReceipt(Money receiptSum, PrinterPayment payment, out string recNumber)
        {
            EndReceipt(receiptSum, payment);
            recNumber = LastRecNum;
            return string.Empty;
        }

        public bool CheckSizeReceipt(int packs, int units, int si)
        {
            // Only the pack count is checked, against MaxRecItemCount of 720.
            return packs <= Features.MaxRecItemCount;
        }

        #endregion

        #region IDevice Members

        public virtual string DeviceName
        {
            get
            {
                return "29DB9C11-8790-43a3-8A17-3D4E2CAE69C9";
            }
        }

        public virtual string DeviceFriendlyName
        {
            get
            {
                return CultureStrings.MariaM301T7FriendlyName;
            }
        }

        public Port DefaultPort
        {
            get
            {
                return new Port(PortType.Com, 1);
            }
        }

        public PortType[] PortTypes
        {
            get
            {
                return new PortType[] { PortType.Com };
            }
        }

        public Parameter[] Parameters
        {
            get
            {
                // Each entry pairs a SettingsParameter key with the current value, the allowed
                // values and a caption. The setter matches entries back by key, so both sides must
                // use the same keys.
                List<Parameter> pl = new List<Parameter>();

                // Baudrate is the only integer setting; the rest are strings compared with
                // CultureStrings texts.
                pl.Add(new Parameter((int)SettingsParameter.Baudrate, (int)baudrate,
                    new int[] {
                    1200, 2400, 4800, 9600, 14400, 19200, 28800, 38400, 57600, 76800, 115200
                    }, CultureStrings.BaudrateDescription));
                pl.Add(new Parameter((int)SettingsParameter.Indicator,
                                     (isTwoStringIndicator) ? CultureStrings.TwoStringIndicator : CultureStrings.OneStringIndicator,
                                     new string[] { CultureStrings.TwoStringIndicator, CultureStrings.OneStringIndicator },
                                     CultureStrings.IndicatorDescription));
                pl.Add(new Parameter((int)SettingsParameter.IsRegisterNewByBuchCode,
                                    (isRegisterNewByBuchCode) ? CultureStrings.RegisterNewByBuchCode : CultureStrings.RegisterNew,
                                    new string[] { CultureStrings.RegisterNew, CultureStrings.RegisterNewByBuchCode },
                                    CultureStrings.IsRegisterNewByBuchCodeDescription));
                pl.Add(new Parameter((int)SettingsParameter.PrintShortZReport,
                                     (printShortZReport) ? CultureStrings.Yes : CultureStrings.No,
                                     new string[] { CultureStrings.Yes, CultureStrings.No },
                                     CultureStrings.PrintShortZReport));
                // The composite tax choices are all TaxGrp names, and the values live on the
                // protocol object.
                pl.Add(new Parameter((int)SettingsParameter.CompositeTax, printer.CompositeTax.ToString(),
                     Enum.GetNames(typeof(TaxGrp)), CultureStrings.CompositeTax));
                pl.Add(new Parameter((int)SettingsParameter.CompositeTax1, printer.CompositeTax1.ToString(),
                     Enum.GetNames(typeof(TaxGrp)), CultureStrings.CompositeTax1));
                pl.Add(new Parameter((int)SettingsParameter.CompositeTax2, printer.CompositeTax2.ToString(),
                     Enum.GetNames(typeof(TaxGrp)), CultureStrings.CompositeTax2));

                return pl.ToArray();
            }

            set
            {
                // Unknown keys are skipped. Boolean settings are true only on an exact match with
                // the chosen CultureStrings text. An unknown tax name makes Enum.Parse throw
                // ArgumentException, and settings earlier in the array stay applied.
                foreach (Parameter p in value)
                {
                    switch (p.Key)
                    {
                        case ((int)SettingsParameter.Baudrate):
                            baudrate = (uint)p.IntValue;
                            break;
                        case ((int)SettingsParameter.Indicator):
                            isTwoStringIndicator = (p.StringValue == CultureStrings.TwoStringIndicator);
                            break;
                        case ((int)SettingsParameter.IsRegisterNewByBuchCode):
                            isRegisterNewByBuchCode = (p.StringValue == CultureStrings.RegisterNewByBuchCode);
                            break;
                        case ((int)SettingsParameter.PrintShortZReport):
                            printShortZReport = (p.StringValue == CultureStrings.Yes);
                            break;
                        case ((int)SettingsParameter.CompositeTax):
                            printer.CompositeTax = (TaxGrp)(Enum.Parse(typeof(TaxGrp), p.StringValue));
                            break;
                        case ((int)SettingsParameter.CompositeTax1):
                            printer.CompositeTax1 = (TaxGrp)(Enum.Parse(typeof(TaxGrp), p.StringValue));
                            break;
                        case ((int)SettingsParameter.CompositeTax2):
                            printer.CompositeTax2 = (TaxGrp)(Enum.Parse(typeof(TaxGrp), p.StringValue));
                            break;
                    }
                }
            }
        }

        public void Open(Port port)
        {
            Printer.Connect(port, baudrate, isRegisterNewByBuchCode);                        // соединение с принтером
            // Taxes reads from the printer, so the working tax table can only be built after
            // Connect has returned.
            SetPrinterTaxes(Taxes);                                                         // создание рабочей таблицы налогов
        }

        public void Close()
        {
            Printer.Disconnect();
        }

        public Parameter[] GetParameters(PortType portType)
        {
            return Parameters;
        }

        public Parameter[] GetDefaultParameters(PortType portType)
        {
            // Defaults are simply the current values, because this returns GetParameters.
            return GetParameters(portType);
        }

        public bool IsPortSupported(PortType portType)
        {
            // Linear scan over PortTypes, where only PortType.Com matches.
            foreach(PortType pt in PortTypes)
            {
                if (pt == portType) return true;
            }
            return false;
        }

        #endregion
    }
}
