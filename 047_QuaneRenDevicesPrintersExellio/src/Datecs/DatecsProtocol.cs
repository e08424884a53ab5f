using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Text;
using QuaneRen.Devices;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;

namespace QuaneRen.Devices.Printers.Datecs
{
    /// <summary>
    /// Протокол фискальных принтеров Datecs.
    /// Запрос:  01 LEN SEQ CMD DATA 05 BCC 03;
    /// ответ:   01 LEN SEQ CMD DATA 04 STATUS(6) 05 BCC 03.
    /// LEN = 0x20 + число байт от LEN до 05 включительно, BCC - сумма тех же байт, 4 полубайта + 0x30.
    /// Пока принтер занят, он шлёт SYN (16h); NAK (15h) - просьба повторить запрос.
    /// Поля данных - текст cp1251 через запятую; первое поле "P"/"F" - выполнено/отказ.
    /// </summary>
    public class DatecsProtocol
    {
        protected enum Command : byte
        {
            ClearDisplay = 0x21,
            DisplayLowerLine = 0x23,
            OpenNonFiscalReceipt = 0x26,
            CloseNonFiscalReceipt = 0x27,
            PrintNonFiscalText = 0x2A,
            SetHeaderFooter = 0x2B,
            PaperFeed = 0x2C,
            DisplayUpperLine = 0x2F,
            BeginFiscalReceipt = 0x30,
            SubTotal = 0x33,
            Payment = 0x35,
            PrintFiscalText = 0x36,
            CloseFiscalReceipt = 0x38,
            SellPLU = 0x3A,
            CancelReceipt = 0x3C,
            SetDateTime = 0x3D,
            GetDateTime = 0x3E,
            LastFiscalClosure = 0x40,
            DailySums = 0x41,
            DailyReport = 0x45,
            CashInOut = 0x46,
            PrinterFiscalization = 0x48,
            ReportByNumbers = 0x49,
            GetStatus = 0x4A,
            ReportByDates = 0x4F,
            BeginRefundReceipt = 0x55,
            ReadDeviceSettings = 0x5A,
            SetTaxRates = 0x60,
            GetTaxRates = 0x61,
            SettingsDeviceFD = 0x62,
            ReadLastPrintedReceipt = 0x67,
            OpenDrawer = 0x6A,
            SetPLU = 0x6B,
            MakeReceiptCopy = 0x6D,
            ReportPLU = 0x6F,
            ReadDailyByCashiers = 0x70,
            LastDocumentNumber = 0x71
        }

        private const byte PRE = 0x01, PST = 0x05, EOT = 0x03, SEP = 0x04, NAK = 0x15, SYN = 0x16;
        private const int Retries = 3;

        private static readonly Encoding Cp1251 = Encoding.GetEncoding(1251);
        private SerialPort port;
        private byte seq = 0x20;
        private byte[] status = new byte[6];

        #region Связь
        public void Connect(Port port, uint baudrate)
        {
            Disconnect();
            this.port = new SerialPort(port.ToString(), (int)baudrate, Parity.None, 8, StopBits.One);
            this.port.ReadTimeout = 500;
            this.port.WriteTimeout = 500;
            this.port.Open();
        }

        public void Disconnect()
        {
            if (port != null)
                port.Close();
            port = null;
        }

        public bool IsConnected
        {
            get { return port != null && port.IsOpen; }
        }

