/*
 * Drives a serial-port fiscal cash register: each public operation builds a Packet for a Command,
 * appends fixed-width text fields and hands it to SendPacket, which writes the bytes and reads
 * status frames until it can decide whether the command finished. Connect configures and opens the
 * COM port, runs InitPrinter (baud rate switch, then cashier name) and aligns the printer's
 * article mode with the isRegisterNewByBuchCode flag, so every other call needs a prior successful
 * Connect. The isOpen and connectionLost fields are shared by all sends: a read that returns
 * nothing marks the link lost, and the next send that allows resets first tries ResetConnection,
 * which may fall back to a full Reconnect. Sale and refund lines go through AddFiscalPosition,
 * which picks either the catalogue-code layout or the article-number layout with five tax records
 * and an optional two-tax control command.
 */
namespace QuaneRen.Devices.Printers.Mibenia.M301T7
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Text;
    using System.Threading;
    using QuaneRen.Devices.Printers;
    using QuaneRen.Devices.IO;
    using QuaneRen.Globals.Units;
    using QuaneRen.Globals;
    using CultureStrings = QuaneRen.Devices.Printers.Mibenia.CultureStrings;
    
    /// <summary>
    /// Представляет описание протокола касс серии М301Т7.
    /// </summary>
    public class MariaM301T7Protocol
    {
        /// <summary>
        /// Описание работы с COM-портом.
        /// </summary>
        private IComPort comPort = new QuaneRen.Devices.IO.COMPort.ComPort();

        /// <summary>
        /// Порт.
        /// </summary>
        private Port port;

        /// <summary>
        /// Скорость.
        /// </summary>
        private UInt32 baudrate;

        /// <summary>
        /// Открыт или нет.
        /// </summary>
        private Boolean isOpen = false;

        /// <summary>
        /// Словарь для хранения номера артикула.
        /// </summary>
        protected Dictionary<Int32, String> artNumDictionary;

        /// <summary>
        /// Имя кассира.
        /// </summary>
        protected String cashierName = String.Empty;

        /// <summary>
        /// Была ли потеряна связь.
        /// </summary>
        private Boolean connectionLost;

        /// <summary>
        /// Признак того, что используется регистрация с привязкой к коду по справочнику.
        /// </summary>
        protected Boolean isRegisterNewByBuchCode;

        /// <summary>
        /// Three groups that together describe a composite markup. AddFiscalPosition treats it as
        /// active only when none of the three is TaxGrp.None; a line whose group equals
        /// compositeTax is then taxed by compositeTax1 and compositeTax2 instead of its own group.
        /// </summary>
        private TaxGrp compositeTax;
        private TaxGrp compositeTax1;
        private TaxGrp compositeTax2;

        /// <summary>
        /// Plain accessors. The values are read on each AddFiscalPosition call, so a change takes
        /// effect from the next sale or refund line.
        /// </summary>
        public TaxGrp CompositeTax
        {
            get { return compositeTax; }
            set { compositeTax = value; }
        }
        public TaxGrp CompositeTax1
        {
            get { return compositeTax1; }
            set { compositeTax1 = value; }
        }
        public TaxGrp CompositeTax2
        {
            get { return compositeTax2; }
            set { compositeTax2 = value; }
        }


        /// <summary>
        /// Инициализирует экземпляр класса.
        /// </summary>
        public MariaM301T7Protocol()
        {
            // Lookup for the leading character of the article code built in AddFiscalPosition. The
            // key is artNum / 1000 and the value is a single character: digits for 0–9, then
            // letters.
            this.artNumDictionary = new Dictionary<Int32, String>();
            this.artNumDictionary.Add(0, "0");
            this.artNumDictionary.Add(1, "1");
            this.artNumDictionary.Add(2, "2");
            this.artNumDictionary.Add(3, "3");
            this.artNumDictionary.Add(4, "4");
            this.artNumDictionary.Add(5, "5");
            this.artNumDictionary.Add(6, "6");
            this.artNumDictionary.Add(7, "7");
            this.artNumDictionary.Add(8, "8");
            this.artNumDictionary.Add(9, "9");
            // Keys from 10 upward continue with letters, so artNum 12345 gives key 12 and the code
            // "C345". A thousands part above 20 has no entry, and the dictionary indexer throws
            // for it.
            this.artNumDictionary.Add(10, "A");
            this.artNumDictionary.Add(11, "B");
            this.artNumDictionary.Add(12, "C");
            this.artNumDictionary.Add(13, "D");
            this.artNumDictionary.Add(14, "E");
            this.artNumDictionary.Add(15, "F");
            this.artNumDictionary.Add(16, "G");
            this.artNumDictionary.Add(17, "H");
            this.artNumDictionary.Add(18, "I");
            this.artNumDictionary.Add(19, "J");
            this.artNumDictionary.Add(20, "K");
        }

        /// <summary>
        /// Открыто или нет.
        /// </summary>
        public Boolean IsOpen
        {
            // Reconnect passes false to both Disconnect and Connect, so this stays true while the
            // link is being reopened. Only the public Disconnect or a failed first Connect clears
            // it.
            get { return this.isOpen; }
        }

        #region публичные методы       
        /// <summary>
        /// Открывает порт.
        /// </summary>
        /// <param name="port">Порт.</param>
        /// <param name="baudrate">Скорость.</param>
        /// <param name="isRegisterNewByBuchCode">Признак того, что используется регистрация с привязкой к коду по справочнику.</param>
        public void Connect(Port port, UInt32 baudrate, Boolean isRegisterNewByBuchCode)
        {
            // A second Connect without a Disconnect in between is refused before any field is
            // overwritten.
            if (this.IsOpen)
            {
                throw new FiscalPrinterException(CultureStrings.PrinterAlreadyOpen);
            }

            // These fields are stored before the port type check, so a rejected non-COM port still
            // leaves them replaced.
            this.isRegisterNewByBuchCode = isRegisterNewByBuchCode;
            this.port = port;
            this.baudrate = baudrate;

            if (port.Type != PortType.Com)
            {
                throw new FiscalPrinterException(CultureStrings.PortTypeCorrupt);
            }

            // true makes a failed InitPrinter leave IsOpen false, so the caller can simply call
            // Connect again.
            this.Connect(true);

            // The mode is read through a normal SendPacket once the link is up; GetArticleMode
            // takes one character of the answer.
            Int32 articleMode = this.GetArticleMode();
            // 2 is the value this class requests for catalogue-code registration and 0 the value
            // for article-number registration. Any other value read back also triggers
            // SetArticleMode; for example, reading 1 with the flag false sends "0".
            if (isRegisterNewByBuchCode && articleMode != 2 
                || !isRegisterNewByBuchCode && articleMode != 0)
            {
                this.SetArticleMode();
            }
        }
        #endregion

        /// <summary>
        /// Закрывает порт.
        /// </summary>
        public void Disconnect()
        {
            // Closes the port and clears IsOpen; a later Connect reopens the port and runs the
            // full initialisation again.
            this.Disconnect(true);
        }

        /// <summary>
        /// Устанавливает имя кассира.
        /// </summary>
        /// <param name="cashierName">Имя кассира.</param>
        public virtual void SetCashier(String cashierName)
        {
            // Stored so that InitPrinter can send the name again after every connect or reconnect;
            // the first Connect sends the empty default, padded with spaces.
            this.cashierName = cashierName;

            Packet packet = new Packet(Command.SetCashier);
            // Fixed leading field sent ahead of the name in this command.
            packet.AddString("1111111111");

            // Names shorter than 11 characters are right-padded with spaces to 11, so a
            // 7-character name gains 4 spaces; longer names are sent unchanged by this method.
            if (cashierName.Length < 11)
            {
                cashierName += new String(' ', 11 - cashierName.Length);
            }

            packet.AddString(cashierName);
            this.SendPacket(packet);
        }

        /// <summary>
        /// Устанавливает заголовок.
        /// </summary>
        /// <param name="header">Заголовок.</param>
        public void SetHeader(String header)
        {
            Packet packet = new Packet(Command.SetHeader);

            // Header text is cut to its first 43 characters; shorter text is sent as it is.
            if (header.Length > 43)
            {
                header = header.Substring(0, 43);
            }

            packet.AddString(header);
            this.SendPacket(packet);
        }

        /// <summary>
        /// Устанавливает завершение.
        /// </summary>
        /// <param name="footers">Завершение.</param>
        public virtual void SetFooter(String[] footers)
        {
            // An empty footer command is sent first, ahead of the numbered lines.
            Packet packet = new Packet(Command.SetFooter);
            this.SendPacket(packet);

            for (Int32 i = 0; i < footers.Length; i++)
            {
                // Only entries 0 through 9 are sent and any further array elements are ignored, so
                // i.ToString() is always a single digit.
                if (i >= 10)
                {
                    return;
                }

                String footer = footers[i];

                // Each footer line is cut to 43 characters.
                if (footer.Length > 43)
                {
                    footer = footer.Substring(0, 43);
                }

                packet = new Packet(Command.SetFooter);
                // Field order is the line index, two fixed "0" fields, then the text.
                packet.AddString(i.ToString());
                packet.AddString("0");
                packet.AddString("0");
                packet.AddString(footer);
                this.SendPacket(packet);
            }
        }

        /// <summary>
        /// Время принтера.
        /// </summary>
        public DateTime PrinterTime
        {
            get
            {
                Packet packet = new Packet(Command.GetTime);
                Packet answer = this.SendPacket(packet);
                // The answer body must be exactly in yyyyMMddHHmmss form. ParseExact with a null
                // provider uses the current culture and throws FormatException on any other shape.
                return DateTime.ParseExact(answer.ResponseBody, "yyyyMMddHHmmss", null);
            }

            set
            {
                // Reads the printer clock first, which costs one extra round trip, and compares
                // only the time of day, ignoring the date. Example: printer at 10:00 and value at
                // 11:30 give −90 minutes; 90 > 89, so the set is refused. 23:50 against 00:10 also
                // counts as 23 h 40 min apart.
                TimeSpan delta = this.PrinterTime.TimeOfDay - value.TimeOfDay;
                
                if (Math.Abs(delta.TotalMinutes) > 89)
                {
                    throw new FiscalPrinterException(CultureStrings.TimeDeltaToMatch);
                }

                Packet packet = new Packet(Command.SetTime);
                // Only hours, minutes and seconds are sent, so this setter never changes the
                // printer's date.
                packet.AddString(value.ToString("HHmmss"));
                this.SendPacket(packet);
            }
        }

        /// <summary>
        /// Конфигурация принтера.
        /// </summary>
        public PrinterConfig PrinterConfig
        {
            get
            {
                // Each getter here sends a request on every access and wraps the raw answer body;
                // length checks and parsing are done by the wrapper types.
                Packet packet = new Packet(Command.CONF);
                Packet answer = this.SendPacket(packet);
                return new PrinterConfig(answer.ResponseBody);
            }
        }

        /// <summary>
        /// Информация о фискальных регистрах принтера.
        /// </summary>
        public RegistersInfo RegistersInfo
        {
            get
            {
                Packet packet = new Packet(Command.GetFiscalRegisters);
                Packet answer = this.SendPacket(packet);
                return new RegistersInfo(answer.ResponseBody);
            }
        }

        /// <summary>
        /// Информация о последних переводах.
        /// </summary>
        public MoneyMoveInfo MoneyMoveInfo
        {
            get
            {
                Packet packet = new Packet(Command.GetMoneyInfo);
                Packet answer = this.SendPacket(packet);
                return new MoneyMoveInfo(answer.ResponseBody);
            }
        }

        /// <summary>
        /// Выдать бумагу.
        /// </summary>
        public void Feed()
        {
            Packet packet = new Packet(Command.Feed);
            this.SendPacket(packet);
        }

        /// <summary>
        /// Открыть денежный ящик.
        /// </summary>
        public void OpenDrawer()
        {
            Packet packet = new Packet(Command.OpenDrawer);
            this.SendPacket(packet);
        }

        /// <summary>
        /// Вывод на покупательский дисплей.
        /// </summary>
        /// <param name="lenNumber">Строка.</param>
        /// <param name="source">Строка вывода на дисплей.</param>
        public void DisplayTwoString(Int32 lenNumber, String source)
        {
            Packet packet = new Packet(Command.DisplayTwoString);

            // Display text is limited to 16 characters.
            if (source.Length > 16)
            {
                source = source.Substring(0, 16);
            }

            // Any value other than 1 selects the second display line.
            packet.AddString(lenNumber == 1 ? "1" : "2");
            packet.AddString(source);
            this.SendPacket(packet);
        }

        /// <summary>
        /// Вывод одной строки на дисплей.
        /// </summary>
        /// <param name="displayInfo">Информация о дисплее.</param>
        /// <param name="number">Строка вывода на дисплей.</param>
        public void DisplayOneString(OneStringDisplayInfo displayInfo, String number)
        {
            // Right-aligns the text in a 10-character field: "123" becomes seven spaces followed
            // by "123", and text longer than 10 characters keeps only its first 10.
            String numberLen = number.ToString();
            if (numberLen.Length > 10)
            {
                numberLen = numberLen.Substring(0, 10);
            }

            if (numberLen.Length < 10)
            {
                numberLen = new String(' ', 10 - numberLen.Length) + numberLen;
            }

            Packet packet = new Packet(Command.DisplayOneString);
            // The enum's integer value is sent as decimal text, followed by a fixed "3" field.
            packet.AddString(((Int32)displayInfo).ToString());
            packet.AddString("3");
            packet.AddString(numberLen);
            this.SendPacket(packet);
        }

        /// <summary>
        /// Отобразить налоги в принтере.
        /// </summary>
        /// <returns>Налоги.</returns>
        public Hashtable GetTaxes()
        {
            Hashtable result = new Hashtable();
            PrinterTaxGrp printerTaxGrp;
            Packet requestPacket = new Packet(Command.GetTax);
            Packet responsePacket = this.SendPacket(requestPacket);
            String responseBody = responsePacket.ResponseBody;

            // The answer must hold at least 112 characters, although only the first 70 (five
            // records of 14 characters each) are parsed below.
            if (responseBody.Length < 112)
            {
                throw new FiscalPrinterException(CultureStrings.CorruptPacket);
            }

            for (Int32 i = 0; i < 5; i++)
            {
                // Each group record is 14 characters long: offset 9 holds the markup flag ("0"
                // means UpMarkup, anything else DownMarkup) and offsets 10–13 hold the rate
                // digits. For i = 2 the flag is at position 37 and the rate at 38–41.
                Int32 position = i * 14;
                UInt32 temp;
                PrinterTaxGrp.TaxType taxType = responseBody.Substring(position + 9, 1) == "0" ? PrinterTaxGrp.TaxType.UpMarkup : PrinterTaxGrp.TaxType.DownMarkup;
                
                // Rate digits that are not numeric are treated as a corrupt packet.
                if (!UInt32.TryParse(responseBody.Substring(position + 10, 4), out temp))
                {
                    throw new FiscalPrinterException(CultureStrings.CorruptPacket);
                }

                printerTaxGrp = new PrinterTaxGrp(taxType, new Percent(temp), new Percent[0]);
                // Record i maps to printer tax number i + 1, which gives TaxGrp1 through TaxGrp5.
                // The keys are all distinct, so Add never hits a duplicate.
                result.Add(this.ConvertTaxNumberToTaxGrp(i + 1), printerTaxGrp);
            }

            return result;
        }

        /// <summary>
        /// Установить налоги в принтере.
        /// </summary>
        /// <param name="taxGrp">Группа налога в кассе.</param>
        /// <param name="printerTaxGrp">Группа налога в принтере.</param>
        public void SetTax(TaxGrp taxGrp, PrinterTaxGrp printerTaxGrp)
        {
            Packet packet = new Packet(Command.SetTax);
            // Same layout as CreateTaxRecord: the group letter, the markup flag, then the rate
            // formatted with "S4".
            packet.AddString(this.ConvertTaxGrpToTaxLetter(taxGrp));
            packet.AddString(printerTaxGrp.Type == PrinterTaxGrp.TaxType.UpMarkup ? "0" : "1");
            packet.AddString(printerTaxGrp.Rate.ToString("S4"));
            this.SendPacket(packet);
        }

        /// <summary>
        /// Сделать внесение/изъятие средств.
        /// </summary>
        /// <param name="sum">Сумма.</param>
        /// <param name="cashIn">Внесение или изъятие.</param>
        public void CashIO(Money sum, Boolean cashIn)
        {
            Packet packet = new Packet(Command.CashIO);
            // "I" for cash in and "O" for cash out; the sum is formatted with the Money "S10"
            // format.
            packet.AddString(cashIn ? "I" : "O");
            packet.AddString(sum.ToString("S10"));
            this.SendPacket(packet);
        }

        /// <summary>
        /// Закрытие смены.
        /// </summary>
        public void PrintZReport()
        {
            Packet packet = new Packet(Command.ZReport);
            this.SendPacket(packet);
        }

        /// <summary>
        /// Открыть новую смену.
        /// </summary>
        public void OpenNewSession()
        {
            Packet packet = new Packet(Command.OpenNewSession);
            this.SendPacket(packet);
        }

        /// <summary>
        /// Печать X отчета.
        /// </summary>
        public void PrintXReport()
        {
            Packet packet = new Packet(Command.XReport);
            this.SendPacket(packet);
        }

        /// <summary>
        /// Печать Z отчета.
        /// </summary>
        /// <param name="beginDate">Начальная дата.</param>
        /// <param name="endDate">Конечная дата.</param>
        /// <param name="shortReport">Короткий или полный.</param>
        public void PrintZReport(DateTime beginDate, DateTime endDate, Boolean shortReport)
        {
            // The short or full variant is chosen by command. Both take the period as two yyyyMMdd
            // dates, begin date first.
            Packet packet = new Packet(shortReport ? Command.ZReportByDate : Command.ZReportByDateFull);
            packet.AddString(beginDate.ToString("yyyyMMdd"));
            packet.AddString(endDate.ToString("yyyyMMdd"));
            this.SendPacket(packet);
        }

        /// <summary>
        /// Печать Z отчета.
        /// </summary>
        /// <param name="beginNum">Начальный номер.</param>
        /// <param name="endNum">Конечный номер.</param>
        /// <param name="shortReport">Короткий или полный.</param>
        public void PrintZReport(Int32 beginNum, Int32 endNum, Boolean shortReport)
        {
            Packet packet = new Packet(shortReport ? Command.ZReportByNumber : Command.ZReportByNumberFull);
            // Report numbers are zero-padded to four digits, so 7 becomes "0007"; values above
            // 9999 produce more digits.
            packet.AddString(beginNum.ToString("0000"));
            packet.AddString(endNum.ToString("0000"));
            this.SendPacket(packet);
        }

        /// <summary>
        /// Печать X отчета по артикулам.
        /// </summary>
        public void PrintXArtReport()
        {
            Packet packet = new Packet(Command.XArtReport);
            this.SendPacket(packet);
        }

        /// <summary>
        /// Отменить текст.
        /// </summary>
        public void CancelText()
        {
            Packet packet = new Packet(Command.CancelText);
            this.SendPacket(packet);
        }

        /// <summary>
        /// Отменить фискальный чек.
        /// </summary>
        public void CancelReceipt()
        {
            Packet packet = new Packet(Command.CancelReceipt);
            this.SendPacket(packet);
        }

        /// <summary>
        /// Копия чека.
        /// </summary>
        public void PrintReceiptCopy()
        {
            Packet packet = new Packet(Command.PrintReceiptCopy);
            this.SendPacket(packet);
        }

        /// <summary>
        /// Напечатать текст.
        /// </summary>
        /// <param name="text">Текст.</param>
        /// <param name="isTop">Выводить сверху или снизу.</param>
        public void PrintText(String text, Boolean isTop)
        {
            Packet packet = new Packet(Command.PrintText);

            if (text.Length > 43)
            {
                text = text.Substring(0, 43);
            }

            // "0" prints the text at the top and "1" at the bottom; the two fields that follow are
            // fixed.
            packet.AddString(isTop ? "0" : "1");
            packet.AddString("1");
            packet.AddString("0");
            packet.AddString(text);
            this.SendPacket(packet);
        }

        /// <summary>
        /// Закрыть фискальный чек.
        /// </summary>
        /// <param name="totalSale">Сумма продажи.</param>
        /// <param name="totalRefund">Сумма возврата.</param>
        /// <param name="cashless1">Безналичные1.</param>
        /// <param name="cashless2">Безналичные2.</param>
        /// <param name="cashless3">Безналичные3.</param>
        /// <param name="cash">Наличные.</param>
        public void EndFicalDoc(Money totalSale, Money totalRefund, Money cashless1, Money cashless2, Money cashless3, Money cash)
        {
            Packet packet = new Packet(Command.EndFicalDoc);
            // Field order is sale total, refund total, then cashless3, cashless2, cashless1 and
            // cash, each formatted with "S10". The cashless slots go out in reverse of the
            // parameter order, so changing this order moves amounts between payment types.
            packet.AddString(totalSale.ToString("S10"));
            packet.AddString(totalRefund.ToString("S10"));
            packet.AddString(cashless3.ToString("S10"));
            packet.AddString(cashless2.ToString("S10"));
            packet.AddString(cashless1.ToString("S10"));
            packet.AddString(cash.ToString("S10"));
            this.SendPacket(packet);
        }

        /// <summary>
        /// Закончить нефискальный чек.
        /// </summary>
        public void EndTextDoc()
        {
            Packet packet = new Packet(Command.EndTextDoc);
            this.SendPacket(packet);
        }

        /// <summary>
        /// Открыть фискальный документ.
        /// </summary>
        public void BeginFiscalDoc()
        {
            Packet packet = new Packet(Command.BeginFiscalDoc);
            this.SendPacket(packet);
        }

        /// <summary>
        /// Открыть нефискальный документ.
        /// </summary>
        public void BeginTextDoc()
        {
            Packet packet = new Packet(Command.BeginTextDoc);
            // Fixed argument for the text document command.
            packet.AddString("1");
            this.SendPacket(packet);
        }

        /// <summary>
        /// Добавить фискальную позицию.
        /// </summary>
        /// <param name="isRefund">Возврат или продажа.</param>
        /// <param name="artName">Наименование артикула.</param>
        /// <param name="totalSum">Сумма.</param>
        /// <param name="price">Цена.</param>
        /// <param name="count">Количество.</param>
        /// <param name="taxGrp">Группа налога в кассе.</param>
        /// <param name="printerTaxes">Налоги принтера.</param>
        /// <param name="artNum">Номер артикула.</param>
        /// <param name="discount">Размер скидки.</param>
        /// <param name="discountName">Имя скидки.</param>
        /// <param name="printOneConut">Признак того, что печатаем количество = 1.</param>
        public virtual void AddFiscalPosition(
            Boolean isRefund, 
            String artName, 
            Money totalSum, 
            Money price, 
            Quantity count, 
            TaxGrp taxGrp, 
            Dictionary<TaxGrp, PrinterTaxGrp> printerTaxes, 
            Int32 artNum, 
            Money discount, 
            String discountName,
            Boolean printOneConut)
        {
            // The mode chosen at Connect decides the packet layout. The article-number path caps
            // article numbers at 20688 here, while the M301T3Plus subclass passes its own cap.
            if (this.isRegisterNewByBuchCode)
            {
                this.AddFiscalPositionByBuchCode(isRefund, artName, totalSum, price, count, taxGrp, printerTaxes, artNum, discount, discountName, printOneConut);
            }
            else
            {
                this.AddFiscalPosition(isRefund, artName, totalSum, price, count, taxGrp, printerTaxes, artNum, discount, discountName, printOneConut, 20688);
            }
        }

        /// <summary>
        /// Sends a receipt-level discount name, padded or cut to exactly 22 characters.
        /// </summary>
        public virtual void SetReceiptDiscountName(String discountName)
        {
            Packet packet = new Packet(Command.SetReceiptDiscountName);
            if (discountName.Length > 22)
            {
                discountName = discountName.Substring(0, 22);
            }
            if (discountName.Length < 22)
            {
                discountName += new String(' ', 22 - discountName.Length);
            }
            packet.AddString(discountName);
            // The same 22-character value fills both fields.
            packet.AddString(discountName);
            this.SendPacket(packet);
        }

        /// <summary>
        /// Нулевой чек.
        /// </summary>
        public void PrintNullReceipt()
        {
            Packet packet = new Packet(Command.NullReceipt);
            this.SendPacket(packet);
        }

        /// <summary>
        /// Преобразовать группу налога в букву в принтере.
        /// </summary>
        /// <param name="taxGrp">Группа налога в кассе.</param>
        /// <returns>Буква.</returns>
        public String ConvertTaxGrpToTaxLetter(TaxGrp taxGrp)
        {
            TaxGrp switchValue = taxGrp;
            switch (switchValue)
            {
                // Maps groups to the printer's Cyrillic letters А–Д. TaxGrp.None or any other
                // value throws, so a caller that may hold None must check first, as
                // AddFiscalPositionByBuchCode does.
                case TaxGrp.TaxGrp1 :
                    return "А";
                case TaxGrp.TaxGrp2 :
                    return "Б";
                case TaxGrp.TaxGrp3 :
                    return "В";
                case TaxGrp.TaxGrp4 :
                    return "Г";
                case TaxGrp.TaxGrp5 :
                    return "Д";
                default:
                    throw new FiscalPrinterException(CultureStrings.BadTaxGrp);
            }
        }

        /// <summary>
        /// Сформировать строку с данными о налоге.
        /// </summary>
        /// <param name="taxGrp">Группа налога в кассе.</param>
        /// <param name="printerTaxGrp">Группа налога в принтере.</param>
        /// <returns>Строка налога.</returns>
        protected String CreateTaxRecord(TaxGrp taxGrp, PrinterTaxGrp printerTaxGrp)
        {
            // Builds the per-group tax record used in sale lines: letter, markup flag, then the
            // rate formatted with "S4". AddFiscalPosition sends "000000" instead of a record when
            // a group is not used.
            StringBuilder taxStrBld = new StringBuilder();
            taxStrBld.Append(this.ConvertTaxGrpToTaxLetter(taxGrp));
            taxStrBld.Append(printerTaxGrp.Type == PrinterTaxGrp.TaxType.UpMarkup ? "0" : "1"); // Признак надбавки на наценку: 0 — на цену +%, 1 — на цену -%
            taxStrBld.Append(printerTaxGrp.Rate.ToString("S4"));
            return taxStrBld.ToString();
        }

        /// <summary>
        /// Преобразовать номер налога в группу налога в кассе.
        /// </summary>
        /// <param name="taxNumber">Номер налога в принтере.</param>
        /// <returns>Группа налога в кассе.</returns>
        private TaxGrp ConvertTaxNumberToTaxGrp(Int32 taxNumber)
        {
            // Inverse of the letter mapping, by printer order 1–5; GetTaxes only calls it with
            // values 1 through 5.
            Int32 switchValue = taxNumber;
            switch (switchValue)
            {
                case 1:
                    return TaxGrp.TaxGrp1;
                case 2:
                    return TaxGrp.TaxGrp2;
                case 3:
                    return TaxGrp.TaxGrp3;
                case 4:
                    return TaxGrp.TaxGrp4;
                case 5:
                    return TaxGrp.TaxGrp5;
                default:
                    throw new FiscalPrinterException(CultureStrings.BadTaxNumber);
            }
        }

        /// <summary>
        /// Переоткрыть порт, если закрыт
        /// </summary>
        private Boolean Reconnect()
        {
            try
            {
                // Closes the port without clearing IsOpen, waits three seconds, then reopens it
                // and runs InitPrinter. A DeviceException from any of these steps is logged and
                // reported as false instead of propagating.
                this.Disconnect(false);
                Thread.Sleep(3000);
                this.Connect(false);
            }
            catch (QuaneRen.Devices.DeviceException e)
            {
                Log.Write(e, this);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Открывает порт.
        /// </summary>
        /// <param name="resetIsOpen">Переинициализировать IsOpen.</param>
        private void Connect(Boolean resetIsOpen)
        {
            // Port settings must be applied before Open.
            this.ConfigurePort(this.baudrate);
            this.comPort.Open(this.port.Number);
            // isOpen and connectionLost are set before InitPrinter because its packets go through
            // SendPacket, which refuses to send while closed and would call ResetConnection while
            // the link is marked lost.
            this.isOpen = true;
            this.connectionLost = false;
        
            try
            {
                this.InitPrinter();
            }
            catch (DeviceException e)
            {
                Log.Write(e, this);
                // On an init failure the port is closed. With resetIsOpen false, as in Reconnect,
                // IsOpen stays true and the exception reaches Reconnect's handler.
                this.comPort.Close();
                
                if (resetIsOpen)
                {
                    this.isOpen = false;
                }

                throw;
            }

            // Set again after a successful InitPrinter, because a send inside it can return a
            // completed answer and still leave connectionLost true.
            this.isOpen = true;
            this.connectionLost = false;
        }

        /// <summary>
        /// Закрывает порт.
        /// </summary>
        /// <param name="resetIsOpen">Переинициализировать IsOpen.</param>
        private void Disconnect(Boolean resetIsOpen)
        {
            // Closes the port. Passing resetIsOpen false keeps IsOpen true, so SendPacket still
            // accepts calls during Reconnect.
            this.comPort.Close();

            if (resetIsOpen)
            {
                this.isOpen = false;
            }
        }

        /// <summary>
        /// Отправка символа сброса соединения.
        /// </summary>
        /// <returns>Результат.</returns>
        private Boolean ResetConnection()
        {
            // Tries a lightweight recovery first. It falls back to Reconnect on a closed port, a
            // wrong or missing reply byte, an empty follow-up or a packet that cannot be parsed.
            Log.Write("MariaM301T7 ResetConnection", Log.MessageType.DebugMessage, this);

            if (!this.comPort.IsOpen)
            {
                return this.Reconnect();
            }

            // Отправляем символ сброса соединения
            this.comPort.Write(Packet.ResetConnectionBytes);

            // Проверяем ответ
            Byte buffByte = 0;
            // The first byte read must equal Packet.ResetConnectionResponse; a failed read or any
            // other byte leads to Reconnect.
            if (!this.comPort.Read(ref buffByte) || buffByte != Packet.ResetConnectionResponse)
            {
                return this.Reconnect();
            }

            Log.Write("MariaM301T7 ResetConnection Answer read <>" + buffByte, Log.MessageType.DebugMessage, this);

            // Ответ получен, читаем последующий байты
            List<Byte> answer = new List<Byte>();
            // Collects bytes until Read reports nothing more, then logs them as dash-separated
            // hex, so bytes 0x02 and 0x1B are logged as "02-1B".
            while (this.comPort.Read(ref buffByte))
            {
                answer.Add(buffByte);
            }

            String answersBytes = "";
            foreach (Byte answByte in answer)
            {
                answersBytes += (answersBytes.Length > 0 ? "-" : "") + answByte.ToString("X2");
            }

            Log.Write("MariaM301T7 ResetConnection Answer packet read <>" + answersBytes, Log.MessageType.DebugMessage, this);

            // An empty follow-up means no status packet arrived.
            if (answer.Count == 0)
            {
                Log.Write("MariaM301T7 ResetConnection No Answer packet read", Log.MessageType.DebugMessage, this);
                return this.Reconnect();
            }

            // The status packet is parsed with the second constructor argument set to true. Only
            // Ready or SoftBlock count as a restored link; any other status returns false without
            // reconnecting, and a parse DeviceException falls back to Reconnect.
            try
            {
                // Формируем ответный пакет
                Packet responsePacket = new Packet(answer.ToArray(), true);

                // Проверяем ответный пакет
                return responsePacket.ResponseInfo == ResponseInfo.Ready || responsePacket.ResponseInfo == ResponseInfo.SoftBlock;
            }
            catch (DeviceException e)
            {
                Log.Write(e, this);
                return this.Reconnect();
            }
        }

        /// <summary>
        /// Настраивает порт.
        /// </summary>
        /// <param name="baudrate">Максимальная скорость.</param>
        private void ConfigurePort(UInt32 baudrate)
        {
            // 8 data bits, even parity, two stop bits, RTS/CTS flow control and DTR enabled.
            // ReadData and ResetConnection stop reading when Read returns false, so the timeout
            // values here govern how long each of those loops can wait.
            var settings = new ComPortSettings
            {
                baudrate = baudrate,
                databits = 8,
                flowControl = FlowControl.RTS_CTS,
                parity = Parity.Even,
                stopbits = StopBits.Two,
                timeouts = new SerialTimeouts(0, 0, 6000, 0, 3000),
                DTRControlEnable = true
            };

            this.comPort.Init(settings);
        }

        /// <summary>
        /// Инициализирует принтер.
        /// </summary>
        private void InitPrinter()
        {
            // Выполняем ожидание
            Thread.Sleep(1000);

            // Пытаемся установить максимальную скорость
            this.SetBaudrate();
            
            // Устанавливаем имя кассира
            this.SetCashier(this.cashierName);
        }

        /// <summary>
        /// Разрешает работу с CRC.
        /// </summary>
        private void CRCEnable()
        {
            // Устанавливаем разрешение на работу с CRC
            this.SendPacket(new Packet(Command.CRCEnable, false), false, false);
        }

        /// <summary>
        /// Устанавливает баудрейт.
        /// </summary>
        private void SetBaudrate()
        {
            // A single raw SetBaudrate byte goes out before the baud rate command packet, with a 1
            // ms pause between the two.
            this.comPort.Write(new Byte[] { Packet.SetBaudrate });

            // Выполняем ожидание
            Thread.Sleep(1);

            // Пытаемся установить максимальную скорость
            Packet packet = this.SendPacket(new Packet(Command.SetBaudrate, false), false, true);
            // The packet is sent without CRC and without reset, with readyAsDone set so that a
            // Ready status counts as completion. A returned status other than Ready is raised as a
            // DeviceException, which makes Connect close the port.
            if (packet.ResponseInfo != ResponseInfo.Ready)
            {
                throw new QuaneRen.Devices.DeviceException(CultureStrings.ErrorSetBaudrate);
            }
        }

        /// <summary>
        /// Установить режим артикула.
        /// </summary>
        private void SetArticleMode()
        {
            Packet packet = new Packet(Command.SetArticleMode);
            // "2" for catalogue-code registration and "0" otherwise, matching the values Connect
            // compares against.
            packet.AddString(this.isRegisterNewByBuchCode ? "2" : "0");
            this.SendPacket(packet);
        }

        /// <summary>
        /// Запрос параметра артикул мод.
        /// </summary>
        /// <returns>Информация о параметрах.</returns>
        private Int32 GetArticleMode()
        {
            Packet packet = new Packet(Command.GLCN);
            Packet answerPacket = this.SendPacket(packet);
            // The mode is the single digit at index 30 of the answer body; a shorter body or a
            // non-digit character throws.
            return Int32.Parse(answerPacket.ResponseBody.Substring(30, 1));
        }

        /// <summary>
        /// Отправляет пакет.
        /// </summary>
        /// <param name="packet">Пакет.</param>
        /// <returns>Ответ.</returns>
        protected Packet SendPacket(Packet packet)
        {
            // Default send: a reset is allowed when the link is marked lost, and a Ready status
            // alone does not count as completion.
            return this.SendPacket(packet, true, false);
        }

        /// <summary>
        /// Отправляет пакет.
        /// </summary>
        /// <param name="packet">Пакет.</param>
        /// <param name="useReset">Сбрасывать подключение при необходимости.</param>
        /// <param name="readyAsDone">Считать статус Готов как исполнено.</param>
        /// <returns>Ответ.</returns>
        private Packet SendPacket(Packet packet, Boolean useReset, Boolean readyAsDone)
        {
            // Every send requires IsOpen, so Connect must have succeeded first.
            if (!this.IsOpen)
            {
                throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
            }

            Packet answer;
            Packet doneAnswer = null;

            Byte[] buffer = packet.PacketData;

            Boolean isDoneResponseInfo = false;
            String statusDescription = String.Empty;

            // When the previous exchange lost the link, only sends that allow a reset try
            // ResetConnection. If that fails, or a reset is not allowed, the call fails without
            // writing anything.
            if (this.connectionLost)
            {
                if (useReset)
                {
                    this.connectionLost = !this.ResetConnection();
                }
            }

            if (this.connectionLost)
            {
                throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
            }
            
            // The port is reset before every write; the reply frames are then read one at a time.
            this.comPort.Reset();
            this.comPort.Write(buffer);
            Byte[] message = this.ReadData(packet.UseCRC);

            // Reads status frames until a decision is reached. Wait is ignored. A frame echoing
            // this command, or the first Done, records the answer. Ready ends the loop, either
            // returning the recorded answer or throwing with the collected status texts. Statuses
            // other than Printing and Working seen before completion are gathered into that
            // message. Example: Done followed by Ready returns the Done frame.
            while (true)
            {
                // An empty read marks the link lost. A command that already completed still
                // returns its answer; otherwise LostConnectException is thrown.
                if (message.Length == 0)
                {
                    // Потеряли связь
                    this.connectionLost = true;

                    if (isDoneResponseInfo)
                    {
                        return doneAnswer;
                    }

                    throw new LostConnectException(CultureStrings.AnswerNotRecived);
                }
                else
                {
                    // The request packet is passed so that the answer can be parsed against it.
                    answer = new Packet(message, packet);
                    if (answer.ResponseInfo == ResponseInfo.Wait)
                    {
                        // Ждем еще ответ
                    }
                    else if (answer.ResponseInfo.Commad == packet.Command.CommandData)
                    {
                        isDoneResponseInfo = true;
                        doneAnswer = answer;
                    }
                    else if (answer.ResponseInfo == ResponseInfo.Done && !isDoneResponseInfo)
                    {
                        isDoneResponseInfo = true;
                        doneAnswer = answer;
                    }
                    else if (answer.ResponseInfo == ResponseInfo.Ready)
                    {
                        // Only SetBaudrate passes readyAsDone, so Ready alone completes only that
                        // command.
                        if (readyAsDone)
                        {
                            isDoneResponseInfo = true;
                            doneAnswer = answer;
                        }

                        if (isDoneResponseInfo)
                        {
                            return doneAnswer;
                        }

                        // Ready without completion fails with the accumulated descriptions, or
                        // with AnswerNotRecived when none were seen.
                        throw new FiscalPrinterException(String.IsNullOrEmpty(statusDescription) ? CultureStrings.AnswerNotRecived : statusDescription);
                    }
                    else if (answer.ResponseInfo != ResponseInfo.Printing && answer.ResponseInfo != ResponseInfo.Working && !isDoneResponseInfo)
                    {
                        // Descriptions are joined with newlines, so two error statuses produce a
                        // two-line message.
                        statusDescription += (String.IsNullOrEmpty(statusDescription) ? "" : Environment.NewLine) + answer.ResponseInfo.Description;
                    }
                }

                // Reads the next frame; the loop ends only by a return or a throw.
                message = this.ReadData(packet.UseCRC);
            }
        }

        /// <summary>
        /// Читает данные из порта.
        /// </summary>
        /// <param name="useCRC">Использовать CRC.</param>
        /// <returns>Данные.</returns>
        private Byte[] ReadData(Boolean useCRC)
        {
            // Collects bytes up to and including Packet.Symbols.End; with CRC it also takes the
            // two bytes after End. Trace with CRC: End sets isBeginData, the next byte sets
            // isEndData, and the byte after that is added before the loop breaks.
            Byte buffer = 0;
            Boolean isBeginData = false;
            Boolean isEndData = false;
            List<Byte> message = new List<Byte>();
            // If Read returns false first, the partial or empty buffer is returned; SendPacket
            // treats an empty result as a lost link.
            while (this.comPort.Read(ref buffer))
            {
                message.Add(buffer);
                if (isEndData)
                {
                    break;
                }

                if (isBeginData)
                {
                    isEndData = true;
                }

                if (buffer == Packet.Symbols.End)
                {
                    isBeginData = true;
                }

                // Without CRC the frame ends at the End byte itself.
                if (isBeginData && !useCRC)
                {
                    break;
                }
            }

            return message.ToArray();
        }

        /// <summary>
        /// Делает фискальную позицию.
        /// </summary>
        /// <param name="isRefund">Возврат или продажа.</param>
        /// <param name="artName">Наименование артикула.</param>
        /// <param name="totalSum">Сумма.</param>
        /// <param name="price">Цена.</param>
        /// <param name="count">Количество.</param>
        /// <param name="taxGrp">Группа налога в кассе.</param>
        /// <param name="printerTaxes">Налоги принтера.</param>
        /// <param name="artNum">Номер артикула.</param>
        /// <param name="discount">Размер скидки.</param>
        /// <param name="discountName">Имя скидки.</param>
        /// <param name="printOneConut">Признак того, что печатаем количество = 1.</param>
        /// <param name="artNumMax">Максимальный номер артикула.</param>
        protected virtual void AddFiscalPosition(
            Boolean isRefund,
            String artName,
            Money totalSum,
            Money price,
            Quantity count,
            TaxGrp taxGrp,
            Dictionary<TaxGrp, PrinterTaxGrp> printerTaxes,
            Int32 artNum,
            Money discount,
            String discountName,
            Boolean printOneConut,
            Int32 artNumMax)
        {
            // Builds an article-number sale or refund line from fixed-width fields in a strict
            // order. The printer parses by position, so every field below must keep its width and
            // place.
            Packet packet = new Packet(isRefund ? Command.AddRefundPosition : Command.AddSalesPosition);

            // Names are padded to at least 12 characters so the first 12 can always be taken; any
            // characters beyond 12 are appended at the end of the packet.
            if (artName.Length < 12)
            {
                artName += new String(' ', 12 - artName.Length);
            }

            packet.AddString(artName.Substring(0, 12));
            packet.AddString(totalSum.ToString("S9"));
            packet.AddString(price.ToString("S9"));

            // A long-type quantity equal to exactly 1 is sent as "00000" unless printOneConut asks
            // for it to be printed. Any other quantity is its amount in five digits, so 25 becomes
            // "00025".
            if (!printOneConut
                && count == new Quantity(1, Quantity.QuantityTypes.Long))
            {
                packet.AddString("00000");
            }
            else
            {
                packet.AddString(count.Amount.ToString("00000"));
            }

            packet.AddString(count.Type == Quantity.QuantityTypes.Long ? "1" : "0"); // 0 - Целое количество, 1 – Длинное количество
            packet.AddString("0");
            // Composite markup applies only when all three composite groups are set and the line's
            // group equals CompositeTax. Example: CompositeTax = TaxGrp5, CompositeTax1 = TaxGrp1,
            // CompositeTax2 = TaxGrp2 and taxGrp = TaxGrp5 mark groups 1 and 2, and the Д record
            // is sent as zeros.
            bool isCompositeTax = this.CompositeTax != TaxGrp.None && this.CompositeTax1 != TaxGrp.None && this.CompositeTax2 != TaxGrp.None;
            bool isCompositeMarkup = isCompositeTax && this.CompositeTax == taxGrp;
	        // Each flag selects one of the five record slots. Without composite markup only the
	        // line's own group is set; with it, only CompositeTax1 and CompositeTax2 are.
	        bool haveTaxCati = (taxGrp==TaxGrp.TaxGrp1 && !isCompositeMarkup || isCompositeMarkup && (TaxGrp.TaxGrp1 == this.CompositeTax1 || TaxGrp.TaxGrp1 == this.CompositeTax2));
            bool haveTaxDvi = (taxGrp == TaxGrp.TaxGrp2 && !isCompositeMarkup || isCompositeMarkup && (TaxGrp.TaxGrp2 == this.CompositeTax1 || TaxGrp.TaxGrp2 == this.CompositeTax2));
            bool haveTaxTris = (taxGrp == TaxGrp.TaxGrp3 && !isCompositeMarkup || isCompositeMarkup && (TaxGrp.TaxGrp3 == this.CompositeTax1 || TaxGrp.TaxGrp3 == this.CompositeTax2));
            bool haveTaxChatyri = (taxGrp == TaxGrp.TaxGrp4 && !isCompositeMarkup || isCompositeMarkup && (TaxGrp.TaxGrp4 == this.CompositeTax1 || TaxGrp.TaxGrp4 == this.CompositeTax2));
            bool haveTaxPyat = (taxGrp == TaxGrp.TaxGrp5 && !isCompositeMarkup || isCompositeMarkup && (TaxGrp.TaxGrp5 == this.CompositeTax1 || TaxGrp.TaxGrp5 == this.CompositeTax2));
            // printerTaxes must hold an entry for each flagged group, or the indexer throws.
            packet.AddString(haveTaxCati ? this.CreateTaxRecord(TaxGrp.TaxGrp1, printerTaxes[TaxGrp.TaxGrp1]) : "000000");
            packet.AddString(haveTaxDvi ? this.CreateTaxRecord(TaxGrp.TaxGrp2, printerTaxes[TaxGrp.TaxGrp2]) : "000000");
            packet.AddString(haveTaxTris ? this.CreateTaxRecord(TaxGrp.TaxGrp3, printerTaxes[TaxGrp.TaxGrp3]) : "000000");
            packet.AddString(haveTaxChatyri ? this.CreateTaxRecord(TaxGrp.TaxGrp4, printerTaxes[TaxGrp.TaxGrp4]) : "000000");
            packet.AddString(haveTaxPyat ? this.CreateTaxRecord(TaxGrp.TaxGrp5, printerTaxes[TaxGrp.TaxGrp5]) : "000000");
            // Three more empty records follow the five group records.
            packet.AddString("000000");
            packet.AddString("000000");
            packet.AddString("000000");
            // Refund lines carry "0000" instead of an article code.
            if (isRefund)
            {
                packet.AddString("0000");
            }
            else
            {
                // A number above the cap rejects the whole line, with the cap included in the
                // message.
                if (artNum > artNumMax)
                {
                    throw new FiscalPrinterException(
                        String.Format("{0} {1}.", CultureStrings.ArtNumToMatch, artNumMax));
                }
                // The code is one dictionary character for the thousands part plus three digits:
                // 20688 becomes "K688" and 7 becomes "0007".
                packet.AddString(String.Format("{0}{1:000}", this.artNumDictionary[artNum / 1000], artNum % 1000));
            }

            // A nonzero discount sends "-", the name padded or cut to 13 characters, and the
            // amount with "S9". A zero discount sends "-", 13 spaces and nine zeros, so the field
            // widths match in both cases.
            if (discount != new Money(0))
            {
                if (discountName.Length > 13)
                {
                    discountName = discountName.Substring(0, 13);
                }

                if (discountName.Length < 13)
                {
                    discountName += new String(' ', 13 - discountName.Length);
                }

                packet.AddString("-");
                packet.AddString(discountName);
                packet.AddString(discount.ToString("S9"));
            }
            else
            {
                packet.AddString("-");
                packet.AddString(new String(' ', 13));
                packet.AddString(new String('0', 9));
            }

            // Sends the rest of the name: characters from index 12 up to index 30, at most 19
            // more. A 40-character name therefore adds characters 12–30.
            if (artName.Length > 12)
            {
                String add = artName.Substring(
                    12,
                    (artName.Length > 31 ? 31 : artName.Length) - 12);
                packet.AddString(add);
            }

            // For composite markup the two-tax control command goes out before the position packet
            // itself.
            if (isCompositeMarkup)
            {
                SetTwoTaxControl(this.CompositeTax1,this.CompositeTax2);
            }


            this.SendPacket(packet);
        }

        private void SetTwoTaxControl(TaxGrp tax1, TaxGrp tax2)
        {
            // Sends the two composite groups as letters; a None group throws in
            // ConvertTaxGrpToTaxLetter before anything is sent.
            Packet packet = new Packet(Command.TwoTaxControl);
            packet.AddString(ConvertTaxGrpToTaxLetter(tax1));
            packet.AddString(ConvertTaxGrpToTaxLetter(tax2));
            this.SendPacket(packet);
        }

        /// <summary>
        /// Делает фискальную позицию.
        /// </summary>
        /// <param name="isRefund">Возврат или продажа.</param>
        /// <param name="artName">Наименование артикула.</param>
        /// <param name="totalSum">Сумма.</param>
        /// <param name="price">Цена.</param>
        /// <param name="count">Количество.</param>
        /// <param name="taxGrp">Группа налога в кассе.</param>
        /// <param name="printerTaxes">Налоги принтера.</param>
        /// <param name="artNum">Номер артикула.</param>
        /// <param name="discount">Размер скидки.</param>
        /// <param name="discountName">Имя скидки.</param>
        /// <param name="printOneConut">Признак того, что печатаем количество = 1.</param>
        protected virtual void AddFiscalPositionByBuchCode(
            Boolean isRefund,
            String artName,
            Money totalSum,
            Money price,
            Quantity count,
            TaxGrp taxGrp,
            Dictionary<TaxGrp, PrinterTaxGrp> printerTaxes,
            Int32 artNum,
            Money discount,
            String discountName,
            Boolean printOneConut)
        {
            // Пример: Регистрация продажи по коду 123456789801234
            // STX23 + ESC + J + TAB + 0 + 0 + 0 + 1 + 2 + 3 + 4 + 5 + 6 + 7 + 03H + 98 0 1 2 3 4 5 6 TAB 0 ETX + CrcCrc 
            // Первые 18 символов – вид артикула/код. Если длина артикула меньше 16 (без учета вида артикула), то после артикула передается признак окончания артикула ‘\t’.

            Packet packet = new Packet(isRefund ? Command.AddRefundPositionByBuchCode : Command.AddSalesPositionByBuchCode);

            // The name is forced to exactly 24 characters.
            if (artName.Length > 24)
            {
                artName = artName.Substring(0, 24);
            }

            if (artName.Length < 24)
            {
                artName += new String(' ', 24 - artName.Length);
            }

            packet.AddString(artName);
            packet.AddString(totalSum.ToString("S9"));
            packet.AddString(price.ToString("S9"));

            // Quantity uses six digits here, so 25 becomes "000025"; a long-type 1 is sent as
            // zeros unless printOneConut is set.
            if (!printOneConut 
                && count == new Quantity(1, Quantity.QuantityTypes.Long))
            {
                packet.AddString("000000");
            }
            else
            {
                packet.AddString(count.Amount.ToString("000000"));
            }

            packet.AddString(count.Type == Quantity.QuantityTypes.Long ? "1" : "0"); // 0 - Целое количество, 1 – Длинное количество
            packet.AddString("0"); // Код товарной группы
            packet.AddString(taxGrp == TaxGrp.None ? "0" : this.ConvertTaxGrpToTaxLetter(taxGrp)); // 0 – нет налога, А..Д – буква налоговой группы

            packet.AddString("0"); // Секция
            // The article number is zero-padded to nine digits, so 123 becomes "000000123"; this
            // path checks no upper cap.
            packet.AddString(artNum.ToString("000000000"));

            // Unlike the article-number path, the discount block is left out entirely when the
            // discount is zero.
            if (discount != new Money(0))
            {
                if (discountName.Length > 13)
                {
                    discountName = discountName.Substring(0, 13);
                }

                if (discountName.Length < 13)
                {
                    discountName += new String(' ', 13 - discountName.Length);
                }

                packet.AddString("-");
                packet.AddString(discountName);
                packet.AddString(discount.ToString("S9"));
            }

            // No composite two-tax control is sent in this path; the line carries only the single
            // group letter or "0".
            this.SendPacket(packet);
        }
    }
}