        /// <summary>
        /// Шлёт команду и возвращает поле данных ответа; байты состояния проверяются (CheckStatus).
        /// Ответ с неверной суммой или без ответа - запрос повторяется с тем же SEQ (принтер
        /// тогда не выполняет команду снова, а повторяет ответ), после Retries попыток - исключение.
        /// </summary>
        protected byte[] SendCommand(Command cmd, string data)
        {
            if (!IsConnected)
                throw new FiscalPrinterException(DatecsStrings.GetString(17));
            seq = (byte)(seq >= 0x7F ? 0x20 : seq + 1);
            byte[] body = Cp1251.GetBytes(data);
            List<byte> frame = new List<byte>();
            frame.Add((byte)(0x20 + 4 + body.Length));
            frame.Add(seq);
            frame.Add((byte)cmd);
            frame.AddRange(body);
            frame.Add(PST);
            frame.AddRange(Bcc(frame, 0, frame.Count));
            frame.Insert(0, PRE);
            frame.Add(EOT);
            byte[] request = frame.ToArray();

            int message = 1;
            for (int i = 0; i < Retries; i++)
            {
                port.DiscardInBuffer();
                port.Write(request, 0, request.Length);
                byte[] answer = ReadAnswer();
                if (answer == null)
                {
                    message = 1;
                    continue;
                }
                if (answer.Length == 0)     // NAK
                    continue;
                // answer: LEN SEQ CMD DATA 04 STATUS(6) 05 BCC(4)
                int sep = Array.IndexOf(answer, SEP, 3);
                byte[] bcc = Bcc(answer, 0, answer.Length - 4);
                if (sep < 0 || answer.Length != sep + 12 || answer[sep + 7] != PST
                    || answer[0] != 0x20 + answer.Length - 4
                    || bcc[0] != answer[answer.Length - 4] || bcc[1] != answer[answer.Length - 3]
                    || bcc[2] != answer[answer.Length - 2] || bcc[3] != answer[answer.Length - 1])
                {
                    message = 2;
                    continue;
                }
                if (answer[1] != seq || answer[2] != (byte)cmd)
                {
                    message = 27;
                    continue;
                }
                Array.Copy(answer, sep + 1, status, 0, 6);
                CheckStatus();
                byte[] rsp = new byte[sep - 3];
                Array.Copy(answer, 3, rsp, 0, rsp.Length);
                return rsp;
            }
            throw new FiscalPrinterException(DatecsStrings.GetString(message));
        }

        protected byte[] SendCommand(Command cmd)
        {
            return SendCommand(cmd, "");
        }

        /// <summary>
        /// Читает ответ между 01 и 03 (без них); пустой массив - NAK, null - принтер молчит.
        /// </summary>
        private byte[] ReadAnswer()
        {
            try
            {
                int b;
                do
                {
                    b = port.ReadByte();
                    if (b == NAK)
                        return new byte[0];
                } while (b != PRE);
                List<byte> answer = new List<byte>();
                for (b = port.ReadByte(); b != EOT; b = port.ReadByte())
                    answer.Add((byte)b);
                return answer.ToArray();
            }
            catch (TimeoutException)
            {
                return null;
            }
        }

        private static byte[] Bcc(IList<byte> data, int start, int end)
        {
            int sum = 0;
            for (int i = start; i < end; i++)
                sum += data[i];
            return new byte[] { (byte)(0x30 + ((sum >> 12) & 0xF)), (byte)(0x30 + ((sum >> 8) & 0xF)),
                (byte)(0x30 + ((sum >> 4) & 0xF)), (byte)(0x30 + (sum & 0xF)) };
        }

        /// <summary>
        /// Байты состояния последнего ответа: ошибка команды, режима, бумаги, фискальной памяти.
        /// </summary>
        private void CheckStatus()
        {
            if ((status[0] & 0x01) != 0)
                throw new FiscalPrinterException(DatecsStrings.GetString(3));
            if ((status[0] & 0x02) != 0)
                throw new FiscalPrinterException(DatecsStrings.GetString(4));
            if ((status[1] & 0x02) != 0)
                throw new FiscalPrinterException(DatecsStrings.GetString(5));
            if ((status[1] & 0x01) != 0)
                throw new FiscalPrinterException(DatecsStrings.GetString(6));
            if ((status[2] & 0x01) != 0)
                throw new FiscalPrinterException(DatecsStrings.GetString(7));
            if ((status[4] & 0x31) != 0)
                throw new FiscalPrinterException(DatecsStrings.GetString(8));
        }

        /// <summary>
        /// Ответ "F" - принтер отказал в операции.
        /// </summary>
        protected void CheckResponse(byte flag)
        {
            if (flag == (byte)'F')
                throw new FiscalPrinterException(DatecsStrings.GetString(9));
        }

        protected string GetParameter(byte[] rsp, int index)
        {
            string[] fields = Cp1251.GetString(rsp).Split(',');
            if (index >= fields.Length)
                throw new FiscalPrinterException(DatecsStrings.GetString(27));
            return fields[index].Trim();
        }

        protected Money StringToMoney(string value)
        {
            return new Money(decimal.Parse(value.Replace("%", ""), CultureInfo.InvariantCulture) * 100);
        }

        protected string GetDatecsTaxName(TaxGrp taxGrp)
        {
            switch (taxGrp)
            {
                case TaxGrp.TaxA: return "A";
                case TaxGrp.TaxB: return "B";
                case TaxGrp.TaxC: return "C";
                case TaxGrp.TaxD: return "D";
            }
            throw new FiscalPrinterException(DatecsStrings.GetString(13));
        }
        #endregion

        #region Состояние
        public void GetStatus()
        {
            SendCommand(Command.GetStatus);
        }

        public bool FiscalReceiptOpened
        {
            get { return (status[2] & 0x08) != 0; }
        }

        public bool NonFiscalReceiptOpened
        {
            get { return (status[2] & 0x20) != 0; }
        }

        public bool Fiscalized
        {
            get { return (status[5] & 0x08) != 0; }
        }
        #endregion

        #region Чеки
        public virtual void OpenFiscalReceipt(int cashNum)
        {
            SendCommand(Command.BeginFiscalReceipt, string.Format("1,0000,{0}", cashNum));
        }

        public void OpenRefundReceipt(int cashNum)
        {
            SendCommand(Command.BeginRefundReceipt, string.Format("1,0000,{0}", cashNum));
        }

        public void PrintFiscalText(string line)
        {
            SendCommand(Command.PrintFiscalText, line);
        }

        /// <summary>
        /// Скидка суммой на промежуточный итог (печатается).
        /// </summary>
        public void SubTotalDiscount(Money sum)
        {
            SendCommand(Command.SubTotal, string.Format("10;-{0}", sum.ToString("F")));
        }

        /// <summary>
        /// Оплата: P - наличные, N - кредит, C - чек, D - карта.
        /// </summary>
        public void Payment(PaymentType type, Money sum)
        {
            string code;
            switch (type)
            {
                case PaymentType.Cash: code = "P"; break;
                case PaymentType.Card: code = "D"; break;
                case PaymentType.Check: code = "C"; break;
                default: code = "N"; break;
            }
            byte[] rsp = SendCommand(Command.Payment, string.Format("\t{0}{1}", code, sum.ToString("F")));
            if (rsp.Length < 1)
                throw new FiscalPrinterException(DatecsStrings.GetString(26));
            CheckResponse(rsp[0]);
        }

        /// <summary>
        /// Оплата всей суммы чека наличными.
        /// </summary>
        public void PayTotal()
        {
            byte[] rsp = SendCommand(Command.Payment, "\t");
            if (rsp.Length < 1)
                throw new FiscalPrinterException(DatecsStrings.GetString(26));
            CheckResponse(rsp[0]);
        }

        public void CloseFiscalReceipt()
        {
            SendCommand(Command.CloseFiscalReceipt);
        }

        public void CancelReceipt()
        {
            SendCommand(Command.CancelReceipt);
        }

        public void OpenNonFiscalReceipt()
        {
            SendCommand(Command.OpenNonFiscalReceipt);
        }

        public void PrintNonFiscalText(string line)
        {
            SendCommand(Command.PrintNonFiscalText, line);
        }

        public void CloseNonFiscalReceipt()
        {
            SendCommand(Command.CloseNonFiscalReceipt);
        }

        public void MakeReceiptCopy()
        {
            SendCommand(Command.MakeReceiptCopy, "1");
        }

        public int GetLastReceiptNumber()
        {
            return int.Parse(GetParameter(SendCommand(Command.LastDocumentNumber), 0));
        }
        #endregion

        #region Отчёты, деньги
        /// <summary>
        /// Дневной отчёт: "0" - Z (с обнулением), "2" - X.
        /// </summary>
        public void DailyReport(bool zReport)
        {
            SendCommand(Command.DailyReport, zReport ? "0" : "2");
        }

        public void ReportPLU()
        {
            SendCommand(Command.ReportPLU, "S");
        }

        public void ReportByNumbers(int beginNum, int endNum)
        {
            SendCommand(Command.ReportByNumbers, string.Format("{0},{1}", beginNum, endNum));
        }

        public void ReportByDates(DateTime beginDate, DateTime endDate)
        {
            SendCommand(Command.ReportByDates, string.Format("{0:ddMMyy},{1:ddMMyy}", beginDate, endDate));
        }

        /// <summary>
        /// Внесение (сумма со знаком +) или выплата (-); ответ "P,в ящике,внесено,выплачено".
        /// </summary>
        public void CashInOut(Money sum)
        {
            byte[] rsp = SendCommand(Command.CashInOut, sum.ToString("F"));
            if (rsp.Length < 1)
                throw new FiscalPrinterException(DatecsStrings.GetString(26));
            CheckResponse(rsp[0]);
        }

        public virtual Money GetDrawerSum()
        {
            byte[] rsp = SendCommand(Command.CashInOut, "0");
            if (rsp.Length < 1)
                throw new FiscalPrinterException(DatecsStrings.GetString(26));
            CheckResponse(rsp[0]);
            return StringToMoney(GetParameter(rsp, 1));
        }

        /// <summary>
        /// Суммы дня по группам A-D: "0" - продажи, "1" - возвраты.
        /// </summary>
        public string[] GetDailySums(bool refund)
        {
            byte[] rsp = SendCommand(Command.DailySums, refund ? "1" : "0");
            return new string[] { GetParameter(rsp, 1), GetParameter(rsp, 2), GetParameter(rsp, 3), GetParameter(rsp, 4) };
        }

        public void OpenDrawer()
        {
            SendCommand(Command.OpenDrawer);
        }

        public void PaperFeed(int lines)
        {
            SendCommand(Command.PaperFeed, lines.ToString());
        }
        #endregion

        #region Настройки
        public virtual Hashtable GetCurrentTaxRates()
        {
            Hashtable list = new Hashtable();
            byte[] rsp = SendCommand(Command.GetTaxRates);
            TaxGrp[] groups = { TaxGrp.TaxA, TaxGrp.TaxB, TaxGrp.TaxC, TaxGrp.TaxD };
            for (int i = 0; i < groups.Length; i++)
                list.Add(groups[i], new PrinterTaxGrp(PrinterTaxGrp.TaxType.Base, new Percent((uint)StringToMoney(GetParameter(rsp, i)).Amount), new Percent[0]));
            return list;
        }

        public void SetTaxRates(Hashtable taxes)
        {
            string[] rates = new string[4];
            TaxGrp[] groups = { TaxGrp.TaxA, TaxGrp.TaxB, TaxGrp.TaxC, TaxGrp.TaxD };
            for (int i = 0; i < groups.Length; i++)
                rates[i] = taxes.Contains(groups[i]) ? ((PrinterTaxGrp)taxes[groups[i]]).Rate.ToString("F") : "0.00";
            SendCommand(Command.SetTaxRates, string.Join(",", rates));
        }

        /// <summary>
        /// Строки 0-5 - заголовок, 6-7 - окончание чека.
        /// </summary>
        public virtual void SetHeaderFooter(string[] header, string[] footer)
        {
            for (int i = 0; i < 6; i++)
                SetHeaderFooter(i, (header.Length > i) ? header[i] : "");
            for (int i = 0; i < 2; i++)
                SetHeaderFooter(6 + i, (footer.Length > i) ? footer[i] : "");
        }

        protected void SetHeaderFooter(int line, string text)
        {
            SendCommand(Command.SetHeaderFooter, line.ToString() + text);
        }

        public virtual string GetSerialNumber()
        {
            return GetParameter(SendCommand(Command.ReadDeviceSettings, "1"), 3);
        }

        public virtual int GetLastFiscalClosure()
        {
            return int.Parse(GetParameter(SendCommand(Command.LastFiscalClosure, "N"), 0));
        }

        public DateTime GetDateTime()
        {
            return DateTime.ParseExact(Cp1251.GetString(SendCommand(Command.GetDateTime)).Trim(), "dd-MM-yy HH:mm:ss", CultureInfo.InvariantCulture);
        }

        public void SetDateTime(DateTime value)
        {
            SendCommand(Command.SetDateTime, value.ToString("dd-MM-yy HH:mm:ss", CultureInfo.InvariantCulture));
        }
        #endregion

        #region Дисплей
        public void ClearDisplay()
        {
            SendCommand(Command.ClearDisplay);
        }

        public void ShowDisplayLine(string line, bool upper)
        {
            SendCommand(upper ? Command.DisplayUpperLine : Command.DisplayLowerLine, line);
        }
        #endregion
    }
}
